// Stand-in for UnityEngine's 3-D Physics (only the gravity vector the game reads) and the 3-D
// Collider type that the vendored VRCursor names. No 3-D simulation runs: 3-D trigger messages
// never fire.
namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }
}
