// Stand-in for UnityEngine.EventSystems' BaseEventData / PointerEventData: what a pointer handler
// receives. The stand-in fills them for EngineHost.Tap (position = the object's screen point).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public EventSystem currentInputModuleSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            currentInputModuleSystem = eventSystem;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
        public int clickCount;
        public GameObject pointerPress;
        public GameObject pointerEnter;
        public GameObject rawPointerPress;
        public bool eligibleForClick;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }
}
