// Stand-in for DG.Tweening's Tween, Tweener and Sequence: a value animated over time. Every live tween
// is advanced on the engine's tween step (FrameHooks.Tweens), with scaled time, or unscaled time after
// SetUpdate(true). The start value is read from the target on the tween's first step; each step sets
// the target to the eased value, loops (Restart, Yoyo or Incremental; -1 = until killed), and at the
// end calls OnComplete and kills the tween. A tween whose target object was destroyed is killed
// without completing. Kill(true) jumps to the end value and calls OnComplete first.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        // Sets the target for an eased progress value (0..1 within one loop) and a loop offset
        // (the number of loops already done, for Incremental loops; else 0).
        internal delegate void Applier(float eased, int loopOffset);

        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled;
        internal TweenCallback onComplete;

        internal float elapsed;
        internal int completedLoops;
        internal bool started;
        internal bool playing = true;
        internal bool killed;
        internal bool complete;

        private readonly UnityEngine.Object target;
        private readonly bool hasTarget;
        private readonly Func<Applier> capture;
        private Applier applier;

        internal Tween(UnityEngine.Object target, float duration, Func<Applier> capture)
        {
            this.target = target;
            hasTarget = !ReferenceEquals(target, null);
            this.duration = Math.Max(0f, duration);
            this.capture = capture;
            TweenManager.Add(this);
        }

        internal bool TargetGone { get { return hasTarget && target == null; } }

        internal void Step(float scaledDelta, float unscaledDelta)
        {
            if (killed) return;
            if (TargetGone) { Kill(false); return; }
            if (!playing || complete) return;
            if (!started) Begin();
            elapsed += unscaled ? unscaledDelta : scaledDelta;
            int guard = 0;
            while (!killed)
            {
                if (duration > 0f && elapsed < duration)
                {
                    ApplyAt(elapsed / duration);
                    return;
                }
                ApplyAt(1f);
                completedLoops++;
                if (loops >= 0 && completedLoops >= Math.Max(1, loops))
                {
                    Finish();
                    return;
                }
                if (duration <= 0f || ++guard > 1000) { elapsed = 0f; return; }
                elapsed -= duration;
            }
        }

        private void Begin()
        {
            started = true;
            applier = capture();
        }

        private void ApplyAt(float t)
        {
            if (applier == null) return;
            float raw = t;
            if (loopType == LoopType.Yoyo && (completedLoops % 2) == 1) raw = 1f - t;
            applier(EaseMath.Evaluate(ease, raw), loopType == LoopType.Incremental ? completedLoops : 0);
        }

        private void Finish()
        {
            complete = true;
            playing = false;
            if (onComplete != null) onComplete();
            Kill(false);
        }

        internal void Kill(bool completeFirst)
        {
            if (killed) return;
            if (completeFirst && !complete && !TargetGone)
            {
                if (!started) Begin();
                int last = loops < 0 ? 0 : Math.Max(1, loops) - 1;
                completedLoops = last;
                ApplyAt(1f);
                completedLoops = last + 1;
                complete = true;
                playing = false;
                if (onComplete != null) onComplete();
            }
            killed = true;
            playing = false;
        }

        internal void Restart()
        {
            if (killed) return;
            if (started)
            {
                completedLoops = 0;
                ApplyAt(0f);
            }
            elapsed = 0f;
            completedLoops = 0;
            complete = false;
            playing = true;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Func<Applier> capture)
            : base(target, duration, capture) { }
    }

    public sealed class Sequence : Tween
    {
        internal Sequence(UnityEngine.Object target, float duration, Func<Applier> capture)
            : base(target, duration, capture) { }
    }

    // Advances the live tweens on the engine's tween step; EngineHost.Reset drops them all.
    internal static class TweenManager
    {
        private static readonly List<Tween> live = new List<Tween>();

        internal static void Add(Tween t)
        {
            live.Add(t);
            // Re-subscribing (remove, then add) keeps exactly one subscription each.
            FrameHooks.Tweens -= Tick;
            FrameHooks.Tweens += Tick;
            FrameHooks.Reset -= Clear;
            FrameHooks.Reset += Clear;
        }

        private static void Clear()
        {
            foreach (Tween t in live) t.killed = true;
            live.Clear();
            FrameHooks.Tweens -= Tick;
        }

        private static void Tick(float scaledDelta, float unscaledDelta)
        {
            Tween[] now = live.ToArray();
            for (int i = 0; i < now.Length; i++)
            {
                try
                {
                    now[i].Step(scaledDelta, unscaledDelta);
                }
                catch (Exception e)
                {
                    // A failing callback kills its tween; the others go on (the engine logs it).
                    now[i].killed = true;
                    Debug.LogException(e);
                }
            }
            live.RemoveAll(x => x.killed);
            if (live.Count == 0) FrameHooks.Tweens -= Tick;
        }
    }
}
