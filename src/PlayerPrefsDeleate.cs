/*
 * Erases all saved PlayerPrefs data as soon as this component starts.
 */
using UnityEngine;

[AddComponentMenu ("PlayerPrefsDeleate")]
public class PlayerPrefsDeleate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayerPrefs.DeleteAll();
	}
}
