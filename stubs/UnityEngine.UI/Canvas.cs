// Stand-in for UnityEngine's Canvas, RenderMode and CanvasGroup, and UnityEngine.UI's CanvasScaler
// and GraphicRaycaster. All state only (no rendering). CanvasGroup.alpha 0 hides a subtree from
// EngineHost.Screen; interactable false (or blocksRaycasts false) stops taps on Selectables below
// it, unless a nearer group sets ignoreParentGroups.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera;
        public bool overrideSorting;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }

        /// <summary>False when an enabled CanvasGroup on t or a parent forbids interaction or raycasts.</summary>
        internal static bool AllowsInteraction(Transform t)
        {
            for (Transform k = t; k != null; k = k.parent)
            {
                bool stop = false;
                foreach (CanvasGroup g in k.GetComponents<CanvasGroup>())
                {
                    if (g == null || !g.enabled) continue;
                    if (!g.interactable || !g.blocksRaycasts) return false;
                    if (g.ignoreParentGroups) stop = true;
                }
                if (stop) break;
            }
            return true;
        }
    }
}

namespace UnityEngine.UI
{

    /// <summary>Marks a Canvas as tappable (the stand-in's taps go by name and do not need it).</summary>
    public class GraphicRaycaster : UnityEngine.EventSystems.UIBehaviour
    {
    }
}
