// Stand-in for Spine.Unity's SkeletonAnimation: a skeleton with an AnimationState that advances on
// the engine's animation step (SkeletonTick: scaled time × timeScale) while the component is
// active and enabled. Initialize(true) keeps the same AnimationState object (and its subscribers),
// clearing its tracks.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : SkeletonRenderer
    {
        public float timeScale = 1f;

        private AnimationState stateObj;

        public SkeletonAnimation() { SkeletonTick.Hook(); }

        public AnimationState state
        {
            get { EnsureInitialized(); return stateObj; }
        }

        public AnimationState AnimationState { get { return state; } }

        protected override void OnInitialized(SkeletonData data)
        {
            if (stateObj == null)
                stateObj = new AnimationState(data);
            else
            {
                stateObj.ClearTracks();
                stateObj.Data = data;
            }
        }

        /// <summary>Empties every track and puts the skeleton back to its setup pose.</summary>
        public void ClearState()
        {
            skeleton.SetToSetupPose();
            state.ClearTracks();
        }
    }
}
