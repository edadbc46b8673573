// Stand-in for UnityEngine.EventSystems' EventSystem. There is no pointer ray-casting here:
// `current` is the first live EventSystem that is active and enabled (creation order), and
// IsPointerOverGameObject says whether the host's latest pointer press went to a UI element:
// an EngineHost.Tap that reached a Button, Toggle, Slider or pointer handler counts as "over UI"
// during the tap and through the next whole frame; world touches (EngineHost.Touch) and taps on
// collider objects never do.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static EventSystem assigned;

        public static EventSystem current
        {
            get
            {
                if (assigned != null && assigned.isActiveAndEnabled) return assigned;
                foreach (EventSystem e in Registry.Live<EventSystem>())
                    if (e != null && e.isActiveAndEnabled) return e;
                return null;
            }
            set { assigned = value; }
        }

        /// <summary>Whether the pointer / touch with this id is over a UI element: see the file comment.</summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            return UiPointer.OverUi;
        }
    }

    /// <summary>Internal record of whether the host's latest press landed on UI.</summary>
    internal static class UiPointer
    {
        private static int framesLeft;
        private static bool tapping;
        private static bool hooked;

        internal static bool OverUi { get { return tapping || framesLeft > 0; } }

        /// <summary>Marks the start of a UI tap (over UI now and through the next frame).</summary>
        internal static void BeginUiTap()
        {
            if (!hooked)
            {
                hooked = true;
                // Tweens is raised once per frame (after coroutines): the frame after the tap ends it.
                FrameHooks.Tweens += (scaled, unscaled) => { if (framesLeft > 0) framesLeft--; };
                FrameHooks.Reset += Clear;
            }
            tapping = true;
            framesLeft = 1;
        }

        internal static void EndUiTap()
        {
            tapping = false;
        }

        internal static void Clear()
        {
            tapping = false;
            framesLeft = 0;
        }
    }
}
