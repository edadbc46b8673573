// Stand-in for DG.Tweening's TweenExtensions (controlling a tween) and TweenSettingsExtensions
// (chained settings that return the same tween).
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; with complete, first sets the end value and calls OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null) return;
            t.Kill(complete);
        }

        /// <summary>True while the tween is alive, not paused and not finished.</summary>
        public static bool IsPlaying(this Tween t)
        {
            return t != null && !t.killed && t.playing && !t.complete;
        }

        /// <summary>Puts the target back to the start value and plays the tween again from its start.</summary>
        public static void Restart(this Tween t)
        {
            if (t == null) return;
            t.Restart();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        /// <summary>loops: how many times to play (-1 = until killed).</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null) return t;
            t.loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.ease = ease == Ease.Unset ? Ease.OutQuad : ease;
            return t;
        }

        /// <summary>isIndependentUpdate: run on unscaled time (it runs while Time.timeScale is 0).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null) t.unscaled = isIndependentUpdate;
            return t;
        }
    }
}
