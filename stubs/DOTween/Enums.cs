// Stand-in for DG.Tweening's option enums: easing curves, loop kinds and text scramble modes.
namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }

    internal static class EaseMath
    {
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                default: return 1f - (1f - t) * (1f - t); // OutQuad, the default ease
            }
        }
    }
}
