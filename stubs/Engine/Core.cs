// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours, transforms and the
// frame loop, with Unity's behaviour for the members the game's scripts call. There is no
// renderer. Host is this stand-in's own call, not Unity's: the host program registers scenes and
// bundles, feeds input and runs frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name = string.Empty;
        internal bool m_destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.m_destroyed;
            bool yNull = (object)y == null || y.m_destroyed;
            if (xNull || yNull) return xNull == yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object o)
        {
            return !((object)o == null || o.m_destroyed);
        }

        /// <summary>
        /// Reference identity only; Unity's Equals, like its ==, also treats a destroyed object as
        /// equal to null.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        /// <summary>A fresh copy; references inside the copied hierarchy point into the copy.</summary>
        public static Object Instantiate(Object original)
        {
            if (original is GameObject)
                return ((GameObject)original).CloneTree();
            if (original is Component)
            {
                Component c = (Component)original;
                GameObject copy = c.gameObject.CloneTree(c, out Component copied);
                return copied;
            }
            // Any object that is neither a GameObject nor a Component is returned as itself, not
            // copied, whereas Unity copies assets such as materials or scriptable objects too.
            return original;
        }

        /// <summary>Removed at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Host.DestroyLater(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.m_keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_keep;
        internal bool m_isAsset;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_isAsset = Host.BuildingAssets;
            AddComponent<Transform>();
            if (!m_isAsset) Host.AddObject(this);
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get { return (Transform)m_components[0]; } }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get { return m_activeSelf && !m_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only scripts that were never woken get Awake here; Unity also calls OnEnable and
        /// OnDisable when an object is switched on or off, and this stub never calls either.
        /// </summary>
        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            if (!m_isAsset && activeInHierarchy) Host.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (!m_isAsset && c is MonoBehaviour) Host.RequestAwake((MonoBehaviour)c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in m_components)
                if (c is T) return c as T;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            return m_components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }

        /// <summary>Calls the named method, private ones too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // An object with no script that has the method is silently passed over here, whereas
            // Unity's default SendMessage logs an error when nothing receives the message.
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour) Host.CallMessage((MonoBehaviour)c, methodName, value);
        }

        /// <summary>An active object of the scene with that name.</summary>
        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's GameObject.Find also accepts a path of names
            // split by '/'.
            foreach (GameObject go in Host.Objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal GameObject CloneTree()
        {
            Component none;
            return CloneTree(null, out none);
        }

        internal GameObject CloneTree(Component wanted, out Component wantedCopy)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            Host.DeferAwake++;
            GameObject copy = CopyObjects(this, map);
            copy.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) Host.CopyFields((Component)pair.Key, (Component)pair.Value, map);
            Host.DeferAwake--;
            Host.FlushAwake();
            wantedCopy = wanted == null ? null : (Component)map[wanted];
            return copy;
        }

        static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_activeSelf = source.m_activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            for (int i = 1; i < source.m_components.Count; i++)
            {
                Component c = source.m_components[i];
                map[c] = copy.AddComponent(c.GetType());
            }
            foreach (Transform child in source.transform.m_children)
            {
                GameObject childCopy = CopyObjects(child.gameObject, map);
                childCopy.transform.SetParentLocal(copy.transform, child.localPosition, child.localScale);
            }
            copy.transform.m_localPosition = source.transform.m_localPosition;
            copy.transform.m_localScale = source.transform.m_localScale;
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public string tag
        {
            get { return m_gameObject.tag; }
            set { m_gameObject.tag = value; }
        }

        /// <summary>Unity 4's shortcut to the AudioSource of this object.</summary>
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : class
        {
            return m_gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_gameObject.GetComponent(type);
        }

    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        /// <summary>
        /// A bare flag here; Unity calls OnEnable or OnDisable on the script when this changes.
        /// </summary>
        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts even when the object is inactive; Unity refuses to start a coroutine on an
            // inactive object and logs an error.
            return Host.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Host.AddInvoke(this, methodName, time);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition;
        internal Vector3 m_localScale = Vector3.one;

        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        public Vector3 position
        {
            // The world position is the parent's position plus the parent-scaled local offset,
            // with no rotation at all; Unity also turns the offset by the parent's rotation.
            get { return m_parent == null ? m_localPosition : m_parent.position + Vector3.Scale(m_parent.lossyScale, m_localPosition); }
            set { m_localPosition = m_parent == null ? value : Vector3.Divide(value - m_parent.position, m_parent.lossyScale); }
        }

        /// <summary>Setting the parent keeps the world position and scale, as Unity does.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent == value) return;
                Vector3 worldPosition = position;
                Vector3 worldScale = lossyScale;
                SetParentLocal(value, m_localPosition, m_localScale);
                position = worldPosition;
                m_localScale = m_parent == null ? worldScale : Vector3.Divide(worldScale, m_parent.lossyScale);
                if (gameObject.activeInHierarchy) Host.AwakeTree(gameObject);
            }
        }

        internal void SetParentLocal(Transform newParent, Vector3 local, Vector3 scale)
        {
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = newParent;
            if (newParent != null) newParent.m_children.Add(this);
            m_localPosition = local;
            m_localScale = scale;
        }

        public Transform root
        {
            get { return m_parent == null ? this : m_parent.root; }
        }

        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        /// <summary>A direct child by name, or a path of names split by '/'.</summary>
        public Transform FindChild(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                current = current.m_children.Find(t => t.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public IEnumerator GetEnumerator()
        {
            return m_children.ToArray().GetEnumerator();
        }
    }

    /// <summary>The host's side of the engine: the scene, the frame loop, scenes and bundles.</summary>
    public static class Host
    {
        internal static List<GameObject> Objects = new List<GameObject>();
        static List<Object> s_destroyQueue = new List<Object>();
        static List<MonoBehaviour> s_awakeQueue = new List<MonoBehaviour>();
        static List<CoroutineState> s_coroutines = new List<CoroutineState>();
        static List<InvokeState> s_invokes = new List<InvokeState>();
        static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        internal static Dictionary<string, AssetBundle> Bundles = new Dictionary<string, AssetBundle>();
        internal static List<WWW> Downloads = new List<WWW>();
        static Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        static float s_fixedTime;
        internal static int DeferAwake;

        /// <summary>While true, new objects are assets (prefabs in a bundle): outside the scene, never woken.</summary>
        public static bool BuildingAssets;

        /// <summary>The objects of the scene, active or not.</summary>
        public static IList<GameObject> SceneObjects { get { return Objects.AsReadOnly(); } }

        public static void RegisterScene(string name, Action build)
        {
            s_scenes[name] = build;
        }

        public static void RegisterBundle(string url, AssetBundle bundle)
        {
            Bundles[url] = bundle;
        }

        /// <summary>Drops every object not kept and builds the named scene; the scene's scripts wake once it is built.</summary>
        internal static void LoadScene(string name)
        {
            foreach (GameObject go in Objects.ToArray())
                if (!go.transform.root.gameObject.m_keep) DestroyNow(go);
            DeferAwake++;
            s_scenes[name]();
            DeferAwake--;
            FlushAwake();
        }

        /// <summary>Runs one frame: Start, FixedUpdate and the 2D triggers, Update, Invoke, coroutines, then the destroys.</summary>
        public static void RunFrame(float deltaTime = 1f / 30f)
        {
            // This loop never calls LateUpdate, OnEnable, OnDisable or OnDestroy, all of which
            // Unity calls.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            foreach (WWW www in Downloads.ToArray()) www.Advance();

            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (!mb.m_started && mb.m_enabled && Alive(mb))
                {
                    mb.m_started = true;
                    Call(mb, "Start");
                }
            }
            s_fixedTime += deltaTime;
            while (s_fixedTime >= Time.fixedDeltaTime)
            {
                s_fixedTime -= Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in LiveBehaviours())
                    if (mb.m_started && mb.m_enabled && Alive(mb)) Call(mb, "FixedUpdate");
                Physics2D.Step();
            }
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.m_started && mb.m_enabled && Alive(mb)) Call(mb, "Update");

            foreach (InvokeState invoke in s_invokes.ToArray())
            {
                if (Time.time + 0.0001f >= invoke.Due)
                {
                    s_invokes.Remove(invoke);
                    if (invoke.Owner) Call(invoke.Owner, invoke.Method);
                }
            }
            foreach (CoroutineState routine in s_coroutines.ToArray())
            {
                if (!s_coroutines.Contains(routine)) continue;
                if (!Alive(routine.Owner)) { s_coroutines.Remove(routine); continue; }
                if (routine.Ready()) Step(routine);
            }
            Input.EndFrame();
            foreach (Object obj in s_destroyQueue.ToArray()) DestroyNow(obj);
            s_destroyQueue.Clear();
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).m_awoken) list.Add((MonoBehaviour)c);
            }
            return list;
        }

        static bool Alive(MonoBehaviour mb)
        {
            return mb && mb.gameObject.activeInHierarchy;
        }

        internal static void AddObject(GameObject go)
        {
            Objects.Add(go);
        }

        internal static void RequestAwake(MonoBehaviour mb)
        {
            s_awakeQueue.Add(mb);
            FlushAwake();
        }

        internal static void AwakeTree(GameObject go)
        {
            foreach (Component c in go.m_components)
                if (c is MonoBehaviour && !((MonoBehaviour)c).m_awoken) s_awakeQueue.Add((MonoBehaviour)c);
            foreach (Transform child in go.transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf) AwakeTree(child.gameObject);
            FlushAwake();
        }

        internal static void FlushAwake()
        {
            if (DeferAwake > 0) return;
            while (s_awakeQueue.Count > 0)
            {
                MonoBehaviour mb = s_awakeQueue[0];
                s_awakeQueue.RemoveAt(0);
                if (mb.m_awoken || !mb || !mb.gameObject.activeInHierarchy) continue;
                mb.m_awoken = true;
                Call(mb, "Awake");
            }
        }

        /// <summary>Copies the fields of a script or engine part, pointing references into the copy.</summary>
        internal static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            if (source is Transform) return;
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(source);
                    Object unityObject = value as Object;
                    if ((object)unityObject != null && map.ContainsKey(unityObject)) value = map[unityObject];
                    field.SetValue(copy, value);
                }
            }
            if (source is Behaviour) ((Behaviour)copy).m_enabled = ((Behaviour)source).m_enabled;
        }

        internal static void DestroyLater(Object obj)
        {
            if ((object)obj != null && !s_destroyQueue.Contains(obj)) s_destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.m_children.ToArray()) DestroyNow(child.gameObject);
                if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
                foreach (Component c in go.m_components) c.m_destroyed = true;
                go.m_destroyed = true;
                Objects.Remove(go);
            }
            else if (obj is Component)
            {
                // A Transform is removed like any other component here, although the GameObject
                // reads its transform as the first component; Unity refuses to destroy a Transform
                // and logs an error.
                obj.m_destroyed = true;
                ((Component)obj).gameObject.m_components.Remove((Component)obj);
            }
        }

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            lock (s_methods)
            {
                MethodInfo found;
                if (s_methods.TryGetValue(key, out found)) return found;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        int count = m.GetParameters().Length;
                        if (m.Name == name && (count == argCount || (argCount == 0 && count == 1 && m.GetParameters()[0].IsDefined(typeof(ParamArrayAttribute), false))))
                        {
                            found = m;
                            break;
                        }
                    }
                }
                s_methods[key] = found;
                return found;
            }
        }

        internal static bool Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = FindMethod(mb.GetType(), method, 0);
            if (m == null) return false;
            Invoke(mb, m, m.GetParameters().Length == 0 ? null : new object[] { new object[0] });
            return true;
        }

        internal static bool CallMessage(MonoBehaviour mb, string method, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), method, 1);
            if (m == null) return Call(mb, method);
            Invoke(mb, m, new object[] { value });
            return true;
        }

        static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time)
        {
            s_invokes.Add(new InvokeState { Owner = mb, Method = method, Due = Time.time + time });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            CoroutineState state = new CoroutineState { Owner = owner, Coroutine = new Coroutine() };
            state.Stack.Push(routine);
            s_coroutines.Add(state);
            Step(state);
            return state.Coroutine;
        }

        static void Step(CoroutineState state)
        {
            while (true)
            {
                IEnumerator top = state.Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    state.Stack.Clear();
                    state.Stack.Push(top);
                }
                if (!more)
                {
                    state.Stack.Pop();
                    if (state.Stack.Count == 0)
                    {
                        s_coroutines.Remove(state);
                        state.Coroutine.Done = true;
                        return;
                    }
                    continue;
                }
                object wait = top.Current;
                if (wait is IEnumerator)
                {
                    state.Stack.Push((IEnumerator)wait);
                    continue;
                }
                state.Wait = wait;
                state.WaitUntil = wait is WaitForSeconds ? Time.time + ((WaitForSeconds)wait).Seconds : 0f;
                state.WaitFrame = Time.frameCount;
                return;
            }
        }

        internal class CoroutineState
        {
            public MonoBehaviour Owner;
            public Coroutine Coroutine;
            public Stack<IEnumerator> Stack = new Stack<IEnumerator>();
            public object Wait;
            public float WaitUntil;
            public int WaitFrame;

            public bool Ready()
            {
                if (Wait is WaitForSeconds) return Time.time + 0.0001f >= WaitUntil;
                if (Wait is WWW) return ((WWW)Wait).isDone;
                if (Wait is Coroutine) return ((Coroutine)Wait).Done;
                return Time.frameCount > WaitFrame;
            }
        }

        class InvokeState
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
        }
    }

    public sealed class Coroutine
    {
        internal bool Done;
    }

    public sealed class WaitForSeconds
    {
        internal float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// Plain writable fields that the host advances each frame; in Unity deltaTime, time and
    /// frameCount are read-only properties, and only fixedDeltaTime can be set.
    /// </summary>
    public static class Time
    {
        public static float deltaTime = 1f / 30f;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
        public static int frameCount;
    }

    public static class Application
    {
        /// <summary>Drops the objects not kept and builds the named scene the host registered.</summary>
        public static void LoadLevel(string name)
        {
            // The old scene is destroyed and the new one is built at once, in the middle of the
            // caller's frame, whereas Unity switches levels only after the current frame.
            Host.LoadScene(name);
        }
    }
}
