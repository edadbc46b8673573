// The host-side API of the stand-in engine (no Unity counterpart; used by the host program and the tests,
// never by the game): scene registration and start, frame stepping, input, prefabs, field filling, reset.
// The ui branch adds Tap, Slide and Screen in another part of this partial class.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        // Where Debug.Log lines go (default: the console).
        public static Action<string> Log = Console.WriteLine;

        // Every Debug.LogError line and every exception caught from a script, in order (cleared by Reset).
        public static readonly List<string> Errors = new List<string>();

        // Set by Application.Quit.
        public static bool QuitRequested;

        public static string ActiveScene { get { return Engine.activeScene; } }

        // Registers a scene builder. Kept across Reset.
        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
        }

        // Loads the first scene at once (builder, Awake/OnEnable); Start runs in the first frame.
        public static void Start(string firstScene)
        {
            Engine.pendingLoad = null;
            Engine.asyncLoads.Clear();
            Engine.LoadSceneNow(firstScene);
        }

        // A clean engine: every object destroyed (also DontDestroyOnLoad ones and prefabs), no pending loads,
        // coroutines, Invoke timers or input; Time at 0 with timeScale 1; Random re-seeded; PlayerPrefs read
        // from the given file (null: PLAYERPREFS_FILE or "playerprefs.json"). Scene registrations stay.
        public static void Reset(string playerPrefsFile)
        {
            Engine.ResetAll();
            FrameHooks.RaiseReset();
            Time.ResetAll();
            Input.ResetAll();
            Random.InitState(Environment.TickCount);
            Resources.ClearCache();
            Errors.Clear();
            QuitRequested = false;
            PlayerPrefs.Open(playerPrefsFile);
        }

        // Runs whole frames.
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        // Runs frames of 1/60 s (real time) until the given seconds have passed.
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60.0 - 1e-6);
            Step(Math.Max(1, frames));
        }

        // The back key: Escape is down in the next frame and up in the one after; both frames are run.
        public static void Back()
        {
            int f = Time.frameCount;
            Input.At(f + 1, () => Input.PressKey(KeyCode.Escape));
            Input.At(f + 2, () => Input.ReleaseKey(KeyCode.Escape));
            Step(2);
        }

        // A touch at a world point (through Camera.main; without a camera world = screen pixels): mouse
        // button 0 / touch 0 down in the next frame, up in the one after; both frames are run.
        public static void Touch(float worldX, float worldY)
        {
            Camera cam = Camera.main;
            Vector3 world = new Vector3(worldX, worldY, 0f);
            Vector3 screen = cam != null ? cam.WorldToScreenPoint(world) : world;
            screen.z = 0f;
            int f = Time.frameCount;
            Input.At(f + 1, () => Input.Press(screen));
            Input.At(f + 2, () => Input.Release(screen));
            Step(2);
        }

        // A new prefab root: not in any scene, never found, no life-cycle, kept across scene loads. Children
        // parented under it are prefab content too. Instantiate makes live copies.
        public static GameObject NewPrefab(string name, params Type[] components) { return new GameObject(name, components, true); }

        // Fills the component's null serialized fields (public or [SerializeField]) whose type is GameObject,
        // Transform, RectTransform or a concrete component type of the stand-in engine with a new blank child
        // named after the field (carrying that component). Lists and arrays are left alone. Returns c.
        public static T FillFields<T>(T c) where T : Component
        {
            if (c == null) throw new ArgumentNullException("c");
            Assembly engine = typeof(Component).Assembly;
            foreach (FieldInfo f in Cloner.SerializedFields(c.GetType()))
            {
                Type ft = f.FieldType;
                if (!typeof(Object).IsAssignableFrom(ft)) continue;
                if (ft != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(ft) && ft.Assembly == engine)) continue;
                if (ft.IsAbstract) continue;
                Object current = f.GetValue(c) as Object;
                if (current != null) continue;
                bool rect = ft == typeof(RectTransform) || c.transform is RectTransform;
                GameObject child = new GameObject(f.Name, rect, false);
                child.transform.SetParent(c.transform, false);
                if (ft == typeof(GameObject)) f.SetValue(c, child);
                else if (ft == typeof(Transform) || ft == typeof(RectTransform)) f.SetValue(c, child.transform);
                else f.SetValue(c, child.AddComponent(ft));
            }
            return c;
        }

        // Tag, layer and sorting-layer names besides the built-in ones.
        public static void AddTag(string tag) { Tags.names.Add(tag); }

        public static void AddLayer(string name, int index)
        {
            if (index < 0 || index > 31) throw new ArgumentOutOfRangeException("index");
            LayerMask.names[index] = name;
        }

        // Any live object of the scene (or kept across loads) with that name, active or not; null if none.
        public static GameObject FindAny(string name)
        {
            foreach (GameObject g in Engine.objects)
                if (!g.destroyed && !g.InPrefabSpace && g.name == name) return g;
            return null;
        }
    }
}
