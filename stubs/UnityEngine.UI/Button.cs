// Stand-in for UnityEngine.UI's Button: onClick is a serialized UnityEvent (persistent calls clone
// with the prefab, runtime listeners do not). Press() is what a tap does: it invokes onClick only
// when the button is active, enabled and interactable (CanvasGroups included).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { if (m_OnClick == null) m_OnClick = new ButtonClickedEvent(); return m_OnClick; }
            set { m_OnClick = value; }
        }

        /// <summary>True when a press would click: active and enabled and interactable.</summary>
        public bool CanPress()
        {
            return IsActive() && IsInteractable();
        }

        private void Press()
        {
            if (!CanPress()) return;
            onClick.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Press();
        }
    }
}
