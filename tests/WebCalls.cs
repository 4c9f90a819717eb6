/*
 * These tests call the web service client inside this process against a GameServer started for
 * each test instance. The constructor points JsonManager at that server, gives PlayerPrefs a fresh
 * file and registers a user before any test body runs. Until drives the engine frame by frame
 * until a condition holds, and Reply uses it to wait for an operation and parse its JSON.
 */
using Cross;
using Cross.WebService;
using UnityEngine;
using Xunit;

/// <summary>The public server calls, in this process against the server stand-in.</summary>
public class WebCalls : IDisposable
{
    readonly Server server = new Server();

    public WebCalls()
    {
        JsonManager.Host = server.Url;
        PlayerPrefs.FilePath = Path.Combine(Directory.CreateTempSubdirectory("prefs").FullName, "prefs.txt");
        PlayerPrefs.Reload();
        User user = null;
        Cross.WebService.Service.UserRegister(u => user = u);
        // If the registration callback has not run within Until's frame limit, the constructor
        // fails.
        Until(() => user != null);
    }

    public void Dispose() { server.Dispose(); }

    static void Until(Func<bool> done)
    {
        // Runs at most 100 frames and stops early once done holds. The final assert fails the test
        // if the limit is reached first.
        for (int i = 0; i < 100 && !done(); i++)
        {
            while (WWW.InFlight > 0) Thread.Sleep(2);
            Engine.Frame();
        }
        Assert.True(done());
    }

    static T Reply<T>(JsonOperation operation)
    {
        Until(() => operation.IsDone);
        return operation.GetJson<T>();
    }

    [Fact]
    public void ServerTimeAndMainRowsByTheJoinedIds()
    {
        DateTime time = default;
        Cross.WebService.Service.LoadServerTime(t => time = t);
        Until(() => time != default);
        Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        // Asking for id 2 alone returns only row 2, while ids 1 and 2 return both rows.
        Cross.WebService.Main main = Reply<Cross.WebService.Main>(Cross.WebService.Service.LoadMain(null, null, null, 2));
        Assert.Equal(new int?[] { 2 }, main.data.Select(d => d.id).ToArray());
        Assert.Equal(2, Reply<Cross.WebService.Main>(Cross.WebService.Service.LoadMain(null, null, null, 1, 2)).data.Length);
    }

    [Fact]
    public void UserUpdatesAndRankingKeepTheHigherScore()
    {
        Assert.Equal(7, Reply<User>(Cross.WebService.Service.UpdateInt03(7, null, null, null)).int03);
        Assert.Equal("Hanako", Reply<User>(Cross.WebService.Service.UpdateUserName("Hanako", null, null, null)).userName);
        Reply<Ranking>(RankingService.UpdateScore(500, null, null, null));
        // The score of 300 is sent after 500, but the top entry still reads 500.
        Assert.Equal(500, Reply<Ranking>(RankingService.UpdateScore(300, null, null, null)).list[0].score);
        Assert.Equal("Hanako", Reply<Ranking>(RankingService.LoadRankingScore(null, null, null)).list[0].userName);
    }

    class Stored : UtilityJsonObject { public int count; }

    [Fact]
    public void StagePlayStatusFinishesOnceAndReportsAnInterruptionOnDestroy()
    {
        // Each call sends an empty play entry and returns the stored count, so the call itself
        // adds one.
        int StagePlays() { return Reply<Stored>(Cross.WebService.Service.AddStageHistoryPlay(0, 0, 0, Cross.WebService.Service.StageResultType.None, null, null, null, null, null, null, null, null)).count; }
        var status = new GameObject("Stage").AddComponent<StagePlayStatusPuzzle>();
        int before = StagePlays(), done = 0;
        status.Play(3, 1);
        status.Pause();
        status.Resume();
        status.Finish(Cross.WebService.Service.StageResultType.Success, 420, 2, 12, 5, 0, null, null, jo => done++);
        status.Finish(Cross.WebService.Service.StageResultType.Success, 420, 2, 12, 5, 0, null, null, jo => done++);
        status.Interruption();
        Until(() => done == 1);
        // Starting from before, one finished play plus this call gives before + 2. The second
        // Finish and the Interruption add nothing.
        Assert.Equal(before + 2, StagePlays());
        status.Play(4, 1);
        UnityEngine.Object.Destroy(status.gameObject);
        Until(() => WWW.InFlight == 0);
        // Destroying a status during a play adds one entry and this call adds another, giving
        // before + 4.
        Assert.Equal(before + 4, StagePlays());
        Reply<Stored>(Cross.WebService.Service.UpdateStageHistoryContinue(4, 1, null, null, null));
        Assert.Equal(1, Reply<Stored>(Cross.WebService.Service.UpdateUserDailyHistory(null, null, null)).count);
    }
}
