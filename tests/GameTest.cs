/*
 * Base class for the xUnit test classes, which must not run in parallel because the game, the
 * engine and the console are shared statics. Its constructor resets the engine and game state,
 * gives each test its own PlayerPrefs file and points Console.Out at a StringWriter, so tests can
 * assert on what the game writes. The helpers step the engine: Load queues a scene and runs frames
 * until nothing is pending, and Tap presses named buttons the same way. Dispose puts the console
 * back and deletes the test's prefs file.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game keeps its state in static fields: each test starts from a fresh player, saved game and language.
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        Application.dataPath = Path.Combine(FindRoot(), "Assets");
        // A new GUID per test means no saved game carries over from an earlier test; Dispose
        // deletes the file.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        GD.ResetData();
        Array.Clear(GD.itmBtnFilled);
        Array.Clear(GD.itmBtnSelected);
        Array.Clear(GD.d10Num);
        GD.d13TouchCnt = 0;
        GD.currViewName = null;
        Language("en-US");
        // Set last, so the output starts empty for the test and holds only what the game writes
        // during it.
        Console.SetOut(output);
    }

    protected static void Language(string culture) => CultureInfo.CurrentUICulture = new CultureInfo(culture);

    protected static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx"))) dir = dir.Parent;
        return dir.FullName;
    }

    protected static void RunFrames(int frames = 300)
    {
        // The first frame always runs; later ones only while Engine.Busy. At 1/15 s per frame, 300
        // frames cover 20 s of game time, so a WaitForSeconds(1) takes 15 frames.
        for (int i = 0; i < frames && (i == 0 || Engine.Busy); i++) Engine.Frame(1f / 15);
    }

    // Loads a scene through host/'s builders, as the program does, and runs it until it is idle.
    protected static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        RunFrames();
    }

    protected static void Tap(params string[] names)
    {
        foreach (string name in names)
        {
            // Host.Tap gives false when no active button has that name, which fails the test with
            // that name; frames then run until the tap's work is done.
            Assert.True(Host.Tap(name), "no active button " + name);
            RunFrames();
        }
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;

    protected static string Label => GameObject.Find("ExplainLabel").GetComponent<Text>().text;

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.FilePath);
    }
}
