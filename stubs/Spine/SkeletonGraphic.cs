// Stand-in for Spine.Unity's SkeletonGraphic (the UI variant of a skeleton): its AnimationState
// advances on the engine's animation step (scaled time × timeScale) while active and enabled and not
// frozen; the state is built in Awake, on Initialize(true), or on first use after the asset was
// assigned. `color` is kept as state (nothing is drawn).
// Initialize(true) keeps the same AnimationState object, clearing its tracks.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public float timeScale = 1f;
        public bool freeze;
        public Color color = Color.white;

        private AnimationState stateObj;
        private bool valid;

        public SkeletonGraphic() { SkeletonTick.Hook(); }

        public AnimationState AnimationState
        {
            get { EnsureInitialized(); return stateObj; }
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
            valid = data != null;
            if (stateObj == null)
                stateObj = new AnimationState(data);
            else
            {
                stateObj.ClearTracks();
                stateObj.Data = data;
            }
        }

        protected virtual void Awake()
        {
            Initialize(false);
        }
    }
}
