// Stand-in for UnityEngine's Physics2D: gravity, box / ray queries and the physics step.
//
// Step (on FrameHooks.Physics, once per fixed step, dt = Time.deltaTime of that step):
// 1. every simulated Rigidbody2D on an active object integrates (see Rigidbody2D);
// 2. every participating collider (enabled, object active in hierarchy, body simulated) is boxed
//    (see Collider2D) and the overlapping pairs are found (strict overlap: touching edges do not
//    count). A pair counts when at least one of the two is a trigger, the two do not belong to the
//    same body, and at least one belongs to a non-Static Rigidbody2D (on itself or a parent);
// 3. a pair that starts to overlap sends OnTriggerEnter2D(other) to every MonoBehaviour of each
//    collider's object (and of its body's object when the body sits on a parent), a pair that goes
//    on sends OnTriggerStay2D, and a pair that stops (moved apart, collider disabled, object
//    inactive or destroyed) sends OnTriggerExit2D to the sides still alive. As in the engine the
//    messages also reach disabled scripts. The method may take a Collider2D or nothing.
// Non-trigger pairs have no effect (no collision response, no OnCollision* messages).
//
// Queries (OverlapBoxAll, RaycastAll) see participating colliders whose layer is in
// the mask (1 << gameObject.layer) and whose transform z lies within [minDepth, maxDepth];
// triggers included. The box angle is ignored (axis-aligned).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Physics2D
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static Vector2 gravity = new Vector2(0f, -9.81f);

        private static bool hooked;

        private struct Entry
        {
            public Collider2D collider;
            public Rigidbody2D body;
            public Vector2 min, max;
        }

        private sealed class Pair
        {
            public Collider2D a, b;
            public bool seen;
        }

        private static Dictionary<long, Pair> pairs = new Dictionary<long, Pair>();
        private static readonly Dictionary<Type, MethodInfo>[] methodCache =
        {
            new Dictionary<Type, MethodInfo>(), new Dictionary<Type, MethodInfo>(), new Dictionary<Type, MethodInfo>()
        };
        private static readonly string[] messageNames = { "OnTriggerEnter2D", "OnTriggerStay2D", "OnTriggerExit2D" };
        private const int ENTER = 0, STAY = 1, EXIT = 2;

        internal static void EnsureHooked()
        {
            if (hooked) return;
            hooked = true;
            FrameHooks.Physics += Step;
            FrameHooks.Reset += ClearPairs;
        }

        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            return OverlapBoxAll(point, size, angle, layerMask, float.NegativeInfinity, float.PositiveInfinity);
        }

        /// <summary>Colliders whose box overlaps the axis-aligned box centred on point (angle ignored).</summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask, float minDepth, float maxDepth)
        {
            Vector2 half = new Vector2(Mathf.Abs(size.x) * 0.5f, Mathf.Abs(size.y) * 0.5f);
            Vector2 qmin = point - half, qmax = point + half;
            List<Collider2D> result = new List<Collider2D>();
            foreach (Collider2D c in Candidates(layerMask, minDepth, maxDepth))
            {
                Vector2 min, max;
                c.GetBox(out min, out max);
                if (min.x < qmax.x && qmin.x < max.x && min.y < qmax.y && qmin.y < max.y) result.Add(c);
            }
            return result.ToArray();
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            return RaycastAll(origin, direction, distance, DefaultRaycastLayers, float.NegativeInfinity, float.PositiveInfinity);
        }

        /// <summary>
        /// Every collider box the segment origin + direction.normalized × [0, distance] crosses, nearest
        /// first; a box holding the origin is hit at distance 0.
        /// </summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            float len = Mathf.Sqrt(direction.x * direction.x + direction.y * direction.y);
            if (len <= 0f) return hits.ToArray();
            Vector2 d = new Vector2(direction.x / len, direction.y / len);
            if (distance < 0f) distance = 0f;
            foreach (Collider2D c in Candidates(layerMask, minDepth, maxDepth))
            {
                Vector2 min, max;
                c.GetBox(out min, out max);
                float tEnter, tExit;
                if (!Slab(origin, d, min, max, out tEnter, out tExit)) continue;
                if (tExit < 0f || tEnter > distance) continue;
                RaycastHit2D h = new RaycastHit2D();
                h.collider = c;
                h.distance = Mathf.Max(0f, tEnter);
                hits.Add(h);
            }
            hits.Sort((x, y) => x.distance.CompareTo(y.distance));
            return hits.ToArray();
        }

        private static bool Slab(Vector2 o, Vector2 d, Vector2 min, Vector2 max, out float tEnter, out float tExit)
        {
            tEnter = float.NegativeInfinity;
            tExit = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float oo = axis == 0 ? o.x : o.y, dd = axis == 0 ? d.x : d.y;
                float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                if (Mathf.Abs(dd) < 1e-9f)
                {
                    if (oo < lo || oo > hi) return false;
                    continue;
                }
                float t1 = (lo - oo) / dd, t2 = (hi - oo) / dd;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
                if (t1 > tEnter) tEnter = t1;
                if (t2 < tExit) tExit = t2;
                if (tEnter > tExit) return false;
            }
            return true;
        }

        private static IEnumerable<Collider2D> Candidates(int layerMask, float minDepth, float maxDepth)
        {
            foreach (Collider2D c in Registry.Live<Collider2D>())
            {
                Rigidbody2D body;
                if (!c.Participates(out body)) continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float z = c.transform.position.z;
                if (z < minDepth || z > maxDepth) continue;
                yield return c;
            }
        }

        // ---------- step ----------

        private static void Step()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody2D b in Registry.Live<Rigidbody2D>())
            {
                if (b == null || !b.simulated || !b.gameObject.activeInHierarchy) continue;
                b.Integrate(dt);
            }

            List<Entry> entries = new List<Entry>();
            foreach (Collider2D c in Registry.Live<Collider2D>())
            {
                Entry e = new Entry();
                if (!c.Participates(out e.body)) continue;
                e.collider = c;
                c.GetBox(out e.min, out e.max);
                entries.Add(e);
            }
            entries.Sort((x, y) => x.min.x.CompareTo(y.min.x));

            foreach (Pair p in pairs.Values) p.seen = false;
            List<Pair> entered = new List<Pair>();
            List<Pair> stayed = new List<Pair>();
            for (int i = 0; i < entries.Count; i++)
            {
                Entry a = entries[i];
                for (int j = i + 1; j < entries.Count; j++)
                {
                    Entry b = entries[j];
                    if (b.min.x >= a.max.x) break;
                    if (!(a.min.y < b.max.y && b.min.y < a.max.y)) continue;
                    if (!Counts(a, b)) continue;
                    Collider2D ca = a.collider, cb = b.collider;
                    if (ca.id > cb.id) { Collider2D t = ca; ca = cb; cb = t; }
                    long key = ((long)ca.id << 32) | (uint)cb.id;
                    Pair p;
                    if (pairs.TryGetValue(key, out p))
                    {
                        if (!p.seen) stayed.Add(p);
                    }
                    else
                    {
                        p = new Pair { a = ca, b = cb };
                        pairs[key] = p;
                        entered.Add(p);
                    }
                    p.seen = true;
                }
            }

            List<long> gone = new List<long>();
            List<Pair> exited = new List<Pair>();
            foreach (KeyValuePair<long, Pair> kv in pairs)
            {
                if (!kv.Value.seen) { gone.Add(kv.Key); exited.Add(kv.Value); }
            }
            foreach (long k in gone) pairs.Remove(k);

            foreach (Pair p in exited) SendPair(p, EXIT);
            foreach (Pair p in entered) SendPair(p, ENTER);
            foreach (Pair p in stayed) SendPair(p, STAY);
        }

        private static bool Counts(Entry a, Entry b)
        {
            if (!a.collider.isTrigger && !b.collider.isTrigger) return false;
            if (a.body != null && ReferenceEquals(a.body, b.body)) return false;
            bool aMoves = a.body != null && a.body.bodyType != RigidbodyType2D.Static;
            bool bMoves = b.body != null && b.body.bodyType != RigidbodyType2D.Static;
            return aMoves || bMoves;
        }

        /// <summary>Forgets every tracked pair (no messages); on EngineHost.Reset.</summary>
        internal static void ClearPairs()
        {
            pairs.Clear();
        }

        private static void SendPair(Pair p, int kind)
        {
            Send(p.a, p.b, kind);
            Send(p.b, p.a, kind);
        }

        private static void Send(Collider2D self, Collider2D other, int kind)
        {
            if (self == null) return;
            GameObject go = self.gameObject;
            Deliver(go, other, kind);
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && !ReferenceEquals(body.gameObject, go)) Deliver(body.gameObject, other, kind);
        }

        private static void Deliver(GameObject go, Collider2D other, int kind)
        {
            if (go == null) return;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (mb == null) continue;
                MethodInfo m = Find(mb.GetType(), kind);
                if (m == null) continue;
                try
                {
                    m.Invoke(mb, m.GetParameters().Length == 0 ? new object[0] : new object[] { other });
                }
                catch (TargetInvocationException e)
                {
                    // As in the engine: the exception is logged and the step goes on.
                    Engine.LogException(e.InnerException ?? e);
                }
            }
        }

        private static MethodInfo Find(Type t, int kind)
        {
            Dictionary<Type, MethodInfo> cache = methodCache[kind];
            MethodInfo found;
            if (cache.TryGetValue(t, out found)) return found;
            string name = messageNames[kind];
            for (Type k = t; k != null && found == null; k = k.BaseType)
            {
                foreach (MethodInfo m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Collider2D))))
                    {
                        found = m;
                        break;
                    }
                }
            }
            cache[t] = found;
            return found;
        }
    }
}
