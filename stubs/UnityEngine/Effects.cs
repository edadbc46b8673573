// Stand-ins for UnityEngine's ParticleSystem, Animation (legacy clip player), Animator and AudioSource:
// no output; they keep their playing state, and time advances their clocks so isPlaying turns off when a
// non-looping effect is over.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem owner;
        }

        public float duration = 5f;
        public bool loop = true;
        public bool playOnAwake = true;
        public float simulationSpeed = 1f;
        public bool useUnscaledTime;

        bool playing, paused, started;
        float elapsed;

        public MainModule main { get { MainModule m; m.owner = this; return m; } }
        public bool isPlaying { get { Begin(); return playing && !paused; } }
        public float time { get { return elapsed; } set { elapsed = value; } }

        void Begin()
        {
            if (started) return;
            started = true;
            if (playOnAwake && gameObject.activeInHierarchy) { playing = true; Tick.Add(this); }
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            started = true;
            playing = true; paused = false;
            if (!loop && elapsed >= duration) elapsed = 0f;
            Tick.Add(this);
            if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
        }

        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            started = true;
            playing = false; paused = false; elapsed = 0f;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false, stopBehavior);
        }
        public void Pause(bool withChildren)
        {
            paused = true;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Pause(false);
        }

        public void Clear() { Clear(true); }
        /// <summary>
        /// Clear does nothing in this stub, with or without children, while Unity's Clear removes
        /// all particles the system has already emitted.
        /// </summary>
        public void Clear(bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { Simulate(t, withChildren, restart, true); }
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            started = true;
            if (restart) elapsed = 0f;
            playing = true;
            paused = true;    // Simulate leaves the system paused at the new time
            Advance(t);
            if (withChildren) foreach (ParticleSystem p in Children()) p.Simulate(t, false, restart, fixedTimeStep);
        }

        IEnumerable<ParticleSystem> Children()
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p;
        }

        internal void Advance(float dt)
        {
            elapsed += dt * simulationSpeed;
            if (!loop && elapsed >= duration) { playing = false; paused = false; }
        }

        // Advances the clocks of playing systems once per frame.
        static class Tick
        {
            static readonly List<ParticleSystem> live = new List<ParticleSystem>();
            static bool hooked;

            internal static void Add(ParticleSystem p)
            {
                if (!hooked) { hooked = true; FrameHooks.Animation += Step; FrameHooks.Reset += live.Clear; }
                if (!live.Contains(p)) live.Add(p);
            }

            static void Step(float scaled)
            {
                foreach (ParticleSystem p in live.ToArray())
                {
                    if (p == null || !p.playing) { live.Remove(p); continue; }
                    if (p.paused || !p.gameObject.activeInHierarchy) continue;
                    p.Advance(p.useUnscaledTime ? Time.unscaledDeltaTime : scaled);
                }
            }
        }
    }

    /// <summary>
    /// Only StopEmitting is defined here, while Unity's enum also has StopEmittingAndClear. The
    /// stopBehavior argument is passed on to the children but changes nothing, since Stop always
    /// resets the clock to zero.
    /// </summary>
    public enum ParticleSystemStopBehavior { StopEmitting = 1 }

    public sealed class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
    }

    /// <summary>
    /// Only Loop is defined in this stub, while Unity's WrapMode also has other modes such as Once
    /// and PingPong.
    /// </summary>
    public enum WrapMode { Loop = 2 }

    // Legacy clip player: Play starts the default clip (or a named one); a clip plays for its length.
    public sealed class Animation : Behaviour
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        public AnimationClip[] clips = new AnimationClip[0];

        internal string current;
        double endTime = -1;

        public bool isPlaying { get { return current != null && (endTime < 0 || Time.timeAsDouble < endTime); } }

        public bool Play() { return Play(clip != null ? clip.name : "default"); }

        public bool Play(string animation)
        {
            AnimationClip c = Find(animation);
            current = animation;
            bool loops = (c != null ? c.wrapMode : wrapMode) == WrapMode.Loop || wrapMode == WrapMode.Loop;
            endTime = loops ? -1 : Time.timeAsDouble + (c != null ? c.length : 1f);
            return true;
        }

        public void Stop() { current = null; }

        AnimationClip Find(string n)
        {
            if (clip != null && clip.name == n) return clip;
            foreach (AnimationClip c in clips) if (c != null && c.name == n) return c;
            return null;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;

        double startTime = -1;
        /// <summary>
        /// The setter ignores its value, so playback can't be moved to another position as Unity's
        /// time setter does. The getter reports unscaled seconds since Play and gives 0 once
        /// isPlaying is false.
        /// </summary>
        public float time { get { return isPlaying ? (float)(Time.unscaledAsDouble - startTime) : 0f; } set { } }

        public bool isPlaying
        {
            get
            {
                if (startTime < 0) return false;
                if (loop) return true;
                float len = clip != null ? clip.length : 0f;
                return Time.unscaledAsDouble - startTime < len;
            }
        }

        public void Play() { startTime = Time.unscaledAsDouble; }
        /// <summary>
        /// PlayOneShot does nothing in this stub: no clip plays and isPlaying stays as it was.
        /// Unity plays the clip at volume times volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip shot, float volumeScale) { }
        public void Stop() { startTime = -1; }
    }
}
