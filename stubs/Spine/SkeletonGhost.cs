// Stand-in for Spine.Unity.Modules' SkeletonGhost (a trail of fading copies behind a skeleton):
// only the on/off state is kept, since nothing is drawn.
using UnityEngine;

namespace Spine.Unity.Modules
{
    public class SkeletonGhost : MonoBehaviour
    {
        public bool ghostingEnabled = true;
    }
}
