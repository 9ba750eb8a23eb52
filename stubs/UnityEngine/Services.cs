// Stand-in for the Unity 4 engine (UnityEngine.dll): input, time, screen, application, saved
// preferences, logging and script metadata. The host (example/) sets the input, time and screen state
// that the scripts read, and carries out the scene loads and quits that the scripts ask for.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        Backspace, Tab, Return, Escape, Delete, Home, Menu, LeftControl, Plus, Minus, Comma, Period,
        UpArrow, DownArrow, LeftArrow, RightArrow, Z, X, F10, F12, Mouse0
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>The input state of the current frame, as the host set it.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly bool[] buttons = new bool[3], pressed = new bool[3], released = new bool[3];

        /// <summary>The pointer in screen pixels, origin bottom-left.</summary>
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 ? buttons[0] : keys.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return pressed[button]; }
        public static bool GetMouseButtonUp(int button) { return released[button]; }

        /// <summary>"Mouse X", "Mouse Y" and "Mouse ScrollWheel" are this frame's deltas; "Horizontal" and "Vertical" run -1 to 1.</summary>
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
        public static float GetAxisRaw(string name) { return GetAxis(name); }

        // The host's side.
        public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static void SetMouseButton(int button, bool held)
        {
            if (held && !buttons[button]) pressed[button] = true;
            if (!held && buttons[button]) released[button] = true;
            buttons[button] = held;
        }

        /// <summary>Ends a frame: presses and releases are seen in one frame only.</summary>
        public static void EndFrame()
        {
            Array.Clear(pressed, 0, 3);
            Array.Clear(released, 0, 3);
        }

        public static void Reset()
        {
            keys.Clear();
            axes.Clear();
            Array.Clear(buttons, 0, 3);
            EndFrame();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public static class Time
    {
        public static float time { get; set; }
        /// <summary>The frame's length; the fixed step while FixedUpdate runs.</summary>
        public static float deltaTime { get; set; } = 0.02f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsWebPlayer, OSXWebPlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }

        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityPlayer");

        /// <summary>Where PlayerPrefs keeps its file; a test points it at its own folder. As with the engine, the folder exists once read.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        public static string loadedLevelName { get; set; } = "";

        /// <summary>The scene that a script asked for; the host loads it at the end of the frame.</summary>
        public static string levelToLoad { get; set; }
        public static bool quitRequested { get; set; }

        public static void LoadLevel(string name) { levelToLoad = name; }
        public static void Quit() { quitRequested = true; }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void ExternalEval(string script) { }
    }

    /// <summary>Integers by key, kept in a small file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath) Load();
                return values;
            }
        }

        /// <summary>Reads the file afresh, as a new run of the program does.</summary>
        public static void Load()
        {
            values = new Dictionary<string, int>();
            loadedFrom = FilePath;
            if (!File.Exists(loadedFrom)) return;
            foreach (string line in File.ReadAllLines(loadedFrom))
            {
                int tab = line.LastIndexOf('\t');
                int v;
                if (tab > 0 && int.TryParse(line.Substring(tab + 1), out v)) values[line.Substring(0, tab)] = v;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { int v; return Values.TryGetValue(key, out v) ? v : 0; }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class UnassignedReferenceException : Exception
    {
        public UnassignedReferenceException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public struct Ray { }

    public struct RaycastHit { }
}
