// The start of the program: does the engine's part for the game's scripts. It builds the scenes, runs
// the frame loop in real time, taps the button named on each line of standard input and prints the screen.
using System.Collections.Concurrent;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static float FrameLength => 1f / Application.targetFrameRate;

    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Scenes.Register();
        SceneManager.LoadScene("0_Top");
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;) lines.Add(line.Trim());
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        bool print = true;
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (double next = 0; ; next += FrameLength)
        {
            Engine.Frame(FrameLength);
            Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, next + FrameLength - clock.Elapsed.TotalSeconds)));
            if (Engine.Busy) continue;
            if (print) Console.Write(Screen());
            print = lines.TryTake(out string name);
            if (print && name != "" && !Tap(name)) Console.WriteLine("no active button named " + name);
            else if (!print && lines.IsCompleted) break;
        }
    }

    // Taps the first active object of that name, if it is a button.
    public static bool Tap(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        button?.onClick.Invoke();
        return button != null;
    }

    // The loaded scenes, then each active object that shows something, indented by depth.
    public static string Screen()
    {
        var screen = new StringBuilder("== scenes: " + string.Join(", ", Engine.LoadedScenes) + "\n");
        foreach (GameObject root in Engine.OrderedRoots()) Print(root, 0, screen);
        return screen.ToString();
    }

    static void Print(GameObject obj, int depth, StringBuilder screen)
    {
        if (!obj.activeSelf) return;
        var shows = new List<string>();
        if (obj.GetComponent<Text>() is Text text) shows.Add("text \"" + text.text?.Replace("\n", "\\n") + "\"");
        if (obj.GetComponent<Image>() is Image image)
            shows.Add((image.sprite == null ? "image" : "sprite " + image.sprite.name) + (image.color.a < 1f ? " (alpha " + image.color.a + ")" : ""));
        if (obj.GetComponent<RawImage>() is RawImage raw)
            shows.Add(raw.texture == null ? "texture none" : $"texture {raw.texture.name} {raw.texture.width}x{raw.texture.height}");
        if (obj.GetComponent<Button>() != null) shows.Add("button");
        if (obj.GetComponent<CanvasGroup>() is CanvasGroup group) shows.Add("alpha " + group.alpha);
        if (shows.Count > 0) screen.Append(new string(' ', depth * 2) + obj.name + ": " + string.Join(", ", shows) + "\n");
        foreach (Transform child in obj.transform) Print(child.gameObject, depth + 1, screen);
    }
}
