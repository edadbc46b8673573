/*
 * Turns a character preview into a deck slot button: clicks report the hero ID and slot Index to
 * the scene's BattleDeckController, and a Canvas added in Awake sorts the spine graphic.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class BattleDeckCharacterDemo : CharacterDemoItem
{
    public const int defaultOrder = 2;

    public int Index { get; set; }
    private BattleDeckController controller;
    private Canvas canvas;

    private void Awake()
    {
        currentID = IDHeroes.NONE;
        controller = FindObjectOfType<BattleDeckController>();
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClick);
        canvas = graphicSpine.gameObject.AddComponent<Canvas>();
    }

    protected override void SetOrder()
    {
        base.SetOrder();
        if (!canvas.overrideSorting)
        {
            canvas.overrideSorting = true;
            canvas.sortingLayerName = "UI";
        }
        // Order is offset by defaultOrder, so an orderInScene of 3 gives sorting order 5 on the UI
        // layer.
        canvas.sortingOrder = defaultOrder + dataAnim.orderInScene;
    }

    private void OnClick()
    {
        if (controller == null) return;
        controller.ClickedOnDemoCharacter((int)currentID, Index);
    }

    public bool IsHasCharacterInside { get { return graphicSpine.gameObject.activeSelf; } }

}
