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
            public float duration { get { return owner.duration; } set { owner.duration = value; } }
            public bool loop { get { return owner.loop; } set { owner.loop = value; } }
            public bool playOnAwake { get { return owner.playOnAwake; } set { owner.playOnAwake = value; } }
            public float simulationSpeed { get { return owner.simulationSpeed; } set { owner.simulationSpeed = value; } }
            public bool useUnscaledTime { get { return owner.useUnscaledTime; } set { owner.useUnscaledTime = value; } }
            public MinMaxGradient startColor { get { return owner.startColor; } set { owner.startColor = value; } }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        public float duration = 5f;
        public bool loop = true;
        public bool playOnAwake = true;
        public float simulationSpeed = 1f;
        public bool useUnscaledTime;
        public MinMaxGradient startColor = new MinMaxGradient(Color.white);

        bool playing, paused, started;
        float elapsed;

        public MainModule main { get { MainModule m; m.owner = this; return m; } }
        public bool isPlaying { get { Begin(); return playing && !paused; } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { Begin(); return !playing; } }
        public bool isEmitting { get { return isPlaying; } }
        public float time { get { return elapsed; } set { elapsed = value; } }
        public int particleCount { get { return isPlaying ? 1 : 0; } }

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

        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            paused = true;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Pause(false);
        }

        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { }

        public void Simulate(float t) { Simulate(t, true, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true, true); }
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

        public void Emit(int count) { }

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

    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    public sealed class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
        public bool legacy = true;
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    // Legacy clip player: Play starts the default clip (or a named one); a clip plays for its length.
    public sealed class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        public AnimationClip[] clips = new AnimationClip[0];

        string current;
        double endTime = -1;

        public bool isPlaying { get { return current != null && (endTime < 0 || Time.timeAsDouble < endTime); } }

        public bool Play() { return Play(clip != null ? clip.name : "default"); }
        public bool Play(PlayMode mode) { return Play(); }

        public bool Play(string animation)
        {
            AnimationClip c = Find(animation);
            current = animation;
            bool loops = (c != null ? c.wrapMode : wrapMode) == WrapMode.Loop || wrapMode == WrapMode.Loop;
            endTime = loops ? -1 : Time.timeAsDouble + (c != null ? c.length : 1f);
            return true;
        }

        public bool IsPlaying(string name) { return isPlaying && current == name; }

        public void Stop() { current = null; }
        public void Stop(string name) { if (current == name) current = null; }
        public void Rewind() { if (current != null) Play(current); }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        AnimationClip Find(string n)
        {
            if (clip != null && clip.name == n) return clip;
            foreach (AnimationClip c in clips) if (c != null && c.name == n) return c;
            return null;
        }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public int priority = 128;
        public bool ignoreListenerPause;

        double startTime = -1;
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

        internal int lastPlayed;

        public void Play() { startTime = Time.unscaledAsDouble; lastPlayed++; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void PlayOneShot(AudioClip shot) { PlayOneShot(shot, 1f); }
        public void PlayOneShot(AudioClip shot, float volumeScale) { lastOneShot = shot; lastPlayed++; }
        public void Stop() { startTime = -1; }
        public void Pause() { startTime = -1; }
        public void UnPause() { }

        internal AudioClip lastOneShot;
    }
}
