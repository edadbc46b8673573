/*
 * Points the assigned canvas's worldCamera at whatever camera the caller passes in.
 */
using Sample;
using UnityEngine;

public class GlobalCanvasUpdater : MonoBehaviour {
    [SerializeField]
    private Canvas globalCanvas;

    public void UpdateCameraCanvas(Camera cam)
    {
        globalCanvas.worldCamera = cam;
    }
}
