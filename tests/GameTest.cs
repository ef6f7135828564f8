using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on the example host with no scene, the game's static state at its defaults and
/// PlayerPrefs in a temporary file.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    protected readonly Host host;

    protected GameTest()
    {
        EngineHost.SceneBuilder = null;
        EngineHost.LoadScene("");
        EngineHost.SetMouse(Vector3.zero, 0, false);
        EngineHost.SetMouse(Vector3.zero, 1, false);
        EngineHost.SetTouches();
        EngineHost.Frame();
        EngineHost.QuitRequested = false;
        PlayerPrefs.FilePath = prefs;
        // Saved progress counts as read already; a test of LoadGame clears this.
        GameState.initialized = true;
        GameState.World1Unlock = true;
        GameState.World2Unlock = GameState.World3Unlock = false;
        GameState.MaxLevel = 1;
        GameState.LevelTrophy = new int[31];
        GameState.LevelScore = new int[31];
        Config.EnableSave = Config.EnableBGMusic = Config.EnableEffectSound = true;
        Config.TouchEnable = false;
        LoadLevel.currentLevel = 0;
        Time.timeScale = 1;
        host = new Host(output);
    }

    public void Dispose() => File.Delete(prefs);

    protected void Run(params string[] commands)
    {
        foreach (string c in commands) host.Command(c);
    }

    /// <summary>Loads a level as the game does and runs its preview until drawing starts.</summary>
    protected void Play(int level)
    {
        LoadLevel.Load(level);
        host.Frames(331);
    }

    /// <summary>A mouse or touch command at the screen point that shows world point x, y.</summary>
    protected void At(string verb, float x, float y, object button = null)
    {
        Vector3 p = Host.ScreenPoint(new Vector3(x, y, 0));
        host.Command(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", verb, p.x, p.y, button ?? 0));
    }

    protected void Select(string name, float x, float y) =>
        Run(string.Format(CultureInfo.InvariantCulture, "select {0} {1} {2} 0", name, x, y), "frames 1");

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
    protected static Vector3 Pos(string name) => Find(name).transform.position;
    protected static string Material(string name) => Find(name).renderer.material.name;
    protected static string Scene => Application.loadedLevelName;
    protected static int Count(string name) => EngineHost.Objects.Count(o => o.name == name);

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True((expected - actual).magnitude <= within, "expected " + expected + " but was " + actual);
}
