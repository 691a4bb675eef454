// Stand-in for the Unity engine's device and asset APIs: Application, Screen, Time, Debug, Resources, PlayerPrefs, WWW, sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum SystemLanguage { English, Japanese, Korean, Chinese, ChineseTraditional }

    public static class Application
    {
        // The content folder: GAME_DATA_PATH, else the repo's Assets/.
        public static string dataPath { get; set; } = Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? FindAssets();

        /// <summary>
        /// Always gives the Android form whatever the platform; Unity gives this form only on
        /// Android.
        /// </summary>
        public static string streamingAssetsPath => "jar:file://" + dataPath + "!/assets";

        public static string temporaryCachePath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "escape-game-cache")).FullName;

        /// <summary>
        /// 30 by default here, while Unity's default is -1; the host's frame length, one over this
        /// value, needs a positive rate.
        /// </summary>
        public static int targetFrameRate { get; set; } = 30;

        public static SystemLanguage systemLanguage
        {
            get
            {
                string culture = CultureInfo.CurrentUICulture.Name;
                // Only these languages are told apart; any other culture gives English.
                if (culture.StartsWith("ja")) return SystemLanguage.Japanese;
                if (culture.StartsWith("ko")) return SystemLanguage.Korean;
                if (culture.StartsWith("zh-Hant") || culture == "zh-TW" || culture == "zh-HK") return SystemLanguage.ChineseTraditional;
                if (culture.StartsWith("zh")) return SystemLanguage.Chinese;
                return SystemLanguage.English;
            }
        }

        /// <summary>
        /// Only prints the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);

        static string FindAssets()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets");
            return "Assets";
        }
    }

    public static class Screen
    {
        // GAME_SCREEN as WIDTHxHEIGHT, by default 640x1136.
        static readonly string[] size = (Environment.GetEnvironmentVariable("GAME_SCREEN") ?? "640x1136").Split('x');
        public static int width { get; set; } = int.Parse(size[0]);
        public static int height { get; set; } = int.Parse(size[1]);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
    }

    public static class Resources
    {
        static readonly string[] images = { ".png", ".jpg" };

        public static Object Load(string path)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            // A .wav next to an image wins, and Load<T> then gives null for a Sprite, where
            // Unity's typed load finds the asset of that type. The objects returned here hold only
            // a name.
            if (File.Exists(file + ".wav")) return new AudioClip { name = Path.GetFileName(path) };
            return images.Any(e => File.Exists(file + e)) ? new Sprite { name = Path.GetFileName(path) } : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        // One sprite for each image in the folder: the stand-in's form of a sliced sprite sheet.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Application.dataPath, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).Where(f => images.Contains(Path.GetExtension(f)))
                .Select(f => new Sprite { name = Path.GetFileNameWithoutExtension(f) }).OfType<T>().ToArray();
        }

        /// <summary>
        /// Does nothing here; Unity frees unused assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string file;

        // The file the values are kept in: GAME_PREFS_FILE, else one in the user's local data folder.
        public static string FilePath
        {
            get => file;
            set
            {
                file = value;
                store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
            }
        }

        static PlayerPrefs()
        {
            FilePath = Environment.GetEnvironmentVariable("GAME_PREFS_FILE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "escape-game", "playerprefs.json");
        }

        public static int GetInt(string key) => store.ints.TryGetValue(key, out int v) ? v : 0;
        public static string GetString(string key) => store.strings.TryGetValue(key, out string v) ? v : "";

        // An unchanged value is not written again: the play time is set every frame.
        public static void SetInt(string key, int value)
        {
            if (store.ints.TryGetValue(key, out int v) && v == value) return;
            store.ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            // Each set is written to the file at once, where Unity keeps values in memory until
            // quit or Save.
            store.strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            store = new Store();
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, JsonSerializer.Serialize(store));
        }
    }

    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> task;
        readonly string url;
        string failure;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://") || url.StartsWith("https://")) task = http.GetByteArrayAsync(url);
            else
            {
                try { task = Task.FromResult(File.ReadAllBytes(LocalPath(url))); }
                catch (Exception e) { task = Task.FromException<byte[]>(e); }
            }
        }

        // "jar:file://<dataPath>!/assets/<file>" reads <dataPath>/StreamingAssets/<file>, as on Android.
        static string LocalPath(string url)
        {
            if (url.StartsWith("jar:file://"))
            {
                string[] parts = url.Substring("jar:file://".Length).Split("!/assets/");
                return Path.Combine(parts[0], "StreamingAssets", parts[1]);
            }
            return url.StartsWith("file://") ? new Uri(url).LocalPath : url;
        }

        internal bool isDone => task.IsCompleted;

        public byte[] bytes => task.IsCompletedSuccessfully ? task.Result : new byte[0];

        public string error => task.IsFaulted ? task.Exception.InnerException.Message : failure;

        // A texture named after the file, sized from the image; a missing or undecodable file gives an 8x8 blank.
        public Texture2D textureNonReadable
        {
            get
            {
                Texture2D texture = new Texture2D { name = Path.GetFileNameWithoutExtension(url), width = 8, height = 8 };
                try
                {
                    StbImageSharp.ImageInfo? info = StbImageSharp.ImageInfo.FromStream(new MemoryStream(bytes));
                    if (info == null) failure = "cannot decode " + url;
                    else
                    {
                        texture.width = info.Value.Width;
                        texture.height = info.Value.Height;
                    }
                }
                catch (Exception e)
                {
                    failure = e.Message;
                }
                return texture;
            }
        }

        // Nothing native is held here to free.
        public void Dispose() { }

        public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s);
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip?.name);

        /// <summary>
        /// Does nothing here.
        /// </summary>
        public void Stop()
        {
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
