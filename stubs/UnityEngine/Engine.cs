// The stand-in engine's core state and frame loop (no Unity counterpart as a type): the live objects and
// components, the life-cycle messages, destroys, coroutine and Invoke scheduling, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> allComponents = new List<Component>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly List<DelayedDestroy> delayedDestroys = new List<DelayedDestroy>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene = "";
        internal static string pendingLoad;
        internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        internal static bool building;
        internal static List<MonoBehaviour> buildList = new List<MonoBehaviour>();
        internal static int registryVersion;
        static int deadObjects, deadComponents, deadBehaviours;

        internal sealed class InvokeTimer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double time;
            internal float repeat;
            internal bool cancelled;
        }

        internal sealed class DelayedDestroy
        {
            internal Object target;
            internal double time;
        }

        internal static void AddComponentRecord(Component c)
        {
            allComponents.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) behaviours.Add(mb);
            registryVersion++;
        }

        internal static IEnumerable<Component> LiveComponents()
        {
            for (int i = 0; i < allComponents.Count; i++)
            {
                Component c = allComponents[i];
                if (!c.destroyed && !c.go.destroyed) yield return c;
            }
        }

        internal static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
            EngineHost.Errors.Add(text);
            Debug.WriteLine(text);
        }

        internal static object Call(object target, MethodInfo m)
        {
            if (m == null) return null;
            try { return m.Invoke(target, null); }
            catch (Exception e) { LogException(e); return null; }
        }

        // ---- life-cycle --------------------------------------------------------------------------------

        // Brings a behaviour's messages in line with its object's state: Awake on first activation, then
        // OnEnable / OnDisable as active-and-enabled changes; coroutines stop when the object is inactive.
        internal static void Sync(MonoBehaviour b)
        {
            if (b.deferred || b.destroyed || (object)b.go == null || b.go.destroyed) return;
            bool active = b.go.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Call(b, b.Messages.Awake);
                if (b.destroyed || b.go.destroyed) return;
                active = b.go.activeInHierarchy;
            }
            bool shouldEnable = active && b.enabled && b.awoken;
            if (shouldEnable && !b.enableCalled)
            {
                b.enableCalled = true;
                Call(b, b.Messages.OnEnable);
            }
            else if (!shouldEnable && b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, b.Messages.OnDisable);
            }
            if (!b.destroyed && !b.go.activeInHierarchy) StopCoroutinesOf(b);
        }

        internal static void SyncTree(GameObject root)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in Walk(root, true))
                foreach (Component c in g.components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.destroyed) list.Add(mb);
                }
            foreach (MonoBehaviour mb in list) Sync(mb);
        }

        internal static void StopCoroutinesOf(MonoBehaviour b)
        {
            for (int i = 0; i < coroutines.Count; i++)
                if (coroutines[i].owner == b) coroutines[i].Stop();
        }

        // Pre-order walk of a hierarchy; without includeInactive, inactive objects and their children are skipped.
        internal static IEnumerable<GameObject> Walk(GameObject root, bool includeInactive)
        {
            if (root.destroyed) yield break;
            if (!includeInactive && !root.ActiveInTree) yield break;
            Stack<Transform> stack = new Stack<Transform>();
            stack.Push(root.transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.go;
                for (int i = t.children.Count - 1; i >= 0; i--)
                {
                    Transform c = t.children[i];
                    if (c.destroyed) continue;
                    if (!includeInactive && !c.go.activeSelfFlag) continue;
                    stack.Push(c);
                }
            }
        }

        internal static bool Send(GameObject go, string method, object value)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                MethodInfo m = MessageSet.FindMethod(mb.GetType(), method, value == null ? -1 : 1);
                if (m == null && value != null) m = MessageSet.FindMethod(mb.GetType(), method, 0);
                if (m == null) continue;
                any = true;
                object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
                try
                {
                    object r = m.Invoke(mb, args);
                    IEnumerator e = r as IEnumerator;
                    if (e != null) mb.StartCoroutine(e);
                }
                catch (Exception e) { LogException(e); }
            }
            return any;
        }

        internal static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (GameObject g in objects)
            {
                if (g.destroyed || (object)g.transform.parentTransform != null) continue;
                if ((object)g.transform == t) return i;
                i++;
            }
            return 0;
        }

        internal static void ReplaceWithRectTransform(GameObject g)
        {
            Transform old = g.transformComp;
            RectTransform r = new RectTransform();
            r.go = g;
            r.localPos = old.localPos; r.localRot = old.localRot; r.localScl = old.localScl;
            r.parentTransform = old.parentTransform;
            if ((object)old.parentTransform != null)
            {
                int i = old.parentTransform.children.IndexOf(old);
                old.parentTransform.children[i] = r;
            }
            foreach (Transform c in old.children) { c.parentTransform = r; r.children.Add(c); }
            old.children.Clear();
            g.components[g.components.IndexOf(old)] = r;
            int k = allComponents.IndexOf(old);
            if (k >= 0) allComponents[k] = r;
            old.destroyed = true;
            g.transformComp = r;
            registryVersion++;
        }

        // ---- destroying --------------------------------------------------------------------------------

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject g = obj as GameObject;
            if ((object)g != null) { DestroyGameObject(g); return; }
            Component c = obj as Component;
            if ((object)c != null)
            {
                // Destroying a Transform here destroys its whole GameObject, while Unity refuses
                // to destroy a Transform component and logs an error instead.
                if (c is Transform) { DestroyGameObject(c.go); return; }
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    if (mb.enableCalled) { mb.enableCalled = false; Call(mb, mb.Messages.OnDisable); }
                    if (mb.awoken) { mb.awoken = false; Call(mb, mb.Messages.OnDestroy); }
                    StopCoroutinesOf(mb);
                    deadBehaviours++;
                }
                if (!c.destroyed)
                {
                    c.destroyed = true;
                    c.go.components.Remove(c);
                    deadComponents++;
                    registryVersion++;
                }
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyGameObject(GameObject g)
        {
            if (g.destroyed) return;
            List<GameObject> tree = new List<GameObject>(Walk(g, true));
            List<MonoBehaviour> mbs = new List<MonoBehaviour>();
            foreach (GameObject x in tree)
                foreach (Component c in x.components)
                    if (c is MonoBehaviour && !c.destroyed) mbs.Add((MonoBehaviour)c);
            // leave the hierarchy first, so that nothing during the messages finds the object as a child
            Transform p = g.transform.parentTransform;
            if ((object)p != null) p.children.Remove(g.transform);
            foreach (MonoBehaviour mb in mbs)
                if (mb.enableCalled) { mb.enableCalled = false; Call(mb, mb.Messages.OnDisable); }
            foreach (MonoBehaviour mb in mbs)
                if (mb.awoken) { mb.awoken = false; Call(mb, mb.Messages.OnDestroy); }
            foreach (GameObject x in tree)
            {
                x.destroyed = true;
                deadObjects++;
                foreach (Component c in x.components)
                {
                    if (!c.destroyed) deadComponents++;
                    c.destroyed = true;
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null) { StopCoroutinesOf(mb); deadBehaviours++; }
                }
            }
            registryVersion++;
        }

        static void Compact()
        {
            if (deadObjects > 256 && deadObjects > objects.Count / 2) { objects.RemoveAll(o => o.destroyed); deadObjects = 0; }
            if (deadComponents > 256 && deadComponents > allComponents.Count / 2) { allComponents.RemoveAll(c => c.destroyed); deadComponents = 0; }
            if (deadBehaviours > 256 && deadBehaviours > behaviours.Count / 2) { behaviours.RemoveAll(c => c.destroyed); deadBehaviours = 0; }
            coroutines.RemoveAll(c => c.finished);
            invokes.RemoveAll(t => t.cancelled);
        }

        internal static void ProcessDestroys()
        {
            for (int i = 0; i < delayedDestroys.Count; i++)
            {
                DelayedDestroy d = delayedDestroys[i];
                if (Time.timeAsDouble + 1e-6 >= d.time)
                {
                    if (!pendingDestroys.Contains(d.target)) pendingDestroys.Add(d.target);
                    delayedDestroys.RemoveAt(i--);
                }
            }
            for (int round = 0; round < 10 && pendingDestroys.Count > 0; round++)
            {
                Object[] list = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
        }

        // ---- scenes ------------------------------------------------------------------------------------

        internal static void RunBuilder(Action build)
        {
            List<MonoBehaviour> outer = buildList;
            bool wasBuilding = building;
            buildList = new List<MonoBehaviour>();
            building = true;
            try { if (build != null) build(); }
            catch (Exception e) { LogException(e); }
            finally { building = wasBuilding; }
            List<MonoBehaviour> list = buildList;
            buildList = outer;
            if (wasBuilding) { buildList.AddRange(list); return; }
            foreach (MonoBehaviour mb in list) mb.deferred = false;
            foreach (MonoBehaviour mb in list) Sync(mb);
        }

        internal static void LoadSceneNow(string name)
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject g in objects)
                if (!g.destroyed && (object)g.transform.parentTransform == null && !g.dontDestroyOnLoad && !g.prefabRoot) roots.Add(g);
            foreach (GameObject g in roots) DestroyNow(g);
            pendingDestroys.RemoveAll(o => o.destroyed);
            Action build;
            // Unity leaves the current scene in place when the scene is not in the build settings.
            // Here the old roots are already destroyed at this point, so an empty scene under the
            // requested name becomes active.
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings (no builder registered); loading an empty scene.");
                build = null;
            }
            activeScene = name;
            RunBuilder(build);
            FrameHooks.RaiseSceneLoaded();
        }

        static void ProcessSceneLoads()
        {
            foreach (AsyncOperation op in asyncLoads.ToArray())
            {
                // An async load here finishes after a fixed number of frame steps, at the earliest
                // when the ninth one is counted, and only once allowSceneActivation is set and no
                // direct load is pending. Unity's progress follows the real loading work.
                if (op.steps < 9) op.steps++;
                if (op.steps >= 9 && op.allowSceneActivation && pendingLoad == null)
                {
                    asyncLoads.Remove(op);
                    LoadSceneNow(op.sceneName);
                    op.Complete();
                    return;
                }
            }
            if (pendingLoad != null)
            {
                string n = pendingLoad;
                pendingLoad = null;
                asyncLoads.Clear();
                LoadSceneNow(n);
            }
        }

        // ---- the frame ---------------------------------------------------------------------------------

        internal static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();

            // Unity runs FixedUpdate zero or more times per frame, depending on the fixed
            // timestep. This stub runs one fixed step in each frame whose timeScale is above zero,
            // so physics hooks and WaitForFixedUpdate routines also advance exactly once per such
            // frame.
            if (Time.timeScale > 0f)
            {
                Time.inFixedStep = true;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.started && mb.enableCalled && !mb.destroyed && mb.Messages.FixedUpdate != null) Call(mb, mb.Messages.FixedUpdate);
                FrameHooks.RaisePhysics();
                Time.inFixedStep = false;
                foreach (Coroutine co in coroutines.ToArray())
                    if (!co.finished && co.wait == Coroutine.Wait.FixedUpdate) co.Advance();
            }

            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started || !mb.enableCalled || mb.destroyed) continue;
                mb.started = true;
                object r = Call(mb, mb.Messages.Start);
                IEnumerator e = r as IEnumerator;
                if (e != null && mb.isActiveAndEnabled) mb.StartCoroutine(e);
            }

            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.enableCalled && !mb.destroyed && mb.Messages.Update != null) Call(mb, mb.Messages.Update);

            foreach (InvokeTimer t in invokes.ToArray())
            {
                if (t.cancelled) continue;
                if (t.owner.destroyed) { t.cancelled = true; continue; }
                if (Time.timeAsDouble + 1e-6 < t.time) continue;
                if (t.repeat > 0f) t.time += t.repeat; else t.cancelled = true;
                MethodInfo m = MessageSet.FindMethod(t.owner.GetType(), t.method, 0);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called."); continue; }
                Call(t.owner, m);
            }

            foreach (Coroutine co in coroutines.ToArray())
                if (!co.finished && co.ReadyInFramePhase()) co.Advance();

            FrameHooks.RaiseTweens(Time.deltaTime, Time.unscaledDeltaTime);
            FrameHooks.RaiseAnimation(Time.deltaTime);

            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.enableCalled && !mb.destroyed && mb.Messages.LateUpdate != null) Call(mb, mb.Messages.LateUpdate);

            foreach (Coroutine co in coroutines.ToArray())
                if (!co.finished && co.wait == Coroutine.Wait.EndOfFrame) co.Advance();

            ProcessDestroys();
            ProcessSceneLoads();
            Compact();
        }

        // ---- reset -------------------------------------------------------------------------------------

        internal static void ResetAll()
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && (object)g.transform.parentTransform == null) DestroyNow(g);
            foreach (GameObject g in objects) g.destroyed = true;
            foreach (Component c in allComponents) c.destroyed = true;
            objects.Clear(); allComponents.Clear(); behaviours.Clear();
            coroutines.Clear(); invokes.Clear(); pendingDestroys.Clear(); delayedDestroys.Clear();
            asyncLoads.Clear(); pendingLoad = null; activeScene = "";
            building = false; buildList = new List<MonoBehaviour>();
            deadObjects = deadComponents = deadBehaviours = 0;
            registryVersion++;
        }
    }
}
