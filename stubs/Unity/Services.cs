// Stand-ins of outside services (not the real ones): Unity Ads video, the social platform and its
// leaderboard, Google Play Games sign-in, AppLovin rewarded video and the AppliPromotion wall.
// The start reports how a video ended; sign-in succeeds unless SignInSucceeds is turned off.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Whether the video network has a video to give once initialized.</summary>
        public static bool HasVideo = true;
        static ShowOptions showing;

        public static bool isInitialized { get; private set; }
        public static bool isShowing { get { return showing != null; } }
        public static bool isReady() { return isInitialized && HasVideo; }
        /// <summary>
        /// Initialize ignores appId and testMode and marks the SDK initialized at once. Unity Ads
        /// instead initializes in the background and becomes initialized later.
        /// </summary>
        public static void Initialize(string appId, bool testMode) { isInitialized = true; }
        public static void Show(string zoneId, ShowOptions options)
        {
            showing = options ?? new ShowOptions();
            AndroidDevice.Log.Add("Unity Ads video playing");
        }

        /// <summary>The video stand-in reports how the shown video ended; false when none is showing.</summary>
        public static bool End(ShowResult result)
        {
            ShowOptions options = showing;
            if (options == null) return false;
            showing = null;
            if (options.resultCallback != null) Engine.Post(() => options.resultCallback(result));
            return true;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class Offline : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
            public void ReportScore(long score, string board, Action<bool> callback) { AndroidDevice.Log.Add("leaderboard " + board + " score " + score + " refused (no platform active)"); callback(false); }
            public void ShowLeaderboardUI() { }
        }

        public static ISocialPlatform Active = new Offline();
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool SignInSucceeds = true;
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        /// <summary>Best score reported to each leaderboard.</summary>
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        bool signedIn;

        public static void Activate() { Social.Active = Instance; }
        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return signedIn; } }
        public void Authenticate(Action<bool> callback)
        {
            Engine.Post(() => { signedIn = SignInSucceeds; AndroidDevice.Log.Add("Google Play Games sign-in " + (signedIn ? "succeeded" : "failed")); callback(signedIn); });
        }
        public void SignOut() { signedIn = false; }
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn && (!Scores.ContainsKey(board) || Scores[board] < score)) Scores[board] = score;
            AndroidDevice.Log.Add("leaderboard " + board + " score " + score + (signedIn ? " reported" : " refused (not signed in)"));
            callback(signedIn);
        }
        public void ShowLeaderboardUI()
        {
            AndroidDevice.Log.Add("leaderboard shown");
            foreach (var s in Scores) AndroidDevice.Log.Add("leaderboard " + s.Key + ": " + s.Value);
        }
    }
}

/// <summary>AppLovin stand-in: a rewarded video that the start marks ready and then reports on.</summary>
public static class AppLovin
{
    public static bool Ready;
    static string listener;
    static bool showing;

    /// <summary>
    /// InitializeSdk and LoadRewardedInterstitial do nothing here, whereas AppLovin initializes and
    /// fetches an ad. In this stub a video counts as ready only once Ready is set.
    /// </summary>
    public static void InitializeSdk() { }
    public static void LoadRewardedInterstitial() { }
    public static bool IsIncentInterstitialReady() { return Ready; }
    public static void ShowRewardedInterstitial() { showing = true; AndroidDevice.Log.Add("AppLovin video playing"); }
    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    /// <summary>Sends an event such as REWARDAPPROVEDINFO or HIDDENREWARDED to the listener.</summary>
    public static bool Event(string ev)
    {
        if (!showing) return false;
        showing = false;
        Engine.Post(() => { GameObject go = GameObject.Find(listener); if (go != null) go.SendMessage("onAppLovinEventReceived", ev); });
        return true;
    }
}

public class APUnityPluginSetting
{
    public const string isClose = "isClose";
    public const string AndroidAppKey = "AndroidAppKey";
    public readonly Dictionary<string, object> values = new Dictionary<string, object>();
    public void setParam(string key, object value) { values[key] = value; }
}

public static class APUnityPlugin
{
    public static void ShowAppliPromotionWall(APUnityPluginSetting setting) { AndroidDevice.Log.Add("AppliPromotion wall shown"); }
}
