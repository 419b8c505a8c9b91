// Stand-in for the Unity engine (not Unity's code): time, input, screen, log, application paths
// and PlayerPrefs. Input is set by the host, as a phone's touch screen and sensors would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static double timeAsDouble { get; private set; }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            timeAsDouble += deltaTime;
        }
    }

    public enum KeyCode
    {
        A = 97,
        D = 100
    }

    public static class Input
    {
        static bool mouseHeld, mouseWasHeld;
        static Vector3 lastMousePosition;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static float mouseX;

        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; set; }

        // The host's finger: held or not, and where.
        public static void SetMouse(bool held, Vector3 position)
        {
            mouseHeld = held;
            mousePosition = position;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
                keys.Add(key);
            else
                keys.Remove(key);
        }

        internal static void BeginFrame() => mouseX = (mousePosition.x - lastMousePosition.x) * 0.1f;

        internal static void EndFrame()
        {
            mouseWasHeld = mouseHeld;
            lastMousePosition = mousePosition;
        }

        /// <summary>
        /// Only button 0 is ever held here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseWasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseWasHeld;
        public static bool GetKey(KeyCode key) => keys.Contains(key);

        // "Mouse X" is the pointer's move since the last frame, times Unity's default sensitivity 0.1.
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0f;
    }

    // A fixed phone screen, in pixels.
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MustDash");

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            // Unity's persistentDataPath is read-only. Here it can be set, and PlayerPrefs then
            // reloads from the new folder on its next read or write.
            set => dataPath = value;
        }
    }

    // Kept in a file under Application.persistentDataPath, written at every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return values;
            }
        }

        // Values are kept with their type's letter, so that a key is read back only as its own type.
        static void Set(string key, char type, string value)
        {
            Values[key] = type + value;
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values)
                lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }

        static string Get(string key, char type) => Values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null;

        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, 's', value);

        public static int GetInt(string key, int defaultValue = 0)
            => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f)
            => Get(key, 'f') is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
    }
}
