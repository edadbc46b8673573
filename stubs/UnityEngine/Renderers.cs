// Stand-ins for UnityEngine's Renderer and SpriteRenderer: nothing is drawn; the sprite, colour, sorting
// and flip state is kept so that code and tests can read it.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public int sortingLayerID;
        public Material sharedMaterial;
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

        public string sortingLayerName
        {
            get { return SortingLayer.IDToName(sortingLayerID); }
            set { sortingLayerID = SortingLayer.NameToID(value); }
        }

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
        public bool flipX;
        public bool flipY;
        public Vector2 size = Vector2.one;
        public SpriteDrawMode drawMode;
        public SpriteMaskInteraction maskInteraction;

        internal override Vector3 lossySize()
        {
            Vector3 s = transform.lossyScale;
            Vector3 b = sprite != null ? sprite.bounds.size : Vector3.zero;
            return new Vector3(b.x * s.x, b.y * s.y, 0f);
        }
    }

    public sealed class MeshRenderer : Renderer { }

    public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }
    public enum SpriteMaskInteraction { None = 0, VisibleInsideMask = 1, VisibleOutsideMask = 2 }
}
