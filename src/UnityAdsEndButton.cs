/*
 * This handles AppLovin event strings: an approved reward grants the retry, and a hidden rewarded
 * video reloads another.
 */
using UnityEngine;

public class UnityAdsEndButton : MonoBehaviour {

	public void onAppLovinEventReceived(string ev)
	{
		//動画再生完了
		if (ev.Contains("REWARDAPPROVEDINFO"))
		{
			//リトライ実行で広告再生カウント増やす
			MyGameManager.instance.RetryWatchVideoResult();
		}
		//動画スキップ
		else if (ev.Contains ("HIDDENREWARDED"))
		{
			AppLovin.LoadRewardedInterstitial ();
		}
	}
}
