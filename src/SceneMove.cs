/*
 * Loads SceneName through the scene's BaseScene when an attached Button is pressed or the 2D
 * collider is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneMove : MonoBehaviour
{
    [SerializeField] private string SceneName;
    private Vector3 oldPod;
    private Vector3 fp;
    private BoxCollider2D col;
    private float DragDistance = 0.5f;

    private void Awake()
    {
        col = GetComponent<BoxCollider2D>();

        Button btn = GetComponent<Button>();
        if (btn != null)
            btn.onClick.AddListener(LoadScene);
    }
    private void OnMouseUpAsButton() // Mở scene qua click chuột (deviceIndex = 0)
    {
        if (col == null)
            return;

        // Skips clicks that land on a UI element, so a UI click does not also change the scene.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(0))
            return;

        LoadScene();
    }
    private void LoadScene()
    {
        // Requires a BaseScene to exist in the loaded scenes.
        BaseScene baseScene = FindObjectOfType<BaseScene>();
        baseScene.LoadSceneSavePrev(this.SceneName);
    }
}
