using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene-side stand-in for the hero animation a person sees in a deck slot or the hero browser: a
/// label under the skeleton names the hero it plays (hidden with it).
/// </summary>
public class BuildUpSpineName : MonoBehaviour
{
    public SkeletonGraphic spine;
    public Text label;

    private void LateUpdate()
    {
        label.text = spine.skeletonDataAsset == null ? "" : spine.skeletonDataAsset.name;
    }
}
