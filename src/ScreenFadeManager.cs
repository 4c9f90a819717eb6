using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Fades the screen to a colour, then runs the given action.
/// </summary>
public class ScreenFadeManager : SingletonMonoBehaviour<ScreenFadeManager> {

	[SerializeField]
	private Image fadeImage;

	public void FadeOut(float time, Color color, System.Action action) {
		StartCoroutine(Fade(time, color, action));
	}

	IEnumerator Fade(float time, Color color, System.Action action) {
		for (float t = 0; t < time; t += Time.deltaTime) {
			if (fadeImage != null) {
				fadeImage.color = new Color(color.r, color.g, color.b, t / time);
			}
			yield return null;
		}
		if (fadeImage != null) {
			fadeImage.color = color;
		}
		if (action != null) {
			action();
		}
	}
}
