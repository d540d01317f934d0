// Stand-in for Unity's Application/Screen/PlayerPrefs/Input/Debug/Camera: the device side, set by the Player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        English,
        Japanese,
        Russian
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        static string data = AppContext.BaseDirectory.TrimEnd('/', '\\');

        public static string dataPath
        {
            get { return data; }
            set { data = value.TrimEnd('/', '\\'); }
        }

        public static string streamingAssetsPath => dataPath + "/StreamingAssets";

        public static string persistentDataPath
        {
            get
            {
                // One folder shared by every project and created on each read, where Unity's path
                // is per company and product.
                string baseDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string dir = Path.Combine(baseDir == "" ? Path.GetTempPath() : baseDir, "UnityGame");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static SystemLanguage systemLanguage { get; set; } = FromLang(Environment.GetEnvironmentVariable("LANG") ?? "");

        static SystemLanguage FromLang(string lang)
        {
            return lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified
                : lang.StartsWith("ja") ? SystemLanguage.Japanese
                : lang.StartsWith("ru") ? SystemLanguage.Russian
                : SystemLanguage.English;
        }

        /// <summary>
        /// A fixed, settable value, where Unity reports the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Only logs the address, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Screen
    {
        public static int width { get; set; } = 640;
        public static int height { get; set; } = 1136;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        static string path;
        static Store store;

        public static string FilePath
        {
            get { return path ??= Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
            set
            {
                path = value;
                store = File.Exists(value) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(value), options) : new Store();
            }
        }

        static Store Data
        {
            get
            {
                if (store == null)
                {
                    FilePath = FilePath;
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);

        /// <summary>
        /// Each Set call here writes the file at once, where Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Data.strings.Remove(key);
            Data.ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Data.ints.Remove(key);
            Data.strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            store = new Store();
            Save();
        }

        public static void Save()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, options));
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static KeyCode key;

        /// <summary>Sets what the next frame shows; Host.Step clears it after that frame.</summary>
        public static void Feed(Touch[] touches, KeyCode key = KeyCode.None)
        {
            Input.touches = touches ?? new Touch[0];
            Input.key = key;
        }

        internal static void Clear() => Feed(null);

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static Vector3 mousePosition => touches.Length > 0 ? (Vector3)touches[0].position : Vector3.zero;

        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;

        public static bool GetMouseButtonDown(int button) => button == 0 && touches.Length > 0 && touches[0].phase == TouchPhase.Began;
    }

    /// <summary>One screen pixel is one world unit, the screen's centre at the world origin.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Never null and part of no scene, where Unity's Camera.main is null when no camera is
        /// tagged MainCamera.
        /// </summary>
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 v) => new Vector3(v.x - Screen.width / 2f, v.y - Screen.height / 2f, v.z);

        public Vector3 WorldToScreenPoint(Vector3 v) => new Vector3(v.x + Screen.width / 2f, v.y + Screen.height / 2f, v.z);

        public Vector3 ScreenToViewportPoint(Vector3 v) => new Vector3(v.x / Screen.width, v.y / Screen.height, v.z);
    }
}
