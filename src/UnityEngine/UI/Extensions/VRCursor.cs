/*
 * Moves this object to follow the mouse and publishes the resulting position to VRInputModule
 * every frame. Trigger enter and exit events pass pointer enter and exit on to VRInputModule. The
 * last collider entered is kept so that a left click submits on it.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/VR Cursor")]
    public class VRCursor : MonoBehaviour
    {
        public float xSens;
        public float ySens;
        /// <summary>
        /// Holds only the most recently entered collider. Any exit clears it, so leaving one of two
        /// overlapping colliders also stops clicks on the other.
        /// </summary>
        private Collider currentCollider;

        // Update is called once per frame
        private void Update()
        {
            Vector3 newPos;
            newPos.x = Input.mousePosition.x * xSens;
            // Mouse pixels are scaled by the sensitivities, and y is also shifted down by one
            // unit. Depth is kept unchanged.
            newPos.y = Input.mousePosition.y * ySens - 1f;
            newPos.z = transform.position.z;

            transform.position = newPos;

            VRInputModule.cursorPosition = transform.position;

            // Mouse activated
            if (Input.GetMouseButtonDown(0) && currentCollider)
            {
                VRInputModule.PointerSubmit(currentCollider.gameObject);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            VRInputModule.PointerEnter(other.gameObject);
            currentCollider = other;
        }

        private void OnTriggerExit(Collider other)
        {
            VRInputModule.PointerExit(other.gameObject);
            currentCollider = null;
        }
    }
}
