// Stand-in for DG.Tweening's shortcut extensions: the tweens the game starts on transforms, canvas
// groups, images and texts. Each reads its start value from the target on its first step.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Scramble characters come from a private generator, so the game's Random stream is untouched.
        private static readonly System.Random scrambleRandom = new System.Random(12345);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                float start = target.position.x;
                return (k, loop) =>
                {
                    Vector3 p = target.position;
                    float x = start + (endValue - start) * (loop + k);
                    p.x = snapping ? (float)Math.Round(x) : x;
                    target.position = p;
                };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return (k, loop) =>
                {
                    float f = loop + k;
                    target.localScale = new Vector3(
                        start.x + (endValue.x - start.x) * f,
                        start.y + (endValue.y - start.y) * f,
                        start.z + (endValue.z - start.z) * f);
                };
            });
        }

        /// <summary>
        /// Moves to endValue in numJumps hops of height jumpPower: x and z go straight, y follows the
        /// straight line plus a parabola per hop, landing exactly on endValue.
        /// </summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            int jumps = Math.Max(1, numJumps);
            return new Sequence(target, duration, () =>
            {
                Vector3 start = target.position;
                return (k, loop) =>
                {
                    float f = loop + k;
                    float hop = k * jumps;
                    float u = hop - (float)Math.Floor(hop);
                    if (k >= 1f) u = 0f;
                    float arc = jumpPower * 4f * u * (1f - u);
                    Vector3 p = new Vector3(
                        start.x + (endValue.x - start.x) * f,
                        start.y + (endValue.y - start.y) * f + arc,
                        start.z + (endValue.z - start.z) * f);
                    if (snapping) p = new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z));
                    target.position = p;
                };
            });
        }

        /// <summary>
        /// Shakes the scale around its start by punch: vibrato oscillations that fade out over the
        /// duration (elasticity 1 swings as far back as forward, 0 only forward), ending on the start scale.
        /// </summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            int shakes = Math.Max(1, vibrato);
            float back = Mathf.Clamp01(elasticity);
            Tweener t = new Tweener(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return (k, loop) =>
                {
                    float s = (float)Math.Sin(2.0 * Math.PI * shakes * k);
                    if (s < 0f) s *= back;
                    float amount = k >= 1f ? 0f : s * (1f - k);
                    target.localScale = new Vector3(start.x + punch.x * amount, start.y + punch.y * amount, start.z + punch.z * amount);
                };
            });
            t.ease = Ease.Linear;
            return t;
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float start = target.alpha;
                return (k, loop) => { target.alpha = start + (endValue - start) * (loop + k); };
            });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            endValue = Mathf.Clamp01(endValue);
            return new Tweener(target, duration, () =>
            {
                float start = target.fillAmount;
                return (k, loop) => { target.fillAmount = Mathf.Clamp01(start + (endValue - start) * (loop + k)); };
            });
        }

        /// <summary>
        /// Writes endValue into the text character by character (rich-text tags count as no
        /// characters when richTextEnabled); with a scramble mode the characters not yet revealed
        /// show as random ones of that kind. Ends on exactly endValue.
        /// </summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            string end = endValue ?? string.Empty;
            return new Tweener(target, duration, () =>
            {
                List<int> visibleEnds = VisibleCharEnds(end, richTextEnabled);
                return (k, loop) =>
                {
                    if (k >= 1f)
                    {
                        target.text = end;
                        return;
                    }
                    int total = visibleEnds.Count;
                    int shown = Mathf.Clamp((int)Math.Round(total * k), 0, total);
                    string prefix = shown == 0 ? string.Empty : end.Substring(0, visibleEnds[shown - 1]);
                    if (scrambleMode == ScrambleMode.None || shown == total)
                    {
                        target.text = prefix;
                        return;
                    }
                    target.text = prefix + Scramble(total - shown, scrambleMode, scrambleChars);
                };
            });
        }

        // For each visible character of s, the index just after it (tags skipped when richText).
        private static List<int> VisibleCharEnds(string s, bool richText)
        {
            List<int> ends = new List<int>();
            int i = 0;
            while (i < s.Length)
            {
                if (richText && s[i] == '<')
                {
                    int close = s.IndexOf('>', i);
                    if (close > i) { i = close + 1; continue; }
                }
                i++;
                ends.Add(i);
            }
            // A visible character's end also takes in any tags right after it, so closing tags stay whole.
            for (int n = 0; n < ends.Count; n++)
            {
                int j = ends[n];
                while (richText && j < s.Length && s[j] == '<')
                {
                    int close = s.IndexOf('>', j);
                    if (close < 0) break;
                    j = close + 1;
                }
                ends[n] = j;
            }
            return ends;
        }

        private static string Scramble(int count, ScrambleMode mode, string custom)
        {
            string pool;
            switch (mode)
            {
                case ScrambleMode.Numerals: pool = "0123456789"; break;
                case ScrambleMode.Uppercase: pool = "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; break;
                case ScrambleMode.Lowercase: pool = "abcdefghijklmnopqrstuvwxyz"; break;
                case ScrambleMode.Custom: pool = string.IsNullOrEmpty(custom) ? "ABCDEFGHIJKLMNOPQRSTUVWXYZ" : custom; break;
                default: pool = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789"; break;
            }
            StringBuilder sb = new StringBuilder(count);
            for (int i = 0; i < count; i++) sb.Append(pool[scrambleRandom.Next(pool.Length)]);
            return sb.ToString();
        }
    }
}
