/*
 * Toggles the pause overlay and freezes the game by setting Time.timeScale to 0, restoring 1 when
 * unpaused. clearInfoTextWrite copies the mission text that MyGameManager.Start builds, so it must
 * run after that text is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyPauseManager : MonoBehaviour {

	[SerializeField]
	GameObject pauseLayoutRoot;
	public bool pausing;
	[SerializeField]
	Text clearInfoText;

	public void clearInfoTextWrite() {
		clearInfoText.text = MyGameManager.instance.clearInfoText;
	}

	public void Pause() {
		pausing = !pausing;
		pauseLayoutRoot.SetActive(pausing);
		if (pausing) {
			Time.timeScale = 0.0f;
		} else {
			Time.timeScale = 1.0f;
		}
	}

	public void RemoveThisScene() {
		// Restores normal time before leaving, since a paused timeScale of 0 would carry into the
		// next scene.
		Time.timeScale = 1;
	}
}
