// Stand-in for Unity's player services: Time in fixed frames, Input as the host sets it, Screen,
// Debug printing, Application, PlayerPrefs kept in a file, Resources and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static int frameCount { get; internal set; }

        public static float time { get { return frameCount * Engine.FrameTime; } }

        public static float deltaTime { get { return Engine.FrameTime; } }

        /// <summary>
        /// Fixed delta time is the frame time, the same as deltaTime, unlike Unity, where it is a
        /// separate setting that defaults to 0.02 seconds.
        /// </summary>
        public static float fixedDeltaTime { get { return Engine.FrameTime; } }

        /// <summary>
        /// Real time is the frame-counted game time here, unlike Unity, where it follows the wall
        /// clock regardless of frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
    }

    public enum KeyCode { Escape }

    /// <summary>Reads the state the host sets on Engine; down and up are the changes since the
    /// previous frame.</summary>
    public static class Input
    {
        static bool mouseNow, mouseBefore;
        static readonly HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();

        internal static void BeginFrame()
        {
            mouseBefore = mouseNow;
            mouseNow = Engine.mouseButton;
            keysBefore.Clear();
            keysBefore.UnionWith(keysNow);
            keysNow.Clear();
            keysNow.UnionWith(Engine.keys);
        }

        internal static void Reset()
        {
            mouseNow = mouseBefore = false;
            keysNow.Clear();
            keysBefore.Clear();
        }

        public static Vector3 mousePosition { get { return Engine.mousePosition; } }

        /// <summary>
        /// Only button 0 is tracked, and any other button reads as not pressed, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mouseBefore; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mouseBefore; }

        public static bool GetKeyUp(KeyCode key) { return !keysNow.Contains(key) && keysBefore.Contains(key); }

        public static float GetAxis(string axisName)
        {
            // An axis the host has not set reads as 0, unlike Unity, which throws an
            // ArgumentException for an axis that is not set up.
            return Engine.axes.TryGetValue(axisName, out float v) ? v : 0f;
        }
    }

    public static class Screen
    {
        public static int width { get { return 1334; } }

        public static int height { get { return 750; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output("log: " + message); }

        public static void LogWarning(object message) { Engine.Output("warning: " + message); }

        public static void LogError(object message) { Engine.Output("error: " + message); }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
            Engine.Output(string.Format("line: ({0:F2}, {1:F2}, {2:F2}) to ({3:F2}, {4:F2}, {5:F2}) {6}",
                start.x, start.y, start.z, end.x, end.y, end.z, color));
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static void Quit() { Engine.quit = true; }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Reachable while any network interface of this machine (the loopback one counts: the
        /// notice server may be local) is up.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up)
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }
    }

    /// <summary>Keys and values kept in PlayerPrefs.json under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = System.IO.File.Exists(File)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        internal static void Reset() { values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Every SetString writes the file at once, unlike Unity, which writes preferences on
            // Save or when the application quits.
            Save();
        }

        public static void Save() { System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values)); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Prefabs and assets the host registered, and text files of the game's Resources
    /// folder beside the program.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            if (Engine.assets.TryGetValue(path, out Object asset)) return asset;
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string ext in new[] { ".json", ".txt", ".bytes" })
            {
                string file = Path.Combine(folder, path + ext);
                if (System.IO.File.Exists(file))
                {
                    return new TextAsset { name = Path.GetFileName(path), text = System.IO.File.ReadAllText(file) };
                }
            }
            return null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Like Unity, the scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}
