// Stand-in of the host, Unity (not the real engine): the object model the scripts use.
// Objects, GameObjects, components and MonoBehaviour messages found by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Every GameObject adds itself to Engine.Objects when built, and lookups such as
    /// GameObject.Find and FindObjectOfType walk that list in creation order. Life-cycle calls
    /// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) and SendMessage reach scripts through
    /// Engine.Send, which finds the method by name with reflection and starts a coroutine when it
    /// returns an IEnumerator. Nothing runs on its own: the host calls Engine.Frame, which handles
    /// posted callbacks, Start, FixedUpdate, Update, timers, coroutines, LateUpdate and a pending
    /// scene load in that order, and Time advances by FrameTime times timeScale each call rather
    /// than by the real clock.
    /// </summary>
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public int GetInstanceID() { return id; }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        /// <summary>
        /// With no delay the object goes at once, inside this call, whereas Unity always holds the
        /// destruction until the current frame's update has finished; a Transform passed here is
        /// also removed from its GameObject, where Unity refuses to destroy a Transform and logs an
        /// error.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if (Dead(obj)) return;
            if (t > 0f) { Engine.After(t, () => Destroy(obj)); return; }
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.Objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keep;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.Objects.Add(this);
            foreach (Type type in components) if (type != typeof(RectTransform)) AddComponent(type);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool before = activeInHierarchy;
            if (!value) Engine.Broadcast(this, before, false);
            activeSelfValue = value;
            if (value) Engine.Broadcast(this, before, true);
        }

        void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb && activeInHierarchy) { if (mb.enabled && mb.awoken) Engine.Send(mb, "OnDisable"); if (mb.awoken) Engine.Send(mb, "OnDestroy"); }
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyNow()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in components.ToArray()) if (c is MonoBehaviour) RemoveComponent(c);
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Engine.Objects.Remove(this);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children) { T found = child.gameObject.GetComponentInChildren<T>(); if (found != null) return found; }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) received |= Engine.Send(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only an exact name is matched here, so a name holding a slash finds nothing, unlike
        /// Unity, which reads a slash as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waiting;
        internal float resumeAt;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
        public void Invoke(string methodName, float time) { Engine.After(time, () => { if (this) Engine.Send(this, methodName); }); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    /// <summary>
    /// The type is dropped, so AddComponent adds no required components in this stub, unlike Unity,
    /// which adds any missing component the attribute names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public static class Debug
    {
        /// <summary>Where the logs go; the start turns them off or on.</summary>
        public static Action<string> Sink = s => { };
        public static void Log(object message) { Sink(Convert.ToString(message)); }
        public static void LogWarning(object message) { Sink("Warning: " + message); }
        public static void LogError(object message) { Sink("Error: " + message); }
    }

    /// <summary>
    /// The stand-in's own loop (not a Unity API): the scene list that Application.LoadLevel follows,
    /// the life-cycle calls, coroutines and frames that the start steps.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
        /// <summary>Called once a frame after LateUpdate, for plug-ins that tween (iTween).</summary>
        public static Action Tick = () => { };
        public static float FrameTime = 1f / 30f;

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static int pendingLevel = -1;
        static bool loading;
        static float fixedClock;

        public static GameObject Create(string name, GameObject parent = null)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>Runs an action on the main loop at the next frame (native callbacks, finished requests).</summary>
        public static void Post(Action action) { lock (posted) posted.Enqueue(action); }
        internal static void After(float seconds, Action action) { timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, action)); }

        public static void LoadLevel(int index) { pendingLevel = index; }
        public static void LoadLevel(string name) { pendingLevel = Scenes.FindIndex(s => s.Key == name); }

        /// <summary>Loads a scene at once: non-kept objects go, the builder makes the new ones, then they wake.</summary>
        public static int LoadCount { get; private set; }

        public static void LoadNow(int index)
        {
            pendingLevel = -1;
            LoadCount++;
            foreach (GameObject go in Objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keep) go.DestroyNow();
            Application.loadedLevel = index;
            int first = Objects.Count;
            loading = true;
            try { Scenes[index].Value(); } finally { loading = false; }
            foreach (GameObject go in Objects.Skip(first).ToArray())
                foreach (Component c in go.components.ToArray())
                    if (go.activeInHierarchy && !c.destroyed) Wake(c);
        }

        internal static void Wake(Component c)
        {
            if (loading || !(c is MonoBehaviour mb) || mb.awoken) return;
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void Broadcast(GameObject go, bool wasActive, bool nowActive)
        {
            if (wasActive == nowActive || loading) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                if (nowActive) { if (!mb.awoken) Wake(mb); else if (mb.enabled) Send(mb, "OnEnable"); }
                else if (mb.awoken && mb.enabled) Send(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Broadcast(child.gameObject, wasActive, nowActive);
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static MethodInfo Find(Type type, string name, bool withValue)
        {
            string key = type.FullName + ":" + name + withValue;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && !m.IsGenericMethod && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length == (withValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
            return methods[key] = found;
        }

        /// <summary>Calls a message method by name, as the engine and SendMessage do. True when one was found.</summary>
        public static bool Send(MonoBehaviour target, string name, object value = null)
        {
            if (target == null) return false;
            MethodInfo m = Find(target.GetType(), name, value != null);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : new object[0];
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine) StartCoroutine(target, routine);
            }
            catch (TargetInvocationException e) { Debug.LogError(target.GetType().Name + "." + name + ": " + e.InnerException); }
            return true;
        }

        /// <summary>Sends a message to every live behaviour (OnApplicationPause, OnApplicationQuit).</summary>
        public static void SendAll(string name, object value = null)
        {
            foreach (MonoBehaviour mb in Behaviours().ToArray()) Send(mb, name, value);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects.ToArray().Where(o => !o.destroyed && o.activeInHierarchy)
                .SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>()
                .Where(mb => !mb.destroyed && mb.awoken && mb.enabled);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner) { foreach (Coroutine co in coroutines) if (co.owner == owner) co.done = true; }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            if (co.waiting is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (co.waiting is WaitForSeconds) return Time.time >= co.resumeAt;
            if (co.waiting is Coroutine inner) return inner.done;
            return true;
        }

        static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError("Coroutine: " + e); break; }
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waiting = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            co.done = true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co, endOfFrame)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>One frame: posted callbacks, Start, FixedUpdate steps, Update, coroutines, LateUpdate, tweens, scene change.</summary>
        public static void Frame()
        {
            Action[] actions;
            lock (posted) { actions = posted.ToArray(); posted.Clear(); }
            foreach (Action a in actions) a();

            foreach (MonoBehaviour mb in Behaviours().ToArray())
                if (!mb.started) { mb.started = true; Send(mb, "Start"); }

            float step = FrameTime * Time.timeScale;
            fixedClock += step;
            Time.deltaTime = Time.fixedDeltaTime;
            while (fixedClock >= Time.fixedDeltaTime && Time.timeScale > 0f)
            {
                fixedClock -= Time.fixedDeltaTime;
                foreach (GameObject o in Objects.ToArray()) if (o.activeInHierarchy && o.GetComponent<Rigidbody>() is Rigidbody body) body.Step(Time.fixedDeltaTime);
                foreach (MonoBehaviour mb in Behaviours().ToArray()) if (mb.started) Send(mb, "FixedUpdate");
            }

            Time.deltaTime = step;
            Time.time += step;
            Time.unscaledTime += FrameTime;
            foreach (MonoBehaviour mb in Behaviours().ToArray()) if (mb.started) Send(mb, "Update");
            foreach (var t in timers.ToArray()) if (Time.time >= t.Key) { timers.Remove(t); t.Value(); }
            RunCoroutines(false);
            foreach (MonoBehaviour mb in Behaviours().ToArray()) if (mb.started) Send(mb, "LateUpdate");
            Tick();
            RunCoroutines(true);
            Input.EndFrame();
            if (pendingLevel >= 0) LoadNow(pendingLevel);
        }

        /// <summary>Copies an object with its children; references inside the copy point at the copy, as Instantiate does.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is ScriptableObject) return (Object)CloneFields(original, new Dictionary<Object, Object>());
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component) Remap(pair.Value, map);
            copy.transform.localPosition = position ?? source.transform.localPosition;
            copy.transform.localRotation = rotation ?? source.transform.localRotation;
            if (copy.activeInHierarchy)
                foreach (var c in map.Values.OfType<Component>().ToArray()) if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, activeSelfValue = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.CopyFrom(source.transform);
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var clone = (Component)CloneFields(c, map);
                clone.gameObject = copy;
                if (clone is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        /// <summary>
        /// The map argument is ignored and MemberwiseClone copies every field, private and
        /// non-serialized ones included, and leaves lists and arrays shared with the original until
        /// Remap replaces arrays of Objects; Unity's Instantiate copies only serialized fields and
        /// gives the copy its own arrays and lists.
        /// </summary>
        static object CloneFields(object source, Dictionary<Object, Object> map) { return memberwise.Invoke(source, null); }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static void Remap(object clone, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(clone.GetType()))
            {
                object v = f.GetValue(clone);
                if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(clone, mapped);
                else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                {
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                    f.SetValue(clone, copy);
                }
            }
        }
    }
}
