// Stand-in engine, host side (UI part of the EngineHost partial class): tapping objects and moving
// sliders by name as a person does on the screen, and listing what the screen shows. Used by host/
// and tests, never by the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        /// <summary>
        /// Taps the object called objectName. The active objects of that name are tried in hierarchy
        /// order (roots in creation order, then children depth-first by sibling index); the first one
        /// that takes the tap wins:
        /// 1. an enabled Button: onClick runs when it is interactable and no CanvasGroup up the parents
        ///    blocks (interactable or blocksRaycasts false); a blocked button takes nothing (next
        ///    candidate);
        /// 2. an enabled Toggle (same conditions): isOn flips; a toggle of a group that does not allow
        ///    switch-off is set on;
        /// 3. MonoBehaviours implementing IPointerDownHandler / IPointerUpHandler /
        ///    IPointerClickHandler (not blocked by a CanvasGroup): down, up, click in that order;
        /// 4. an enabled Collider2D: OnMouseDown, OnMouseUp, OnMouseUpAsButton of the object's enabled
        ///    MonoBehaviours, those that define them;
        /// 5. an enabled raycast-target Graphic (e.g. a button's label): the tap goes up the parents to
        ///    the nearest one with a case 1-3 handler (event bubbling).
        /// Cases 1-3 and 5 are UI taps: EventSystem.IsPointerOverGameObject is true during the tap and the
        /// next frame. Case 4 is a world tap: it is false. Returns whether anything took the tap.
        /// </summary>
        public static bool Tap(string objectName)
        {
            foreach (GameObject go in HierarchyOrder())
            {
                if (go == null || go.name != objectName || !go.activeInHierarchy) continue;
                if (TryTap(go)) return true;
            }
            return false;
        }

        /// <summary>
        /// Drags the Slider called objectName to value, as a person does: the first active, enabled and
        /// interactable one of that name (hierarchy order) takes the value, and its onValueChanged runs when
        /// the value changes. Returns whether a slider took it.
        /// </summary>
        public static bool Slide(string objectName, float value)
        {
            foreach (GameObject go in HierarchyOrder())
            {
                if (go == null || go.name != objectName || !go.activeInHierarchy) continue;
                Slider s = go.GetComponent<Slider>();
                if (s == null || !s.enabled || !s.IsInteractable()) continue;
                s.value = value;
                return true;
            }
            return false;
        }

        private static bool TryTap(GameObject go)
        {
            int ui = TryTapUi(go);
            if (ui >= 0) return ui == 1;

            bool hasCollider = false;
            foreach (Collider2D c in go.GetComponents<Collider2D>())
                if (c != null && c.enabled) hasCollider = true;
            if (hasCollider)
            {
                UiPointer.Clear();
                SendMouse(go, "OnMouseDown");
                SendMouse(go, "OnMouseUp");
                SendMouse(go, "OnMouseUpAsButton");
                return true;
            }

            // A raycast-target graphic without its own handler passes the tap up to the nearest parent
            // that handles it (a label inside a button), as the engine's event bubbling does.
            bool target = false;
            foreach (Graphic g in go.GetComponents<Graphic>())
                if (g != null && g.enabled && g.raycastTarget) target = true;
            if (!target) return false;
            for (Transform p = go.transform.parent; p != null; p = p.parent)
            {
                ui = TryTapUi(p.gameObject);
                if (ui >= 0) return ui == 1;
            }
            return false;
        }

        // 1: a UI handler took the tap; 0: the object has a UI handler that is blocked; -1: none.
        private static int TryTapUi(GameObject go)
        {
            Button button = go.GetComponent<Button>();
            if (button != null && button.enabled)
            {
                if (!button.CanPress()) return 0;
                UiPointer.BeginUiTap();
                try { button.onClick.Invoke(); }
                finally { UiPointer.EndUiTap(); }
                return 1;
            }

            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null && toggle.enabled)
            {
                if (!toggle.IsActive() || !toggle.IsInteractable()) return 0;
                UiPointer.BeginUiTap();
                try
                {
                    ToggleGroup g = toggle.group;
                    if (g != null && g.isActiveAndEnabled && !g.allowSwitchOff) toggle.isOn = true;
                    else toggle.isOn = !toggle.isOn;
                }
                finally { UiPointer.EndUiTap(); }
                return 1;
            }

            List<MonoBehaviour> handlers = new List<MonoBehaviour>();
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (mb != null && mb.isActiveAndEnabled && (mb is IPointerClickHandler || mb is IPointerDownHandler || mb is IPointerUpHandler))
                    handlers.Add(mb);
            }
            if (handlers.Count > 0)
            {
                if (!CanvasGroup.AllowsInteraction(go.transform)) return 0;
                UiPointer.BeginUiTap();
                try
                {
                    PointerEventData data = new PointerEventData(EventSystem.current);
                    Vector3 p = go.transform.position;
                    data.position = new Vector2(p.x, p.y);
                    data.pressPosition = data.position;
                    data.pointerPress = go;
                    data.rawPointerPress = go;
                    data.pointerEnter = go;
                    data.clickCount = 1;
                    data.eligibleForClick = true;
                    foreach (MonoBehaviour mb in handlers) { IPointerDownHandler h = mb as IPointerDownHandler; if (h != null) h.OnPointerDown(data); }
                    foreach (MonoBehaviour mb in handlers) { IPointerUpHandler h = mb as IPointerUpHandler; if (h != null) h.OnPointerUp(data); }
                    foreach (MonoBehaviour mb in handlers) { IPointerClickHandler h = mb as IPointerClickHandler; if (h != null) h.OnPointerClick(data); }
                }
                finally { UiPointer.EndUiTap(); }
                return 1;
            }

            return -1;
        }

        private static void SendMouse(GameObject go, string message)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (mb == null || !mb.isActiveAndEnabled) continue;
                MethodInfo m = FindNoArg(mb.GetType(), message);
                if (m == null) continue;
                try { m.Invoke(mb, new object[0]); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); }
            }
        }

        private static MethodInfo FindNoArg(Type t, string name)
        {
            for (Type k = t; k != null; k = k.BaseType)
            {
                MethodInfo m = k.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>
        /// What the screen shows, one line per active object that shows something, indented two spaces
        /// per hierarchy depth, after a first line "scene: NAME". An object's line is its name followed
        /// by: "text" of an enabled Text or TextMeshProUGUI (rich-text tags removed, line breaks as
        /// " / "); [button] or [button, disabled]; [toggle on|off]; [slider VALUE]; &lt;sprite&gt; of an
        /// enabled Image with a sprite (and "fill F" when its fill is below 1); [tap] for an object with
        /// an enabled Collider2D that handles OnMouseUpAsButton; (ANIMATION at X Y SIDE) for a world object
        /// with an enabled SkeletonAnimation (a unit: where `touch` reaches it; SIDE is what its facing
        /// shows: mirrored, facing +x, is "mine", else "enemy"), followed by the shown sprites under the
        /// unit's parent as &lt;sprite&gt; scale X (its HP bar while hurt); (CLIP) for an enabled legacy
        /// Animation that was played (the result's stars); for an object that shows nothing else, NAME
        /// scale X of each active child that has only its transform and whose scale the code set (a tower's
        /// HP bar). Subtrees under an enabled CanvasGroup with alpha 0 or a disabled Canvas are left out.
        /// </summary>
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("scene: ").Append(ActiveScene).Append('\n');
            foreach (Transform root in Roots())
                Describe(root, 0, sb);
            return sb.ToString();
        }

        private static void Describe(Transform t, int depth, StringBuilder sb)
        {
            GameObject go = t.gameObject;
            if (go == null || !go.activeInHierarchy) return;
            foreach (CanvasGroup g in go.GetComponents<CanvasGroup>())
                if (g != null && g.enabled && g.alpha <= 0f) return;
            foreach (Canvas cv in go.GetComponents<Canvas>())
                if (cv != null && !cv.enabled) return;

            List<string> parts = new List<string>();
            foreach (Graphic gr in go.GetComponents<Graphic>())
            {
                if (gr == null || !gr.enabled) continue;
                Text text = gr as Text;
                if (text != null) { parts.Add(Quote(text.text)); continue; }
                TMPro.TMP_Text tmp = gr as TMPro.TMP_Text;
                if (tmp != null) { parts.Add(Quote(tmp.text)); continue; }
                Image img = gr as Image;
                if (img != null && img.sprite != null)
                {
                    string s = "<" + img.sprite.name + ">";
                    if (img.fillAmount < 1f) s += " fill " + img.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
                    parts.Add(s);
                }
            }
            Button b = go.GetComponent<Button>();
            if (b != null && b.enabled) parts.Add(b.CanPress() ? "[button]" : "[button, disabled]");
            Toggle tg = go.GetComponent<Toggle>();
            if (tg != null && tg.enabled)
                parts.Add("[toggle " + (tg.isOn ? "on" : "off") + (tg.IsInteractable() ? "" : ", disabled") + "]");
            Slider sl = go.GetComponent<Slider>();
            if (sl != null && sl.enabled) parts.Add("[slider " + sl.value.ToString("0.##", CultureInfo.InvariantCulture) + "]");
            Spine.Unity.SkeletonAnimation unit = go.GetComponent<Spine.Unity.SkeletonAnimation>();
            if (unit != null && unit.enabled)
            {
                Spine.TrackEntry playing = unit.state.GetCurrent(0);
                Vector3 at = t.position;
                parts.Add("(" + (unit.skeletonDataAsset != null ? unit.skeletonDataAsset.name + " " : "") + (playing != null ? playing.Animation.Name : "still") + " at "
                    + at.x.ToString("0.0", CultureInfo.InvariantCulture) + " " + at.y.ToString("0.0", CultureInfo.InvariantCulture)
                    + (t.lossyScale.x < 0f ? " mine" : " enemy") + ")");
                // The shown sprites of the unit (its HP bar while hurt) with the x scale the code set.
                foreach (SpriteRenderer bar in t.parent.GetComponentsInChildren<SpriteRenderer>())
                    if (bar.sprite != null) parts.Add("<" + bar.sprite.name + "> scale " + bar.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture));
            }
            Animation anim = go.GetComponent<Animation>();
            if (anim != null && anim.enabled && anim.current != null) parts.Add("(" + anim.current + ")");
            if (b == null)
            {
                bool col = false;
                foreach (Collider2D c in go.GetComponents<Collider2D>()) if (c != null && c.enabled) col = true;
                if (col)
                {
                    foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                        if (mb != null && mb.enabled && FindNoArg(mb.GetType(), "OnMouseUpAsButton") != null) { parts.Add("[tap]"); break; }
                }
            }

            // An object that shows nothing else (a bar's frame) lists its active blank children whose
            // scale the code set (the bar's fill).
            if (parts.Count == 0)
                foreach (Transform c in t)
                    if (c.scaleSet && c.gameObject.activeSelf && c.GetComponents<Component>().Length == 1)
                        parts.Add(c.name + " scale " + c.localScale.x.ToString("0.00", CultureInfo.InvariantCulture));
            if (parts.Count > 0)
            {
                sb.Append(' ', depth * 2).Append(go.name);
                foreach (string p in parts) sb.Append(' ').Append(p);
                sb.Append('\n');
            }
            for (int i = 0; i < t.childCount; i++)
                Describe(t.GetChild(i), depth + 1, sb);
        }

        private static readonly Regex tagPattern = new Regex("<[^<>]*>");

        private static string Quote(string s)
        {
            if (s == null) s = "";
            s = tagPattern.Replace(s, "");
            s = s.Replace("\r\n", " / ").Replace("\n", " / ");
            return "\"" + s + "\"";
        }

        /// <summary>Root transforms of live objects, in creation order.</summary>
        private static List<Transform> Roots()
        {
            List<Transform> roots = new List<Transform>();
            foreach (Transform t in Registry.Live<Transform>())
                if (t != null && t.parent == null) roots.Add(t);
            return roots;
        }

        /// <summary>Every live object: roots in creation order, children depth-first by sibling index.</summary>
        private static List<GameObject> HierarchyOrder()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Transform r in Roots()) list.AddRange(Engine.Walk(r.gameObject, true));
            return list;
        }
    }
}
