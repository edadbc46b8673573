// Stand-in for Spine.Unity's SkeletonGraphic (the UI variant of a skeleton): its AnimationState
// advances on the engine's animation step (scaled time × timeScale) while active and enabled and not
// frozen; startingAnimation/startingLoop are set when the skeleton is built (Awake, Initialize(true),
// or first use after the asset was assigned). `color` is kept as state (nothing is drawn).
// Initialize(true) keeps the same AnimationState object, clearing its tracks.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string startingAnimation;
        public bool startingLoop;
        public float timeScale = 1f;
        public bool freeze;
        public Color color = Color.white;

        private Skeleton skeletonObj;
        private AnimationState stateObj;
        private bool valid;
        private bool hooked;

        public AnimationState AnimationState
        {
            get { EnsureInitialized(); return stateObj; }
        }

        public Skeleton Skeleton
        {
            get { EnsureInitialized(); return skeletonObj; }
        }

        private void EnsureInitialized()
        {
            if (!valid && (stateObj == null || skeletonDataAsset != null)) Initialize(false);
        }

        /// <summary>Builds the skeleton and state from skeletonDataAsset (again when overwrite is true).</summary>
        public void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : null;
            skeletonObj = new Skeleton(data);
            valid = data != null;
            if (stateObj == null)
                stateObj = new AnimationState(data);
            else
            {
                stateObj.ClearTracks();
                stateObj.Data = data;
            }
            if (data != null && !string.IsNullOrEmpty(startingAnimation))
            {
                if (data.FindAnimation(startingAnimation) != null)
                    stateObj.SetAnimation(0, startingAnimation, startingLoop);
                else
                    Debug.LogError("SkeletonGraphic " + name + ": animation not found: " + startingAnimation);
            }
        }

        protected virtual void Awake()
        {
            Initialize(false);
        }

        protected virtual void OnEnable()
        {
            if (hooked) return;
            FrameHooks.Animation += Tick;
            hooked = true;
        }

        protected virtual void OnDisable()
        {
            Unhook();
        }

        protected virtual void OnDestroy()
        {
            Unhook();
        }

        private void Unhook()
        {
            if (!hooked) return;
            FrameHooks.Animation -= Tick;
            hooked = false;
        }

        private void Tick(float deltaTime)
        {
            if (this == null) { Unhook(); return; }
            if (!isActiveAndEnabled || freeze) return;
            try { AnimationState.Update(deltaTime * timeScale); }
            catch (System.Exception e) { Debug.LogException(e); }
        }
    }
}
