// Stand-in for the Unity engine: the player loop that Unity runs and the host drives. It wakes
// components, runs Start/Update/LateUpdate, Invoke and coroutines, destroys at the end of the frame,
// loads scenes and fills the Inspector's references. Not a Unity API: the host and tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class Pending { public MonoBehaviour mb; public string method; public float at; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string pendingScene;
        static int fillDepth;

        /// <summary>Builds the named scene's objects; set by the host.</summary>
        public static Action<string> SceneLoader;
        /// <summary>Where the engine's lines (errors, Android calls) go.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Exceptions the game's callbacks threw, as Unity's console would show them.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static string ActiveScene { get; internal set; } = "";
        /// <summary>The scene's root objects, for the host's lookups.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }
        /// <summary>Every saved key, for the host's report of what changed.</summary>
        public static IEnumerable<string> SavedKeys { get { return PlayerPrefs.Keys; } }

        /// <summary>Forgets every object, timer and input: a fresh start of the player.</summary>
        public static void Reset()
        {
            roots.Clear(); behaviours.Clear(); invokes.Clear(); doomed.Clear(); loads.Clear(); Errors.Clear();
            pendingScene = null; ActiveScene = "";
            Time.time = 0f; Time.deltaTime = 0f; Time.frameCount = 0;
            Input.Clear(); Physics.TapTarget = null;
            Resources.Clear();
        }

        /// <summary>Loads a scene now, as Unity does for the first scene.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in roots.ToArray())
                if (!g.keepOnLoad) DestroyNow(g);
            ActiveScene = name;
            SceneLoader?.Invoke(name);
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            Time.frameCount++;
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
            // FixedUpdate is never called and no physics step runs, unlike Unity; coroutines
            // waiting on WaitForFixedUpdate simply resume once a frame here, before Update.
            ResumeRoutines(y => y is WaitForFixedUpdate);
            foreach (MonoBehaviour mb in Live())
                if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
            foreach (Pending p in invokes.Where(p => p.at <= Time.time + 1e-4f).ToArray())
            {
                invokes.Remove(p);
                if (!p.mb.destroyed) Call(p.mb, p.method);
            }
            ResumeRoutines(y => !(y is WaitForEndOfFrame || y is WaitForFixedUpdate));
            foreach (MonoBehaviour mb in Live())
                if (mb.started && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
            ResumeRoutines(y => y is WaitForEndOfFrame);
            Input.Clear();
            Physics.TapTarget = null;
            foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time + 1e-4f).ToArray())
            {
                doomed.Remove(d);
                DestroyNow(d.Key);
            }
            foreach (AsyncOperation op in loads.ToArray())
            {
                // Progress grows by a tenth each frame up to 0.9 whatever the scene, where Unity's
                // follows the real load; the scene switches only once allowSceneActivation is
                // true, at the end of that frame.
                op.progress = Math.Min(0.9f, op.progress + 0.1f);
                if (op.allowSceneActivation && op.progress >= 0.9f) { loads.Remove(op); pendingScene = op.scene; op.Finish(); }
            }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
            // Prefs are saved every frame here; Unity writes them only on Save or when the
            // application quits.
            PlayerPrefs.Save();
        }

        static MonoBehaviour[] Live() { behaviours.RemoveAll(b => b.destroyed); return behaviours.ToArray(); }

        static void ResumeRoutines(Func<object, bool> due)
        {
            foreach (MonoBehaviour mb in Live())
                foreach (Coroutine c in mb.routines.ToArray())
                {
                    if (c.done) { mb.routines.Remove(c); continue; }
                    object y = c.waiting;
                    bool ready = due(y) && (y is WaitForEndOfFrame || c.frame < Time.frameCount)
                        && (y is Coroutine inner ? inner.done : !(y is AsyncOperation op) || op.isDone);
                    if (ready) Step(mb, c);
                }
        }

        internal static void Step(MonoBehaviour mb, Coroutine c)
        {
            while (!c.done && !mb.destroyed)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(mb, e); c.done = true; return; }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;
                }
                if (top.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waiting = top.Current;
                c.frame = Time.frameCount;
                return;
            }
        }

        internal static void Report(Object where, Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string line = "error in " + (where == null ? "?" : where.GetType().Name + " on " + where.name) + ": " + e.GetType().Name + ": " + e.Message
                + " " + (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
            Errors.Add(line);
            Output(line);
        }

        internal static MethodInfo Find(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[key] = m;
        }

        /// <summary>Stands in for a prefab under Resources/: an object outside the scene with the given
        /// scripts, which Resources.Load returns and Instantiate copies (waking the copy's scripts).</summary>
        public static GameObject Prefab(string path, params Type[] scripts)
        {
            GameObject g = (GameObject)Resources.Load(path, typeof(GameObject));
            foreach (Type t in scripts) g.AddComponent(t);
            return g;
        }

        /// <summary>Calls a message method by name as Unity does; an IEnumerator result runs as a coroutine.
        /// Returns false when the component has no such method.</summary>
        public static bool Call(MonoBehaviour mb, string method, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), method, args.Length);
            if (m == null) return false;
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                for (int i = 0; i < args.Length; i++)
                    if (args[i] is string s && ps[i].ParameterType != typeof(string) && ps[i].ParameterType != typeof(object))
                        args[i] = Convert.ChangeType(s, ps[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
                object r = m.Invoke(mb, args.Length == 0 ? null : args);
                if (r is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (Exception e) { Report(mb, e); }
            return true;
        }

        internal static int Send(GameObject go, string method, object value)
        {
            int n = 0;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (value != null && Call(mb, method, value) || value == null && Call(mb, method)) n++;
            }
            return n;
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            behaviours.Add(mb);
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
            // As Unity does, every MonoBehaviour gets OnApplicationPause(false) while it initializes.
            if (!mb.destroyed) Call(mb, "OnApplicationPause", false);
        }

        internal static void Activated(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!mb.awoken) Wake(mb);
                else if (mb.enabled) Call(mb, "OnEnable");
            }
            foreach (Transform c in go.transform.children.ToArray())
                if (c.gameObject.activeInHierarchy) Activated(c.gameObject);
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                mb.routines.Clear();
                if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
            }
            foreach (Transform c in go.transform.children.ToArray())
                if (c.gameObject.activeSelf) Deactivated(c.gameObject);
        }

        internal static void Destroy(Object obj, float t)
        {
            doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivated(go);
                Transform p = go.transform.parent;
                if (p != null) p.children.Remove(go.transform);
                else roots.Remove(go);
                Bury(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Bury(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (mb.awoken) Call(mb, "OnDestroy");
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform c in go.transform.children.ToArray()) Bury(c.gameObject);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time)
        {
            invokes.Add(new Pending { mb = mb, method = method, at = Time.time + time });
        }

        // The Inspector: each public field of an engine object or component type that is still null
        // gets a new blank child named after the field (with that component).
        internal static void FillInspector(Component c)
        {
            // Limits the chain of blank children: the first call raises fillDepth to 1, a filled
            // field's new component fills its own fields at 2, and that one's child fills at 3. A
            // fourth level returns at once, so those fields stay null. Unity fills nothing itself:
            // a reference is whatever the scene or prefab set.
            if (fillDepth > 2) return;
            fillDepth++;
            try
            {
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    Type t = f.FieldType;
                    // Fields declared by engine types are skipped, as is any field already set.
                    // For instance, ToyItem's toy_icon would get a child named toy_icon carrying a
                    // new Image.
                    if (f.DeclaringType.Assembly == typeof(Object).Assembly || f.GetValue(c) != null) continue;
                    if (t != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)) continue;
                    GameObject child = new GameObject(f.Name, false);
                    child.inScene = c.gameObject.inScene;
                    child.transform.parentT = c.transform;
                    c.transform.children.Add(child.transform);
                    f.SetValue(c, t == typeof(GameObject) ? child : (object)child.GetComponent(t));
                }
            }
            finally { fillDepth--; }
        }

        // Instantiate: a deep copy of the object's hierarchy, references inside it pointed at the copies.
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // A plain engine object such as a Material is copied field by field, so any
                // reference it holds stays shared with the original.
                Object copy = (Object)MemberwiseCloneOf(original);
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject made = CopyTree(source, map);
            made.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Value is MonoBehaviour mb) Remap(mb, map);
            made.inScene = true;
            SetInScene(made.transform);
            if (parent != null) { made.transform.parentT = parent; parent.children.Add(made.transform); }
            else roots.Add(made);
            if (made.activeInHierarchy) Activated(made);
            return original is GameObject ? made : map[original];
        }

        static void SetInScene(Transform t)
        {
            t.gameObject.inScene = true;
            foreach (Transform c in t.children) SetInScene(c);
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.layer = source.layer;
            copy.SetActiveSilently(source.activeSelf);
            Transform st = source.transform, ct = copy.transform;
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            ((RectTransform)ct).sizeDelta = ((RectTransform)st).sizeDelta;
            foreach (Component c in source.components.Skip(1).ToArray())
            {
                // MemberwiseClone copies every field, private and non-serialized ones too; Unity's
                // Instantiate copies only serialized fields and leaves the others at their
                // defaults.
                Component k = (Component)MemberwiseCloneOf(c);
                k.go = copy;
                if (k is MonoBehaviour mb) { mb.awoken = false; mb.started = false; typeof(MonoBehaviour).GetField("routines", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mb, new List<Coroutine>()); }
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in st.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentT = ct;
                ct.children.Add(cc.transform);
            }
            return copy;
        }

        static void Remap(MonoBehaviour mb, Dictionary<Object, Object> map)
        {
            for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(mb);
                    if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(mb, n);
                    else if (v is IList list && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
                    {
                        IList copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object en) ? en : e);
                        f.SetValue(mb, copy);
                    }
                }
        }

        static object MemberwiseCloneOf(object o)
        {
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }
    }
}
