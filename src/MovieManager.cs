/*
 * This plays a video for a retry. AppLovin is tried first; if it has no video ready, Unity Ads is
 * used instead.
 */
using UnityEngine;

using Cross;

public class MovieManager : MonoBehaviour {
    //  GameManagerのStart後に動画を読み込むようにする
	void Start () {
        AppLovin.InitializeSdk();
        AppLovin.LoadRewardedInterstitial();
	}
	
    /// <summary>
    /// 動画の再生
    /// </summary>
    public static void MovieShow()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            // AppLovin events are directed to the listener named UnityAdsEndButton, which grants
            // the retry.
            AppLovin.SetUnityAdListener("UnityAdsEndButton");
        }
        else
        {
            UnityAdsManager.Show(ResultPlay);
        }
    }
    
    /// <summary>
    /// 動画再生完了
    /// </summary>
    public static void ResultPlay(UnityEngine.Advertisements.ShowResult s)
    {
        // The result is ignored, so the retry is granted for every outcome, including Failed.
        MyGameManager.instance.RetryWatchVideoResult();
    }
}
