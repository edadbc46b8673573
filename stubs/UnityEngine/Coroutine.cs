// Stand-in for UnityEngine's coroutines and yield instructions: Coroutine (an IEnumerator stepped by the
// frame loop, nested IEnumerators run inside it), YieldInstruction, WaitForSeconds (scaled time),
// WaitForSecondsRealtime, WaitUntil, WaitWhile, WaitForEndOfFrame, WaitForFixedUpdate,
// CustomYieldInstruction.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime { get; set; }
        double until = -1;

        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.unscaledAsDouble + waitTime;
                if (Time.unscaledAsDouble + 1e-6 < until) return true;
                until = -1;
                return false;
            }
        }

        public override void Reset() { until = -1; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Seconds, EndOfFrame, FixedUpdate, Routine, Async }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool finished;
        internal Wait wait;
        internal int waitFrame;
        internal double waitUntil;
        internal Coroutine waitRoutine;
        internal AsyncOperation waitAsync;

        internal Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            this.root = root;
            stack.Push(root);
        }

        internal void Stop() { finished = true; stack.Clear(); }

        // Runs the routine until its next real wait (or its end).
        internal void Advance()
        {
            while (!finished)
            {
                if (stack.Count == 0) { finished = true; ResumeWaiters(); return; }
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Engine.LogException(e);
                    Stop();
                    return;
                }
                if (finished) return;
                if (!moved) { stack.Pop(); continue; }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { stack.Push(nested); continue; }
                SetWait(y);
                return;
            }
        }

        // A routine waiting on this one (yield return StartCoroutine(...)) goes on in the same frame.
        void ResumeWaiters()
        {
            foreach (Coroutine co in Engine.coroutines.ToArray())
                if (!co.finished && co.wait == Wait.Routine && co.waitRoutine == this && co.waitFrame < Time.frameCount) co.Advance();
        }

        void SetWait(object y)
        {
            waitFrame = Time.frameCount;
            waitRoutine = null;
            waitAsync = null;
            if (y is WaitForSeconds) { wait = Wait.Seconds; waitUntil = Time.timeAsDouble + ((WaitForSeconds)y).seconds; }
            else if (y is WaitForEndOfFrame) wait = Wait.EndOfFrame;
            else if (y is WaitForFixedUpdate) wait = Wait.FixedUpdate;
            else if (y is Coroutine) { wait = Wait.Routine; waitRoutine = (Coroutine)y; }
            else if (y is AsyncOperation) { wait = Wait.Async; waitAsync = (AsyncOperation)y; }
            else wait = Wait.Frame;
        }

        // In the coroutine phase of a frame: may this routine go on?
        internal bool ReadyInFramePhase()
        {
            switch (wait)
            {
                case Wait.Frame: return Time.frameCount > waitFrame;
                case Wait.Seconds: return Time.timeAsDouble + 1e-6 >= waitUntil;
                case Wait.Routine: return waitRoutine.finished;
                case Wait.Async: return waitAsync.isDone;
                default: return false;
            }
        }
    }
}
