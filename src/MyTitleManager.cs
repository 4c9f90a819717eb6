/*
 * Title screen control. The Android back key or a button calls ChengeWindow, which flips the open
 * flag and scales the quit confirmation window in or out over half a second. QuitGame closes the
 * application.
 */
using UnityEngine;

public class MyTitleManager : MonoBehaviour {

	/*タイトル処理*/
	[SerializeField]
	private GameObject closeWindowRoot;//閉じるかどうかを二択で問うウインドウ処理
	private bool open = false;//ウインドウが開いているかどうか
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		/*エスケープキー入力で終了処理*/
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				ChengeWindow();
			}
		}
	}

	/*ウインドウを開いているかどうかを反転して、表示切り替えする*/
	public void ChengeWindow()
	{
		open = open ? false : true;
		// Stopping the running tween first lets a reversal start cleanly in the middle of the
		// animation.
		iTween.Stop(closeWindowRoot);
		if (open)
		{
			iTween.ScaleTo(closeWindowRoot, iTween.Hash("x", 1, "y", 1, "time", .5f));
		}
		else
		{
			iTween.ScaleTo(closeWindowRoot, iTween.Hash("x", 0, "y", 0, "time", .5f));
		}
	}

	/*ゲームを終了する*/
	public void QuitGame()
	{
		Application.Quit();
	}
}
