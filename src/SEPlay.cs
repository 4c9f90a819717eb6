/*
 * Forwards a sound effect id to SoundManager.soundManager.SEPlay.
 */
using UnityEngine;

public class SEPlay : MonoBehaviour {

	

	public void Play (int id) {
		SoundManager.soundManager.SEPlay(id);

	}
}
