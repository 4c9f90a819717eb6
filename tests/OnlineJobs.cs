/*
 * Runs the game from the start against a local Server whose Url goes to Device.Start; each Server
 * is disposed when its job ends. The log's user: line shows the id the device holds. A Server
 * built from a file path serves that JSON instead of the default data.json, so a job can change a
 * dialog's dates and buttons.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Script;

/// <summary>The jobs that talk to the game server, run from the start against its stand-in.</summary>
public class OnlineJobs
{
    /// <summary>
    /// Multiline makes ^ and $ match at each line, so this returns the rest of the line that starts
    /// with user: and an empty string when there is none.
    /// </summary>
    static string Id(string output) { return Regex.Match(output, "^user: (.*)$", RegexOptions.Multiline).Groups[1].Value; }

    [Fact]
    public void FirstLaunchRegistersLaterLaunchesLogInWithTheKeptId()
    {
        var device = new Device();
        using (var server = new Server())
        {
            string id = Id(device.Start(server.Url));
            // The first launch gets a 32-digit lower-case hex id. A launch without a server shows
            // no reply instead, and the next online launch logs in with the id the Device kept.
            Assert.Matches("^[0-9a-f]{32}$", id);
            Assert.Equal("no reply from the game server", Id(device.Start(null)));
            Assert.Equal(id, Id(device.Start(server.Url)));
        }
    }

    [Fact]
    public void PlayedStageShowsAveragesAndTheRankingListsThePlayer()
    {
        using var server = new Server();
        string output = new Device().Start(server.Url, Lines("press StartButton|wait 2|press RankingButton|wait 0.3|type NameInput Taro|press NameSetButton|press RankingClose",
            "stage 1|wait 2", Hit, "press SelectButton|wait 2|press RankingButton|wait 0.3"));
        string result = Device.After(output, "wait 6");
        Assert.Contains("UserAvgScore: Your  420", result);
        Assert.Contains("AllSuccessRate: World  100 %", result);
        Assert.Contains("AvgScoreHeading: Average", result);
        Assert.Contains("device: ad AdMobInterstitial show", result);
        // The last ranking lists the name set in the first one, Taro, at place 1 with the 420 just
        // scored.
        string ranking = output.Substring(output.LastIndexOf("> press RankingButton"));
        Assert.Contains("YourPlace: Taro / 1th", ranking);
        Assert.Contains("RankingRow(Clone)/Name: Taro", ranking);
        Assert.Contains("RankingRow(Clone)/Score: 420", ranking);
    }

    [Fact]
    public void RankingWithoutServerKeepsItsHeaderAndShowsNoRows()
    {
        // Without a server the ranking keeps its title and YOU and builds no rows.
        string output = new Device().Start(null, "press StartButton", "wait 2", "press RankingButton", "wait 0.3");
        Assert.Contains("RankingTitle: BESTSCORE RANKING", output);
        Assert.Contains("YourPlace: YOU", output);
        Assert.DoesNotContain("RankingRow", output);
    }

    [Fact]
    public void ServerDialogShowsInsideItsDatesAndItsButtonOpensTheLink()
    {
        using (var server = new Server())
        {
            string output = new Device().Start(server.Url, "dialog positive");
            // Buttons read left | center | right, and - marks an inactive center. Positive answers
            // the left button, neutral the center and negative the right.
            Assert.Contains("device: dialog \"News\" \"New stages are out\" buttons: Open | - | Close", output);
            Assert.Contains("url opened: https://www.example.com/news", Device.After(output, "dialog positive"));
        }
        string data = Path.Combine(Directory.CreateTempSubdirectory("data").FullName, "data.json");
        // An end date in 2020 puts the dialog outside its dates, so none shows.
        File.WriteAllText(data, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")).Replace("2099-12-31T23:59:59", "2020-01-31T23:59:59"));
        using (var expired = new Server(data))
            Assert.DoesNotContain("device: dialog", new Device().Start(expired.Url));
        // Type 1 with a string makes a button open that URL, here on the new center button and on
        // the right one.
        File.WriteAllText(data, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")).Replace("\"centerActive\": 0,",
            "\"centerActive\": 1, \"centerText\": \"サイト\", \"centerTextEn\": \"Site\", \"centerType\": 1, \"centerString\": \"https://www.example.com/site\",")
            .Replace("\"rightType\": 0", "\"rightType\": 1, \"rightString\": \"https://www.example.com/more\""));
        using (var three = new Server(data))
        {
            string output = new Device().Start(three.Url, "dialog neutral");
            Assert.Contains("buttons: Open | Site | Close", output);
            Assert.Contains("url opened: https://www.example.com/site", Device.After(output, "dialog neutral"));
            Assert.Contains("url opened: https://www.example.com/more", new Device().Start(three.Url, "dialog negative"));
        }
    }

    [Fact]
    public void ReferrerIsSentOnceTheIdIsKnownAndThenDeleted()
    {
        var device = new Device();
        string referrer = Path.Combine(device.Dir, "storage", "Referrer.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(referrer));
        File.WriteAllText(referrer, "utm_source=test");
        // With no server there is no id yet, so the referrer file stays; the online start sends it
        // and deletes it.
        device.Start(null);
        Assert.True(File.Exists(referrer));
        using var server = new Server();
        device.Start(server.Url);
        Assert.False(File.Exists(referrer));
    }
}
