using System.Globalization;
using UnityEngine;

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
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        GD.ResetData();
        Array.Clear(GD.itmBtnFilled);
        Array.Clear(GD.itmBtnSelected);
        Array.Clear(GD.d10Num);
        GD.d13TouchCnt = 0;
        GD.currViewName = null;
        Language("en-US");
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
        for (int i = 0; i < frames && (i == 0 || Engine.Busy); i++) Engine.Frame(1f / 15);
    }

    public void Dispose() => Console.SetOut(console);
}
