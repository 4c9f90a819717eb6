/*
 * This keeps a play count per stage in PlayerPrefs, keyed by the prefix plus the stage number.
 */
using UnityEngine;

public class PrefsManager : MonoBehaviour {
	public const string PlayCountSaveF = "PlayCountSaveF";

	//指定ステージのプレイカウント増やす
	public static void SavePlayCountNum(int num)
	{
		// A missing key reads as 0, so the first play of stage 3 stores 1 under PlayCountSaveF3.
		PlayerPrefs.SetInt (PlayCountSaveF + num,(LoadPlayCountNum(num) + 1));
		Debug.Log ("PlayCount: " + num + " " + LoadPlayCountNum (num));
	}

	//指定ステージのプレイカウント取得
	public static int LoadPlayCountNum(int num)
	{
		return PlayerPrefs.GetInt (PlayCountSaveF + num);
	}

	void Update () {
	}
}
