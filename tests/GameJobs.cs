/*
 * Drives the whole game through Device.Start, which takes a game-server URL (null in every job
 * here) and a list of typed commands, and returns the log of what was shown. Device.After cuts
 * that log to what follows a given command, so each assertion looks only at what that command
 * caused. A Device keeps its files between starts, so reusing one carries saved settings and
 * progress into the next launch, and writing its Prefs file first seeds saved values.
 */
using Xunit;
using static Script;

/// <summary>Each job run from the start as a user types it.</summary>
public class GameJobs
{
    [Fact]
    public void StartOpensTitleThenStageOneWithItsCounts()
    {
        string output = new Device().Start(null, Lines(ToStage1));
        Assert.Contains("== scene 0 Title", output);
        // HitsText is glasses hit out of glasses needed, so 00/01 is a fresh stage 1 needing one
        // glass; its 12 balls match the pause screen's limit.
        string stage = Device.After(output, "stage 1");
        Assert.Contains("StageText: Stage 1", stage);
        Assert.Contains("BallCount: ×12", stage);
        Assert.Contains("HitsText: 00/01", stage);
    }

    [Fact]
    public void TitleQuitWindowOpensClosesAndQuits()
    {
        // NoButton closes the window and the 0.7 s wait lets it leave, which is logged as gone:.
        // Only the second QuitButton followed by YesButton ends the run.
        string output = new Device().Start(null, "press QuitButton", "press NoButton", "wait 0.7", "press QuitButton", "wait 0.6", "press YesButton");
        Assert.Contains("CloseWindow/YesButton: YES", Device.After(output, "press QuitButton"));
        Assert.Contains("gone: CloseWindow/YesButton: YES", Device.After(output, "wait 0.7"));
        Assert.EndsWith("application quit\n", output);
        Assert.Contains("sound: play bgm0", output);
        // Holding Escape for 0.2 s opens the same window, and without NoButton it is still there
        // after 0.6 s.
        string held = new Device().Start(null, "key Escape 0.2", "wait 0.6");
        Assert.Contains("CloseWindow/YesButton: YES", held);
        Assert.DoesNotContain("gone: CloseWindow", Device.After(held, "wait 0.6"));
    }

    [Fact]
    public void SoundChoiceIsKeptAcrossARestart()
    {
        var device = new Device();
        // Sound turned off in the first start stays off in the second, where even SEButton logs no
        // sound line.
        Assert.Contains("SoundButton: [sound off]", Device.After(device.Start(null, "press SoundButton"), "press SoundButton"));
        string again = device.Start(null, "press SEButton");
        Assert.Contains("SoundButton: [sound off]", again);
        Assert.DoesNotContain("sound:", again);
    }

    [Fact]
    public void StageSelectLocksRefusesFlicksAndGoesBack()
    {
        string output = new Device().Start(null, "press StartButton", "wait 2", "stage 3", "drag 900 900 100 900 0.2", "key Escape");
        // Child indexes are zero-based: 39/Number is stage 40, grey while locked, and 0/Number is
        // stage 1, open.
        Assert.Contains("39/Number: 40 (grey)", output);
        Assert.Contains("0/Number: 1\n", output);
        // Locked stage 3 must not load the game scene. After the drag from x 900 to x 100, the
        // page reads Stage 2, and Escape returns to the title.
        Assert.DoesNotContain("== scene 2", Device.After(output, "stage 3"));
        Assert.Contains("PageText: Stage 2", Device.After(output, "drag 900 900 100 900 0.2"));
        Assert.Contains("== scene 0 Title", Device.After(output, "key Escape"));
    }

    [Fact]
    public void HitClearsStageWithStarsAndUnlocksTheNext()
    {
        string output = new Device().Start(null, Lines(ToStage1, "drag ball ball 540 300 0.3", "touch glass", "wait 6", "press SelectButton", "wait 2"));
        // One shot costs one ball, so 12 becomes 11. Touching the only glass clears the stage, and
        // the 6 s wait reaches the result screen.
        Assert.Contains("BallCount: ×11", Device.After(output, "drag ball ball 540 300 0.3"));
        string result = Device.After(output, "wait 6");
        Assert.Contains("ResultImage: [perfect]", result);
        Assert.Contains("Stars: [stars3]", result);
        Assert.Contains("ResultScore: 420", result);
        string select = Device.After(output, "press SelectButton");
        Assert.Contains("0/Star: [stars3]", select);
        Assert.Contains("1/Number: 2\n", select);
        Assert.Contains("2/Number: 3 (grey)", select);
        // StageClearFlag24 opens stage 26, and StageClearFlag19 below opens stage 21, so flag N
        // marks stage N+1 as cleared. Clearing stage 26 then stars child 25 and opens stage 27.
        var device = new Device();
        File.WriteAllText(device.Prefs, "i StageClearFlag24=1\n");
        // Stage 26 has glass 1 and glass 2: glass 1 is touched first, and Hit is reused with glass
        // 2 in place of glass.
        output = device.Start(null, Lines("press StartButton|wait 2|stage 26|wait 2|drag ball ball 540 300 0.3|touch glass 1|wait 2.5", Hit.Replace("glass", "glass 2"), "press SelectButton|wait 2"));
        select = output.Substring(output.IndexOf("> press SelectButton"));
        Assert.Contains("25/Star: [stars3]", select);
        Assert.Contains("26/Number: 27\n", select);
    }

