// Stand-in for the Unity engine: Time, Input, Screen, Physics, Camera, Application, Debug,
// PlayerPrefs (kept in a file) and Resources (TextAssets read from Resources/, blank placeholders
// for everything else). The host sets time, input and taps; nothing is rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32 }

    /// <summary>Input for one frame; the host sets it, the end of the frame clears it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled;
        public static readonly bool[] buttonDown = new bool[3], buttonUp = new bool[3];
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetMouseButtonDown(int button) { return buttonDown[button]; }
        public static bool GetMouseButtonUp(int button) { return buttonUp[button]; }
        /// <summary>
        /// This reads the same one-frame flag as GetMouseButtonDown, so a held button reads false
        /// on the frames after it is set, unlike Unity, which reports true for as long as the
        /// button is held.
        /// </summary>
        public static bool GetMouseButton(int button) { return buttonDown[button]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool anyKeyDown { get { return keysDown.Count > 0 || buttonDown.Any(b => b); } }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        internal static void Clear()
        {
            Array.Clear(buttonDown, 0, 3); Array.Clear(buttonUp, 0, 3);
            keysDown.Clear(); axes.Clear();
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The collider the host's tap touches this frame; every ray hits it.</summary>
        public static Collider TapTarget;
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (TapTarget == null || !TapTarget.enabled || !TapTarget.gameObject.activeInHierarchy) return false;
            hitInfo.collider = TapTarget;
            hitInfo.point = TapTarget.transform.position;
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public RenderTexture targetTexture;
        public static Camera main
        {
            get
            {
                // The camera is looked up by the object name "Main Camera", unlike Unity, which
                // returns the first enabled camera tagged MainCamera.
                return GameObject.Find("Main Camera").GetComponent<Camera>();
            }
        }
        // No projection is modelled: screen and world coordinates are the same.
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(new Vector3(pos.x, pos.y, transform.position.z), transform.forward); }
        public Vector3 ScreenToWorldPoint(Vector3 pos) { return pos; }
        public Vector3 WorldToScreenPoint(Vector3 pos) { return pos; }
        public void Render() { }
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Set by the host: what Quit does.</summary>
        public static Action OnQuit;
        public static void Quit() { EngineLoop.Output("application quit"); OnQuit?.Invoke(); }
    }

    public static class Debug
    {
        /// <summary>
        /// The message is dropped, unlike Unity, which writes it to the console and log.
        /// </summary>
        public static void Log(object message) { }
    }

    /// <summary>A key/value store kept in a file (FilePath), so a save survives a restart.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string path;
        static bool dirty;
        public static string FilePath
        {
            get { return path; }
            set { path = value; values = null; }
        }
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (path != null && File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                return values;
            }
        }
        internal static IEnumerable<string> Keys { get { return Values.Keys.ToArray(); } }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; dirty = true; }
        public static void Save()
        {
            if (!dirty || path == null) return;
            dirty = false;
            File.WriteAllLines(path, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public override string ToString() { return text; }
    }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Material : Object { public Texture mainTexture; }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        internal static void Clear() { loaded.Clear(); }

        /// <summary>
        /// Without a type the load defaults to GameObject here, unlike Unity, where Load(path)
        /// returns an asset of any type.
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (loaded.TryGetValue(key, out Object found)) return found;
            Object made;
            if (type == typeof(TextAsset))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
                if (file == null) return null;
                made = new TextAsset { text = File.ReadAllText(file) };
            }
            else if (type == typeof(GameObject)) made = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
            else made = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
            made.name = path;
            if (made is GameObject g) g.name = path.Substring(path.LastIndexOf('/') + 1);
            return loaded[key] = made;
        }
    }
}
