/*
 * Runs engine helpers and timed components by stepping the player loop with `Frames`, in 20 ms
 * ticks. The tests cover destroy, reveal and delay timers, tasks that report back on the UI thread
 * through `Either` and `Maybe`, and the binary document's write and read round trip. One test
 * starts the host process on the skill preview scene and checks its error stream.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using MultiTasks;
using UnityEngine;
using Xunit;
using ZENLEVIO;

// The engine's helpers and timed components in the player loop, run as their callers use them.
[Collection("Config")]
public class OtherTests
{
    static OtherTests() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle); }

    /// <summary>
    /// Runs about `seconds` / 0.02 frames, or fewer if `done` becomes true. With a `done` check it
    /// sleeps 5 ms per frame, giving work on other threads time to post back.
    /// </summary>
    static void Frames(float seconds, Func<bool> done = null)
    {
        for (float t = 0; t < seconds && (done == null || !done()); t += 0.02f)
        {
            UnityEngine.Player.Frame(0.02f);
            if (done != null) Thread.Sleep(5);
        }
    }

    [Fact]
    public void TimedComponentsDoTheirWorkInThePlayerLoop()
    {
        var timed = new GameObject("timed");
        // `DestroyThisTimed` removes its object after 0.2 s.
        timed.AddComponent<DestroyThisTimed>()._time = 0.2f;
        var board = new GameObject("board");
        var child = new GameObject("child");
        child.transform.parent = board.transform;
        // `WaitDestroyThisTimed` hides the board's child as soon as it is added, and shows it
        // again after 0.2 s.
        board.AddComponent<WaitDestroyThisTimed>().waitTime = 0.2f;
        Assert.False(child.activeSelf);
        int ran = 0, done = 0;
        // After 0.2 s both actions run once and the completion callback runs once.
        DelayTween.StartDelay(board, 0.2f, () => done++, new Action[] { () => ran++, () => ran++ });
        var fx = new GameObject("fx").AddComponent<WaitAnimatorThisTimed>();
        fx.cardName = "card_1001";
        fx.waitAnimatorTime = 0.2f;
        fx.destroyTime = 0.6f;
        Frames(0.1f);
        // After 0.1 s the card effect's grandchild is still hidden, since `waitAnimatorTime` has
        // not passed.
        Assert.False(fx.transform.GetChild(0).GetChild(0).gameObject.activeSelf);
        Frames(0.3f);
        // Unity's null comparison is true for a destroyed object.
        Assert.True(timed == null);
        Assert.True(child.activeSelf);
        Assert.Equal(new[] { 2, 1 }, new[] { ran, done });
        Assert.True(fx.transform.GetChild(0).GetChild(0).gameObject.activeSelf);
        Frames(0.3f);
        // By 0.7 s the 0.6 s destroy time has removed the effect's children.
        Assert.Equal(0, fx.transform.childCount);
        UnityEngine.Object.Destroy(board);
        UnityEngine.Object.Destroy(fx.gameObject);
    }

    [Fact]
    public void TasksRunLaterOnTheUIThreadAndReportEitherOrMaybe()
    {
        var host = new GameObject("tasks").AddComponent<MonoBehaviour>();
        // The UI thread's dispatcher is set up with this host before any task is queued.
        UIThreadEventMgr.InitInUIThread(() => host);
        var order = new List<string>();
        AsynUITask.Run(host, 0.1f, () => order.Add("timed"), () => order.Add("finished"));
        Either<int, Exception> sum = null;
        Maybe<Exception> failure = null;
        // A result comes back as an `Either`, and a thrown exception as a `Maybe` that holds it.
        UIThreadEventMgr.RunNonUITask(() => 6 * 7, r => sum = r);
        UIThreadEventMgr.RunNonUITask(() => { throw new InvalidOperationException("boom"); }, m => failure = m);
        // Nothing reports back before a frame runs.
        Assert.Empty(order);
        Frames(5f, () => order.Count == 2 && sum != null && failure != null);
        Assert.Equal(new[] { "timed", "finished" }, order);
        Assert.Equal(42, sum.eitherT(v => v, e => -1));
        string message = null;
        failure.maybe(e => message = e.Message, () => message = "none");
        Assert.Equal("boom", message);
    }

    [Fact]
    public void TheSkillPreviewScenePlaysTheAttackersSkillOnTheDefenderAgainAndAgain()
    {
        var log = new List<string>();
        string data;
        // A throwaway session is started only to learn its data directory once the first panel
        // shows.
        using (var start = new GameSession()) { start.WaitFor("UISelectLanguagePanel"); data = start.DataDir; }
        var info = new ProcessStartInfo("dotnet", "Host.dll --scene TestSkillEffect --data " + data)
            { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardError = true };
        using (Process host = Process.Start(info))
        {
            host.ErrorDataReceived += (o, e) => { lock (log) log.Add(e.Data); };
            host.BeginErrorReadLine();
            // Waits up to 30 s (300 × 100 ms) for the marker line to appear twice, meaning the
            // skill has played more than once.
            for (int i = 0; i < 300 && Count(log, "受击结束") < 2; i++) Thread.Sleep(100);
            // The host is told to quit over stdin and given 10 s to exit.
            host.StandardInput.WriteLine("quit");
            host.WaitForExit(10000);
        }
        Assert.True(Count(log, "受击结束") >= 2, string.Join("\n", log));
        // No load failure or exception may appear anywhere in the error stream.
        Assert.Equal(0, Count(log, "Not Found") + Count(log, "Load Failed") + Count(log, "Exception"));
    }

    /// <summary>
    /// Skips null lines, which the error stream delivers when it ends.
    /// </summary>
    static int Count(List<string> log, string text) { lock (log) return log.FindAll(l => l != null && l.Contains(text)).Count; }

    [Fact]
    public void ABinaryDocumentReadsBackWhatWasWritten()
    {
        var node = new BinaryDocument.BinaryNode("");
        node.put("level", 11);
        // A second put under the same key replaces the first; 12 is read back.
        node.put("level", 12);
        // 1 << 40 does not fit in an int, so the long round trip is tested.
        node.put("gold", 1L << 40);
        node.put("ids", new[] { 3, 1, 2 });
        node.put("name", "Cao Cao");
        node.putChild("card").put("star", 4);
        node.putChildren("team", 2)[1].put("pos", 7);

        var back = new BinaryDocument.BinaryNode("", node.toByte());
        // The default argument's type chooses which getter is used.
        Assert.Equal(12, back.get("level", 0));
        Assert.Equal(1L << 40, back.get("gold", 0L));
        Assert.Equal(new[] { 3, 1, 2 }, back.get("ids", new int[0]));
        Assert.Equal("Cao Cao", back.get("name", ""));
        Assert.Equal(4, back.getChild("card").get("star", 0));
        Assert.Equal(7, back.getChildren("team")[1].get("pos", 0));
    }
}
