// Stand-in for UnityEngine.UI.Extensions' VRInputModule: the cursor position and the pointer
// calls of the vendored VRCursor. Submit clicks a Button (when active and interactable) or flips a
// Toggle on the object; enter / exit record the hovered object.
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public class VRInputModule : UIBehaviour
    {
        public static Vector3 cursorPosition;

        /// <summary>The object the cursor is over (last PointerEnter not followed by its PointerExit).</summary>
        public static GameObject targetObject;

        public static void PointerSubmit(GameObject obj)
        {
            if (obj == null) return;
            Button b = obj.GetComponent<Button>();
            if (b != null)
            {
                if (b.CanPress()) b.onClick.Invoke();
                return;
            }
            Toggle t = obj.GetComponent<Toggle>();
            if (t != null) t.Press();
        }

        public static void PointerEnter(GameObject obj)
        {
            targetObject = obj;
        }

        public static void PointerExit(GameObject obj)
        {
            if (ReferenceEquals(targetObject, obj)) targetObject = null;
        }
    }
}
