// Stand-in engine plumbing (no Unity counterpart): points of the frame loop where the other stand-ins
// (2-D physics, tweens, skeleton animation) hook in, and the engine-reset notice.
using System;

namespace UnityEngine
{
    internal static class FrameHooks
    {
        // once per fixed step, right after FixedUpdate (skipped while Time.timeScale is 0)
        internal static event Action Physics;
        // (scaled delta, unscaled delta), after coroutines
        internal static event Action<float, float> Tweens;
        // scaled delta, after Tweens, before LateUpdate
        internal static event Action<float> Animation;
        // after a scene load has destroyed the old objects and run the new builder
        internal static event Action SceneLoaded;
        // EngineHost.Reset: drop any state kept outside the objects (running tweens, contacts...)
        internal static event Action Reset;

        internal static void RaisePhysics() { Raise(Physics); }
        internal static void RaiseSceneLoaded() { Raise(SceneLoaded); }
        internal static void RaiseReset() { Raise(Reset); }

        internal static void RaiseTweens(float scaled, float unscaled)
        {
            Action<float, float> h = Tweens;
            if (h == null) return;
            try { h(scaled, unscaled); } catch (Exception e) { Engine.LogException(e); }
        }

        internal static void RaiseAnimation(float scaled)
        {
            Action<float> h = Animation;
            if (h == null) return;
            try { h(scaled); } catch (Exception e) { Engine.LogException(e); }
        }

        static void Raise(Action h)
        {
            if (h == null) return;
            try { h(); } catch (Exception e) { Engine.LogException(e); }
        }
    }
}
