// Stand-in engine plumbing (no Spine counterpart): on the engine's animation step (FrameHooks.Animation,
// scaled time) advances the AnimationState of every SkeletonAnimation that is active and enabled and of
// every SkeletonGraphic that is also not frozen, by the step × the component's timeScale.
using System;
using UnityEngine;

namespace Spine.Unity
{
    internal static class SkeletonTick
    {
        static bool hooked;

        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            FrameHooks.Animation += Step;
        }

        static void Step(float deltaTime)
        {
            foreach (SkeletonAnimation s in Registry.Live<SkeletonAnimation>())
                if (s.isActiveAndEnabled) Advance(s.state, deltaTime * s.timeScale);
            foreach (SkeletonGraphic g in Registry.Live<SkeletonGraphic>())
                if (g.isActiveAndEnabled && !g.freeze) Advance(g.AnimationState, deltaTime * g.timeScale);
        }

        static void Advance(AnimationState state, float delta)
        {
            try { state.Update(delta); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
