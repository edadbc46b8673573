// Stand-in for Com.LuisPedroFonseca.ProCamera2D's numeric boundaries extension (limits on how far a
// 2D camera may travel): the limits are kept as state only; no camera is moved here.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2DNumericBoundaries : MonoBehaviour
    {
        public float RightBoundary;
    }
}
