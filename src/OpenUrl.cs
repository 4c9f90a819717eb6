/*
 * Opens the serialized url through Application.OpenURL when Open is called.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour{
	
    [SerializeField]
    private string url;

	public void Open () {
        Application.OpenURL(url);
	}
}
