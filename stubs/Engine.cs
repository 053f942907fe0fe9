// Stand-in for the Unity engine (not Unity's code): objects, components, transforms, messages,
// coroutines, Instantiate, scenes and the frame loop, doing only the plain work the game's
// scripts rely on. EngineHost is the host's side: it registers scenes, runs frames and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) EngineHost.destroyQueue.Add((obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // This stub marks the object's root as kept, whereas Unity keeps only root objects and
            // warns when given a child.
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Cloner.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Cloner.Clone(original, position, rotation);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = typeof(T).Name };
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool selfActive = true, awoken, prefab, keptOnLoad;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            tr = new Transform();
            Attach(tr);
            EngineHost.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public Transform transform => destroyed ? throw new MissingReferenceException("The GameObject " + name + " has been destroyed") : tr;
        public GameObject gameObject => this;
        public bool activeSelf => selfActive;
        public bool activeInHierarchy => !destroyed && selfActive && (tr.parentTr == null || tr.parentTr.gameObject.activeInHierarchy);
        internal bool Live => !prefab && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            selfActive = value;
            // This stub calls Awake on first activation and stops coroutines on deactivation, but
            // it sends no OnEnable or OnDisable, which Unity does send.
            if (value) EngineHost.AwakeTree(this);
            else EngineHost.StopTree(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform) && !(tr is RectTransform)) tr.BecomeRect();
                return tr;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (awoken && Live && !EngineHost.building && c is MonoBehaviour mb) EngineHost.Awake(mb);
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (var go in EngineHost.objects)
                if (go.name == name && go.Live) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (var go in EngineHost.objects)
                if (go.tag == tag && go.Live) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.tr;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public bool CompareTag(string t) => go.CompareTag(t);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Thrown on reaching into a destroyed object, as the engine does.</summary>
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;
        internal bool done;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            EngineHost.coroutines.Add(co);
            EngineHost.Step(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
            => StartCoroutine((IEnumerator)EngineHost.Method(GetType(), methodName).Invoke(this, null));

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, methodName, Time.time + time));
    }

    /// <summary>Clones a hierarchy for Instantiate, remapping references that point inside it.</summary>
    static class Cloner
    {
        public static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            // A ScriptableObject comes back as the same instance here, while Unity's Instantiate
            // makes a copy.
            if (original is ScriptableObject) return original;
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            root.name = source.name + "(Clone)";
            root.tr.position = position ?? source.tr.position;
            root.tr.rotation = rotation ?? source.tr.rotation;
            if (!EngineHost.building) EngineHost.AwakeTree(root);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, selfActive = source.selfActive };
            map[source] = copy;
            if (source.tr is RectTransform) copy.tr.BecomeRect();
            map[source.tr] = copy.tr;
            if (parent != null) copy.tr.SetParent(parent, false);
            copy.tr.localPosition = source.tr.localPosition;
            copy.tr.localRotation = source.tr.localRotation;
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (var child in source.tr.children.ToArray())
                CopyTree(child.gameObject, copy.tr, map);
            return copy;
        }

        static readonly Assembly engine = typeof(Object).Assembly;

        static IEnumerable<FieldInfo> Fields(Type type, bool all)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
                    if (all || t.Assembly == engine || f.IsPublic || f.IsDefined(typeof(SerializeField))) yield return f;
                }
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(from.GetType(), false))
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return value;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) copy.Add(Remap(item, map));
                    return copy;
                case IDictionary dict:
                    var d = (IDictionary)Activator.CreateInstance(value.GetType());
                    // Dictionaries are copied here, though Unity does not serialize them, so a
                    // Unity clone keeps its own field initializer's value instead.
                    foreach (DictionaryEntry e in dict) d[e.Key] = e.Value;
                    return d;
            }
            var type = value.GetType();
            // Objects of classes without [Serializable] are shared between original and clone
            // here; Unity does not copy them, so the clone keeps its own initial value.
            if (type.IsValueType || !type.IsDefined(typeof(SerializableAttribute), false)) return value;
            var clone = Activator.CreateInstance(type, true);
            CopyFields(value, clone, map);
            return clone;
        }
    }

    /// <summary>The host's side of the stand-in: scenes, frames, input and messages.</summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour who, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object what, float at)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        static object pendingScene;
        static float fixedClock;
        internal static bool building;

        /// <summary>Where the game's log lines go (Debug.Log, print, errors, url, screenshot, scene).</summary>
        public static Action<string> Output = Console.WriteLine;

        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); scenes.Clear();
            pendingScene = null; fixedClock = 0;
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Physics.Reset();
            // A fixed seed on every Reset, unlike Unity, which seeds its generator differently at
            // each start.
            Random.InitState(12345);
            AudioListener.volume = 1; Application.targetFrameRate = -1; QualitySettings.SetQualityLevel(2);
            // The platform is fixed to Android here whatever machine runs it, while Unity reports
            // the real one.
            Application.platform = RuntimePlatform.Android;
        }

        public static void RegisterScene(string name, int buildIndex, Action build) => scenes[name] = (buildIndex, build);

        /// <summary>Loads a scene at once (by name or build index), as the end of a frame would.</summary>
        public static void LoadScene(object nameOrIndex)
        {
            pendingScene = nameOrIndex;
            ProcessSceneLoad();
        }

        internal static void RequestScene(object nameOrIndex) => pendingScene = nameOrIndex;

        /// <summary>Marks a built object and its children as a prefab asset: outside the scene.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.prefab = true;
            foreach (var child in go.tr.children) MakePrefab(child.gameObject);
            return go;
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            foreach (var go in objects.ToArray())
                if (!go.prefab && !go.destroyed) yield return go;
        }

        public static void Press(KeyCode key) => Input.Press(key);
        public static void Hold(KeyCode key) => Input.Hold(key);
        public static void Release(KeyCode key) => Input.Release(key);
        public static void SetAxis(string axis, float value) => Input.axes[axis] = value;

        /// <summary>Sends a message (an animation event, OnMouseDown, …) to every behaviour on the object.</summary>
        public static bool Send(GameObject go, string method, object arg = null)
        {
            bool found = false;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                var mi = Method(mb.GetType(), method);
                if (mi == null) continue;
                found = true;
                var ps = mi.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { arg == null ? null : Convert.ChangeType(arg, ps[0].ParameterType) };
                var result = Call(mb, mi, args);
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            return found;
        }

        static void ProcessSceneLoad()
        {
            var wanted = pendingScene;
            pendingScene = null;
            string name = null;
            foreach (var s in scenes)
                if (s.Key.Equals(wanted?.ToString()) || (wanted is int i && s.Value.index == i)) name = s.Key;
            if (name == null) { Debug.LogError("Scene '" + wanted + "' couldn't be loaded"); return; }
            foreach (var go in objects.ToArray())
                if (!go.tr.root.gameObject.keptOnLoad) Kill(go);
            objects.RemoveAll(o => o.destroyed);
            Output("scene " + name);
            int first = objects.Count;
            building = true;
            try { scenes[name].build(); }
            finally { building = false; }
            foreach (var go in objects.GetRange(first, objects.Count - first))
                if (go.tr.parentTr == null) AwakeTree(go);
        }

        // ---- frame loop ----

        public static void Frame()
        {
            Time.BeginFrame();
            // Objects made by a Start get their own Start in the same frame, before any FixedUpdate or Update.
            for (bool again = true; again;)
            {
                again = false;
                foreach (var mb in Behaviours())
                    if (!mb.started && mb.enabled && mb.go.Live && !mb.destroyed)
                    {
                        mb.started = again = true;
                        var mi = Method(mb.GetType(), "Start");
                        if (mi != null && Call(mb, mi, null) is IEnumerator routine) mb.StartCoroutine(routine);
                    }
            }
            fixedClock += Time.deltaTime;
            while (fixedClock >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedClock -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Broadcast("FixedUpdate", true);
                Physics.Step();
                Time.inFixedStep = false;
            }
            Broadcast("Update", true);
            NavMeshAgentsAndControllers();
            RunCoroutines();
            RunInvokes();
            foreach (var go in objects.ToArray())
                if (go.Live && go.GetComponent<Animator>() != null) SendTo(go, "OnAnimatorIK", 0);
            Broadcast("LateUpdate", true);
            EndFrame();
            Input.EndFrame();
        }

        static void NavMeshAgentsAndControllers()
        {
            foreach (var go in objects.ToArray())
                foreach (var c in go.components.ToArray())
                {
                    if (c is AI.NavMeshAgent agent && go.Live && agent.enabled) agent.Tick();
                    if (c is CharacterController cc) cc.EndFrame();
                }
        }

        static void EndFrame()
        {
            foreach (var entry in destroyQueue.ToArray())
                if (entry.at <= Time.time + 1e-5f)
                {
                    destroyQueue.Remove(entry);
                    // A Transform given to Destroy is dropped silently here, while Unity logs an
                    // error.
                    if (entry.what is GameObject g) Kill(g);
                    else if (entry.what is Component c && !(c is Transform)) { c.destroyed = true; c.go.components.Remove(c); }
                }
            objects.RemoveAll(o => o.destroyed);
            if (pendingScene != null) ProcessSceneLoad();
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.tr.children.ToArray()) Kill(child.gameObject);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            // No OnDestroy is sent here, though Unity calls it on each behaviour of a destroyed
            // object.
            StopTree(go);
            go.tr.parentTr?.children.Remove(go.tr);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
                if (go.Live)
                    foreach (var c in go.components)
                        if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static void Broadcast(string message, bool onlyStarted = false)
        {
            foreach (var mb in Behaviours())
            {
                if (!mb.enabled || mb.destroyed || !mb.go.Live || (onlyStarted && !mb.started)) continue;
                var mi = Method(mb.GetType(), message);
                if (mi != null) Call(mb, mi, null);
            }
        }

        internal static void SendTo(GameObject go, string message, object arg)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && (mb.enabled || message.StartsWith("OnTrigger") || message.StartsWith("OnCollision")))
                {
                    var mi = Method(mb.GetType(), message);
                    if (mi == null) continue;
                    Call(mb, mi, mi.GetParameters().Length == 0 ? null : new[] { arg });
                }
        }

        // ---- Awake, coroutines, Invoke ----

        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.Live) return;
            go.awoken = true;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb) Awake(mb);
            foreach (var child in go.tr.children.ToArray())
                if (child.gameObject.selfActive) AwakeTree(child.gameObject);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            var mi = Method(mb.GetType(), "Awake");
            if (mi != null) Call(mb, mi, null);
        }

        internal static void StopTree(GameObject go)
        {
            foreach (var co in coroutines)
                if (co.owner.go == go || co.owner.transform.IsChildOf(go.tr)) co.done = true;
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.resumeAt <= Time.time + 1e-5f) Step(co);
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Step(Coroutine co)
        {
            while (!co.done && co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; return;
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    // Anything else yielded, null included, resumes on a later frame. Unity
                    // handles instructions such as WaitForEndOfFrame and WaitForFixedUpdate at
                    // their own points in the frame.
                    default: co.resumeAt = Time.time + 1e-4f; return;
                }
            }
            co.done = true;
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
                if (inv.at <= Time.time + 1e-5f)
                {
                    invokes.Remove(inv);
                    if (!inv.who.destroyed && inv.who.go.Live) Call(inv.who, Method(inv.who.GetType(), inv.method), null);
                }
        }

        // ---- reflection ----

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var mi)) return mi;
            for (var t = type; t != null && mi == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { mi = m; break; }
            return methods[(type, name)] = mi;
        }

        internal static object Call(MonoBehaviour target, MethodInfo mi, object[] args)
        {
            if (mi == null) return null;
            try { return mi.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
    }
}
