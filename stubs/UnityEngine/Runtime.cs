// Stand-in for the Unity engine's runtime services: Time, Input, Application, Screen, Debug,
// PlayerPrefs (one file), Camera (orthographic), colliders and trigger physics, sprites, audio
// clips and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Unlike Unity, this answers the simulated game time, which moves only as frames are
        /// advanced; Unity's realtimeSinceStartup is wall-clock time that runs regardless of
        /// frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
        internal static void Advance(float dt) { deltaTime = dt; time += dt; }
        internal static void Reset() { time = 0; deltaTime = 0; }
    }

    public enum KeyCode { Return = 1, Escape, Tab, B = 5 }

    /// <summary>Pointer and keys as the host sets them; each key press lasts one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>The object the pointer pressed on; it receives OnMouseDown/Drag/Up.</summary>
        public static GameObject mouseTarget;
        static bool button, buttonDown, buttonUp;
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        /// <summary>
        /// Only button 0 can ever be pressed in this stub, so buttons 1 and 2 always answer false;
        /// Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int b) { return b == 0 && button; }
        public static bool GetMouseButtonDown(int b) { return b == 0 && buttonDown; }
        public static bool GetMouseButtonUp(int b) { return b == 0 && buttonUp; }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }

        /// <summary>
        /// A press here counts as both down and up in the same frame, whereas Unity reports
        /// GetKeyDown and GetKeyUp on separate frames.
        /// </summary>
        public static void PressKey(KeyCode k) { down.Add(k); up.Add(k); }
        public static void SetMouseButton(bool pressed)
        {
            if (pressed && !button) buttonDown = true;
            if (!pressed && button) buttonUp = true;
            button = pressed;
        }
        internal static void EndFrame() { buttonDown = buttonUp = false; down.Clear(); up.Clear(); }
        internal static void Reset() { EndFrame(); button = false; mouseTarget = null; mousePosition = Vector3.zero; }
    }

    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        /// <summary>
        /// Unity's default is -1, meaning the platform's default rate; this stub starts at 30.
        /// </summary>
        public static int targetFrameRate = 30;
        public static bool quitRequested;
        /// <summary>
        /// The URL is only printed to the console; Unity opens it in the system's browser or
        /// handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
        public static void Quit() { quitRequested = true; }
    }

    public struct Resolution { public int width, height, refreshRate; }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        /// <summary>
        /// Always a fixed 1920x1080 at 60 Hz, while Unity reports the monitor's actual mode.
        /// </summary>
        public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080, refreshRate = 60 }; } }
        /// <summary>
        /// The fullscreen argument is ignored; Unity also switches the window to or from
        /// fullscreen.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        /// <summary>Stable per machine: derived from the machine id, else the host name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                using (var sha = System.Security.Cryptography.SHA1.Create())
                    return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(id))).Replace("-", "").ToLowerInvariant();
            }
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild = false;
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
        public static void LogException(Exception e) { Console.WriteLine("exception: " + e); }
    }

    /// <summary>Kept in one file, from the setting UNITY_PREFS or under the user's config folder.</summary>
    public class PlayerPrefs
    {
        static Dictionary<string, string> values;
        public static string FilePath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("UNITY_PREFS");
                if (!string.IsNullOrEmpty(p)) return p;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "prefs.txt");
            }
        }
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                    }
                return values;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length) { char c = s[++i]; sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c); }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        /// <summary>Forgets what was read, so the next access reads the file again (a new run).</summary>
        public static void Reload() { values = null; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static string GetString(string key, string def = "") { return Values.TryGetValue(key, out var v) ? v : def; }
        public static int GetInt(string key, int def = 0) { return Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : def; }
        public static void Save()
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(FilePath, Values.Select(kv => Escape(kv.Key) + "\t" + Escape(kv.Value)));
        }
    }

    /// <summary>An orthographic camera: screen, viewport and world points convert linearly.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main
        {
            get
            {
                var cams = Scene.ActiveComponents(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToList();
                // With no enabled camera tagged MainCamera, this falls back to any enabled camera,
                // whereas Unity's Camera.main gives null in that case.
                return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
            }
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2f * orthographicSize, c.z + v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var c = transform.position;
            return new Vector3((w.x - c.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - c.y) / (2f * orthographicSize) + 0.5f, w.z - c.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var v = WorldToViewportPoint(w);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public Vector3 size = Vector3.one;
        /// <summary>World-space box: centre and size follow the object's position and scale.</summary>
        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            var s = Vector3.Scale(transform.lossyScale, size);
            var c = transform.position;
            var h = new Vector3(Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2);
            min = c - h; max = c + h;
        }
    }
    public class BoxCollider : Collider { }

    /// <summary>
    /// Trigger physics, plainly: each frame a trigger that overlaps another collider in X and Y gets
    /// OnTriggerEnter, then OnTriggerStay each frame, and OnTriggerExit when they part.
    /// </summary>
    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static void Reset() { touching.Clear(); }

        static bool Overlap(Collider a, Collider b)
        {
            a.WorldBox(out var amin, out var amax);
            b.WorldBox(out var bmin, out var bmax);
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y;
        }

        /// <summary>
        /// What a ray from the camera through a world point hits, as the engine's and 2D Toolkit's
        /// raycasts find it: the front-most (nearest the camera) active, enabled, non-trigger collider.
        /// </summary>
        public static Collider FirstHit(Vector3 point)
        {
            Collider first = null;
            float nearest = float.MaxValue;
            foreach (Collider c in Scene.ActiveComponents(typeof(Collider)))
            {
                c.WorldBox(out var min, out var max);
                if (c.enabled && !c.isTrigger && point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y && min.z < nearest)
                { first = c; nearest = min.z; }
            }
            return first;
        }

        internal static void Simulate()
        {
            var all = Scene.ActiveComponents(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var t in all.Where(c => c.isTrigger))
                foreach (var o in all)
                    if (o != t && o.gameObject != t.gameObject && Overlap(t, o)) now.Add((t, o));
            foreach (var p in now)
                Notify(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
                if (p.Item1 != null && p.Item2 != null) Notify(p, "OnTriggerExit");
            touching = now;
        }

        static void Notify((Collider, Collider) p, string message)
        {
            foreach (var c in p.Item1.gameObject.components.ToList()) if (c is Behaviour b && b.IsLive) Scene.Call(c, message, p.Item2, true);
            if (!p.Item2.isTrigger)
                foreach (var c in p.Item2.gameObject.components.ToList()) if (c is Behaviour b && b.IsLive) Scene.Call(c, message, p.Item1, true);
        }
    }

    public class Sprite : Object { }
    public enum SpriteDrawMode { Simple, Sliced }
    public class Renderer : Component { }
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
        public SpriteDrawMode drawMode;
        public Vector2 size = Vector2.one;
    }

    /// <summary>Sample data of a sound; blank placeholders are made in code with Create.</summary>
    public class AudioClip : Object
    {
        float[] data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool SetData(float[] d, int offset) { Array.Copy(d, 0, data, offset, Math.Min(d.Length, data.Length - offset)); return true; }
        public bool GetData(float[] d, int offset) { Array.Copy(data, offset, d, 0, Math.Min(d.Length, data.Length - offset)); return true; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called, while in Unity it turns false by itself once
        /// a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}

namespace UnityEngine.Rendering
{
    public static class OnDemandRendering { public static int renderFrameInterval = 1; }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)] public class FormerlySerializedAsAttribute : Attribute { }
}
