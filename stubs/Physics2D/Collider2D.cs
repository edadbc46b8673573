// Stand-in for UnityEngine's Collider2D and BoxCollider2D. A box is axis-aligned (rotation is
// ignored): centre = transform.position + offset × lossy scale (the product of localScales up the
// parents, sign included, so a flipped object mirrors its offset), extent = size × |lossy scale|.
// The collider belongs to the first Rigidbody2D on its object or up its parents (attachedRigidbody),
// and that body's object also receives the trigger messages of the collider, as in the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        private static int nextId;
        internal readonly int id;

        public bool isTrigger;
        public Vector2 offset = Vector2.zero;

        protected Collider2D()
        {
            id = ++nextId;
            Physics2D.EnsureHooked();
        }

        /// <summary>The Rigidbody2D on this object or the nearest parent that has one (null if none).</summary>
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform k = transform; k != null; k = k.parent)
                {
                    Rigidbody2D b = k.GetComponent<Rigidbody2D>();
                    if (b != null) return b;
                }
                return null;
            }
        }

        /// <summary>The world-space axis-aligned box (min, max).</summary>
        internal abstract void GetBox(out Vector2 min, out Vector2 max);

        /// <summary>Enabled, on an active object, and (if it has a body) the body is simulated; body: its attachedRigidbody.</summary>
        internal bool Participates(out Rigidbody2D body)
        {
            body = null;
            if (this == null || !enabled || !gameObject.activeInHierarchy) return false;
            body = attachedRigidbody;
            return body == null || body.simulated;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override void GetBox(out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 p = transform.position;
            Vector2 c = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            Vector2 half = new Vector2(Mathf.Abs(size.x * s.x) * 0.5f, Mathf.Abs(size.y * s.y) * 0.5f);
            min = c - half;
            max = c + half;
        }
    }
}
