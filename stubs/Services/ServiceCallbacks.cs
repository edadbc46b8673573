// Plain stand-in plumbing for the outside services that are not rebuilt (ads): it delivers a
// service's answer through the engine on a later frame (the tween step of the next frame, which runs
// on unscaled time too), never inside the call that asked for it. EngineHost.Reset drops pending ones.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class ServiceCallbacks
{
    private struct Pending
    {
        public int stepsLeft;
        public Action action;
    }

    private static readonly List<Pending> pending = new List<Pending>();

    /// <summary>Runs action on the next frame's engine step.</summary>
    internal static void NextFrame(Action action)
    {
        // Two steps: if queued before this frame's tween step, that step only counts down.
        pending.Add(new Pending { stepsLeft = 2, action = action });
        FrameHooks.Tweens -= Tick;
        FrameHooks.Tweens += Tick;
        FrameHooks.Reset -= Clear;
        FrameHooks.Reset += Clear;
    }

    // EngineHost.Reset: answers not yet delivered are dropped.
    private static void Clear()
    {
        pending.Clear();
        FrameHooks.Tweens -= Tick;
    }

    private static void Tick(float scaledDelta, float unscaledDelta)
    {
        List<Action> due = new List<Action>();
        for (int i = pending.Count - 1; i >= 0; i--)
        {
            Pending p = pending[i];
            p.stepsLeft--;
            if (p.stepsLeft <= 0)
            {
                due.Insert(0, p.action);
                pending.RemoveAt(i);
            }
            else pending[i] = p;
        }
        if (pending.Count == 0) FrameHooks.Tweens -= Tick;
        foreach (Action a in due)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
