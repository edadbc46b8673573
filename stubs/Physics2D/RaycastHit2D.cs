// Stand-in for UnityEngine's RaycastHit2D: one hit of Physics2D.RaycastAll.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
    }
}
