/*
 * Test helpers that run the game server and the start program as separate dotnet processes. Server
 * finds a free loopback port, starts GameServer.dll on it and kills it on Dispose. Device gives
 * each test its own temporary directory, feeds typed lines to Start.dll and returns everything it
 * printed. After cuts that output at the echoed lines, and Script builds those lines from
 * pipe-joined fragments.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game server stand-in, run on a free port of this machine.</summary>
public sealed class Server : IDisposable
{
    readonly Process process;
    public readonly string Url;

    public Server(string data = null)
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        // Binding to port 0 lets the system choose a free port. The port is read before Stop so
        // the server can bind to it once the listener lets it go.
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        Url = "http://127.0.0.1:" + port;
        string args = Path.Combine(AppContext.BaseDirectory, "GameServer.dll") + " --port " + port + (data == null ? "" : " --data " + data);
        process = Process.Start(new ProcessStartInfo("dotnet", args) { RedirectStandardOutput = true, UseShellExecute = false });
        // Waits for the server's first output line before the constructor returns.
        process.StandardOutput.ReadLine();
    }

    public void Dispose() { process.Kill(); process.WaitForExit(); }
}

/// <summary>One device: its own saves and storage, on which the start is run with typed lines.</summary>
public sealed class Device
{
    public readonly string Dir = Directory.CreateTempSubdirectory("game").FullName;
    public string Country = "US";
    public string Prefs { get { return Path.Combine(Dir, "prefs.txt"); } }

    public string Start(string server, params string[] lines)
    {
        string args = Path.Combine(AppContext.BaseDirectory, "Start.dll") + " --prefs " + Prefs + " --storage " + Dir + "/storage --country " + Country
            + " --server " + (server ?? "http://127.0.0.1:9");
        var p = Process.Start(new ProcessStartInfo("dotnet", args) { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false });
        foreach (string line in lines) p.StandardInput.WriteLine(line);
        // Closing input ends the script. All output is read before WaitForExit so a full output
        // pipe cannot block the child.
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    /// <summary>What the start printed after a typed line, up to the next one.</summary>
    public static string After(string output, string line)
    {
        int i = output.IndexOf("> " + line + "\n");
        Xunit.Assert.True(i >= 0, "no line " + line);
        // For output "> a\nx\n> b\n" and line "a": i is 0 and next is 5, so the result is ">
        // a\nx".
        int next = output.IndexOf("\n> ", i + 1);
        return next < 0 ? output.Substring(i) : output.Substring(i, next - i);
    }
}

public static class Script
{
    public const string ToStage1 = "press StartButton|wait 2|stage 1|wait 2";
    public const string Hit = "drag ball ball 540 300 0.3|touch glass|wait 6";
    public const string Miss = "drag ball ball 540 300 0.3|touch floor|wait 2.5";

    /// <summary>
    /// Lines("a|b", "c") joins to "a|b|c" and splits to ["a", "b", "c"].
    /// </summary>
    public static string[] Lines(params string[] parts) { return string.Join("|", parts).Split('|'); }
    public static string Repeat(string part, int times) { return string.Join("|", Enumerable.Repeat(part, times)); }
}
