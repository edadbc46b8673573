// Stand-in for UnityEngine.UI's Selectable: the interactable flag and the target graphic of
// Button, Toggle and Slider. IsInteractable also honours CanvasGroups up the parents (as the
// engine does): a group with interactable false (and no ignoreParentGroups below it) blocks.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {

        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        /// <summary>The target graphic as an Image (set: becomes the target graphic).</summary>
        public Image image
        {
            get { return m_TargetGraphic as Image; }
            set { m_TargetGraphic = value; }
        }

        /// <summary>interactable and not blocked by a parent CanvasGroup.</summary>
        public virtual bool IsInteractable()
        {
            return m_Interactable && CanvasGroup.AllowsInteraction(transform);
        }

        // The target graphic defaults to a Graphic on the same object, as the editor does on add.
        protected virtual void Awake()
        {
            if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>();
        }
    }
}
