using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide loop, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world: no objects, no time, no PlayerPrefs, the game's static
/// state cleared, Random seeded, and everything printed kept in <see cref="Log"/>.
/// </summary>
public abstract class EngineTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("BELVINIA_DATA", Path.Combine(Path.GetTempPath(), "belvinia-tests"));
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        SceneManager.SceneList.Clear();
        GameCtrl.GameRestartEvent = null;
        GameCtrl.JumpEvent = null;
        PushIconPanel.Instance = null;
        Native.AnalyzeMain.Events.Clear();
        UnityEngine.Random.InitState(7);
        Scenes.Register();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Console.SetOut(console);
    }

    /// <summary>Everything printed since the test began (logs, toasts, opened URLs).</summary>
    protected string Log => output.ToString();

    protected static void Run(float seconds) => EngineLoop.Run(seconds);

    /// <summary>Builds a scene with the start's own builder and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        EngineLoop.Frame();
    }
}
