// Stand-ins for UnityEngine's Renderer and SpriteRenderer: nothing is drawn; the sprite, colour, sorting
// and flip state is kept so that code and tests can read it.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder;
        public Material sharedMaterial;

        public Material material
        {
            get { if (sharedMaterial == null) sharedMaterial = new Material(); return sharedMaterial; }
            set { sharedMaterial = value; }
        }

        public Bounds bounds { get { return new Bounds(transform.position, lossySize()); } }

        internal virtual Vector3 lossySize() { return transform.lossyScale; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = Vector2.one;

        internal override Vector3 lossySize()
        {
            Vector3 s = transform.lossyScale;
            Vector3 b = sprite != null ? sprite.bounds.size : Vector3.zero;
            return new Vector3(b.x * s.x, b.y * s.y, 0f);
        }
    }
}
