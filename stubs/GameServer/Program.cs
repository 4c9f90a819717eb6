// Stand-in of the game's own web server (not the real one). It listens on this machine, keeps users,
// ranking rows and histories in memory, and answers each path the game posts to from what was posted.
// What only the operator writes (loadMain rows, the dialog list, the ad table) comes from data.json.
// Usage: dotnet run --project stubs/GameServer -- [--port 8080] [--data stubs/GameServer/data.json]
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

string port = "8080", dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = args[i + 1];
    if (args[i] == "--data") dataPath = args[i + 1];
}
JsonObject data = JsonNode.Parse(File.ReadAllText(dataPath)).AsObject();
var users = new Dictionary<string, JsonObject>();
var ranking = new Dictionary<string, JsonObject>();
var history = new List<JsonObject>();
var stored = new Dictionary<string, List<JsonObject>>();
int nextUserId = 1;

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
listener.Start();
Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/");

while (true)
{
    HttpListenerContext context = listener.GetContext();
    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
    var form = HttpUtility.ParseQueryString(body);
    string path = context.Request.Url.AbsolutePath;
    string action = path.Substring(path.IndexOf("/rest/") + 6);
    JsonNode reply;
    lock (users) { reply = Answer(action, form); }
    Console.WriteLine(action + " " + body + " -> " + (reply == null ? "404" : "200"));
    context.Response.StatusCode = reply == null ? 404 : 200;
    byte[] bytes = Encoding.UTF8.GetBytes(reply == null ? "{\"error\":\"not found\"}" : reply.ToJsonString());
    context.Response.ContentType = "application/json";
    context.Response.OutputStream.Write(bytes);
    context.Response.Close();
}

JsonNode Answer(string action, System.Collections.Specialized.NameValueCollection form)
{
    string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
    string generateId = form["generateId"] ?? form["generate_id"];
    users.TryGetValue(generateId ?? string.Empty, out JsonObject user);
    switch (action)
    {
        case "main/loadServerTime":
            return new JsonObject { ["serverTime"] = now };
        case "main/loadMain":
            var ids = (form["id"] ?? string.Empty).Split('_', StringSplitOptions.RemoveEmptyEntries);
            return new JsonObject { ["data"] = Rows("main", row => ids.Contains(row["id"].ToString())) };
        case "dialog/loadDialog":
            return new JsonObject { ["list"] = Rows("dialog", row => true) };
        case "ad/loadAdTable":
            return new JsonObject { ["list"] = Rows("adTable", row => true), ["status"] = true, ["eof"] = true };
        case "user/register":
            user = new JsonObject
            {
                ["userId"] = nextUserId++,
                ["generateId"] = Guid.NewGuid().ToString("N"),
                ["publicId"] = Random.Shared.Next(10000000, 99999999).ToString(),
                ["countryCode"] = form["countryCode"],
                ["userName"] = form["userName"] ?? string.Empty,
            };
            for (int i = 1; i <= 10; i++) user["int" + i.ToString("00")] = 0;
            users[user["generateId"].ToString()] = user;
            return user.DeepClone();
        case "user/login":
            return user?.DeepClone();
        case "user/updateUserName":
            if (user == null) return null;
            user["userName"] = form["userName"];
            return user.DeepClone();
        case "history/insertCommonHistory":
            history.Add(Fields(form));
            return new JsonObject { ["status"] = true };
        case "history/addStageHistoryPlay":
        case "history/updateStageHistoryContinue":
        case "history/updateUserDailyHistory":
        case "referrer/registerGenerateId":
            if (!stored.ContainsKey(action)) stored[action] = new List<JsonObject>();
            stored[action].Add(Fields(form));
            return new JsonObject { ["status"] = true, ["count"] = stored[action].Count };
        case "ranking/updateScore":
        case "ranking/updateTotal":
        case "ranking/updateRankingName":
        case "ranking/replaceRanking":
            if (user == null) return null;
            JsonObject row = Row(generateId, user);
            if (action == "ranking/updateScore") row["score"] = Math.Max(int.Parse(form["score"]), (int?)row["score"] ?? 0);
            if (action == "ranking/updateTotal") row["total"] = int.Parse(form["total"]);
            if (action == "ranking/updateRankingName") row["userName"] = form["userName"];
            if (action == "ranking/replaceRanking")
            {
                if (form["user_name"] != null) row["userName"] = form["user_name"];
                foreach (var (post, field) in new[] { ("score", "score"), ("daily", "daily"), ("total", "total"), ("int01", "int01"), ("int02", "int02"), ("int03", "int03") })
                    if (form[post] != null) row[field] = int.Parse(form[post]);
            }
            row["updateDatetime"] = now;
            return new JsonObject { ["list"] = new JsonArray(row.DeepClone()) };
        case "ranking/loadRankingHigh": return Ranking("score");
        case "ranking/loadRankingTotal": return Ranking("total");
        case "ranking/loadRankingInt01": return Ranking("int01");
        case "loadHistoryCommon/loadHistoryCommonUserData":
            return Averages(history.Where(h => (string)h["type"] == "1" && (string)h["string01"] == generateId).ToList());
        case "loadHistoryCommon/loadHistoryCommonAllData":
            return Averages(history.Where(h => (string)h["type"] == "1").ToList());
    }
    if (action.StartsWith("user/updateInt") && user != null)
    {
        string field = "int" + action.Substring("user/updateInt".Length);
        user[field] = int.Parse(form[field]);
        return user.DeepClone();
    }
    return null;
}

JsonArray Rows(string table, Func<JsonNode, bool> pick)
{
    return new JsonArray(data[table].AsArray().Where(pick).Select(row => row.DeepClone()).ToArray());
}

JsonObject Fields(System.Collections.Specialized.NameValueCollection form)
{
    var fields = new JsonObject();
    foreach (string key in form.AllKeys) fields[key] = form[key];
    return fields;
}

JsonObject Row(string generateId, JsonObject user)
{
    if (!ranking.TryGetValue(generateId, out JsonObject row))
    {
        row = new JsonObject { ["generateId"] = generateId, ["countryCode"] = user["countryCode"]?.DeepClone(), ["userName"] = user["userName"]?.DeepClone() };
        ranking[generateId] = row;
    }
    return row;
}

JsonObject Ranking(string field)
{
    var list = ranking.Values.Where(row => row[field] != null).OrderByDescending(row => (int)row[field]);
    return new JsonObject { ["list"] = new JsonArray(list.Select(row => row.DeepClone()).ToArray()) };
}

// avgScore is the mean of int03 (the score) and failureRate the percent of plays with int02 (the miss flag) set.
JsonObject Averages(List<JsonObject> plays)
{
    if (plays.Count == 0) return new JsonObject { ["list"] = new JsonArray() };
    int avgScore = (int)Math.Round(plays.Average(h => int.Parse((string)h["int03"] ?? "0")));
    int failureRate = (int)Math.Round(100.0 * plays.Count(h => (string)h["int02"] == "1") / plays.Count);
    return new JsonObject { ["list"] = new JsonArray(new JsonObject { ["avgScore"] = avgScore, ["failureRate"] = failureRate }) };
}
