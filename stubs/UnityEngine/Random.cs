// Stand-in for UnityEngine's Random: a System.Random seeded anew each run, as Unity seeds it at start
// (InitState pins the outcome).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static int currentSeed = Environment.TickCount;
        static System.Random rng = new System.Random(currentSeed);

        public static void InitState(int seed) { currentSeed = seed; rng = new System.Random(seed); }

        // [min, max) for ints; max <= min gives min, as Unity
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return rng.Next(min, max);
        }

        // [min, max] for floats
        public static float Range(float min, float max)
        {
            return min + (float)rng.NextDouble() * (max - min);
        }

        public static float value { get { return (float)rng.NextDouble(); } }

        public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
    }
}
