// Stand-in for UnityEngine.UI's Graphic and MaskableGraphic: the base of every drawn UI element
// (Image, Text, TextMeshProUGUI). Nothing is drawn; colour, material and raycastTarget are state
// that the code reads back and that EngineHost.Screen reports.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private Material m_Material;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

        /// <summary>Whether the element can receive pointer presses (the stand-in's Tap ignores it for Buttons it finds by name).</summary>
        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        /// <summary>Sizes the element to its content (Image: its sprite); no-op for a Graphic without one.</summary>
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
