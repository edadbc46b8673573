/*
 * Turns a press released over this object's BoxCollider2D into a call of the assigned delegate.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class ButtonObject : MonoBehaviour
{
    public OnButtonClick delegateOnButtonClick;
    public delegate void OnButtonClick();

    private void OnMouseUpAsButton()
    {
        // Clicks that land on UI under pointer 0 are ignored.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(0))
        {
            return;
        }

        if (delegateOnButtonClick != null)
        {
            delegateOnButtonClick();
        }
    }
}
