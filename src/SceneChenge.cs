/*
 * Loads a scene by index, except from scene 2 while the score board is resulting.
 */
using UnityEngine;

public class SceneChenge : MonoBehaviour {

	public void Chenge(int num)
	{
		if(Application.loadedLevel == 2)
		{
			if(MyGameManager.instance.scoreBoardManager.resulting)
			{
				return;
			}
		}
		Application.LoadLevel(num);
	}

}
