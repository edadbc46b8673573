// Stand-in for UnityEngine.UI.Extensions' HorizontalScrollSnap: a horizontal pager over the
// children of its content (the `content` field; else the ScrollRect's content on the same object;
// else its own transform). Pages snap at once (no motion). GoToScreen(i) clamps i, makes it the
// current page and always raises OnSelectionPageChangedEvent(i) (even when i was already current);
// NextButton / PrevButton (GameObjects with a Button) go to the next / previous page when clicked,
// and UpdateButton shows each only when there is a page that way.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : UIBehaviour
    {
        [Serializable]
        public class SelectionPageChangedEvent : UnityEvent<int> { }

        public Transform content;
        public int StartingScreen;
        public GameObject NextButton;
        public GameObject PrevButton;
        [SerializeField] private SelectionPageChangedEvent m_OnSelectionPageChangedEvent = new SelectionPageChangedEvent();

        [NonSerialized] private int currentPage = -1;
        [NonSerialized] private GameObject wiredNext;
        [NonSerialized] private GameObject wiredPrev;

        public SelectionPageChangedEvent OnSelectionPageChangedEvent
        {
            get { if (m_OnSelectionPageChangedEvent == null) m_OnSelectionPageChangedEvent = new SelectionPageChangedEvent(); return m_OnSelectionPageChangedEvent; }
            set { m_OnSelectionPageChangedEvent = value; }
        }

        /// <summary>The current page (StartingScreen until a page is chosen).</summary>
        public int CurrentPage
        {
            get { return currentPage < 0 ? Clamp(StartingScreen) : currentPage; }
        }

        private Transform Container
        {
            get
            {
                if (content != null) return content;
                ScrollRect sr = GetComponent<ScrollRect>();
                if (sr != null && sr.content != null) return sr.content;
                return transform;
            }
        }

        private int Clamp(int page)
        {
            int n = Container.childCount;
            if (n == 0) return 0;
            return Mathf.Clamp(page, 0, n - 1);
        }

        private void Start()
        {
            if (currentPage < 0) currentPage = Clamp(StartingScreen);
            UpdateButton();
        }

        /// <summary>Parents go under the content as the last page (world position not kept).</summary>
        public void AddChild(GameObject go)
        {
            if (go == null) return;
            go.transform.SetParent(Container, false);
            UpdateButton();
        }

        /// <summary>Makes page `screenIndex` (clamped) current and raises the page event.</summary>
        public void GoToScreen(int screenIndex)
        {
            currentPage = Clamp(screenIndex);
            UpdateButton();
            OnSelectionPageChangedEvent.Invoke(currentPage);
        }

        public void NextScreen()
        {
            if (CurrentPage < Container.childCount - 1) GoToScreen(CurrentPage + 1);
        }

        public void PreviousScreen()
        {
            if (CurrentPage > 0) GoToScreen(CurrentPage - 1);
        }

        /// <summary>Wires the next / previous buttons (once each) and shows each only when that way has a page.</summary>
        public void UpdateButton()
        {
            Wire(NextButton, ref wiredNext, NextScreen);
            Wire(PrevButton, ref wiredPrev, PreviousScreen);
            int n = Container.childCount;
            int page = CurrentPage;
            if (NextButton != null) NextButton.SetActive(page < n - 1);
            if (PrevButton != null) PrevButton.SetActive(page > 0);
        }

        private static void Wire(GameObject go, ref GameObject wired, UnityAction action)
        {
            if (go == null || ReferenceEquals(go, wired)) return;
            if (wired != null)
            {
                Button old = wired.GetComponent<Button>();
                if (old != null) old.onClick.RemoveListener(action);
            }
            wired = go;
            Button b = go.GetComponent<Button>();
            if (b != null) b.onClick.AddListener(action);
        }
    }
}
