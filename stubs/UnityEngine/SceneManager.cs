// Stand-in for UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode) and AsyncOperation.
// Scenes are builders registered with EngineHost.RegisterScene; a load happens at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int steps;
        bool done;

        public bool allowSceneActivation { get; set; }
        public int priority { get; set; }
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : Math.Min(steps, 9) / 10f; } }

        public event Action<AsyncOperation> completed;

        internal AsyncOperation() { allowSceneActivation = true; }

        internal void Complete()
        {
            done = true;
            Action<AsyncOperation> h = completed;
            if (h != null)
            {
                try { h(this); } catch (Exception e) { Engine.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName;

        public string name { get { return sceneName; } }
        public int buildIndex { get { return sceneName == null ? -1 : Engine.sceneOrder.IndexOf(sceneName); } }
        public bool isLoaded { get { return sceneName != null && sceneName == Engine.activeScene; } }
        public bool IsValid() { return sceneName != null; }
        public string path { get { return sceneName == null ? null : "Assets/Scenes/" + sceneName + ".unity"; } }
        public int rootCount { get { return GetRootGameObjects().Length; } }

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> list = new List<GameObject>();
            if (!isLoaded) return list.ToArray();
            foreach (GameObject g in Engine.objects)
                if (!g.destroyed && (object)g.transform.parentTransform == null && !g.prefabRoot && !g.dontDestroyOnLoad) list.Add(g);
            return list.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName; }
        public static bool operator !=(Scene a, Scene b) { return a.sceneName != b.sceneName; }
        public override bool Equals(object o) { return o is Scene && this == (Scene)o; }
        public override int GetHashCode() { return sceneName == null ? 0 : sceneName.GetHashCode(); }
    }

    public static class SceneManager
    {
        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return Engine.sceneOrder.Count; } }

        public static Scene GetActiveScene() { Scene s; s.sceneName = Engine.activeScene; return s; }

        public static Scene GetSceneByName(string name) { Scene s; s.sceneName = name == Engine.activeScene ? name : null; return s; }

        public static Scene GetSceneByBuildIndex(int index)
        {
            Scene s;
            s.sceneName = index >= 0 && index < Engine.sceneOrder.Count ? Engine.sceneOrder[index] : null;
            return s;
        }

        static string NameOf(int index)
        {
            if (index >= 0 && index < Engine.sceneOrder.Count) return Engine.sceneOrder[index];
            Debug.LogError("Scene with build index " + index + " couldn't be loaded (no builder registered at that index).");
            return "#" + index;
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameOf(sceneBuildIndex), mode); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Engine.pendingLoad = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.sceneName = sceneName;
            Engine.asyncLoads.Add(op);
            return op;
        }

    }
}
