/*
 * Pointer panel whose click adds the selected card through BattleDeckController.AddCardToDeck. On
 * each save delegate call it hides itself and moves back under the parent it had at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pointer : MonoBehaviour
{
    private BattleDeckController controller;
    private CanvasGroup canvasGroup;
    private Transform rootParent;
    private void Start ()
    {
        controller = FindObjectOfType<BattleDeckController>();
        EventBuildUpManager.instance.delegateSave += new EventBuildUpManager.OnClickSimpleButton(OffPointer);
        GetComponent<Button>().onClick.AddListener(OnClick);
        canvasGroup = GetComponent<CanvasGroup>();
        // The parent is cached at Start, before the view can move the pointer onto a card.
        rootParent = transform.parent;
    }

    void OnClick()
    {
        controller.AddCardToDeck();
    }

    void OffPointer()
    {
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        transform.SetParent(rootParent, false);
    }
}