    [Fact]
    public void MissesUntilNoBallIsLeftFailWithTheReason()
    {
        // Twelve misses spend every ball, which shows the last-ball notice and, after 4 s, the
        // failure with its video retry offer.
        string output = new Device().Start(null, Lines(ToStage1, Repeat(Miss, 12), "wait 4"));
        Assert.Contains("LastBallText: LAST BALL", output);
        string result = Device.After(output, "wait 4");
        Assert.Contains("FailureReason: [no balls left]", result);
        Assert.Contains("VideoRetryBall: RETRY +1 ball (video)", result);
    }

    [Fact]
    public void TrapGlassFailsTheStageWithAFoul()
    {
        var device = new Device();
        File.WriteAllText(device.Prefs, "i StageClearFlag19=1\n");
        string output = device.Start(null, "press StartButton", "wait 2", "stage 21", "wait 2", "drag ball ball 540 300 0.3", "touch trap", "wait 6");
        Assert.Contains("HitsText: 00/02", Device.After(output, "stage 21"));
        Assert.Contains("Foul/FoulText: FOUL", Device.After(output, "touch trap"));
        Assert.Contains("FailureReason: [ball in the trap glass]", Device.After(output, "wait 6"));
    }

    [Fact]
    public void LoginTimerResetsTheDailyBestOnALaterDayAndCountsEachSecondOnceOverPauseResumeAndQuit()
    {
        var device = new Device();
        // The seeded year 2020 is before today, so the start stores the current year and zeroes
        // the daily best. The login counter ends at 6, below the seeded 99, so it was restarted
        // rather than added to.
        File.WriteAllText(device.Prefs, "i YearSave=2020\ni DailyBestSave=500\ni OneLoginSecondSave=99\n");
        device.Start(null, "wait 3", "pause", "resume", "wait 2");
        string prefs = File.ReadAllText(device.Prefs);
        Assert.Contains("i YearSave=" + DateTime.Today.Year + "\n", prefs);
        Assert.Contains("i DailyBestSave=0\n", prefs);
        Assert.Contains("i OneLoginSecondSave=6\n", prefs);
    }

    [Fact]
    public void VideoRetryGrantsABallOnlyWhenTheVideoFinishes()
    {
        // The retry restarts the stage with 12 + 1 = 13 balls, but only once the video reports
        // finished; waiting 0.5 s alone changes no scene.
        string output = new Device().Start(null, Lines(ToStage1, Repeat(Miss, 12), "wait 4", "press VideoRetryBall", "wait 0.5", "video finished"));
        Assert.Contains("device: Unity Ads video playing", Device.After(output, "press VideoRetryBall"));
        Assert.DoesNotContain("== scene", Device.After(output, "wait 0.5"));
        Assert.Contains("BallCount: ×13", Device.After(output, "video finished"));
    }

    [Fact]
    public void AppLovinRewardRetriesWithTheBonus()
    {
        // With AppLovin marked ready, the retry plays its video, and the REWARDAPPROVEDINFO event
        // grants the same 13 balls.
        string output = new Device().Start(null, Lines(ToStage1, Repeat(Miss, 12), "wait 4", "applovin ready", "press VideoRetryBall", "applovin REWARDAPPROVEDINFO"));
        Assert.Contains("device: AppLovin video playing", output);
        Assert.Contains("BallCount: ×13", Device.After(output, "applovin REWARDAPPROVEDINFO"));
    }

