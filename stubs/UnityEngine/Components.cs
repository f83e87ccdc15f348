// Stands in for the Unity engine, which can't be had here: the components, assets and services that
// the game's scripts call, with Unity's names, each doing its work plainly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// This stub ignores the width and height, while Unity's Texture2D is created at that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class AudioClip : Object { }

    public class GUITexture : Behaviour { public Texture texture; }
    public class Light : Behaviour { }
    public class Renderer : Behaviour { }
    public class SpriteRenderer : Renderer { public string sortingLayerName = "Default"; }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool mute;
        /// <summary>
        /// This stub only records the clip's name for the report, while Unity plays the clip from a
        /// new object at that position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.played.Add(clip?.name);
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameterValues = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameterValues[name] = value;
        public void SetFloat(string name, float value) => parameterValues[name] = value;
        /// <summary>
        /// A trigger stays set here until something overwrites it, while Unity's Animator clears it
        /// once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) => parameterValues[name] = true;
        public bool GetBool(string name) => parameterValues.TryGetValue(name, out var v) && v is true;
        public float GetFloat(string name) => parameterValues.TryGetValue(name, out var v) && v is float f ? f : 0;
        internal override void Copied() => parameterValues = new Dictionary<string, object>(parameterValues);
    }

    /// <summary>An orthographic camera.</summary>
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f, orthographicSize = 5;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var v = ScreenToViewportPoint(position);
            // This stub assumes an orthographic camera with no rotation and passes z through
            // unchanged, while in Unity z is the distance in front of the camera.
            return transform.position + new Vector3((v.x - 0.5f) * 2 * orthographicSize * Screen.width / Screen.height, (v.y - 0.5f) * 2 * orthographicSize, position.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;
        internal Vector2 force;
        public void AddForce(Vector2 force) => this.force += force;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
    }

    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }

    public struct ContactPoint2D { public Vector2 normal; }

    public class Collision2D
    {
        public readonly Collider2D collider;
        public readonly ContactPoint2D[] contacts;
        public GameObject gameObject => collider.gameObject;
        internal Collision2D(Collider2D other, Vector2 normal) { collider = other; contacts = new[] { new ContactPoint2D { normal = normal } }; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        /// <summary>The first box on the mask's layers that the segment crosses.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            // This stub returns the first crossed box in object order, while Unity returns the
            // nearest hit along the line.
            foreach (var c in Engine.Colliders().Where(c => (layerMask >> c.gameObject.layer & 1) != 0))
            {
                Vector2 p = c.transform.position, lo = p - c.size / 2, hi = p + c.size / 2, d = end - start;
                float t0 = 0, t1 = 1;
                for (int i = 0; i < 2; i++)
                {
                    float o = i == 0 ? start.x : start.y, dd = i == 0 ? d.x : d.y, l = i == 0 ? lo.x : lo.y, h = i == 0 ? hi.x : hi.y;
                    if (dd == 0) { if (o < l || o > h) t0 = 2; continue; }
                    float a = (l - o) / dd, b = (h - o) / dd;
                    t0 = Math.Max(t0, Math.Min(a, b));
                    t1 = Math.Min(t1, Math.Max(a, b));
                }
                if (t0 <= t1) return new RaycastHit2D { collider = c };
            }
            return default;
        }
    }

    public struct LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" };
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
    }

    public static class Time
    {
        public static float deltaTime, time, realtimeSinceStartup, timeScale = 1;
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static ScreenOrientation orientation;
        internal static (int, int)? next;

        /// <summary>Takes effect at the next scene load.</summary>
        public static void SetResolution(int width, int height, bool fullscreen) => next = (width, height);
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, P = 112, Q = 113 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public int fingerId; public Vector2 position; public TouchPhase phase; }

    /// <summary>The host sets what is down this frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static bool mouseDown;
        public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Only "Jump" exists in this stub, bound to Space; Unity reads button names from the Input
        /// Manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && down.Contains(KeyCode.Space);
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.names.Count) Engine.pending = index;
            else Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
        }

        public static void LoadLevel(string name)
        {
            if (Engine.names.Contains(name)) LoadLevel(Engine.names.IndexOf(name));
            else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }

        public static void Quit() => Engine.quit = true;
        public static void OpenURL(string url) => Engine.url = url;
    }

    /// <summary>Kept in a file, a key and a value a line, so that they survive a restart.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();
        static string file = "PlayerPrefs.txt";

        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
                foreach (var p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2)) values[p[0]] = p[1];
        }

        public static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        public static string Dump() => string.Join(" ", values.Select(p => p.Key + "=" + p.Value));
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Texture> loaded = new Dictionary<string, Texture>();

        /// <summary>A texture for a file of that name in the Resources folder beside the program.</summary>
        public static Object Load(string path)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!loaded.ContainsKey(path))
                loaded[path] = Directory.Exists(dir) && Directory.GetFiles(dir, path + ".*").Any() ? new Texture2D(1, 1) { name = path } : null;
            return loaded[path];
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.log.Add(message?.ToString());
        /// <summary>
        /// Errors join the plain log in this stub, so a report prints both as "log".
        /// </summary>
        public static void LogError(object message) => Log(message);

        /// <summary>Unity draws it in the editor's scene view only; there is none here.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { name = other.name; }
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle GetStyle(string styleName) => customStyles.FirstOrDefault(s => s.name == styleName) ?? new GUIStyle();
    }

    /// <summary>Records what is drawn; a button is pressed by a click in its rect, which counts from the top.</summary>
    public static class GUI
    {
        public static void Label(Rect position, Texture image) => Engine.gui.Add("Label " + image?.name);
        public static void DrawTexture(Rect position, Texture image) => Engine.gui.Add("DrawTexture " + image?.name);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.gui.Add("Button " + (text == "" ? style.name : text));
            return Input.mouseDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Toggle : Behaviour { public bool isOn; }
    public class Slider : Behaviour { public float value; }
}
