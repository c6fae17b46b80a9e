// Stand-in for the game engine's player loop, the host's side of it: scenes registered by the host
// and built in code, the frame step (Starts, Updates, coroutines, invokes, LateUpdates, physics and
// visibility messages, end of frame; a script that wakes mid-frame starts before the next of these
// phases; one switched on during an Update or LateUpdate pass joins that pass next frame), input
// pressed for the next frame, and a reset for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this much unscaled time, unlike Unity, where a frame's length
        /// follows the real clock.
        /// </summary>
        public const float FrameTime = 1f / 60;

        /// <summary>Where the lines a device or service would show go (logs, alerts, URLs ...).</summary>
        public static Action<string> Output = Console.WriteLine;
        public static bool QuitRequested;
        public static int FrameCount { get; private set; }
        public static string SceneName { get; private set; }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Renderer> renderers = new List<Renderer>();
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();
        static object pendingLoad;
        static int suspended, serial;
        static bool invokePhase, pendingMouse;
        static Vector3 pendingPoint;
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();

        sealed class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
            public int blockedFrame;
            public bool cancelled;
        }

        public static void Print(string line) { if (Output != null) Output(line); }

        // ---- the host's side ----

        public static void RegisterScene(string name, int index, Action build)
        {
            builders[name] = build;
            sceneNames[index] = name;
        }

        /// <summary>Leaves the object out of the scene, as a prefab: no messages until it is instantiated.</summary>
        public static void MakePrefab(GameObject go)
        {
            roots.Remove(go);
            go.sceneRoot = false;
        }

        public static void PressMouse(float x, float y) { pendingMouse = true; pendingPoint = new Vector3(x, y, 0); }
        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        public static IEnumerable<GameObject> ActiveObjects() { return SceneObjects(true); }

        public static void Step(int frames)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) StepFrame();
        }

        public static void StepSeconds(float seconds) { Step((int)Math.Round(seconds / FrameTime)); }

        /// <summary>Forgets every object, queue, setting and answer, as at a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (var go in SceneObjects(false).ToList()) go.destroyed = true;
            foreach (var c in behaviours.Cast<Component>().Concat(colliders).Concat(renderers).Concat(bodies)) c.destroyed = true;
            roots.Clear(); behaviours.Clear(); colliders.Clear(); renderers.Clear(); bodies.Clear();
            startQueue.Clear(); destroyQueue.Clear(); nextFrame.Clear(); invokes.Clear(); touching.Clear();
            builders.Clear(); sceneNames.Clear();
            pendingLoad = null; suspended = 0; invokePhase = false; pendingMouse = false; pendingKeys.Clear();
            FrameCount = 0; SceneName = null; QuitRequested = false;
            Time.now = Time.unscaledNow = Time.sinceLoad = 0; Time.frameDelta = 0; Time.timeScale = 1;
            Input.mouseDown = false; Input.keysDown.Clear();
            Physics.ignored.Clear();
            Random.Reset();
            PlayerPrefs.Load();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.openedUrls.Clear();
            Handheld.vibrations = 0;
            FB.ResetState();
            EtceteraAndroid.ResetState();
            GoogleIAB.ResetState();
            AdMob.ResetState();
            FlurryAgent.ResetState();
        }

        public static void LoadScene(string name)
        {
            Action build;
            if (!builders.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
            foreach (var root in roots.ToList())
                if (!root.keptOnLoad) DestroyNow(root);
            touching = touching.Where(p => !p.Value[0].destroyed && !p.Value[1].destroyed).ToDictionary(p => p.Key, p => p.Value);
            Purge();
            behaviours.RemoveAll(c => !c.owner.InScene);
            colliders.RemoveAll(c => !c.owner.InScene);
            renderers.RemoveAll(c => !c.owner.InScene);
            bodies.RemoveAll(c => !c.owner.InScene);
            SceneName = name;
            Time.sinceLoad = 0;
            Print("scene: " + name);
            suspended++;
            try { build(); } finally { suspended--; }
            foreach (var root in roots.ToList()) Refresh(root);
        }

        // ---- used by the other stand-ins ----

        /// <summary>An answer from an outside service, delivered on the next frame, never inside the call.</summary>
        public static void Later(Action answer) { nextFrame.Add(answer); }

        internal static int NextSerial() { return ++serial; }

        internal static void RequestLoad(object scene)
        {
            if (scene is int && !sceneNames.ContainsKey((int)scene)) { Debug.LogError("Level " + scene + " couldn't be loaded"); return; }
            pendingLoad = scene;
        }

        internal static void AddRoot(GameObject go)
        {
            go.sceneRoot = true;
            if (!roots.Contains(go)) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
            else if (c is Collider) colliders.Add((Collider)c);
            else if (c is Renderer) renderers.Add((Renderer)c);
            else if (c is Rigidbody) bodies.Add((Rigidbody)c);
        }

        internal static void Suspend(bool on) { suspended += on ? 1 : -1; }

        internal static void KeepOnLoad(Object obj)
        {
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            go.transform.root.gameObject.keptOnLoad = true;
        }

        internal static void QueueDestroy(Object obj) { if ((object)obj != null) destroyQueue.Add(obj); }

        internal static IEnumerable<GameObject> SceneObjects(bool activeOnly)
        {
            foreach (var root in roots.ToArray())
                foreach (var go in Tree(root, activeOnly)) yield return go;
        }

        static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly)
        {
            if (go.destroyed || (activeOnly && !go.activeSelf)) yield break;
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                foreach (var g in Tree(child.gameObject, activeOnly)) yield return g;
        }

        static bool Running(GameObject go) { return !go.destroyed && go.activeInHierarchy && go.InScene; }
        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabledFlag && Running(mb.owner); }

        /// <summary>Sends Awake, OnEnable and OnDisable to the scripts of the object and its children as their state asks.</summary>
        internal static void Refresh(GameObject go)
        {
            if (suspended > 0) return;
            foreach (var g in Tree(go, false).ToList())
            {
                // A seen renderer that goes out with its object is no longer seen, before its scripts are disabled.
                if (!Running(g))
                {
                    foreach (var r in g.components.OfType<Renderer>().Where(r => r.visible).ToList())
                    {
                        r.visible = false;
                        SendAll(g, "OnBecameInvisible", null, true);
                    }
                    // Its colliders leave their contacts quietly; active again, they enter anew.
                    foreach (var key in touching.Where(p => p.Value.Any(c => c.owner == g)).Select(p => p.Key).ToList()) touching.Remove(key);
                }
                foreach (var c in g.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed) continue;
                    if (Running(g) && !mb.awoken) { mb.awoken = true; Messages.Call(mb, "Awake"); }
                    bool live = Live(mb);
                    if (live && !mb.enabledCalled)
                    {
                        mb.enabledCalled = true;
                        Messages.Call(mb, "OnEnable");
                        if (!mb.started && !mb.startQueued) { mb.startQueued = true; startQueue.Add(mb); }
                    }
                    else if (!live && mb.enabledCalled)
                    {
                        mb.enabledCalled = false;
                        Messages.Call(mb, "OnDisable");
                    }
                    if (!Running(g)) mb.StopAllCoroutines();
                }
            }
        }

        // ---- the frame ----

        static void StepFrame()
        {
            FrameCount++;
            Time.frameDelta = FrameTime * Time.timeScale;
            Time.now += Time.frameDelta;
            Time.sinceLoad += Time.frameDelta;
            Time.unscaledNow += FrameTime;
            Input.mouseDown = pendingMouse;
            Input.mousePoint = pendingPoint;
            Input.keysDown.Clear();
            Input.keysDown.UnionWith(pendingKeys);
            pendingMouse = false;
            pendingKeys.Clear();

            RunStarts();
            var answers = nextFrame.ToList();
            nextFrame.Clear();
            foreach (var answer in answers)
            {
                try { answer(); } catch (Exception e) { Messages.Report(e); }
            }
            RunMessage("Update");
            RunRoutines();
            RunStarts();
            RunInvokes();
            RunStarts();
            RunMessage("LateUpdate");
            // Movement and contacts run once here, after LateUpdate; Unity runs physics in fixed
            // steps before Update, zero or more times a frame.
            RunPhysics();
            RunVisibility();
            RunDestroys();
            if (pendingLoad != null)
            {
                var scene = pendingLoad;
                pendingLoad = null;
                LoadScene(scene is int ? sceneNames[(int)scene] : (string)scene);
            }
            Input.mouseDown = false;
            Input.keysDown.Clear();
        }

        static void RunStarts()
        {
            for (int round = 0; round < 100 && startQueue.Count > 0; round++)
            {
                var batch = startQueue.ToList();
                startQueue.Clear();
                foreach (var mb in batch)
                {
                    mb.startQueued = false;
                    if (mb.started || !Live(mb)) continue;
                    mb.started = true;
                    Messages.Call(mb, "Start");
                }
            }
        }

        static void RunMessage(string message)
        {
            foreach (var mb in behaviours.Where(b => b.started && Live(b)).ToArray())
                if (Live(mb)) Messages.Call(mb, message);
        }

        static void RunRoutines()
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.routines.Count == 0 || mb.destroyed || !Running(mb.owner)) continue;
                foreach (var c in mb.routines.ToArray())
                    if (!c.done && Ready(c)) StepRoutine(mb, c);
                mb.routines.RemoveAll(c => c.done);
            }
        }

        static bool Ready(Coroutine c)
        {
            return FrameCount >= c.resumeFrame && Time.now >= c.resumeTime - 1e-6
                && (c.waitWww == null || c.waitWww.isDone) && (c.waitRoutine == null || c.waitRoutine.done);
        }

        /// <summary>Runs a coroutine up to its next yield and notes what it waits for.</summary>
        internal static void StepRoutine(MonoBehaviour mb, Coroutine c)
        {
            while (!c.done && c.stack.Count > 0)
            {
                var e = c.stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Messages.Report(ex); c.done = true; break; }
                if (c.done) break;
                if (!moved) { c.stack.Pop(); continue; }
                var wait = e.Current;
                c.resumeFrame = FrameCount + 1;
                c.resumeTime = 0;
                c.waitWww = null;
                c.waitRoutine = null;
                if (wait is IEnumerator) { c.stack.Push((IEnumerator)wait); continue; }
                if (wait is WaitForSeconds) c.resumeTime = Time.now + ((WaitForSeconds)wait).seconds;
                else if (wait is WWW) c.waitWww = (WWW)wait;
                else if (wait is Coroutine) c.waitRoutine = (Coroutine)wait;
                return;
            }
            c.done = true;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            invokes.Add(new InvokeEntry { target = target, method = method, due = Time.now + time, rate = rate, blockedFrame = invokePhase ? FrameCount : -1 });
        }

        internal static void CancelInvokes(MonoBehaviour target, string method)
        {
            foreach (var e in invokes)
                if (e.target == target && (method == null || e.method == method)) e.cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Any(e => !e.cancelled && ReferenceEquals(e.target, target) && e.method == method);
        }

        static void RunInvokes()
        {
            invokePhase = true;
            var due = invokes.Where(e => !e.cancelled && e.blockedFrame != FrameCount && Time.now >= e.due - 1e-6).ToList();
            foreach (var e in due)
            {
                if (e.cancelled) continue;
                if (e.target.destroyed) { e.cancelled = true; continue; }
                if (e.rate >= 0) e.due += e.rate; else e.cancelled = true;
                var method = Messages.Find(e.target.GetType(), e.method, 0);
                if (method == null) Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
                else Messages.Invoke(e.target, method, null);
            }
            invokes.RemoveAll(e => e.cancelled);
            invokePhase = false;
        }

        static void RunPhysics()
        {
            foreach (var body in bodies.ToArray())
            {
                if (body.destroyed || body.isKinematic || !Running(body.owner)) continue;
                if (body.useGravity) body.velocity.y -= 9.81f * Time.deltaTime;
                // Bodies only move by velocity and gravity and pass through one another; in Unity,
                // non-kinematic bodies are pushed apart by non-trigger colliders.
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }

            var live = colliders.Where(c => !c.destroyed && c.enabled && Running(c.owner)).ToList();
            var liveSet = new HashSet<Collider>(live);
            var min = new Vector3[live.Count];
            var max = new Vector3[live.Count];
            for (int i = 0; i < live.Count; i++) live[i].WorldBox(out min[i], out max[i]);
            var order = Enumerable.Range(0, live.Count).OrderBy(i => min[i].x).ToArray();
            var now = new Dictionary<long, Collider[]>();
            for (int oi = 0; oi < order.Length; oi++)
            {
                int i = order[oi];
                for (int oj = oi + 1; oj < order.Length && min[order[oj]].x < max[i].x; oj++)
                {
                    int j = order[oj];
                    Collider a = live[i], b = live[j];
                    if (a.owner == b.owner || Physics.Ignores(a.owner.layer, b.owner.layer)) continue;
                    if (min[j].y >= max[i].y || min[i].y >= max[j].y || min[j].z >= max[i].z || min[i].z >= max[j].z) continue;
                    if (a.serial > b.serial) { var t = a; a = b; b = t; }
                    now[((long)a.serial << 32) | (uint)b.serial] = new[] { a, b };
                }
            }
            var before = touching;
            touching = now;
            foreach (var p in before.Where(p => !now.ContainsKey(p.Key) && p.Value.All(c => liveSet.Contains(c))).ToList()) Touch("OnTriggerExit", p.Value);
            foreach (var p in now.Where(p => !before.ContainsKey(p.Key)).ToList()) Touch("OnTriggerEnter", p.Value);
            foreach (var p in now.Where(p => before.ContainsKey(p.Key)).ToList()) Touch("OnTriggerStay", p.Value);
        }

        /// <summary>
        /// Every overlapping pair gets trigger messages, whatever isTrigger says and with or
        /// without a Rigidbody; Unity sends trigger messages only when a trigger and a Rigidbody
        /// are involved, and collision messages otherwise.
        /// </summary>
        static void Touch(string message, Collider[] pair)
        {
            // A collider that an earlier message of this step switched off touches nothing more.
            if (message != "OnTriggerExit" && pair.Any(c => c.destroyed || !c.enabled || !Running(c.owner))) return;
            SendAll(pair[0].owner, message, pair[1]);
            SendAll(pair[1].owner, message, pair[0]);
        }

        static void SendAll(GameObject go, string message, object value, bool evenInactive = false)
        {
            if (go.destroyed || !go.InScene || (!evenInactive && !go.activeInHierarchy)) return;
            foreach (var c in go.components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                var method = Messages.Find(mb.GetType(), message, value == null ? 0 : 1);
                if (method != null) Messages.Invoke(mb, method, value == null ? null : new[] { value });
            }
        }

        static void RunVisibility()
        {
            var cam = Camera.main;
            foreach (var r in renderers.ToArray())
            {
                // Seen means the object's position lies in the main camera's view; Unity tests the
                // renderer's bounds against every camera, the editor's scene view included.
                bool seen = !r.destroyed && r.enabled && Running(r.owner) && cam != null && cam.Sees(r.transform.position);
                if (seen == r.visible) continue;
                r.visible = seen;
                SendAll(r.owner, seen ? "OnBecameVisible" : "OnBecameInvisible", null);
            }
        }

        static void RunDestroys()
        {
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var obj in queue) DestroyNow(obj);
            if (queue.Count > 0) Purge();
        }

        static void Purge()
        {
            behaviours.RemoveAll(c => c.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            renderers.RemoveAll(c => c.destroyed);
            bodies.RemoveAll(c => c.destroyed);
            startQueue.RemoveAll(c => c.destroyed);
            invokes.RemoveAll(e => e.target.destroyed);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go == null)
            {
                var c = (Component)obj;
                if (c is Transform) return;
                Ending(new[] { c });
                c.owner.components.Remove(c);
                return;
            }
            var tree = Tree(go, false).ToList();
            Ending(tree.SelectMany(g => g.components).ToList());
            foreach (var g in tree) g.destroyed = true;
            go.transform.Detach();
            roots.Remove(go);
        }

        static void Ending(IList<Component> components)
        {
            foreach (var mb in components.OfType<MonoBehaviour>())
                if (mb.enabledCalled) { mb.enabledCalled = false; Messages.Call(mb, "OnDisable"); }
            foreach (var mb in components.OfType<MonoBehaviour>())
                if (mb.awoken) Messages.Call(mb, "OnDestroy");
            foreach (var c in components)
            {
                c.destroyed = true;
                var mb = c as MonoBehaviour;
                if (mb != null) { mb.StopAllCoroutines(); CancelInvokes(mb, null); }
            }
        }
    }

    /// <summary>Finds and calls the scripts' messages by name, whatever their access.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> found = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            MethodInfo method;
            if (found.TryGetValue((type, name, parameters), out method)) return method;
            for (var t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return found[(type, name, parameters)] = method;
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            var method = Find(mb.GetType(), name, 0);
            if (method != null) Invoke(mb, method, null);
        }

        /// <summary>For SendMessage: a method taking the value, else one taking nothing.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object value)
        {
            var method = (value != null ? Find(mb.GetType(), name, 1) : null) ?? Find(mb.GetType(), name, 0);
            if (method == null) return false;
            Invoke(mb, method, method.GetParameters().Length == 1 ? new[] { Convert(value, method.GetParameters()[0].ParameterType) } : null);
            return true;
        }

        internal static object Convert(object value, Type type)
        {
            return value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);
        }

        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        /// <summary>A script's exception is logged and the frame goes on, as in the engine.</summary>
        internal static void Report(Exception e)
        {
            var at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            // Only the type, message and first stack line are logged; Unity's log keeps the whole
            // trace.
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
        }
    }

    /// <summary>Instantiate: copies the hierarchy and every component; references inside it point at the copies.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<Component[]>();
            GameObject copy;
            Engine.Suspend(true);
            try
            {
                copy = CopyTree(source, null, map, pairs);
                foreach (var p in pairs) CopyFields(p[0], p[1], map);
                foreach (var p in pairs) p[1].AfterClone();
                copy.name = source.name + "(Clone)";
                copy.transform.localPosition = position ?? source.transform.position;
                copy.transform.localRotation = rotation ?? source.transform.rotation;
            }
            finally { Engine.Suspend(false); }
            Engine.Refresh(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<Component[]> pairs)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.activeFlag = source.activeFlag;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null) go.transform.SetParentKeepLocal(parent);
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                pairs.Add(new[] { c, copy });
            }
            foreach (var child in source.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map, pairs);
            return go;
        }

        /// <summary>The engine's own components copy all their state; a script copies its serialized fields.</summary>
        static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
        {
            for (var t = source.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                if (t == typeof(Behaviour)) { ((Behaviour)copy).enabledFlag = ((Behaviour)source).enabledFlag; continue; }
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    if (!engineType && !(f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) && !f.IsDefined(typeof(SerializeField), false)) continue;
                    // Any field type is copied, so a list, dictionary or plain class instance ends
                    // up shared between original and copy; Unity copies only serializable types,
                    // making new lists and class instances, and leaves a field of another type at
                    // its initial value.
                    f.SetValue(copy, Remap(f.GetValue(source), map));
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
            var array = value as Array;
            if (array == null) return value;
            var result = (Array)array.Clone();
            for (int i = 0; i < result.Length; i++) result.SetValue(Remap(result.GetValue(i), map), i);
            return result;
        }
    }
}