    [Fact]
    public void PauseStopsTimeAndShowsTheConditions()
    {
        // The 3 s wait while paused leaves the mission text up, so time is stopped; it goes 1.5 s
        // after resuming.
        string output = new Device().Start(null, Lines("press StartButton|wait 2|stage 1|wait 0.5", "press PauseButton", "wait 3", "press ResumeButton", "wait 1.5"));
        Assert.Contains("PauseInfo: Clear within 12 balls. / Put in 1 glasses.", Device.After(output, "press PauseButton"));
        Assert.DoesNotContain("gone: Mission/MissionText", Device.After(output, "wait 3"));
        Assert.Contains("gone: Mission/MissionText", Device.After(output, "wait 1.5"));
    }

    [Fact]
    public void ResetReloadsWipeDeletesSavesLinksOpen()
    {
        var device = new Device();
        device.Start(null, "press SoundButton", "press MoreGamesButton");
        // The links open, ResetButton reloads the title, and opening PlayerPrefsDeleate wipes the
        // saves. That is why the next start shows sound on again, although the first start turned
        // it off.
        string output = device.Start(null, "press MoreGamesButton", "press HelpButton", "press ResetButton", "wait 1", "open PlayerPrefsDeleate", "quit");
        Assert.Contains("url opened: https://www.example.com/games", output);
        Assert.Contains("url opened: https://www.example.com/help", output);
        Assert.Contains("== scene 0 Title", Device.After(output, "wait 1"));
        Assert.Contains("SoundButton: [sound on]", device.Start(null));
        // A reset from the pause screen reloads the game scene with 12 balls again, so one shot
        // leaves 11.
        output = device.Start(null, Lines(ToStage1, "press PauseButton|press ResetButton|wait 3|drag ball ball 540 300 0.3"));
        Assert.Contains("== scene 2 Game", Device.After(output, "wait 3"));
        Assert.Contains("BallCount: ×11", Device.After(output, "drag ball ball 540 300 0.3"));
    }

    [Fact]
    public void BackKeyQuitDialogFollowsTheCountry()
    {
        var device = new Device { Country = "JP" };
        // The 1.2 s wait outlasts the back key's one-second lock, so the second Escape opens the
        // dialog again. A Device without a Country gets the English text.
        string output = device.Start(null, "key Escape", "dialog negative", "wait 1.2", "key Escape", "dialog positive");
        Assert.Contains("device: dialog \"確認\" \"アプリを終了しますか？\" buttons: はい | - | いいえ", Device.After(output, "key Escape"));
        Assert.DoesNotContain("application quit", Device.After(output, "dialog negative"));
        Assert.EndsWith("application quit\n", output);
        Assert.Contains("\"Check\" \"App Exit?\"", new Device().Start(null, "key Escape"));
    }

    [Fact]
    public void BackKeyHoldsForOneSecond()
    {
        string output = new Device().Start(null, "key Escape", "dialog negative", "key Escape");
        // The second Escape falls inside the one-second lock, so the exit dialog appears once.
        Assert.Equal(1, output.Split("App Exit?").Length - 1);
    }

    [Fact]
    public void MenuKeyOpensTheMenuWhoseItemQuits()
    {
        // menu 1 picks the Quit item of the device menu.
        string output = new Device().Start(null, "key Menu", "wait 0.2", "menu 1");
        Assert.Contains("device: menu Quit", output);
        Assert.EndsWith("application quit\n", output);
    }

    [Fact]
    public void NotificationIsScheduledOnPauseCancelledOnResumeAndCanBeOff()
    {
        // With country JP the notification text is Japanese; after notification off, the next
        // pause schedules nothing.
        string output = new Device { Country = "JP" }.Start(null, "pause", "resume", "notification off", "pause");
        Assert.Contains("device: notification scheduled 1 \"ビールが待っています\"", Device.After(output, "pause"));
        Assert.Contains("device: notifications cancelled", Device.After(output, "resume"));
        Assert.DoesNotContain("scheduled", output.Substring(output.IndexOf("> notification off")));
    }

    [Fact]
    public void LeaderboardSignsInOnFirstTapThenShowsAndGetsTheResult()
    {
        // The first tap signs in, which succeeds by default. Clearing stage 1 reports 420, and the
        // later tap lists that best score.
        string output = new Device().Start(null, Lines("press LeaderboardButton", "wait 0.2", ToStage1, Hit, "press SelectButton", "key Escape", "wait 0.5", "press LeaderboardButton"));
        Assert.Contains("device: Google Play Games sign-in succeeded", output);
        Assert.Contains("device: leaderboard YOUR_LEADERBOARD_ID score 420 reported", output);
        Assert.Contains("device: leaderboard shown\n  device: leaderboard YOUR_LEADERBOARD_ID: 420", output.Substring(output.LastIndexOf("> press LeaderboardButton")));
    }
}
