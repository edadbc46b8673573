// Stand-in for UnityEngine.UI's Toggle and ToggleGroup. Setting isOn to a new value raises
// onValueChanged(isOn); in a group, turning one on turns the others off (each raising its event),
// and the last one on cannot be turned off unless the group allows switch-off. A new Toggle is on
// (the editor's default). A tap flips it (a grouped toggle that is on stays on).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn = true;
        [SerializeField] private ToggleGroup m_Group;
        /// <summary>The check-mark graphic (shown while on).</summary>
        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group != null)
                {
                    m_Group.RegisterToggle(this);
                    if (m_IsOn && IsActive()) m_Group.NotifyToggleOn(this);
                }
            }
        }

        /// <summary>Sets the value without raising onValueChanged.</summary>
        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        private void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            if (!value && m_Group != null && m_Group.isActiveAndEnabled && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this))
                return;
            m_IsOn = value;
            if (graphic != null) graphic.enabled = value;
            if (value && m_Group != null && m_Group.isActiveAndEnabled) m_Group.NotifyToggleOn(this, notify);
            if (notify)
            {
                if (onValueChanged == null) onValueChanged = new ToggleEvent();
                onValueChanged.Invoke(m_IsOn);
            }
        }

        /// <summary>What a tap does: flip when active and interactable.</summary>
        public bool Press()
        {
            if (!IsActive() || !IsInteractable()) return false;
            isOn = !m_IsOn;
            return true;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Press();
        }

        private void OnEnable()
        {
            if (m_Group != null)
            {
                m_Group.RegisterToggle(this);
                if (m_IsOn) m_Group.NotifyToggleOn(this, false);
            }
        }

        private void OnDisable()
        {
            if (m_Group != null) m_Group.UnregisterToggle(this);
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;

        [NonSerialized] private List<Toggle> toggles;

        private List<Toggle> List { get { if (toggles == null) toggles = new List<Toggle>(); return toggles; } }

        internal void RegisterToggle(Toggle t)
        {
            if (!List.Contains(t)) List.Add(t);
        }

        internal void UnregisterToggle(Toggle t)
        {
            List.Remove(t);
        }

        internal bool AnyOtherOn(Toggle except)
        {
            foreach (Toggle t in List)
                if (t != null && t != except && t.isOn) return true;
            return false;
        }

        /// <summary>Turns every other toggle of the group off.</summary>
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (Toggle t in List.ToArray())
            {
                if (t == null || t == toggle || !t.isOn) continue;
                if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false);
            }
        }
    }
}
