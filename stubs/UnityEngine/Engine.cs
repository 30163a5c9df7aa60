// Stand-in for the Unity player loop: the objects of the running game, the script lifecycle
// (Awake, OnEnable, Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, end of frame),
// deferred destroys, Instantiate's copies and pending scene loads. The host in example/ drives it
// through this class; the scripts never call it. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<MonoBehaviour> awaitingAwake = new List<MonoBehaviour>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static readonly List<MethodInfo> afterSceneLoad = new List<MethodInfo>();
        static bool building;
        static bool inEndOfFrame;

        /// <summary>Every exception that a script threw; the loop goes on, as Unity's does.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        /// <summary>Set by Application.Quit; the host ends its loop.</summary>
        public static bool quitRequested;
        static int frameCount;

        /// <summary>Clears every object and all of the stand-in's state, with the persistent data in dataPath.</summary>
        public static void Reset(string dataPath = null)
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            awaitingAwake.Clear(); afterSceneLoad.Clear(); errors.Clear();
            building = false; inEndOfFrame = false; quitRequested = false; frameCount = 0;
            Application.Reset(dataPath);
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            SceneManagement.SceneManager.Reset();
            Random.Reset();
            Social.Reset();
            Physics2D.Reset();
            Screen.Reset();
            AudioListener.volume = 1;
            QualitySettings.vSyncCount = 1;
            Cursor.visible = true;
        }

        /// <summary>Loads the first scene, then calls the [RuntimeInitializeOnLoadMethod] methods of the given assemblies.</summary>
        public static void Boot(string firstScene, params Assembly[] assemblies)
        {
            afterSceneLoad.AddRange(assemblies.SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethod>() != null));
            SceneManagement.SceneManager.LoadScene(firstScene);
            PerformSceneLoad();
        }

        /// <summary>Marks an inactive object as a prefab: it is kept across scene loads, and its copies are active.</summary>
        public static GameObject Prefab(GameObject template)
        {
            template.asset = true;
            return template;
        }

        /// <summary>Ends the run as Unity's quit does: OnApplicationQuit on every behaviour, then the prefs are saved.</summary>
        public static void Shutdown()
        {
            // Only OnApplicationQuit runs here before the prefs are saved. On quit, Unity also
            // tears down the objects that remain and calls OnDisable and OnDestroy on them, which
            // this stub never does.
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.destroyed) Call(b, Message(b.GetType(), "OnApplicationQuit"), null);
            PlayerPrefs.Save();
        }

        /// <summary>Runs count frames of 1/60 s each.</summary>
        public static void Frames(int count)
        {
            for (int i = 0; i < count && !quitRequested; i++) Frame();
        }

        static void Frame()
        {
            frameCount++;
            Time.Advance(1f / 60);
            RunStarts();
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                ForEachActive("FixedUpdate");
                Time.inFixedStep = false;
            }
            // Contact messages are sent once per frame, after all of that frame's fixed steps have
            // run. Unity instead simulates and sends contacts within each fixed step.
            Physics2D.DispatchContacts();
            RunStarts();
            ForEachActive("Update");
            RunInvokes();
            ResumeCoroutines(false);
            ForEachActive("LateUpdate");
            RunGUI();
            inEndOfFrame = true;
            ResumeCoroutines(true);
            inEndOfFrame = false;
            RunDestroys();
            PerformSceneLoad();
            Input.EndFrame();
        }

        // ---------------------------------------------------------------- lifecycle

        internal static MethodInfo Message(Type type, string name)
        {
            if (!messageCache.TryGetValue(type, out var table)) messageCache[type] = table = new Dictionary<string, MethodInfo>();
            if (!table.TryGetValue(name, out MethodInfo m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                table[name] = m;
            }
            return m;
        }

        /// <summary>Calls a message; an IEnumerator that it returns runs as a coroutine.</summary>
        internal static void Call(MonoBehaviour b, MethodInfo m, object arg)
        {
            if (m == null) return;
            try
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
                object result = m.Invoke(b, args);
                // Any message that returns an IEnumerator runs as a coroutine here, Update and
                // LateUpdate included. Unity runs only some messages that way, such as Start, and
                // logs an error for an Update that is a coroutine.
                if (result is IEnumerator routine && b != null) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            errors.Add(e);
            Console.WriteLine("Exception: " + e);
        }

        internal static void Send(GameObject go, string name, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed) Call(b, Message(b.GetType(), name), arg);
        }

        static void ForEachActive(string name)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, Message(b.GetType(), name), null);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (b.started || !b.awoken || b.destroyed || !b.isActiveAndEnabled) continue;
                b.started = true;
                Call(b, Message(b.GetType(), "Start"), null);
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, Message(b.GetType(), "Awake"), null);
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && !b.onEnableCalled)
            {
                b.onEnableCalled = true;
                Call(b, Message(b.GetType(), "OnEnable"), null);
            }
        }

        static void Sleep(MonoBehaviour b)
        {
            if (!b.onEnableCalled) return;
            b.onEnableCalled = false;
            Call(b, Message(b.GetType(), "OnDisable"), null);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            behaviours.Add(b);
            if (building) awaitingAwake.Add(b);
            else Wake(b);
        }

        internal static void EnabledChanged(Behaviour c)
        {
            if (!(c is MonoBehaviour b) || building) return;
            if (b.enabled) Wake(b); else Sleep(b);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive || building) return;
            var all = go.transform.SelfAndDescendants().ToList();
            foreach (GameObject g in all)
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now) Wake(b);
                    else
                    {
                        Sleep(b);
                        foreach (Coroutine co in coroutines.Where(co => co.owner == b)) co.stopped = true;
                    }
                }
        }

        /// <summary>Objects made while the host builds a scene wake together when it is built, as a loaded scene does.</summary>
        static void FlushAwake()
        {
            var pending = awaitingAwake.ToList();
            awaitingAwake.Clear();
            foreach (MonoBehaviour b in pending) Wake(b);
        }

        // ---------------------------------------------------------------- destroying

        internal static void ScheduleDestroy(Object obj) { destroyQueue.Add(obj); }

        static void RunDestroys()
        {
            var due = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (Object obj in due) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in go.transform.SelfAndDescendants().Reverse().ToList())
                {
                    foreach (Component c in g.components.ToList()) DestroyComponent(c);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                Sleep(b);
                if (b.awoken) Call(b, Message(b.GetType(), "OnDestroy"), null);
                foreach (Coroutine co in coroutines.Where(co => co.owner == b)) co.stopped = true;
                invokes.RemoveAll(i => i.owner == b);
                behaviours.Remove(b);
            }
            c.destroyed = true;
        }

        // ---------------------------------------------------------------- Instantiate

        /// <summary>Copies a GameObject with its children and components. Fields keep their values, and references into the copied hierarchy point at the copy.</summary>
        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyObject(source, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            building = wasBuilding;
            copy.name = source.name + "(Clone)";
            if (source.asset) copy.activeSelf_ = true;
            if (parent != null) copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (!building)
            {
                var made = awaitingAwake.Where(b => map.ContainsValue(b)).ToList();
                awaitingAwake.RemoveAll(b => made.Contains(b));
                foreach (MonoBehaviour b in made) Wake(b);
            }
            return map[original];
        }

        static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
        {
            bool rect = source.transform is RectTransform;
            var copy = new GameObject(source.name, rect ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag; copy.layer = source.layer; copy.isStatic = source.isStatic; copy.activeSelf_ = source.activeSelf_;
            Transform st = source.transform, ct = copy.transform;
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            if (rect) ((RectTransform)ct).sizeDelta = ((RectTransform)st).sizeDelta;
            map[source] = copy; map[st] = ct;
            foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in st.children.ToList())
            {
                GameObject cc = CopyObject(child.gameObject, map);
                cc.transform.SetParent(ct, false);
            }
            return copy;
        }

        static readonly Type[] engineOwned = { typeof(Object), typeof(Component), typeof(MonoBehaviour) };

        /// <summary>
        /// Every instance field is copied, private and non-serialized ones included. Any object
        /// that is not an array, a List or a reference into the copied hierarchy is shared with the
        /// original. Unity's Instantiate copies only serialized fields and gives plain serializable
        /// classes a copy of their own.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && !engineOwned.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array a && !(value is string))
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        // ---------------------------------------------------------------- coroutines and invokes

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Report(new Exception("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"));
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the coroutine until its next wait.</summary>
        static void Step(Coroutine co)
        {
            while (!co.stopped)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); co.done = true; return; }
                if (co.stopped) return;
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.waitFrame = frameCount;
                co.waitInEndOfFrame = inEndOfFrame;
                co.waitUntil = y is WaitForSeconds w ? Time.time + w.seconds : y is WaitForSecondsRealtime r ? Time.realtimeSinceStartup + r.seconds : 0;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object y = co.wait;
            if (y is WaitForEndOfFrame) return endOfFrame && (co.waitFrame < frameCount || !co.waitInEndOfFrame);
            if (endOfFrame) return false;
            if (co.waitFrame >= frameCount) return false;
            if (y is WaitForSeconds) return Time.time + 1e-5f >= co.waitUntil;
            if (y is WaitForSecondsRealtime) return Time.realtimeSinceStartup + 1e-5f >= co.waitUntil;
            if (y is Coroutine other) return other.done || other.stopped;
            if (y is AsyncOperation op) return op.isDone;
            return true;
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.stopped || co.done || co.owner.destroyed) continue;
                if (!Ready(co, endOfFrame)) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.stopped || c.done || c.owner.destroyed);
        }

        internal sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float next, rate;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, next = Time.time + time, rate = rate });
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToList())
            {
                for (int n = 0; n < 10 && invokes.Contains(i) && Time.time + 1e-5f >= i.next; n++)
                {
                    if (i.owner.destroyed) { invokes.Remove(i); break; }
                    i.next += i.rate > 0 ? i.rate : 1f / 60;
                    if (i.owner.gameObject.activeInHierarchy) Call(i.owner, Message(i.owner.GetType(), i.method), null);
                }
            }
        }

        static void RunGUI()
        {
            var events = Input.TakeGuiEvents();
            // Each queued event, and then one Repaint, gets a single OnGUI pass. Unity also sends
            // a Layout event before each of these, which never happens here, so code that acts on
            // Layout never runs.
            events.Add(new Event { type = EventType.Repaint });
            foreach (Event e in events)
            {
                Event.current = e;
                ForEachActive("OnGUI");
            }
            Event.current = null;
        }

        // ---------------------------------------------------------------- scenes

        internal static void PerformSceneLoad()
        {
            string name = SceneManagement.SceneManager.TakePendingLoad();
            if (name == null) return;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keptOnLoad && !g.asset).ToList()) DestroyNow(g);
            // The sceneLoaded listeners run inside Build, so the new scene's Awake and OnEnable
            // come only after every listener has returned. In Unity, Awake and OnEnable come
            // before sceneLoaded.
            Build(() => SceneManagement.SceneManager.Activate(name));
            var once = afterSceneLoad.ToList();
            afterSceneLoad.Clear();
            foreach (MethodInfo m in once) Call(null, m, null);
        }

        /// <summary>Lets the host make objects for the running scene that wake together, as a scene's objects do.</summary>
        public static void Build(Action make)
        {
            bool was = building;
            building = true;
            try { make(); }
            finally { building = was; }
            if (!was) FlushAwake();
        }

        /// <summary>Every live object, in creation order, for the host's display.</summary>
        public static IEnumerable<GameObject> AllObjects { get { return objects.Where(g => !g.asset); } }
        public static IReadOnlyList<Component> ComponentsOf(GameObject go) { return go.components; }
    }
}
