// Stand-in for the Unity engine: the player (EngineHost, frame loop, lifecycle, coroutines, invokes, wiring, scenes)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
        static string resourcesPath, dataPath;

        public static bool Fast { get; set; }
        public static bool QuitRequested { get; set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        // Resources.Load(path) builds the prefab once: build(root) adds its children and components and sets their
        // fields (objects made meanwhile are assets), then the rest is wired like a placeholder.
        public static void RegisterPrefab(string path, Action<GameObject> build) { prefabs[path] = build; }
        public static void Start(string firstScene) { Engine.LoadScene(firstScene); }
        public static void Step() { Engine.Step(); }

        public static bool RunUntil(Func<bool> done, float seconds)
        {
            double end = Engine.time + seconds;
            while (!done() && Engine.time < end) Engine.Step();
            return done();
        }

        public static void Reset() { Engine.Reset(); }

        public static string ResourcesPath
        {
            get
            {
                if (resourcesPath == null)
                {
                    resourcesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
                    for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                    {
                        var p = Path.Combine(d.FullName, "src", "Assets", "Resources");
                        if (Directory.Exists(p)) { resourcesPath = p; break; }
                    }
                }
                return resourcesPath;
            }
            set { resourcesPath = value; }
        }

        public static string DataPath
        {
            get
            {
                if (dataPath == null) dataPath = Path.GetFullPath("data");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; PlayerPrefs.Unload(); }
        }

        public static void Wire(Component c)
        {
            Engine.Begin();
            try { Engine.WireFields(c); }
            finally { Engine.End(); }
        }

        // Not Unity API: the host's pointer click on a Button/Toggle (and the EventTriggers on it).
        public static bool Click(GameObject go)
        {
            var s = go.GetComponent<Selectable>();
            if (!go.activeInHierarchy || (s != null && (!s.interactable || !s.isActiveAndEnabled))) return false;
            try
            {
                var data = new PointerEventData();
                foreach (var t in go.GetComponents<EventTrigger>()) t.OnPointerDown(data);
                foreach (var t in go.GetComponents<EventTrigger>()) t.OnPointerUp(data);
                var toggle = s as Toggle;
                if (toggle != null) toggle.isOn = !toggle.isOn;
                var button = s as Button;
                if (button != null) button.onClick.Invoke();
            }
            catch (Exception e) { Debug.LogException(e); }
            return s != null;
        }

        // Not Unity API: the host types text into an InputField, char by char as the keyboard does.
        public static bool Type(GameObject go, string text)
        {
            var field = go.GetComponent<InputField>();
            if (field == null || !go.activeInHierarchy || !field.interactable) return false;
            try { field.Type(text); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();   // live GameObjects
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Object> doomed = new List<Object>();
        static List<Component> pending = new List<Component>();
        static readonly Dictionary<Tuple<Type, GameObject>, Component> session = new Dictionary<Tuple<Type, GameObject>, Component>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static readonly string[] frameMethods = { "FixedUpdate", "Update", "LateUpdate", "OnGUI" };
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static int deferDepth;
        internal static int assetBuild;   // > 0 while a registered prefab is built: new GameObjects are assets
        static bool building;
        static double nextWall;

        internal static double time;
        internal static float deltaTime = 1f / 30;
        internal static int frameCount;
        internal static int mainThread;
        internal static Scene activeScene;
        static string loadingScene;
        static AsyncOperation loadingOp;

        class InvokeEntry { public MonoBehaviour target; public string method; public double at; public float rate; }

        // ---- frame loop ----

        internal static void Step()
        {
            mainThread = Thread.CurrentThread.ManagedThreadId;
            // Time advances by a fixed step here: 1/targetFrameRate, or 1/30 when no positive rate
            // is set. Unity measures the real time between frames, so its deltaTime varies. In
            // Fast mode no sleep paces the steps, so a long run of frames passes instantly in game
            // time.
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            if (!EngineHost.Fast)
            {
                double now = clock.Elapsed.TotalSeconds;
                if (nextWall > now) Thread.Sleep(TimeSpan.FromSeconds(nextWall - now));
                else nextWall = now;
                nextWall += dt;
            }
            frameCount++;
            time += dt;
            deltaTime = dt;

            foreach (var mb in behaviours.ToArray())
                if (!mb.m_Started && mb.m_EnabledCalled && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    Message(mb, "Start");
                }
            // FixedUpdate runs exactly once per frame here, with the frame's deltaTime. Unity runs
            // it zero or more times per frame on its own fixed timestep.
            Broadcast(0);
            Broadcast(1);
            RunInvokes();
            RunCoroutines(false);
            Broadcast(2);
            // OnGUI is called once per frame here. Unity calls it once per GUI event, usually at
            // least a Layout and a Repaint pass each frame.
            Broadcast(3);
            RunCoroutines(true);
            FlushDestroy();
            SceneTick();
        }

        static void Broadcast(int kind)
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (!mb.m_Started || !mb.m_EnabledCalled || mb.m_Destroyed) continue;
                var m = FindMethod(mb.GetType(), frameMethods[kind]);
                if (m != null) Call(mb, m, null);
            }
        }

        // ---- reflection ----

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo found;
            if (!byName.TryGetValue(name, out found))
            {
                for (var t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                byName[name] = found;
            }
            return found;
        }

        // An exception thrown by a script is logged and the frame goes on.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }

        static void Message(MonoBehaviour mb, string name)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m == null) return;
            var r = Call(mb, m, null) as IEnumerator;
            if (r != null && name == "Start") StartCoroutine(mb, r);
        }

        // ---- lifecycle ----

        internal static void Begin() { deferDepth++; }

        // Leaving the outermost deferral wires the pending components, then runs Awake/OnEnable in creation order.
        internal static void End()
        {
            if (deferDepth > 1) { deferDepth--; return; }
            try
            {
                for (int i = 0; i < pending.Count; i++)
                    if (pending[i].m_Wire && !pending[i].m_Destroyed) WireFields(pending[i]);
            }
            finally { session.Clear(); deferDepth--; }
            var list = pending;
            pending = new List<Component>();
            foreach (var c in list)
            {
                c.m_Pending = false;
                if (!c.m_Destroyed && !c.m_Awoken && c.gameObject.activeInHierarchy) Awake(c);
            }
        }

        internal static Component Add(GameObject go, Type type, bool wire)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            var c = Create(go, type);
            Adopt(c, wire || building || go.m_Placeholder);
            return c;
        }

        static Component Create(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            var mb = c as MonoBehaviour;
            if (mb != null && !go.m_Asset) behaviours.Add(mb);
            return c;
        }

        static void Adopt(Component c, bool wire)
        {
            if (c.gameObject.m_Asset)
            {
                if (wire && assetBuild == 0) EngineHost.Wire(c);
                return;
            }
            c.m_Wire = wire;
            if (deferDepth > 0 || wire)
            {
                Begin();
                c.m_Pending = true;
                pending.Add(c);
                End();
            }
            else if (c.gameObject.activeInHierarchy) Awake(c);
        }

        static void Awake(Component c)
        {
            c.m_Awoken = true;
            var mb = c as MonoBehaviour;
            if (mb != null) Message(mb, "Awake");
            var b = c as Behaviour;
            if (b != null && b.enabled && !b.m_EnabledCalled && !b.m_Destroyed && b.gameObject.activeInHierarchy) Enable(b);
        }

        static void Enable(Behaviour b)
        {
            b.m_EnabledCalled = true;
            var mb = b as MonoBehaviour;
            if (mb != null) Message(mb, "OnEnable");
        }

        static void Disable(Behaviour b)
        {
            b.m_EnabledCalled = false;
            var mb = b as MonoBehaviour;
            if (mb != null) Message(mb, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_Pending || !b.m_Awoken || b.m_Destroyed) return;
            if (b.enabled && !b.m_EnabledCalled && b.gameObject.activeInHierarchy) Enable(b);
            else if (!b.enabled && b.m_EnabledCalled) Disable(b);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_Active == value) return;
            bool before = go.activeInHierarchy;
            go.m_Active = value;
            if (!go.m_Asset && before != go.activeInHierarchy) Activation(go, !before);
        }

        // go's activeInHierarchy became `active`: Awake/OnEnable or OnDisable down the tree (coroutines stop).
        internal static void Activation(GameObject go, bool active)
        {
            foreach (var c in go.m_Components.ToArray())
            {
                if (go.activeInHierarchy != active) return;
                if (c.m_Destroyed || c.m_Pending) continue;
                var b = c as Behaviour;
                if (active)
                {
                    if (!c.m_Awoken) Awake(c);
                    else if (b != null && b.enabled && !b.m_EnabledCalled) Enable(b);
                }
                else
                {
                    if (b != null && b.m_EnabledCalled) Disable(b);
                    var mb = c as MonoBehaviour;
                    if (mb != null) StopCoroutines(mb);
                }
            }
            foreach (var child in go.transform.m_Children.ToArray())
                if (child.gameObject.m_Active && child.gameObject.activeInHierarchy == active) Activation(child.gameObject, active);
        }

        // ---- destroy ----

        internal static void Destroy(Object o)
        {
            if ((object)o == null || o.m_Destroyed || doomed.Contains(o)) return;
            var t = TransformOf(o);
            if (t != null && t.gameObject.m_Asset) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
            if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            doomed.Add(o);
        }

        static void FlushDestroy()
        {
            while (doomed.Count > 0)
            {
                var list = doomed.ToArray();
                doomed.Clear();
                foreach (var o in list) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if ((object)o == null || o.m_Destroyed) return;
            var go = o as GameObject;
            var c = o as Component;
            if (go != null) DestroyTree(go);
            else if (c != null && !(c is Transform)) DestroyComponent(c);
            else if (c == null) o.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            Goodbye(c);
            c.m_Destroyed = true;
            c.gameObject.m_Components.Remove(c);
            var mb = c as MonoBehaviour;
            if (mb != null) behaviours.Remove(mb);
        }

        static void Goodbye(Component c)
        {
            var b = c as Behaviour;
            if (b != null && b.m_EnabledCalled) Disable(b);
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            StopCoroutines(mb);
            if (mb.m_Awoken) Message(mb, "OnDestroy");
        }

        static void DestroyTree(GameObject root)
        {
            var all = new List<GameObject>();
            Gather(root.transform, all);
            foreach (var go in all)
                foreach (var c in go.m_Components.ToArray())
                    if (!c.m_Destroyed) Goodbye(c);
            root.transform.Attach(null);
            foreach (var go in all)
            {
                go.m_Destroyed = true;
                foreach (var c in go.m_Components)
                {
                    c.m_Destroyed = true;
                    var mb = c as MonoBehaviour;
                    if (mb != null) behaviours.Remove(mb);
                }
                objects.Remove(go);
            }
        }

        static void Gather(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (var child in t.m_Children) Gather(child, all);
        }

        internal static Transform TransformOf(Object o)
        {
            var go = o as GameObject;
            if (go != null) return go.transform;
            var c = o as Component;
            return c != null ? c.transform : null;
        }

        internal static void BuildAsset(GameObject root, Action<GameObject> build)
        {
            assetBuild++;
            try { build(root); }
            catch (Exception e) { Debug.LogException(e); }
            finally { assetBuild--; }
            var all = new List<GameObject>();
            Gather(root.transform, all);
            Begin();
            try { foreach (var go in all) foreach (var c in go.m_Components.ToArray()) WireFields(c); }
            finally { End(); }
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Transform parent)
        {
            var src = TransformOf(original);
            if (src == null)
            {
                var copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root;
            Begin();
            try
            {
                root = CloneTree(src.gameObject, parent, map);
                foreach (var pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform))
                        CopyFields((Component)pair.Key, (Component)pair.Value, map);
                root.name = src.gameObject.name + "(Clone)";
            }
            finally { End(); }
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.m_Active = src.m_Active;
            go.layer = src.layer;
            go.m_Placeholder = src.m_Placeholder;
            var s = src.transform;
            var t = go.transform;
            t.m_LocalPosition = s.m_LocalPosition;
            t.m_LocalEuler = s.m_LocalEuler;
            t.m_LocalScale = s.m_LocalScale;
            ((RectTransform)t).m_SizeDelta = ((RectTransform)s).m_SizeDelta;
            ((RectTransform)t).m_Pivot = ((RectTransform)s).m_Pivot;
            t.Attach(parent);
            map[src] = go;
            map[s] = t;
            foreach (var c in src.m_Components)
                if (!(c is Transform)) map[c] = Add(go, c.GetType(), false);
            foreach (var child in s.m_Children)
                CloneTree(child.gameObject, t, map);
            return go;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))
                        yield return f;
        }

        // The field types that Unity serializes.
        static bool Serializable(Type t)
        {
            // Arrays and lists of arrays or lists, such as List<List<int>> or int[][], pass this
            // check by recursion. Unity does not serialize nested containers like these.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.Assembly == typeof(object).Assembly || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsSerializable || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        // Serialized fields are copied (lists, arrays and serializable objects as copies); references into
        // the cloned hierarchy point to the clones.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType()))
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            var o = v as Object;
            if ((object)o != null) { Object r; return map.TryGetValue(o, out r) ? r : o; }
            var calls = v as Events.UnityEventBase;
            if (calls != null)
            {
                // A listener on an engine object's method stands for the editor's persistent call: the clone keeps it,
                // pointing into the cloned hierarchy; other listeners are runtime ones and are not copied.
                var copy = (Events.UnityEventBase)Activator.CreateInstance(v.GetType(), true);
                foreach (var d in calls.Calls())
                    if (d.Target is Object) copy.m_Calls.Add(Delegate.CreateDelegate(d.GetType(), Remap(d.Target, map), d.Method));
                return copy;
            }
            var array = v as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var item in (IList)v) copy.Add(Remap(item, map));
                return copy;
            }
            // A serializable class instance is copied here with MemberwiseClone, so its nested
            // lists, arrays and objects stay shared between the original and the clone. Its
            // non-serialized fields are carried over as well. Unity copies such fields through
            // serialization, giving the clone its own nested data and default values for
            // non-serialized fields.
            if (v != null && !v.GetType().IsValueType && !(v is string)) return memberwiseClone.Invoke(v, null);
            return v;
        }

        // ---- wiring ----

        // Null serialized fields get what a scene would hold: placeholders for engine objects, empty lists, "".
        internal static void WireFields(Component c)
        {
            foreach (var f in SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                var ft = f.FieldType;
                object v = null;
                if (typeof(Object).IsAssignableFrom(ft)) v = Placeholder(ft, f.Name, c.gameObject);
                else if (ft == typeof(string)) v = "";
                else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                if (v != null) f.SetValue(c, v);
            }
        }

        static object Placeholder(Type type, string name, GameObject owner)
        {
            if (type == typeof(GameObject)) return NewPlaceholder(name, owner);
            if (typeof(Transform).IsAssignableFrom(type)) return NewPlaceholder(name, owner).transform;
            if (type.IsAbstract) return null;
            if (typeof(Component).IsAssignableFrom(type))
            {
                // one placeholder per script type in a wiring pass, so that scripts referring to each other end
                Tuple<Type, GameObject> key = null;
                Component c;
                if (type.Assembly != typeof(Object).Assembly)
                {
                    key = Tuple.Create(type, owner.m_Asset ? owner.transform.root.gameObject : null);
                    if (session.TryGetValue(key, out c)) return c;
                }
                c = Create(NewPlaceholder(name, owner), type);
                if (key != null) session[key] = c;
                Adopt(c, true);
                return c;
            }
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        // A live owner gets a live root placeholder; an asset (prefab) owner gets it as its own child.
        static GameObject NewPlaceholder(string name, GameObject owner)
        {
            var go = new GameObject(name, owner.m_Asset);
            go.m_Placeholder = true;
            if (owner.m_Asset) go.transform.Attach(owner.transform);
            else go.m_WiredBy = owner;
            return go;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            object y;
            try
            {
                if (!co.m_Routine.MoveNext()) { Finish(co); return; }
                y = co.m_Routine.Current;
            }
            catch (Exception e) { Debug.LogException(e); Finish(co); return; }
            co.m_Frame = frameCount;
            var nested = y as IEnumerator;
            if (nested != null) y = StartCoroutine(co.m_Owner, nested);
            var wait = y as WaitForSeconds;
            if (wait != null) co.m_ResumeAt = time + wait.m_Seconds;
            co.m_Wait = y;
        }

        // A coroutine waiting on this one goes on in the same frame.
        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            foreach (var waiter in coroutines.ToArray())
                if (waiter.m_Wait == co && !waiter.m_Done) Advance(waiter);
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            var w = co.m_Wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (w is Coroutine) return ((Coroutine)w).m_Done;
            if (co.m_Frame >= frameCount) return false;
            if (w is WaitForSeconds) return time >= co.m_ResumeAt - 1e-6;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.gameObject.activeInHierarchy) { co.m_Done = true; continue; }
                if (Ready(co, endOfFrame)) Advance(co);
            }
            coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines)
                if (co.m_Owner == owner) co.m_Done = true;
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            invokes.Add(new InvokeEntry { target = target, method = method, at = time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(e => e.target == target && e.method == method);
        }

        static void RunInvokes()
        {
            foreach (var e in invokes.ToArray())
            {
                if (e.at > time + 1e-6 || !invokes.Contains(e)) continue;
                if (e.target.m_Destroyed) { invokes.Remove(e); continue; }
                if (e.rate >= 0) e.at += Math.Max(e.rate, deltaTime);
                else invokes.Remove(e);
                var m = FindMethod(e.target.GetType(), e.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
                else Call(e.target, m, null);
            }
        }

        // ---- scenes ----

        static Action SceneBuild(string name)
        {
            Action build;
            if (!EngineHost.scenes.TryGetValue(name, out build))
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            return build;
        }

        internal static void RequestLoad(string name, AsyncOperation op)
        {
            if (SceneBuild(name) == null) return;
            loadingScene = name;
            loadingOp = op;
        }

        // At the end of a frame: LoadScene loads; LoadSceneAsync reaches 0.9 and loads on the next frame.
        static void SceneTick()
        {
            if (loadingScene == null) return;
            var op = loadingOp;
            if (op != null && op.m_Progress < 0.9f) { op.m_Progress = 0.9f; return; }
            var name = loadingScene;
            loadingScene = null;
            loadingOp = null;
            LoadScene(name);
            if (op != null) { op.m_Progress = 1f; op.m_Done = true; }
        }

        static bool Kept(GameObject root)
        {
            for (int i = 0; root != null && i < 100; i++)
            {
                if (root.m_Keep) return true;
                var owner = root.m_WiredBy;
                if (owner == null) return false;
                root = owner.transform.root.gameObject;
            }
            return false;
        }

        internal static void LoadScene(string name)
        {
            var build = SceneBuild(name);
            if (build == null) return;
            var old = activeScene;
            foreach (var go in objects.FindAll(g => g.transform.m_Parent == null && !Kept(g)))
                DestroyTree(go);
            if (old.IsValid()) SceneManager.RaiseUnloaded(old);
            activeScene = new Scene(name);
            Begin();
            building = true;
            try { build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = false; End(); }
            SceneManager.RaiseLoaded(activeScene, LoadSceneMode.Single);
        }

        // ---- reset ----

        internal static void Reset()
        {
            foreach (var go in objects.FindAll(g => g.transform.m_Parent == null))
                if (!go.m_Destroyed) DestroyTree(go);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            doomed.Clear();
            pending.Clear();
            session.Clear();
            deferDepth = 0;
            building = false;
            time = 0;
            frameCount = 0;
            mainThread = 0;
            deltaTime = 1f / 30;
            nextWall = 0;
            activeScene = default(Scene);
            loadingScene = null;
            loadingOp = null;
            EngineHost.QuitRequested = false;
            Application.Reset();
            SceneManager.Reset();
            Resources.Reset();
            PlayerPrefs.Unload();
            GUI.color = Color.white;
            GUI.depth = 0;
            GUI.skin = null;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }
}
