// Stand-in for UnityEngine's Time: frame time of the stand-in loop. Each frame is 1/60 s of real time and
// 1/60 * timeScale of game time; the one fixed step per frame has the same (scaled) length.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 1f / 60f;
        internal static double timeAsDouble, unscaledAsDouble;
        internal static bool inFixedStep;
        static float scale = 1f;
        static float frameDelta, frameUnscaled;
        static int frames;

        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        public static float unscaledDeltaTime { get { return frameUnscaled; } }

        public static float fixedDeltaTime
        {
            get { return FrameSeconds * scale; }
            set { }
        }

        public static float time { get { return (float)timeAsDouble; } }
        public static int frameCount { get { return frames; } }

        public static float timeScale
        {
            get { return scale; }
            set
            {
                if (value < 0f || value > 100f) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); return; }
                scale = value;
            }
        }

        internal static void BeginFrame()
        {
            frames++;
            frameUnscaled = FrameSeconds;
            frameDelta = FrameSeconds * scale;
            timeAsDouble += frameDelta;
            unscaledAsDouble += frameUnscaled;
        }

        internal static void ResetAll()
        {
            timeAsDouble = unscaledAsDouble = 0;
            scale = 1f;
            frameDelta = 0f;
            frameUnscaled = 0f;
            frames = 0;
            inFixedStep = false;
        }
    }
}
