// Stand-in for the Unity engine (UnityEngine): plain .NET objects, no rendering. Not the project's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;

namespace UnityEngine
{
    // ---------------------------------------------------------------- value types

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    // Holds Euler angles in degrees; no quaternion maths.
    public struct Quaternion
    {
        internal Vector3 m_euler;
        public static Quaternion identity => default;
        internal static float Norm(float a) { a %= 360f; if (a < 0) a += 360f; return a >= 360f ? 0 : a; }
        internal static Vector3 Norm(Vector3 v) => new Vector3(Norm(v.x), Norm(v.y), Norm(v.z));
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    // ---------------------------------------------------------------- objects

    public class Object
    {
        static int s_lastId;
        internal int m_id;
        internal bool m_destroyed;
        string m_name;

        public Object() { m_id = NewId(); }
        internal static int NewId() => ++s_lastId;

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => m_name;
        internal virtual void SetName(string v) { m_name = v; }

        internal static bool IsNull(Object o) => o is null || o.m_destroyed;
        public static bool operator ==(Object a, Object b)
        { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is null ? m_destroyed : o is Object u && this == u;
        public override int GetHashCode() => m_id;

        internal virtual void DestroyNow() { m_destroyed = true; }

        public static void Destroy(Object obj)
        {
            if (IsNull(obj) || Engine.pending.Contains(obj)) return;
            Engine.pending.Add(obj);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.m_gameObject;
            if (go is null) return;
            if (go.m_transform.m_parent is not null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects: " + go.name);
            go.m_dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation);

        public static Object FindObjectOfType(Type type) => Engine.FindAll(type).FirstOrDefault();
        public static Object[] FindObjectsOfType(Type type) => Engine.FindAll(type).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal readonly Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_dontDestroy;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform { m_gameObject = this };
            m_components.Add(m_transform);
            Engine.all.Add(this);
        }

        public Transform transform => m_transform;
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => !m_destroyed && m_activeSelf && (m_transform.m_parent is null || m_transform.m_parent.m_gameObject.activeInHierarchy);
        [Obsolete("Use SetActive, activeSelf or activeInHierarchy")]
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (m_destroyed || value == m_activeSelf) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type is null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: not a concrete Component type: " + type);
            if (type == typeof(Transform)) return m_transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) Engine.Awaken(mb);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var go in Engine.Subtree(this, !includeInactive))
                if (includeInactive || go.activeInHierarchy)
                    foreach (var c in go.m_components)
                        if (!c.m_destroyed && c is T t) return t;
            return default;
        }
        public T GetComponentInParent<T>()
        {
            for (var t = m_transform; t is not null; t = t.m_parent)
                if (t.m_gameObject.activeInHierarchy)
                    foreach (var c in t.m_gameObject.m_components)
                        if (!c.m_destroyed && c is T r) return r;
            return default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var r = new List<T>();
            foreach (var go in Engine.Subtree(this, !includeInactive))
                if (includeInactive || go.activeInHierarchy)
                    foreach (var c in go.m_components)
                        if (!c.m_destroyed && c is T t) r.Add(t);
            return r.ToArray();
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains('/'))
            {
                bool rootOnly = name.StartsWith("/");
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var g in Engine.all.ToArray())
                    if (g.name == parts[0] && g.activeInHierarchy && (!rootOnly || g.m_transform.m_parent is null))
                    {
                        var t = parts.Length > 1 ? g.m_transform.Find(parts[1]) : g.m_transform;
                        if (t is not null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
                    }
                return null;
            }
            foreach (var g in Engine.all) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        public void SendMessage(string methodName, object value = null) => Engine.SendMessage(this, methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.SendMessage(this, methodName, value, options);

        internal override void DestroyNow() => Engine.DestroyGameObject(this);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.m_transform;
        internal override string GetName() => m_gameObject is null ? base.GetName() : m_gameObject.name;
        internal override void SetName(string v) { if (m_gameObject is null) base.SetName(v); else m_gameObject.name = v; }

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => m_gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>();

        internal override void DestroyNow() => Engine.DestroyComponent(this);
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get => m_enabled;
            set { if (m_enabled == value) return; m_enabled = value; if (this is MonoBehaviour mb) Engine.EnabledChanged(mb); }
        }
        public bool isActiveAndEnabled => m_enabled && !m_destroyed && m_gameObject is not null && m_gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_enableCalled, m_started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine is null) throw new ArgumentNullException(nameof(routine));
            if (m_destroyed || m_gameObject is null || !m_gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine is not null && ReferenceEquals(routine.m_owner, this)) routine.Kill(); }
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition, m_localScale = Vector3.one, m_localEuler;

        public Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }
        /// <summary>
        /// World position is the parent's position plus the local offset; unlike Unity, parent
        /// rotation and scale are ignored, so a child at local (1,0,0) under a parent at (10,0,0)
        /// scaled by 2 sits at (11,0,0) here, not (12,0,0).
        /// </summary>
        public Vector3 position
        {
            get => m_parent is null ? m_localPosition : m_parent.position + m_localPosition;
            set => m_localPosition = m_parent is null ? value : value - m_parent.position;
        }
        public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
        /// <summary>
        /// Rotations are combined by adding Euler angles, which matches Unity only when parent and
        /// child turn about the same single axis.
        /// </summary>
        internal Vector3 WorldEuler => m_parent is null ? m_localEuler : m_parent.WorldEuler + m_localEuler;
        public Vector3 localEulerAngles { get => Quaternion.Norm(m_localEuler); set => m_localEuler = value; }

        public Transform parent { get => m_parent; set => SetParent(value); }
        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent is not null && parent.m_destroyed) parent = null;
            if (ReferenceEquals(parent, m_parent)) return;
            for (var p = parent; p is not null; p = p.m_parent)
                if (ReferenceEquals(p, this)) throw new InvalidOperationException("SetParent would make a cycle");
            Vector3 pos = position, euler = WorldEuler;
            bool was = m_gameObject.activeInHierarchy;
            m_parent?.m_children.Remove(this);
            m_parent = parent;
            parent?.m_children.Add(this);
            // Keeps world position and Euler angles but, unlike Unity, leaves localScale as it
            // was.
            if (worldPositionStays)
            {
                position = pos;
                m_localEuler = parent is null ? euler : euler - parent.WorldEuler;
            }
            Engine.ActiveChanged(m_gameObject, was);
        }

        public int childCount => m_children.Count;
        public Transform GetChild(int index) => m_children[index];
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.m_children.FirstOrDefault(c => c.name == part);
                if (t is null) return null;
            }
            return t;
        }
        [Obsolete("Use Find")]
        public Transform FindChild(string n) => Find(n);

        public void SetSiblingIndex(int index)
        {
            if (m_parent is null) return;
            var list = m_parent.m_children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        internal override void DestroyNow() => Debug.LogError("Destroying a Transform is not permitted; destroy its GameObject instead.");
    }

    // ---------------------------------------------------------------- built-in components and assets

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public Camera worldCamera { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first Camera on any object, active or not and whatever its tag or enabled
        /// state; Unity's main is the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => (Camera)Engine.all.SelectMany(g => g.m_components).FirstOrDefault(c => c is Camera && !c.m_destroyed);
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Always reports success and plays nothing; Unity returns false when there is no default
        /// clip.
        /// </summary>
        public bool Play() => true;
        public void Stop() { }
    }

    public class Sprite : Object { }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        // Blank texture sized from a PNG header when there is one, else 2x2.
        internal static Texture2D FromBytes(byte[] b, string name = null)
        {
            int w = 2, h = 2;
            if (b != null && b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
            }
            return new Texture2D(w, h) { name = name ?? "" };
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset(byte[] data) { bytes = data; text = WWW.Decode(data); }
        public string text { get; }
        public byte[] bytes { get; }
    }

    // ---------------------------------------------------------------- coroutines

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done;
        object m_wait;
        double m_resumeAt;
        int m_resumeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_stack.Push(routine); }

        internal bool Ready() => m_wait switch
        {
            WaitForSeconds _ => Time.s_time >= m_resumeAt - 1e-4,
            Coroutine c => c.m_done,
            WWW w => w.isDone,
            _ => Time.s_frame >= m_resumeFrame,
        };

        internal void Kill() { m_done = true; Engine.coroutines.Remove(this); }

        internal void Step()
        {
            try
            {
                while (!m_done)
                {
                    if (m_stack.Count == 0) { Kill(); return; }
                    var top = m_stack.Peek();
                    if (!top.MoveNext()) { m_stack.Pop(); continue; }
                    object y = top.Current;
                    m_wait = y;
                    switch (y)
                    {
                        case IEnumerator e: m_stack.Push(e); continue;
                        case Coroutine c: if (c.m_done) continue; return;
                        case WWW w: if (w.isDone) continue; return;
                        case WaitForSeconds ws: m_resumeAt = Time.s_time + ws.m_seconds; return;
                        default: m_resumeFrame = Time.s_frame + 1; return;
                    }
                }
            }
            catch { Kill(); throw; }
        }
    }

    // ---------------------------------------------------------------- engine internals

    internal static class Engine
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Object> pending = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Action<float>> frameHooks = new List<Action<float>>();
        internal static readonly List<Action> resetHooks = new List<Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_methods = new Dictionary<(Type, string, bool), MethodInfo>();

        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Most derived declaration wins; virtual methods dispatch normally when invoked.
        internal static MethodInfo FindMethod(Type type, string name, bool allowOneArg)
        {
            var key = (type, name, allowOneArg);
            if (s_methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t is not null && m is null; t = t.BaseType)
                m = t.GetMethods(Declared).Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= (allowOneArg ? 1 : 0))
                     .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return s_methods[key] = m;
        }

        internal static void Call(MonoBehaviour mb, string message)
        {
            var m = FindMethod(mb.GetType(), message, false);
            if (m is null) return;
            var r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
            if (r is IEnumerator e && message == "Start") mb.StartCoroutine(e);
        }

        internal static void SendMessage(GameObject go, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            if (!go.m_destroyed && go.activeInHierarchy)
                foreach (var c in go.m_components.ToArray())
                {
                    if (c is not MonoBehaviour mb || mb.m_destroyed) continue;
                    var m = FindMethod(mb.GetType(), name, true);
                    if (m is null) continue;
                    received = true;
                    var ps = m.GetParameters();
                    object[] args = null;
                    if (ps.Length == 1)
                        args = new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                    m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {name} has no receiver! (on '{go.name}')");
        }

        // Runs every action, then rethrows the first failure.
        internal static void RunAll<T>(IEnumerable<T> items, Action<T> act)
        {
            ExceptionDispatchInfo first = null;
            foreach (var i in items)
            {
                try { act(i); }
                catch (Exception e) { if (first is null) first = ExceptionDispatchInfo.Capture(e); else Debug.LogError(e); }
            }
            first?.Throw();
        }

        internal static IEnumerable<GameObject> Subtree(GameObject root, bool activeOnly = false)
        {
            yield return root;
            foreach (var c in root.m_transform.m_children.ToArray())
                if (!c.m_destroyed && (!activeOnly || c.m_gameObject.m_activeSelf))
                    foreach (var g in Subtree(c.m_gameObject, activeOnly)) yield return g;
        }

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> gos)
            => gos.SelectMany(g => g.m_components).OfType<MonoBehaviour>().Where(mb => !mb.m_destroyed).ToList();

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (var g in all.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.m_components.ToArray())
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (mb.m_awoken) return;
            mb.m_awoken = true;
            Call(mb, "Awake");
            Enable(mb);
        }

        static void Enable(MonoBehaviour mb)
        {
            if (mb.m_enableCalled || !mb.m_enabled || !mb.isActiveAndEnabled) return;
            mb.m_enableCalled = true;
            Call(mb, "OnEnable");
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_enableCalled) return;
            mb.m_enableCalled = false;
            Call(mb, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (!wasActive && now)
                RunAll(Behaviours(Subtree(go, true)), mb =>
                {
                    if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) return;
                    if (!mb.m_awoken) Awaken(mb); else Enable(mb);
                });
            else if (wasActive && !now)
                RunAll(Behaviours(Subtree(go)), mb => { KillCoroutines(mb); Disable(mb); });
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.m_awoken || mb.m_destroyed || mb.m_gameObject is null || !mb.m_gameObject.activeInHierarchy) return;
            if (mb.m_enabled) Enable(mb); else Disable(mb);
        }

        internal static void KillCoroutines(MonoBehaviour mb)
        {
            foreach (var c in coroutines.ToArray()) if (ReferenceEquals(c.m_owner, mb)) c.Kill();
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.m_destroyed) return;
            var gos = Subtree(go).ToList();
            var mbs = Behaviours(gos);
            try
            {
                RunAll(mbs, mb => { if (!mb.m_destroyed) Disable(mb); });
                RunAll(mbs, mb => { if (!mb.m_destroyed && mb.m_awoken) Call(mb, "OnDestroy"); });
            }
            finally
            {
                go.m_transform.m_parent?.m_children.Remove(go.m_transform);
                foreach (var g in gos)
                {
                    g.m_destroyed = true;
                    foreach (var c in g.m_components) c.m_destroyed = true;
                    all.Remove(g);
                }
                foreach (var mb in mbs) KillCoroutines(mb);
            }
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.m_destroyed) return;
            try
            {
                if (c is MonoBehaviour mb)
                {
                    KillCoroutines(mb);
                    try { Disable(mb); }
                    finally { if (mb.m_awoken) Call(mb, "OnDestroy"); }
                }
            }
            finally
            {
                c.m_destroyed = true;
                c.m_gameObject?.m_components.Remove(c);
            }
        }

        /// <summary>
        /// Unlike Unity, FixedUpdate and LateUpdate are never called, and an exception is not just
        /// logged: the first one is kept and rethrown to the caller once the whole frame has run,
        /// while later ones are logged.
        /// </summary>
        internal static void Frame()
        {
            Time.s_frame++;
            Time.s_dt = Host.frameTime * Time.timeScale;
            Time.s_time += Time.s_dt;
            ExceptionDispatchInfo first = null;
            void Guard(Action a)
            {
                try { a(); }
                catch (Exception e) { if (first is null) first = ExceptionDispatchInfo.Capture(e); else Debug.LogError(e); }
            }

            var starting = Behaviours(all.Where(g => g.activeInHierarchy).ToList());
            foreach (var mb in starting)
                if (!mb.m_destroyed && mb.m_awoken && !mb.m_started && mb.isActiveAndEnabled)
                {
                    mb.m_started = true;
                    Guard(() => Call(mb, "Start"));
                }

            foreach (var mb in Behaviours(all.Where(g => g.activeInHierarchy).ToList()))
                if (!mb.m_destroyed && mb.m_started && mb.isActiveAndEnabled)
                    Guard(() => Call(mb, "Update"));

            foreach (var c in coroutines.ToArray())
            {
                if (c.m_done) continue;
                var o = c.m_owner;
                if (o.m_destroyed || o.m_gameObject is null || !o.m_gameObject.activeInHierarchy) { c.Kill(); continue; }
                if (c.Ready()) Guard(c.Step);
            }

            foreach (var h in frameHooks.ToArray()) Guard(() => h(Time.s_dt));

            while (pending.Count > 0)
            {
                var o = pending[0];
                pending.RemoveAt(0);
                if (!o.m_destroyed) Guard(o.DestroyNow);
            }
            first?.Throw();
        }

        internal static void Reset()
        {
            foreach (var g in all)
            {
                g.m_destroyed = true;
                foreach (var c in g.m_components) c.m_destroyed = true;
            }
            all.Clear();
            pending.Clear();
            foreach (var c in coroutines) c.m_done = true;
            coroutines.Clear();
            foreach (var h in resetHooks.ToArray()) h();
        }
    }

    // Instantiate: copies a GameObject tree and its components, remapping references into the copy.
    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly MethodInfo s_memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.m_gameObject;
            if (src is null)
            {
                var copy = (Object)s_memberwise.Invoke(original, null);
                copy.m_id = Object.NewId();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var root = CopyTree(src, null, map, pairs);
            root.name = src.name + "(Clone)";
            root.m_transform.m_localPosition = position ?? src.m_transform.position;
            root.m_transform.m_localEuler = rotation?.m_euler ?? src.m_transform.WorldEuler;
            foreach (var (from, to) in pairs) CopyFields(from, to, map, typeof(Object));
            if (root.activeInHierarchy) Engine.ActiveChanged(root, false);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { m_activeSelf = src.m_activeSelf };
            Transform st = src.m_transform, t = go.m_transform;
            map[src] = go;
            map[st] = t;
            t.m_localPosition = st.m_localPosition;
            t.m_localScale = st.m_localScale;
            t.m_localEuler = st.m_localEuler;
            if (parent is not null) { t.m_parent = parent; parent.m_children.Add(t); }
            foreach (var c in src.m_components)
            {
                if (c.m_destroyed || c is Transform) continue;
                var n = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                n.m_id = Object.NewId();
                n.m_gameObject = go;
                go.m_components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var child in st.m_children.ToArray())
                if (!child.m_destroyed) CopyTree(child.m_gameObject, t, map, pairs);
            return go;
        }

        // Copies instance fields declared below 'stop'; engine bookkeeping (Object, Component, MonoBehaviour) is skipped.
        static void CopyFields(object from, object to, Dictionary<object, object> map, Type stop)
        {
            // Unlike Unity, which copies only serialized fields, this copies every instance field
            // of the script's own classes, private and non-serialized ones included, so runtime
            // state such as counters and caches carries over into the copy.
            for (var t = from.GetType(); t is not null && t != stop && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Component) || t == typeof(MonoBehaviour)) continue;
                foreach (var f in t.GetFields(Declared)) f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static bool IsClosure(Type t) => t.Name.Contains("DisplayClass") && t.IsDefined(typeof(CompilerGeneratedAttribute), false);

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v is null) return null;
            if (map.TryGetValue(v, out var m)) return m;
            switch (v)
            {
                case Object _: return v;
                case Delegate d: return map[v] = RemapDelegate(d, map);
                case Events.UnityEvent _:
                    {
                        var n = RuntimeHelpers.GetUninitializedObject(v.GetType());
                        map[v] = n;
                        CopyFields(v, n, map, typeof(object));
                        return n;
                    }
                case Array a when a.Rank == 1:
                    {
                        var et = a.GetType().GetElementType();
                        if (et.IsValueType) return map[v] = a.Clone();
                        var n = Array.CreateInstance(et, a.Length);
                        map[v] = n;
                        for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                        return n;
                    }
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var n = (IList)Activator.CreateInstance(v.GetType());
                        map[v] = n;
                        foreach (var e in l) n.Add(Remap(e, map));
                        return n;
                    }
            }
            if (IsClosure(v.GetType()))
            {
                var n = s_memberwise.Invoke(v, null);
                map[v] = n;
                foreach (var f in v.GetType().GetFields(Declared)) f.SetValue(n, Remap(f.GetValue(v), map));
                return n;
            }
            return v;
        }

        static Delegate RemapDelegate(Delegate d, Dictionary<object, object> map)
        {
            var list = d.GetInvocationList();
            if (list.Length > 1)
            {
                Delegate r = null;
                foreach (var x in list) r = Delegate.Combine(r, RemapDelegate(x, map));
                return r;
            }
            var target = d.Target;
            if (target is null) return d;
            object nt = target is Object ? (map.TryGetValue(target, out var m) ? m : target)
                      : IsClosure(target.GetType()) ? Remap(target, map) : target;
            return ReferenceEquals(nt, target) ? d : Delegate.CreateDelegate(d.GetType(), nt, d.Method);
        }
    }

    // ---------------------------------------------------------------- host clock

    public static class Host
    {
        public static float frameTime { get; set; } = 1f / 30f;

        // Runs frames of frameTime until 'seconds' of (unscaled) simulated time have passed; at least one frame.
        public static void Advance(float seconds)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / frameTime - 1e-4));
            for (int i = 0; i < n; i++) Engine.Frame();
        }

        // Forgets every object (no messages), coroutine, tween and setting.
        public static void Reset()
        {
            Engine.Reset();
            PlayerPrefs.DeleteAll();
            Time.s_time = 0;
            Time.s_dt = 0;
            Time.s_frame = 0;
            Time.timeScale = 1f;
            frameTime = 1f / 30f;
            Application.ResetDefaults();
            Screen.width = 1280;
            Screen.height = 720;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Resources.folder = Resources.DefaultFolder;
        }
    }

    public static class Time
    {
        internal static double s_time;
        internal static float s_dt;
        internal static int s_frame;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount => s_frame;
    }

    // ---------------------------------------------------------------- services

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error instead of Unity's console and log file.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("[Warning] " + message);
        public static void LogError(object message) => Console.Error.WriteLine("[Error] " + message);
    }

    public static class Random
    {
        static System.Random s_rng = new System.Random();
        public static void InitState(int seed) { s_rng = new System.Random(seed); }
        public static int Range(int min, int max) => min >= max ? min : s_rng.Next(min, max);
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public enum RuntimePlatform
    {
        OSXWebPlayer, WindowsWebPlayer, WindowsEditor,
        IPhonePlayer, Android,
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        public static string streamingAssetsPath { get; set; }
        public static string dataPath { get; set; }
        public static string persistentDataPath { get; set; }
        public static string loadedLevelName { get; private set; }
        public static readonly List<string> openedURLs = new List<string>();

        static Application() { ResetDefaults(); }

        internal static void ResetDefaults()
        {
            platform = RuntimePlatform.WindowsEditor;
            streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            dataPath = AppContext.BaseDirectory;
            persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in-persistent");
            loadedLevelName = null;
            openedURLs.Clear();
        }

        /// <summary>
        /// Only records the URL in openedURLs; Unity hands it to the operating system to open.
        /// </summary>
        public static void OpenURL(string url) => openedURLs.Add(url);

        // Destroys every root object not kept by DontDestroyOnLoad, at once.
        public static void LoadLevel(string name)
        {
            // Nothing of the new level is loaded, and the old objects go during this call rather
            // than when Unity would load the level on the next frame.
            loadedLevelName = name;
            var roots = Engine.all.Where(g => g.m_transform.m_parent is null && !g.m_dontDestroy).ToList();
            Engine.RunAll(roots, Engine.DestroyGameObject);
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Always this fixed string, whereas Unity gives an identifier of the running device.
        /// </summary>
        public static string deviceUniqueIdentifier => "0f1e2d3c4b5a69788796a5b4c3d2e1f0";
    }

    /// <summary>
    /// Kept only in memory and cleared by Host.Reset; Unity writes preferences to disk so they
    /// survive a restart, and it also stores ints and floats.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) => s_prefs.ContainsKey(key);
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => s_prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) { s_prefs[key] = value; }
        public static void DeleteKey(string key) { s_prefs.Remove(key); }
        public static void DeleteAll() { s_prefs.Clear(); }
    }

    public static class Resources
    {
        internal static string DefaultFolder => Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string folder { get; set; } = DefaultFolder;
        static readonly string[] s_images = { ".png", ".jpg", ".jpeg" };
        static readonly string[] s_texts = { ".txt", ".json", ".xml", ".bytes", ".csv", ".html", ".htm", ".yaml" };

        /// <summary>
        /// Reads files from the folder on disk instead of built assets; images become blank
        /// textures with only their size taken from a PNG header, and other extensions give null.
        /// </summary>
        public static Object Load(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var full = Path.Combine(folder, path);
            var dir = Path.GetDirectoryName(full);
            var stem = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir, stem + ".*").OrderBy(x => x, StringComparer.Ordinal))
            {
                if (Path.GetFileNameWithoutExtension(f) != stem) continue;
                var ext = Path.GetExtension(f).ToLowerInvariant();
                if (s_images.Contains(ext)) return Texture2D.FromBytes(File.ReadAllBytes(f), stem);
                if (s_texts.Contains(ext)) return new TextAsset(File.ReadAllBytes(f)) { name = stem };
            }
            return null;
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
    }

    // Fetches synchronously in the constructor: file:// by reading the file, http(s):// with HttpClient.
    public class WWW
    {
        static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public string url { get; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public string text => Decode(bytes);
        public Texture2D texture => error == null && bytes.Length > 0 ? Texture2D.FromBytes(bytes) : null;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            try
            {
                if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) ReadFile(url.Substring(7));
                else if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))) Fetch(form);
                else error = "Unsupported URL: " + url;
            }
            catch (Exception e) { error = e.Message; bytes = new byte[0]; }
            isDone = true;
        }

        void ReadFile(string p)
        {
            if (p.StartsWith("localhost/")) p = p.Substring(9);
            if (p.Length > 2 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
            if (!File.Exists(p) && File.Exists(Uri.UnescapeDataString(p))) p = Uri.UnescapeDataString(p);
            if (!File.Exists(p)) { error = "Couldn't open file " + p; return; }
            bytes = File.ReadAllBytes(p);
        }

        void Fetch(WWWForm form)
        {
            using var req = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (form != null) req.Content = new FormUrlEncodedContent(form.m_fields);
            using var resp = s_http.Send(req);
            using var ms = new MemoryStream();
            resp.Content.ReadAsStream().CopyTo(ms);
            bytes = ms.ToArray();
            if ((int)resp.StatusCode >= 400) error = $"{(int)resp.StatusCode} {resp.ReasonPhrase}";
        }

        internal static string Decode(byte[] b)
        {
            if (b == null) return "";
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> m_calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { if (call != null) m_calls.Add(call); }
        public void Invoke() { foreach (var c in m_calls.ToArray()) c(); }
    }
}
