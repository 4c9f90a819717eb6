/*
 * Checks single game components by building them on inactive objects and calling their methods
 * directly, with private and static members set through reflection, so no whole session runs.
 * Statics are shared by every test in the process. For that reason, static tables set for a test
 * are put back to null in finally blocks, and most objects made for a test are destroyed.
 * Engine.Frame runs one frame by hand wherever callbacks or updates must happen.
 */
using System.Reflection;
using Cross;
using Cross.Android;
using Cross.Android.Ad;
using Cross.WebService;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, run in this process through the game's own classes.</summary>
public class Rules
{
    /// <summary>
    /// Deactivating the object before adding the component means that, under Unity's rules, Awake
    /// and Update don't run, so a test can fill the fields first.
    /// </summary>
    static T Asleep<T>() where T : Component, new()
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A Type target means a static member, set with a null instance. The walk with DeclaredOnly
    /// reaches private members of base classes, and at each level a field wins over a property. A
    /// name found nowhere throws MissingMemberException.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        for (Type t = target is Type s ? s : target.GetType(); t != null; t = t.BaseType)
        {
            var flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            FieldInfo f = t.GetField(field, flags);
            if (f != null) { f.SetValue(target is Type ? null : target, value); return; }
            PropertyInfo p = t.GetProperty(field, flags);
            if (p != null) { p.SetValue(target is Type ? null : target, value); return; }
        }
        throw new MissingMemberException(field);
    }

    /// <summary>A device whose Java side answers, with the given country and version code.</summary>
    static GameObject Device(string country, string versionCode)
    {
        // Callers destroy the returned object when done.
        AndroidDevice.Values["country"] = country;
        AndroidDevice.Values["versionCode"] = versionCode;
        var go = new GameObject("UserData");
        go.AddComponent<UserData>();
        return go;
    }

    [Fact]
    public void StarsFollowTheStageThresholds()
    {
        MyGameManager game = Asleep<MyGameManager>();
        game.myStageManager = Asleep<MyStageManager>();
        game.myStageManager.scoreRangeToStar = new[] { 60, 200 };
        // With thresholds {60, 200}, a score of 0 gives no star, 1 to 60 one star, 61 to 200 two
        // and 201 or more three. Each threshold is therefore the top score of its band.
        Assert.Equal(new[] { 0, 1, 1, 2, 2, 3 }, new[] { 0, 1, 60, 61, 200, 201 }.Select(s => game.StageModeClearRateReturn(s, 0)).ToArray());
    }

    [Fact]
    public void StageCreateReadsLimitsGlassesTrapsWindAndTheVideoBonus()
    {
        // StageCreate reads and clears the video bonus through MyMainManager.Instance. Each build
        // uses a fresh manager with loaded stage data and four target objects.
        MyMainManager.Instance = Asleep<MyMainManager>();
        MyStageManager Build(int stage)
        {
            MyStageManager m = Asleep<MyStageManager>();
            m.stageData = Asleep<MyStageData>();
            m.stageData.StageDataGet();
            m.targetObjectList = new List<TargetObject>();
            Set(m, "targetObjects", Enumerable.Range(0, 4).Select(i => Asleep<TargetObject>()).ToArray());
            m.StageCreate(stage);
            return m;
        }

        // Stages are zero-based: 20 is stage 21, which needs 2 glasses and has 5 balls, 6 glasses
        // and 1 trap. Its map version is the stage data reversed.
        MyStageManager trap = Build(20);
        Assert.Equal((2, 5, 6, 1), (trap.clearAllowCount, trap.haveBallCount, trap.glassMaxCount, trap.trapGlassCount));
        Assert.Equal(new[] { 2, 3, 8, 9, 10, 14, 15 }, trap.targetObjectList.Select(t => t.gimicNumber).ToArray());
        Assert.Equal(new string(trap.nowStageData.Reverse().ToArray()), trap.nowStageDataStageMapVer);

        // With the bonus flag set, index 9 starts with 12 + 1 = 13 balls and clears the flag; its
        // wind blows right.
        MyMainManager.Instance.videoBonusFlag = true;
        MyStageManager wind = Build(9);
        Assert.Equal((Vector3.right, "→", 13, 13), (wind.windDilection, wind.windDirectionString, wind.haveBallCount, wind.startHaveBallCount));
        Assert.False(MyMainManager.Instance.videoBonusFlag);
        Assert.Equal(0.5f, Build(18).startZTransLate, 3);
        Assert.Equal(new[] { 60, 200 }, Build(0).scoreRangeToStar);
    }

    [Fact]
    public void JudgePicksTheWeightedSlotTheOverseasRowOrNothing()
    {
        // Each active row gives 100 to one state, so the pick is fixed: row 3 gives slot 2, row
        // 1003 slot 3, and row 4 is inactive.
        Set(typeof(AdManager), "AdTable", new AdTable(new AdTable.Status { id = 3, active = 1, state01 = 0, state02 = 100 },
            new AdTable.Status { id = 1003, active = 1, state03 = 100 }, new AdTable.Status { id = 4, active = 0, state01 = 100 }));
        int Judge(int setting) { int slot = -1; AdManager.Judge(setting, (s, status) => slot = s); return slot; }
        try
        {
            // Without the Japanese device, setting 3 takes row 1003 and slot 3. An inactive row
            // (4) and a missing row (5) still report, with slot 0 rather than -1. With country JP,
            // setting 3 uses row 3 and slot 2.
            Assert.Equal((3, 0, 0), (Judge(3), Judge(4), Judge(5)));
            GameObject japan = Device("JP", "1");
            Assert.Equal(2, Judge(3));
            UnityEngine.Object.Destroy(japan);
        }
        finally { Set(typeof(AdManager), "AdTable", null); }
    }

    [Fact]
    public void AdTableLoadReportsOnceWithoutAServer()
    {
        // Nothing answers on port 9 of the loopback address, and the prefs are emptied first.
        JsonManager.Host = "http://127.0.0.1:9";
        PlayerPrefs.DeleteAll();
        int reports = 0;
        AdManager.LoadAdTable(table => reports++);
        // Each of three rounds waits for in-flight requests to end and then runs a frame, and the
        // report must come once, not once per frame.
        for (int i = 0; i < 3; i++) { while (WWW.InFlight > 0) Thread.Sleep(2); Engine.Frame(); }
        Assert.Equal(1, reports);
    }

    [Fact]
    public void CloseAdAndRemoveAdReachEveryRegisteredController()
    {
        var go = new GameObject("AdManager");
        Set(go.AddComponent<AdManager>(), "adInfomation", new AdManager.AdInfomation());
        Set(typeof(AdManager), "AdTable", new AdTable(new AdTable.Status { id = 3, active = 1, state01 = 100 }));
        try
        {
            var controllers = Enumerable.Range(0, 2).Select(i => new GameObject("Ad" + i).AddComponent<AdController>()).ToArray();
            foreach (AdController c in controllers) { c.adSetting = AdSetting.ReslutInterstitial; c.adType = AdController.AdType.Interstitial; c.Load(null); }
            bool heard = false; controllers[0].Show(ok => heard = ok); Engine.Frame(); Assert.True(heard);
            int closes = AndroidDevice.Log.Count(l => l == "ad AdMobInterstitial close");
            // CloseAd reaches both controllers of the setting, so two more close lines appear.
            // RemoveAd destroys both, which Unity's == null then reports.
            AdController.CloseAd(AdSetting.ReslutInterstitial);
            Assert.Equal(closes + 2, AndroidDevice.Log.Count(l => l == "ad AdMobInterstitial close"));
            AdController.RemoveAd(AdSetting.ReslutInterstitial);
            Assert.All(controllers, c => Assert.True(c == null));
        }
        finally { Set(typeof(AdManager), "AdTable", null); UnityEngine.Object.Destroy(go); }
    }

    [Fact]
    public void ServerDialogVersionUpShowsOnlyToOlderVersions()
    {
        GameObject device = Device("US", "5");
        ServerDataDialogNormal dialog = Asleep<ServerDataDialogNormal>();
        // On version code 5, VersionUp passes only for a higher version: 6 passes, 5 does not.
        // Stage and a null type pass here.
        Assert.True(dialog.JudgeDialogIfType((int)DialogIfType.VersionUp, 6, null, null, null));
        Assert.False(dialog.JudgeDialogIfType((int)DialogIfType.VersionUp, 5, null, null, null));
        Assert.True(dialog.JudgeDialogIfType((int)DialogIfType.Stage, 0, null, null, null));
        Assert.True(dialog.JudgeDialogIfType(null, 0, null, null, null));
        UnityEngine.Object.Destroy(device);
    }

    [Fact]
    public void EachServerDialogCountsItsOwnShows()
    {
        GameObject device = Device("US", "5");
        device.AddComponent<AlertDialog>();
        PlayerPrefs.DeleteAll();
        DialogJsonObject.DialogDto Dto(int id, int count) => new DialogJsonObject.DialogDto { id = id, active = 1, countryType = 0, countType = count,
            startDatetime = DateTime.Now.AddDays(-1), endDatetime = DateTime.Now.AddDays(1), titleEn = "Dialog" + id, leftTextEn = "OK" };
        Set(typeof(ServerDataDialogBase), "DialogJsonObject", new DialogJsonObject { list = new[] { Dto(1, 0), Dto(2, 1) } });
        try
        {
            ServerDataDialogNormal first = Asleep<ServerDataDialogNormal>(), second = Asleep<ServerDataDialogNormal>();
            Set(first, "dialogId", (DialogId)1);
            Set(second, "dialogId", (DialogId)2);
            int before = AndroidDevice.Log.Count;
            // Dialog 2, with countType 1, shows once and is refused the second time, while its
            // count does not stop dialog 1. Each title is the text between a log line's first pair
            // of quotes.
            second.ShowDialog();
            first.ShowDialog();
            second.ShowDialog();
            Assert.Equal(new[] { "Dialog2", "Dialog1" }, AndroidDevice.Log.Skip(before).Where(l => l.StartsWith("dialog")).Select(l => l.Split('"')[1]));
        }
        finally { Set(typeof(ServerDataDialogBase), "DialogJsonObject", null); UnityEngine.Object.Destroy(device); }
    }

    [Fact]
    public void StoredImagesTurnIntoTexturesByName()
    {
        byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 7, 0, 0, 0, 3 };
        var texts = ScriptableObject.CreateInstance<Cross.ScriptableObject.TextAsset>();
        texts.asset = new List<UnityEngine.TextAsset> { null, new UnityEngine.TextAsset { name = "icon", bytes = png } };
        // The lookup skips the null entry and finds icon, expecting a 7 by 3 texture with
        // trilinear filtering; an unknown name gives null.
        Texture2D texture = texts.GetTexture2D("icon");
        Assert.Equal((7, 3, FilterMode.Trilinear), (texture.width, texture.height, texture.filterMode));
        Assert.Null(texts.GetTexture2D("none"));
        var pool = ScriptableObject.CreateInstance<Cross.ScriptableObject.ObjectPool>();
        pool.asset = new List<UnityEngine.Object> { new Sprite { name = "icon" }, texture };
        texture.name = "icon";
        // The pool returns the texture, not the sprite listed first under the same name.
        Assert.Same(texture, pool.GetTexture2D("icon"));
    }

    [Fact]
    public void CallsWithoutAnIdFailAtOnce()
    {
        var failed = new List<string>();
        // An empty id makes each call return null and run its failure callback at once, in call
        // order, before any frame.
        Assert.Null(Cross.WebService.Service.UserLogin(string.Empty, 1, null, jo => failed.Add("login"), null));
        Assert.Null(Cross.WebService.Service.UpdateUserName(string.Empty, "name", null, jo => failed.Add("name"), null));
        Assert.Null(Cross.WebService.Service.UpdateInt01(string.Empty, 1, null, jo => failed.Add("int"), null));
        Assert.Null(RankingService.UpdateScore(string.Empty, 1, null, jo => failed.Add("score"), null));
        Assert.Equal(new[] { "login", "name", "int", "score" }, failed);
    }

    [Fact]
    public void AStoppedBackgroundTrackPlaysAgain()
    {
        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        var bgm = new UnityEngine.Audio.AudioMixerGroup();
        var source = audio.gameObject.AddComponent<AudioSource>();
        source.outputAudioMixerGroup = bgm;
        Set(audio, "mixerBgmGroup", bgm);
        // The only listed source sits on the BGM group, so Play after Stop must find it and play
        // it again.
        Set(audio, "audioSourceList", new List<AudioSource> { source });
        AudioManager.Play(Audio.BgmGame);
        AudioManager.Stop(Audio.BgmGame);
        AudioManager.Play(Audio.BgmGame);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void AnAnimationStopsMovingPastItsTimeMax()
    {
        var anim = new GameObject("Slide").AddComponent<TransformAnimation>();
        Set(anim, "animationCurve", new AnimationCurve(new Keyframe(0f, 1f)));
        Set(anim, "direction", new Vector3(1f, 0f, 0f));
        Set(anim, "timeMax", 0.1f);
        // By then the 0.1 timeMax is over, so one more frame must leave x unchanged.
        for (int i = 0; i < 10; i++) Engine.Frame();
        float x = anim.transform.position.x;
        Engine.Frame();
        Assert.Equal(x, anim.transform.position.x);
        UnityEngine.Object.Destroy(anim.gameObject);
    }

    [Fact]
    public void AppendKeepsTheBaseAndTheGivenStrings()
    {
        // No strings give the base back unchanged, and null arguments are skipped, so "" with b,
        // null and c gives bc.
        Assert.Equal("a", "a".Append());
        Assert.Equal("bc", "".Append("b", null, "c"));
    }
}
