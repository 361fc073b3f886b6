using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using GameServer;
using Xunit;

/// <summary>The program as a user starts it: the game-server stand-in (one for the test run) and the host, driven by its commands.</summary>
public sealed class GameSession : IDisposable
{
    static Server server;
    public static Server Server
    {
        get
        {
            lock (typeof(GameSession))
            {
                if (server == null)
                {
                    server = new Server();
                    server.Start();
                }
                return server;
            }
        }
    }

    readonly Process host;
    readonly StringBuilder log = new StringBuilder();
    public readonly string DataDir;

    /// <summary>Starts the host on a player data folder (a new one unless given, to start as a first install),
    /// pointed at the shared stand-in server unless another is given, in the logo scene unless another is named.</summary>
    public GameSession(string dataDir = null, Server server = null, string scene = "Logo")
    {
        // A fresh temp folder per session makes every start a first install, unless a folder is
        // passed in.
        DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        var info = new ProcessStartInfo("dotnet", $"Host.dll --master {(server ?? Server).MasterAddress} --data {DataDir} --scene {scene}")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        host = Process.Start(info);
        // Standard error is read asynchronously into the log, so standard output stays free for
        // the synchronous one-line and screen replies. The handler runs on another thread, hence
        // the lock.
        host.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
        host.BeginErrorReadLine();
    }

    /// <summary>What the player logged (standard error).</summary>
    public string Log { get { lock (log) return log.ToString(); } }

    /// <summary>Sends one command and returns its one-line answer; a click or a typing waits (up to 30 s) for its object to show.</summary>
    public string Do(string command)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (true)
        {
            host.StandardInput.WriteLine(command);
            string answer = host.StandardOutput.ReadLine();
            // Retries every 200 ms only while the object is not shown; null means the host closed
            // its output. After 30 s the last answer is returned without failing.
            if (answer == null || !answer.StartsWith("no active object") || DateTime.Now > end) return answer;
            Thread.Sleep(200);
        }
    }

    /// <summary>Waits until the player's log shows the text.</summary>
    public void WaitForLog(string text, int seconds = 30)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!Log.Contains(text))
        {
            if (DateTime.Now > end) throw new TimeoutException("the log never showed " + text + ":\n" + Log);
            Thread.Sleep(100);
        }
    }

    public string Screen()
    {
        // A screen reply ends with an empty line or the end of the stream.
        host.StandardInput.WriteLine("screen");
        var text = new StringBuilder();
        string line;
        while (!string.IsNullOrEmpty(line = host.StandardOutput.ReadLine())) text.AppendLine(line);
        return text.ToString();
    }

    /// <summary>The screen once it shows the text (or, with shown false, once it no longer does); fails after the timeout.</summary>
    public string WaitFor(string text, int seconds = 60, bool shown = true)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        string screen;
        // Comparing Contains with shown lets one loop wait both for text to appear and for it to
        // disappear.
        while ((screen = Screen()).Contains(text) != shown)
        {
            if (DateTime.Now > end) throw new TimeoutException("screen never " + (shown ? "showed " : "lost ") + text + ":\n" + screen + "\nlog:\n" + Log);
            Thread.Sleep(200);
        }
        return screen;
    }

    /// <summary>Waits for the object at the path to show, then clicks it.</summary>
    public string Click(string path, int seconds = 60)
    {
        // Waits up to the given seconds for the path to show, then Do retries for up to 30 s more.
        WaitFor(path, seconds);
        return Do("click " + path);
    }

    /// <summary>A first start in English, logged in as the user and shown the main city with its data loaded.</summary>
    public static GameSession MainCity(string user = "tester", Server server = null)
    {
        var game = new GameSession(null, server);
        game.Click("UIFirstPanelRoot/UISelectLanguagePanel(Clone)/Panel/Grid/PART_Language(Clone)[1]");
        game.Do("click UIFirstPanelRoot/UISelectLanguagePanel(Clone)/ConfirmBtn");
        game.Click("UIFixedPanelRoot/UiLoginNoticePanel(Clone)/ConfirmBtn");
        game.Click("UIFixedPanelRoot/UiLoginPanel(Clone)/LoginBtn");
        game.Do("type UISecondaryPanelRoot/UILoginAccountPanel(Clone)/UserInput " + user);
        game.Do("type UISecondaryPanelRoot/UILoginAccountPanel(Clone)/PasswordInput 123456");
        game.Do("click UISecondaryPanelRoot/UILoginAccountPanel(Clone)/LoginBtn");
        game.Click("UIFixedPanelRoot/UiLoginPanel(Clone)/ReChoice");
        game.Do("click UIFixedPanelRoot/UiLoginPanel(Clone)/LoginBtn");
        game.WaitFor("UiMainCityPanel(Clone)");
        // The waiting panel going away marks the main city's data as loaded.
        game.WaitFor("UiWaitingPanel", shown: false);
        return game;
    }

    public void Dispose()
    {
        // The host may already be gone, which makes the write throw; it is killed if it has not
        // quit within 10 s.
        try { host.StandardInput.WriteLine("quit"); } catch (IOException) { }
        if (!host.WaitForExit(10000)) host.Kill();
    }
}

/// <summary>The requests (module(id)/cmd body) the shared stand-in server gets, from the moment a test listens.</summary>
public static class Requests
{
    public static List<string> Listen()
    {
        var log = new List<string>();
        // The handler is never removed, so every list keeps filling for the rest of the run. The 7
        // characters of "tcp <- " are stripped.
        GameSession.Server.Log += line => { if (line.StartsWith("tcp <- ")) lock (log) log.Add(line.Substring(7)); };
        return log;
    }

    /// <summary>Each request was got to the letter.</summary>
    public static void Asked(List<string> log, string module, params string[] requests)
    {
        // Each request must equal a whole list element, unlike Has and WaitFor, which match
        // prefixes.
        lock (log)
            foreach (string request in requests)
                Assert.Contains(module + request, log);
    }

    /// <summary>A request that starts with the text was got, waiting for it.</summary>
    public static void WaitFor(List<string> log, string request)
    {
        // Polls up to 300 × 100 ms = 30 s, then asserts so that a miss fails with a message.
        for (int i = 0; i < 300 && !Contains(log, request); i++) Thread.Sleep(100);
        Has(log, "", request);
    }

    /// <summary>For each text, a request that starts with it was got.</summary>
    public static void Has(List<string> log, string module, params string[] requests)
    {
        foreach (string request in requests) Assert.True(Contains(log, module + request), module + request + " was not sent");
    }

    /// <summary>Only one request that starts with the text was got.</summary>
    public static void Once(List<string> log, string request)
    {
        lock (log) Assert.Single(log, l => l.StartsWith(request));
    }

    static bool Contains(List<string> log, string request)
    {
        lock (log) return log.Exists(l => l.StartsWith(request));
    }
}
