// Stand-in for Spine.Unity's SkeletonAnimation: a skeleton with an AnimationState that advances on
// the engine's animation step (FrameHooks.Animation, scaled time × timeScale) while the component is
// active and enabled. The starting animation (AnimationName, loop) is set when the skeleton is built.
// Initialize(true) keeps the same AnimationState object (and its subscribers), clearing its tracks.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : SkeletonRenderer
    {
        [SerializeField] private string _animationName;
        public bool loop;
        public float timeScale = 1f;

        private AnimationState stateObj;
        private bool hooked;

        public AnimationState state
        {
            get { EnsureInitialized(); return stateObj; }
        }

        public AnimationState AnimationState { get { return state; } }

        /// <summary>The animation on track 0; setting it plays that animation (with `loop`).</summary>
        public string AnimationName
        {
            get
            {
                TrackEntry e = stateObj != null ? stateObj.GetCurrent(0) : null;
                return e != null ? e.Animation.Name : _animationName;
            }
            set
            {
                _animationName = value;
                AnimationState s = state;
                if (skeletonDataAsset == null) return;
                if (string.IsNullOrEmpty(value))
                {
                    s.ClearTrack(0);
                    return;
                }
                TrackEntry e = s.GetCurrent(0);
                if (e != null && e.Animation.Name == value && e.Loop == loop) return;
                s.SetAnimation(0, value, loop);
            }
        }

        protected override void OnInitialized(SkeletonData data)
        {
            if (stateObj == null)
                stateObj = new AnimationState(data);
            else
            {
                stateObj.ClearTracks();
                stateObj.Data = data;
            }
            if (data != null && !string.IsNullOrEmpty(_animationName))
            {
                if (data.FindAnimation(_animationName) != null)
                    stateObj.SetAnimation(0, _animationName, loop);
                else
                    Debug.LogError("SkeletonAnimation " + name + ": animation not found: " + _animationName);
            }
        }

        /// <summary>Empties every track and puts the skeleton back to its setup pose.</summary>
        public void ClearState()
        {
            skeleton.SetToSetupPose();
            state.ClearTracks();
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
            if (!isActiveAndEnabled) return;
            try { state.Update(deltaTime * timeScale); }
            catch (System.Exception e) { Debug.LogException(e); }
        }
    }
}
