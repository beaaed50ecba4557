// Stand-in for the Unity engine's services: Time, Input, Screen, Application, PlayerPrefs,
// Resources, Debug, Random, QualitySettings, and the inspector attributes. The host sets the
// input, screen size and data folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool down, held, up, escape;
        /// <summary>
        /// Only button 0 and the Escape key are ever reported; every other button or key reads
        /// false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int b) { return b == 0 && down; }
        public static bool GetMouseButton(int b) { return b == 0 && held; }
        public static bool GetMouseButtonUp(int b) { return b == 0 && up; }
        public static bool GetKeyDown(KeyCode k) { return k == KeyCode.Escape && escape; }

        /// <summary>The host sets the mouse for the coming frame: pressed this frame, held, released.</summary>
        public static void SetMouse(Vector3 pos, bool pressed, bool holding, bool released)
        {
            mousePosition = pos; down = pressed; held = holding; up = released;
        }
        public static void SetEscape(bool pressed) { escape = pressed; }
        internal static void Clear() { down = held = up = escape = false; }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        public static string persistentDataPath = ".";
        public static int targetFrameRate = -1;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static void Quit() { Runtime.QuitRequested = true; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    /// <summary>Kept in a file "playerprefs.txt" in Application.persistentDataPath, a line a key.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> Load()
        {
            var d = new Dictionary<string, int>();
            var path = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                {
                    int i = line.LastIndexOf('=');
                    int v;
                    if (i > 0 && int.TryParse(line.Substring(i + 1), out v)) d[line.Substring(0, i)] = v;
                }
            return d;
        }
        public static int GetInt(string key, int def = 0) { int v; return Load().TryGetValue(key, out v) ? v : def; }
        public static void SetInt(string key, int value)
        {
            var d = Load();
            d[key] = value;
            var lines = new List<string>();
            foreach (var p in d) lines.Add(p.Key + "=" + p.Value);
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, "playerprefs.txt"), lines);
        }
        /// <summary>
        /// Save does nothing here because SetInt has already written the file; Unity's PlayerPrefs
        /// keeps changes in memory until Save or quit.
        /// </summary>
        public static void Save() { }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Func<Object> f;
            return Runtime.resources.TryGetValue(path, out f) ? f() : null;
        }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        public static Object Load(string path, Type type)
        {
            var o = Load(path);
            if (o is GameObject go && !type.IsInstanceOfType(o)) return go.GetComponent(type);
            return o;
        }
    }

    public static class Debug
    {
        public static bool quiet;
        public static void Log(object msg) { if (!quiet) Console.Error.WriteLine("[log] " + msg); }
        public static void LogError(object msg) { if (!quiet) Console.Error.WriteLine("[error] " + msg); }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// The result never reaches max, since NextDouble is below 1, whereas Unity's float Range
        /// may return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public class TextAsset : Object
    {
        public string text;
        public TextAsset(string text) { this.text = text; }
    }

    public class AudioClip : Object { }

    /// <summary>No sound: a device. Holds what is set and says whether it is "playing".</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, since no clip ever ends here; in Unity it turns false
        /// when the clip finishes.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public class BoxCollider : Component { public Vector3 size = Vector3.one; }

    public class Camera : Behaviour
    {
        public static Camera main;
        public Rect rect;
        public float orthographicSize = 1f;
        /// <summary>
        /// Both conversions return the point unchanged, with no camera projection as in Unity.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
}
