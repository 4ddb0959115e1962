// Stand-in for the Unity engine's object model: objects, game objects, components, transforms,
// message methods called by name, Instantiate with reference remapping, and the player loop.
// Not Unity itself; just enough of its rules for the project's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal int instanceId = ++nextId;
        static int nextId;
        [NonSerialized] string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return instanceId; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        /// <summary>
        /// This destroys the object at once, unlike Unity, which delays destruction to the end of
        /// the current frame. Here the object reads as null, and its OnDestroy has run, as soon as
        /// this returns.
        /// </summary>
        public static void Destroy(Object obj) { Scene.Destroy(obj); }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which keeps the object through scene loads;
        /// Scene.Reset destroys it with everything else.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Scene.Clone(original, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return Scene.ActiveComponents(type).FirstOrDefault(); }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true;
        [NonSerialized] public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Scene.objects.Add(this);
        }

        internal void Attach(Component c) { c.go = this; components.Add(c); }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            // Activating only runs Awake on components not yet woken; unlike Unity, neither
            // OnEnable nor OnDisable is called.
            if (active == value) return;
            active = value;
            Scene.WakeHierarchy(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                var old = transform;
                var tr = (Transform)Activator.CreateInstance(type);
                tr.go = this; tr.CopyFrom(old); components[0] = tr;
                return tr;
            }
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            // Unity follows Awake with OnEnable here; this stub calls only Awake.
            Scene.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Scene.Collect(this, c => c is T && (includeInactive || c.gameObject.activeInHierarchy)).Cast<T>().ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is ignored silently, unlike Unity's default, which
            // logs an error when there is no receiver.
            foreach (var c in components.ToList()) Scene.Call(c, methodName, value, value != null);
        }

        /// <summary>Finds an active object by name, or by a "/"-separated path from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.Trim('/').Split('/');
                foreach (var root in Scene.objects.Where(o => !o.destroyed && o.transform.parent == null && o.name == parts[0]))
                {
                    var t = root.transform;
                    for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Scene.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
        public bool CompareTag(string t) { return go.tag == t; }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool awoken, started;
        [NonSerialized] bool isEnabled = true;
        /// <summary>
        /// Setting this only flips the flag, unlike Unity, which calls OnEnable or OnDisable when
        /// the value changes.
        /// </summary>
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public bool isActiveAndEnabled { get { return IsLive; } }
        internal bool IsLive { get { return isEnabled && !destroyed && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine); }
        public void StopCoroutine(Coroutine routine) { routine.done = true; }
        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; protected set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeAt;
        internal bool done;
    }

    /// <summary>
    /// The running scene: every object, the message calls, coroutines and the player loop the host
    /// steps. An exception in a script's message or coroutine is logged and the frame goes on.
    /// </summary>
    public static class Scene
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Action> updaters = new List<Action>();
        static bool loading;

        /// <summary>Objects built between BeginLoad and EndLoad wake together, as a loaded scene does.</summary>
        public static void BeginLoad() { loading = true; }
        public static void EndLoad()
        {
            loading = false;
            foreach (var o in objects.ToList()) if (o.transform.parent == null) WakeHierarchy(o);
        }

        /// <summary>Forgets every object, coroutine and frame; used before a new scene is built.</summary>
        public static void Reset()
        {
            foreach (var o in objects) { o.destroyed = true; o.components.ForEach(c => c.destroyed = true); }
            objects.Clear(); coroutines.Clear();
            Time.Reset(); Input.Reset(); Physics.Reset();
            Application.quitRequested = false;
            DG.Tweening.DOTween.KillAll();
        }

        /// <summary>Every object, prefabs and inactive ones included (for the host's lookups).</summary>
        public static IEnumerable<GameObject> All() { return objects.Where(o => !o.destroyed).ToList(); }

        /// <summary>Runs each frame after Update (tweens, services).</summary>
        public static void AddUpdater(Action a) { if (!updaters.Contains(a)) updaters.Add(a); }

        static readonly Queue<Action> deferred = new Queue<Action>();

        /// <summary>Runs the action at the end of this frame, with the updaters; one deferred while they run waits for the next frame.</summary>
        internal static void Defer(Action a)
        {
            AddUpdater(RunDeferred);
            deferred.Enqueue(a);
        }

        static void RunDeferred() { for (int n = deferred.Count; n > 0; n--) deferred.Dequeue()(); }

        internal static IEnumerable<Component> ActiveComponents(Type type)
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy)
                .SelectMany(o => o.components).Where(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        internal static List<Component> Collect(GameObject root, Func<Component, bool> pred)
        {
            var list = new List<Component>();
            void Walk(Transform t)
            {
                list.AddRange(t.gameObject.components.Where(c => !c.destroyed && pred(c)));
                foreach (var ch in t.children.ToList()) Walk(ch);
            }
            Walk(root.transform);
            return list;
        }

        internal static void Wake(Component c)
        {
            if (loading || !(c is Behaviour b) || b.awoken || !c.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(c, "Awake");
        }

        internal static void WakeHierarchy(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) Wake(c);
            foreach (var ch in go.transform.children.ToList()) WakeHierarchy(ch.gameObject);
        }

        static MethodInfo Find(Type type, string name)
        {
            var key = (type, name);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message method by name, as the engine does; false when it has none.</summary>
        public static bool Call(Component c, string name, object arg = null, bool withArg = false)
        {
            if (c == null || c.destroyed) return false;
            var m = Find(c.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            if (ps.Length == 1 && !withArg && arg == null && ps[0].ParameterType.IsValueType) return false;
            object result;
            try { result = m.Invoke(c, ps.Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return true; }
            if (result is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
            return true;
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (var ch in go.transform.children.ToList()) Destroy(ch.gameObject);
                foreach (var c in go.components.ToList()) { if (c is Behaviour b && b.awoken) Call(c, "OnDestroy"); c.destroyed = true; }
                go.transform.SetParent(null, true);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---------------------------------------------------------------- Instantiate
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject srcGo = original is GameObject g ? g : ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(srcGo, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
                else if (pair.Key is Transform st) ((Transform)pair.Value).CopyFrom(st);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            WakeHierarchy(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name + (map.Count == 0 ? "(Clone)" : ""));
            dst.tag = src.tag; dst.active = src.active;
            map[src] = dst;
            if (src.transform.GetType() != typeof(Transform)) dst.AddComponent(src.transform.GetType());
            map[src.transform] = dst.transform;
            foreach (var c in src.components.Skip(1))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType());
                dst.Attach(nc);
                map[c] = nc;
            }
            foreach (var ch in src.transform.children)
            {
                var cc = CopyTree(ch.gameObject, map);
                cc.transform.parentTr = dst.transform;
                dst.transform.children.Add(cc.transform);
            }
            return dst;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            if (f.DeclaringType.Assembly == typeof(Object).Assembly) return true;
            return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
        }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum || v is string) return v;
            if (v is Array arr)
            {
                var na = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map), i);
                return na;
            }
            if (v is IList list && type.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var x in list) nl.Add(CopyValue(x, map));
                return nl;
            }
            if (type.Assembly == typeof(Object).Assembly && type.IsClass && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var n = Activator.CreateInstance(type);
                CopyFields(v, n, map);
                return n;
            }
            // Instances of the project's own classes are returned unchanged, so an original and
            // its clone share them, unlike Unity, which copies serializable class instances for
            // each clone.
            return v;
        }

        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static bool Waiting(Coroutine co)
        {
            switch (co.waitingFor)
            {
                case WaitForSeconds _: return Time.time < co.resumeAt;
                case AsyncOperation op: return !op.isDone;
                // A yielded Coroutine is not waited for here, so the coroutine resumes on the next
                // frame, unlike Unity, where yielding StartCoroutine's result waits until that
                // coroutine finishes.
                default: return false;
            }
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; break; }
                var e = co.stack.Peek();
                if (!e.MoveNext())
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                var y = e.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingFor = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            coroutines.Remove(co);
        }

        // ---------------------------------------------------------------- player loop
        static IEnumerable<Behaviour> LiveBehaviours()
        {
            return objects.ToList().Where(o => !o.destroyed && o.activeInHierarchy)
                .SelectMany(o => o.components.ToList()).OfType<Behaviour>().Where(b => b.IsLive && b.awoken);
        }

        /// <summary>One frame: Start, FixedUpdate, physics, mouse, Update, coroutines, tweens.</summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (var b in LiveBehaviours().Where(b => !b.started).ToList())
                if (b.IsLive && !b.started) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per frame whatever the delta, unlike Unity, which runs
            // it zero or more times at a fixed timestep; Step also calls no LateUpdate.
            foreach (var b in LiveBehaviours().ToList()) if (b.IsLive) Call(b, "FixedUpdate");
            Physics.Simulate();
            DeliverMouse();
            foreach (var b in LiveBehaviours().ToList()) if (b.IsLive && b.started) Call(b, "Update");
            foreach (var co in coroutines.ToList())
                if (!co.done && !Waiting(co))
                {
                    co.waitingFor = null;
                    try { Advance(co); }
                    catch (Exception e) { co.done = true; coroutines.Remove(co); Debug.LogException(e); }
                }
                else if (co.done) coroutines.Remove(co);
            foreach (var u in updaters.ToList()) u();
            Input.EndFrame();
        }

        static void DeliverMouse()
        {
            var target = Input.mouseTarget;
            if (target == null) return;
            // The target comes from Input.mouseTarget rather than from a raycast under the mouse
            // as in Unity. Only down, drag and up are sent, with no OnMouseEnter, OnMouseExit,
            // OnMouseOver or OnMouseUpAsButton.
            if (Input.GetMouseButtonDown(0)) Send(target, "OnMouseDown");
            else if (Input.GetMouseButtonUp(0)) { Send(target, "OnMouseUp"); Input.mouseTarget = null; }
            else if (Input.GetMouseButton(0)) Send(target, "OnMouseDrag");
        }

        static void Send(GameObject go, string name)
        {
            foreach (var c in go.components.ToList()) if (c is Behaviour b && b.IsLive) Call(c, name);
        }

        /// <summary>Runs OnApplicationQuit on every live behaviour, as the player does before it exits.</summary>
        public static void Quit()
        {
            foreach (var b in LiveBehaviours().ToList()) Call(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}
