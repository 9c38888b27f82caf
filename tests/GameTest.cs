/*
 * Base for every scenario. The constructor points PlayerPrefs at a temp file, resets the engine,
 * the prefs and the game's static flags, registers the scenes and captures console output; Dispose
 * restores the console. Tests drive the game through Play and Open and read results back through
 * Get, Shown and the captured Output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from a clean engine, empty PlayerPrefs in a file of its own and the game's
/// statics as at launch, and reads what the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly StringWriter _output = new StringWriter();
    private readonly TextWriter _console = Console.Out;

    protected GameTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests", "PlayerPrefs.txt");
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameManager.Level = 0;
        PluginsInitialization.isPluginInitialized = PluginsInitialization.isRemoveAds = PluginsInitialization.isRewarded = false;
        ConsoliAds.Instance = null;
        Scenes.Register();
        // Captured last, so nothing printed during setup lands in Output.
        Console.SetOut(_output);
    }

    public void Dispose()
    {
        Engine.Reset();
        Console.SetOut(_console);
    }

    protected string Output => _output.ToString();

    /// <summary>
    /// Each line is trimmed at its end, so a trailing carriage return does not block a match.
    /// </summary>
    protected int Count(string line) => Output.Split('\n').Count(l => l.TrimEnd() == line);

    protected static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Execute(line);
        }
    }

    protected static void Open(string scene)
    {
        Engine.Load(scene);
        // One frame runs, so the scene has started before the test looks at it.
        Engine.Frame();
    }

    /// <summary>
    /// Through the main menu, which readies the ad SDK, and level selection, which seeds progress,
    /// into a level, past its objective.
    /// </summary>
    protected static void StartLevel(int level)
    {
        Open("MainMenu");
        Open("LevelSelection");
        GameManager.Level = level;
        Open("GamePlay");
        Play("wait 2", "click OGame.Ok");
    }

    protected static void PassRings(int level)
    {
        Play($"touch Level{level}/Ring0 Vehicles[0]", $"touch Level{level}/Ring1 Vehicles[0]", $"touch Level{level}/Ring2 Vehicles[0]");
    }

    protected static T Get<T>(string name) where T : Component => Host.Find<T>(name);

    /// <summary>
    /// Matches any active object with that name; inactive objects never count.
    /// </summary>
    protected static bool Shown(string name) => Engine.ActiveObjects().Any(g => g.name == name);

    protected static string TextOf(string name) => Get<UnityEngine.UI.Text>(name).text;

    protected static bool Interactable(string name) => Get<UnityEngine.UI.Button>(name).interactable;

    protected static void AssertNear(Quaternion expected, Quaternion actual)
    {
        // The absolute dot product treats q and -q as the same rotation; 0.99999 allows only about
        // half a degree.
        float dot = Math.Abs(expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w);
        Assert.True(dot > 0.99999f, "rotations differ: dot " + dot);
    }

    protected static void AssertPointsAt(string from, string to)
    {
        Transform source = Get<Transform>(from);
        // The cosine between the local forward axis and the direction to the target must exceed
        // 0.9999, which is under about 0.8 degrees. A zero distance gives NaN, and the check
        // fails.
        Vector3 forward = source.rotation * new Vector3(0, 0, 1);
        Vector3 d = Get<Transform>(to).position - source.position;
        float length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        Assert.True((forward.x * d.x + forward.y * d.y + forward.z * d.z) / length > 0.9999f, from + " does not point at " + to);
    }
}
