// Stand-in for UnityEngine.EventSystems' UIBehaviour: the MonoBehaviour base of every UI component,
// so UI components share the engine's life-cycle messages and clone like any script.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        /// <summary>True while the component is enabled and its GameObject is active in the hierarchy.</summary>
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
