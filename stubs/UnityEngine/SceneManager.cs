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
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : Math.Min(steps, 9) / 10f; } }

        /// <summary>
        /// A handler added after Complete never runs in this stub; Unity calls a handler added
        /// after completion at once.
        /// </summary>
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
    public enum LoadSceneMode { Single = 0 }

    public struct Scene
    {
        internal string sceneName;

        public string name { get { return sceneName; } }

        public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName; }
        public static bool operator !=(Scene a, Scene b) { return a.sceneName != b.sceneName; }
        public override bool Equals(object o) { return o is Scene && this == (Scene)o; }
        public override int GetHashCode() { return sceneName == null ? 0 : sceneName.GetHashCode(); }
    }

    public static class SceneManager
    {

        public static Scene GetActiveScene() { Scene s; s.sceneName = Engine.activeScene; return s; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Engine.pendingLoad = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.sceneName = sceneName;
            Engine.asyncLoads.Add(op);
            return op;
        }

    }
}
