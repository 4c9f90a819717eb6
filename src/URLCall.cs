using UnityEngine;

public class URLCall : MonoBehaviour {

	public	void OpenURL(string url){
		Application.OpenURL(url);
	}
}
