// Stand-in for Spine's AnimationState and TrackEntry: tracks of animations played over time.
// Update(delta) advances every track (delta × TimeScale × entry.TimeScale) and raises, state-wide and
// per entry: Start when an entry begins, Event for each timed event crossed (in time order),
// Complete at each loop end (once for a non-looping entry, which then holds its last frame),
// Interrupt and End when an entry is replaced or cleared. Callbacks run synchronously; a callback
// may set or clear tracks, which stops the rest of the replaced entry's step.
// SetAnimation/AddAnimation with an unknown name throw ArgumentException, as the real library does.
// AddAnimation's delay: > 0 is seconds after the previous entry starts; <= 0 means when the previous
// entry completes (its current loop for a looping one) plus that (negative or zero) delay.
using System;
using System.Collections.Generic;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);
    public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

    /// <summary>
    /// Unlike Spine's TrackEntry, which exposes Loop, TrackTime, Delay, Next and more as public
    /// properties, this one makes only Animation and TimeScale public; everything else is internal.
    /// </summary>
    public class TrackEntry
    {
        internal Animation animation;
        internal bool loop;
        internal int trackIndex;
        internal float trackTime;
        internal float delay;          // queued: start time in the previous entry's track time; current: seconds left before it starts
        internal bool started;
        internal bool removed;
        internal bool completedOnce;
        internal TrackEntry next;
        internal AnimationState state;
        private float timeScale = 1f;

        public event TrackEntryDelegate Start, Interrupt, End, Complete;
        public event TrackEntryEventDelegate Event;

        public Animation Animation { get { return animation; } }
        public float TimeScale { get { return timeScale; } set { timeScale = value; } }

        internal void RaiseStart() { if (Start != null) Start(this); }
        internal void RaiseInterrupt() { if (Interrupt != null) Interrupt(this); }
        internal void RaiseEnd() { if (End != null) End(this); }
        internal void RaiseComplete() { if (Complete != null) Complete(this); }
        internal void RaiseEvent(Event e) { if (Event != null) Event(this, e); }

        public override string ToString() { return animation == null ? "<none>" : animation.Name; }
    }

    public class AnimationState
    {
        private SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();
        private float timeScale = 1f;

        public event TrackEntryDelegate Start, Interrupt, End, Complete;
        public event TrackEntryEventDelegate Event;

        public AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        /// <summary>The skeleton data whose animations are looked up by name.</summary>
        public SkeletonData Data { get { return data; } set { data = value; } }

        public float TimeScale { get { return timeScale; } set { timeScale = value; } }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex >= 0 && trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        private Animation Find(string animationName)
        {
            Animation a = data != null && animationName != null ? data.FindAnimation(animationName) : null;
            if (a == null)
                throw new ArgumentException("Animation not found: " + animationName, "animationName");
            return a;
        }

        private TrackEntry NewEntry(int trackIndex, Animation animation, bool loop)
        {
            if (trackIndex < 0) throw new ArgumentOutOfRangeException("trackIndex");
            TrackEntry e = new TrackEntry();
            e.animation = animation;
            e.loop = loop;
            e.trackIndex = trackIndex;
            e.state = this;
            return e;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return SetAnimation(trackIndex, Find(animationName), loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            TrackEntry entry = NewEntry(trackIndex, animation, loop);
            while (tracks.Count <= trackIndex) tracks.Add(null);
            TrackEntry old = tracks[trackIndex];
            tracks[trackIndex] = entry;
            // The replaced entry is retired at once, with Interrupt and then End raised here, and
            // no crossfade is done; in Spine the old entry keeps mixing out, and its End comes
            // only when that mix finishes.
            if (old != null) Retire(old, true);
            entry.started = true;
            RaiseStart(entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            return AddAnimation(trackIndex, Find(animationName), loop, delay);
        }

        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            TrackEntry entry = NewEntry(trackIndex, animation, loop);
            while (tracks.Count <= trackIndex) tracks.Add(null);
            TrackEntry last = tracks[trackIndex];
            if (last == null)
            {
                // Empty track: the entry is current at once and starts after its delay.
                tracks[trackIndex] = entry;
                entry.delay = Math.Max(0f, delay);
                // A delayed entry on an empty track raises Start only once UpdateTrack has counted
                // its delay down; Spine raises Start as soon as the entry is set current, whatever
                // its delay.
                if (entry.delay <= 0f)
                {
                    entry.started = true;
                    RaiseStart(entry);
                }
                return entry;
            }
            while (last.next != null) last = last.next;
            if (delay <= 0f)
            {
                float d = last.animation.Duration;
                bool lastIsCurrent = last == tracks[trackIndex] && last.started;
                float end;
                if (d <= 0f) end = lastIsCurrent ? last.trackTime : 0f;
                else if (!lastIsCurrent) end = d;
                else if (last.loop) end = d * ((float)Math.Floor(last.trackTime / d) + 1f);
                else end = Math.Max(d, last.trackTime);
                delay = Math.Max(0f, end + delay);
            }
            entry.delay = delay;
            last.next = entry;
            return entry;
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
            tracks.Clear();
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex < 0 || trackIndex >= tracks.Count) return;
            TrackEntry old = tracks[trackIndex];
            if (old == null) return;
            tracks[trackIndex] = null;
            Retire(old, false);
        }

        // Takes an entry (and its queue) off its track, raising Interrupt (when replaced) and End.
        private void Retire(TrackEntry old, bool interrupted)
        {
            TrackEntry queued = old.next;
            old.next = null;
            while (queued != null)
            {
                queued.removed = true;
                TrackEntry n = queued.next;
                queued.next = null;
                queued = n;
            }
            old.removed = true;
            if (interrupted && old.started) RaiseInterrupt(old);
            if (old.started) RaiseEnd(old);
        }

        /// <summary>Advances every track by delta seconds (before TimeScale).</summary>
        public void Update(float delta)
        {
            // Here Update raises Event and Complete itself; in Spine those are queued by Apply,
            // which this stub does not have. Spine's Update also does not return early when the
            // scaled delta is zero or less.
            float stateDelta = delta * timeScale;
            if (stateDelta <= 0f) return;
            for (int i = 0; i < tracks.Count; i++)
                UpdateTrack(i, stateDelta);
        }

        private void UpdateTrack(int i, float remaining)
        {
            int guard = 0;
            while (remaining > 0f && guard++ < 10000)
            {
                if (i >= tracks.Count) return;
                TrackEntry entry = tracks[i];
                if (entry == null) return;
                float scale = entry.TimeScale;
                if (scale <= 0f) return;
                float entryDelta = remaining * scale;

                if (!entry.started)
                {
                    if (entry.delay > entryDelta)
                    {
                        entry.delay -= entryDelta;
                        return;
                    }
                    entryDelta -= entry.delay;
                    remaining = entryDelta / scale;
                    entry.delay = 0f;
                    entry.started = true;
                    RaiseStart(entry);
                    if (entry.removed) return;
                }

                TrackEntry next = entry.next;
                float step = entryDelta;
                bool switchNow = false;
                if (next != null)
                {
                    float due = next.delay - entry.trackTime;
                    if (due <= step)
                    {
                        step = Math.Max(0f, due);
                        switchNow = true;
                    }
                }
                Advance(entry, step);
                // A callback that replaced or cleared the entry ends this track's step.
                if (entry.removed || i >= tracks.Count || tracks[i] != entry) return;
                if (!switchNow) return;
                remaining -= step / scale;
                entry.next = null;
                tracks[i] = next;
                Retire(entry, true);
                next.delay = 0f;
                next.started = true;
                RaiseStart(next);
                if (remaining <= 0f) return;
            }
        }

        private void Advance(TrackEntry entry, float dt)
        {
            float from = entry.trackTime;
            float to = from + dt;
            entry.trackTime = to;
            float d = entry.animation.Duration;
            List<KeyValuePair<float, EventData>> timeline = entry.animation.timeline;
            if (d <= 0f)
            {
                // A zero-length animation: its time-0 events and its completion happen once.
                if (!entry.completedOnce)
                {
                    for (int k = 0; k < timeline.Count; k++)
                    {
                        RaiseEvent(entry, new Event(timeline[k].Key, timeline[k].Value));
                        if (entry.removed) return;
                    }
                    entry.completedOnce = true;
                    RaiseComplete(entry);
                }
                return;
            }
            if (!entry.loop)
            {
                if (from >= d) return; // finished: holds the last frame
                bool ends = to >= d;
                FireEvents(entry, timeline, from, ends ? d : to, ends);
                if (entry.removed) return;
                if (ends)
                {
                    entry.completedOnce = true;
                    RaiseComplete(entry);
                }
                return;
            }
            int cycle = (int)Math.Floor(from / d);
            while (true)
            {
                float cycleStart = cycle * d;
                float localFrom = Math.Max(0f, from - cycleStart);
                float localTo = to - cycleStart;
                bool ends = localTo >= d;
                FireEvents(entry, timeline, localFrom, ends ? d : localTo, ends);
                if (entry.removed) return;
                if (!ends) return;
                entry.completedOnce = true;
                RaiseComplete(entry);
                if (entry.removed) return;
                cycle++;
                if (to <= cycle * d) return;
            }
        }

        // Events with from <= time < to (and time == to when the cycle ends there).
        private void FireEvents(TrackEntry entry, List<KeyValuePair<float, EventData>> timeline, float from, float to, bool inclusiveEnd)
        {
            for (int k = 0; k < timeline.Count; k++)
            {
                float t = timeline[k].Key;
                if (t < from) continue;
                if (t > to || (t == to && !inclusiveEnd)) break;
                RaiseEvent(entry, new Event(t, timeline[k].Value));
                if (entry.removed) return;
            }
        }

        private void RaiseStart(TrackEntry e) { e.RaiseStart(); if (Start != null) Start(e); }
        private void RaiseInterrupt(TrackEntry e) { e.RaiseInterrupt(); if (Interrupt != null) Interrupt(e); }
        private void RaiseEnd(TrackEntry e) { e.RaiseEnd(); if (End != null) End(e); }
        private void RaiseComplete(TrackEntry e) { e.RaiseComplete(); if (Complete != null) Complete(e); }
        private void RaiseEvent(TrackEntry entry, Event ev) { entry.RaiseEvent(ev); if (Event != null) Event(entry, ev); }
    }
}
