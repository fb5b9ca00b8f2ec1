// Stand-in for the Unity engine (not the real engine): Input, Time, Debug and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => down.Contains(key) || held.Contains(key);
        /// <summary>
        /// An axis name with no entry gives 0 here, unlike Unity, which throws an ArgumentException
        /// for an axis not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        internal static void BeginFrame()
        {
            down.UnionWith(pressed);
            pressed.Clear();
        }
        internal static void EndFrame() => down.Clear();
        internal static void Reset()
        {
            pressed.Clear(); held.Clear(); axes.Clear(); down.Clear();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Only these key codes exist, and their numeric values differ from Unity's, where Return is 13
    /// and Escape is 27.
    /// </summary>
    public enum KeyCode
    {
        None, Return, Escape, Space, T, B, Y, LeftShift, KeypadEnter,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4,
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    // Kept in a plain file, one "key<TAB>value" a line, at $PLAYERPREFS_PATH (default: playerprefs.txt
    // in the user's local application data folder).
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p != ""
            ? p
            : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "playerprefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(Path))
                    foreach (string line in File.ReadAllLines(Path))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static bool HasKey(string key) => Values.ContainsKey(key);

        /// <summary>
        /// Only this call writes the file, while Unity also writes its PlayerPrefs to disk when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path, Values.Select(kv => kv.Key + "\t" + kv.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            if (File.Exists(Path)) File.Delete(Path);
        }
    }
}
