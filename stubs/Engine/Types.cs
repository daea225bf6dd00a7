// Stand-in for the Unity engine (UnityEngine): values, input, physics, animation, audio, bundles,
// downloads and PlayerPrefs, with Unity's behaviour for the members the game's scripts call. Input
// and Physics.Raycast report what the host feeds them; audio prints what plays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        internal static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            return a + (b - a) * t;
        }

        public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }

        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object other) { return other is Color && this == (Color)other; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode() >> 1; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Random
    {
        static System.Random s_random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            lock (s_random) return max <= min ? min : s_random.Next(min, max);
        }

        /// <summary>Both bounds are included.</summary>
        public static float Range(float min, float max)
        {
            lock (s_random) return min + (float)s_random.NextDouble() * (max - min);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    /// <summary>Kept in a file (FilePath, set by the host), written at every change.</summary>
    public static class PlayerPrefs
    {
        public static string FilePath = "playerprefs.json";
        static Dictionary<string, string> s_values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = File.Exists(FilePath)
                        ? LitJson.JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return s_values;
            }
        }

        /// <summary>Reads the file again on the next access (a new start of the program).</summary>
        public static void Reload()
        {
            lock (FilePath) s_values = null;
        }

        /// <summary>
        /// Every SetString, SetInt, SetFloat and DeleteKey writes the whole file at once in this
        /// stub, while Unity keeps changes in memory until PlayerPrefs.Save is called or the
        /// application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            lock (FilePath)
            {
                Values[key] = value;
                Save();
            }
        }

        static string Get(string key, char type)
        {
            lock (FilePath)
            {
                string value;
                return Values.TryGetValue(key, out value) && value[0] == type ? value.Substring(2) : null;
            }
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, LitJson.JsonMapper.ToJson(Values));
        }

        public static bool HasKey(string key) { lock (FilePath) return Values.ContainsKey(key); }

        public static void DeleteKey(string key) { lock (FilePath) { Values.Remove(key); Save(); } }

        public static void SetString(string key, string value) { Set(key, "s:" + value); }
        public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }

        public static string GetString(string key) { return Get(key, 's') ?? string.Empty; }
        public static int GetInt(string key) { string v = Get(key, 'i'); return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { string v = Get(key, 'f'); return v == null ? 0f : float.Parse(v, CultureInfo.InvariantCulture); }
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
        public int fingerId;
        /// <summary>
        /// A Vector3 in this stub, while Unity's Touch.position is a Vector2.
        /// </summary>
        public Vector3 position;
        public TouchPhase phase;
    }

    /// <summary>One finger, fed by the host: Began on the first frame, Stationary while held, Ended on release.</summary>
    public static class Input
    {
        static Touch[] s_touches = new Touch[0];
        internal static GameObject Touched;

        public static Touch[] touches { get { return s_touches; } }

        public static Vector3 mousePosition { get { return s_touches.Length > 0 ? s_touches[0].position : Vector3.zero; } }

        /// <summary>
        /// Only button 0 can report true here, and only on the frame a host touch begins, while
        /// Unity also reads buttons 1 and 2 of a real mouse.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_touches.Length > 0 && s_touches[0].phase == TouchPhase.Began;
        }

        /// <summary>The host puts a finger on this object; Physics.Raycast reports its Collider.</summary>
        public static void HostTouch(GameObject target)
        {
            Touched = target;
            s_touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = target == null ? Vector3.zero : target.transform.position } };
        }

        /// <summary>The host lifts the finger.</summary>
        public static void HostRelease()
        {
            if (s_touches.Length > 0) s_touches[0].phase = TouchPhase.Ended;
        }

        internal static void EndFrame()
        {
            if (s_touches.Length == 0) return;
            if (s_touches[0].phase == TouchPhase.Ended)
            {
                s_touches = new Touch[0];
                Touched = null;
            }
            else s_touches[0].phase = TouchPhase.Stationary;
        }
    }

    public class Collider : Behaviour
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>Hits the Collider of the object the host's finger is on.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            // Origin, direction and distance are ignored in this stub: the hit is the enabled
            // Collider of the active object the host touched, while Unity casts the ray against
            // the scene's colliders and honours the distance.
            hitInfo = new RaycastHit();
            GameObject target = Input.Touched;
            if (target == null || !target.activeInHierarchy) return false;
            Collider collider = target.GetComponent<Collider>();
            if (collider == null || !collider.enabled) return false;
            hitInfo.collider = collider;
            return true;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;

        internal Vector3 Center { get { return transform.position + Vector3.Scale(new Vector3(offset.x, offset.y, 0), transform.lossyScale); } }

        internal virtual void Extents(out float halfWidth, out float halfHeight)
        {
            halfWidth = halfHeight = 0f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override void Extents(out float halfWidth, out float halfHeight)
        {
            Vector3 scale = transform.lossyScale;
            halfWidth = halfHeight = radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override void Extents(out float halfWidth, out float halfHeight)
        {
            Vector3 scale = transform.lossyScale;
            halfWidth = Math.Abs(size.x * scale.x) / 2f;
            halfHeight = Math.Abs(size.y * scale.y) / 2f;
        }
    }

    /// <summary>Sends OnTriggerEnter2D, then OnTriggerStay2D, while two enabled Collider2D overlap.</summary>
    internal static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> s_contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in Host.Objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                    if (c is Collider2D && ((Collider2D)c).enabled) colliders.Add((Collider2D)c);
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    now.Add((a, b));
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                string message = s_contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                if (a.enabled && b.enabled) a.gameObject.SendMessage(message, b);
                if (a.enabled && b.enabled) b.gameObject.SendMessage(message, a);
            }
            // Unlike Unity, any two enabled Collider2D on different objects trigger here, with no
            // isTrigger flag or Rigidbody2D needed, and a pair that stops overlapping is dropped
            // without the OnTriggerExit2D that Unity sends.
            s_contacts = now;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            float aw, ah, bw, bh;
            a.Extents(out aw, out ah);
            b.Extents(out bw, out bh);
            Vector3 d = a.Center - b.Center;
            if (a is CircleCollider2D && b is CircleCollider2D) return d.x * d.x + d.y * d.y <= (aw + bw) * (aw + bw);
            // Only circle pairs get a round test here: a circle against a box, or two boxes,
            // compare axis-aligned half extents and ignore rotation, while Unity tests the real
            // shapes.
            return Math.Abs(d.x) <= aw + bw && Math.Abs(d.y) <= ah + bh;
        }
    }

    /// <summary>Keeps its bools and the state last played; no animation runs.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        public string CurrentState = string.Empty;

        public void SetBool(string name, bool value) { m_bools[name] = value; }

        public bool GetBool(string name) { bool v; return m_bools.TryGetValue(name, out v) && v; }

        public void Play(string stateName) { CurrentState = stateName; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Prints what plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// A settable field here that stays true until Stop, while Unity's isPlaying is read-only
        /// and turns false when the clip finishes.
        /// </summary>
        public bool isPlaying;

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[sound] " + clip.name);
        }

        public void Play()
        {
            if (clip == null) return;
            isPlaying = true;
            Console.WriteLine("[music] " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying) Console.WriteLine("[music] stop");
            isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>No projection: screen and world points are the same.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Texture : Object
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    /// <summary>Assets by name; the host fills it and registers it under a URL.</summary>
    public class AssetBundle : Object
    {
        Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

        public void Add(string assetName, Object asset)
        {
            m_assets[assetName] = asset;
        }

        public Object Load(string assetName)
        {
            Object asset;
            return m_assets.TryGetValue(assetName, out asset) ? asset : null;
        }
    }

    /// <summary>A download of a bundle the host registered under the URL; progress rises over a few frames.</summary>
    public class WWW
    {
        string m_url;
        float m_progress;

        public WWW(string url)
        {
            m_url = url;
            Host.Downloads.Add(this);
        }

        public float progress { get { return m_progress; } }

        public bool isDone { get { return m_progress >= 1f; } }

        public AssetBundle assetBundle
        {
            get
            {
                AssetBundle bundle;
                return isDone && Host.Bundles.TryGetValue(m_url, out bundle) ? bundle : null;
            }
        }

        internal void Advance()
        {
            m_progress = Math.Min(1f, m_progress + 0.25f);
            if (isDone) Host.Downloads.Remove(this);
        }

        public static string EscapeURL(string s)
        {
            return System.Web.HttpUtility.UrlEncode(s);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing here and returns nothing, while Unity unloads unreferenced assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A plain field in this stub, so setting it changes no device setting, unlike Unity's
        /// Screen.sleepTimeout property.
        /// </summary>
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
