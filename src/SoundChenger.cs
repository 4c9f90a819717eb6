/*
 * Toggles MyMainManager's soundOn between 0 and 1 and shows the matching sprite, because soundOn
 * indexes OnOffImages directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundChenger : MonoBehaviour {

	[SerializeField]
	private	Image	soundButtonImage;

	[SerializeField]
	private	Sprite[]	OnOffImages = new Sprite[2];

	void Start () {
		soundButtonImage.sprite = OnOffImages[MyMainManager.Instance.soundOn];

	}
	
	public	void	SoundChenge () {
		MyMainManager.Instance.UpdateSoundOn( MyMainManager.Instance.soundOn == 0 ? 1 : 0 );
		soundButtonImage.sprite = OnOffImages[MyMainManager.Instance.soundOn];
	}
}
