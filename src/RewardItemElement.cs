/*
 * One reward tile that shows a border sprite and an avatar sprite.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class RewardItemElement : MonoBehaviour
{
    [SerializeField] private Image imgBounder;
    [SerializeField] private Image imgAvatar;
    [SerializeField] private GameObject objectCanvas;
    [SerializeField] private int order;
    private Canvas newOrderCanvas;

    /// <summary>
    /// Adds its own Canvas with overridden sorting on the "UI" layer at the serialized order, so
    /// the tile draws above or below the surrounding UI by that order rather than by hierarchy.
    /// </summary>
    private void Start()
    {
        newOrderCanvas = objectCanvas.AddComponent<Canvas>();
        newOrderCanvas.overrideSorting = true;
        newOrderCanvas.sortingLayerName = "UI";
        newOrderCanvas.sortingOrder = order;
    }
    public void SetData(Sprite bounder, Sprite avatar)
    {
        imgBounder.sprite = bounder;
        imgAvatar.sprite = avatar;
        gameObject.SetActive(true);
    }
    public void SetOff()
    {
        gameObject.SetActive(false);
    }
}
