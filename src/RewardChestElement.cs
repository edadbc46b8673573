/*
 * Shows one chest reward tile. SetData picks the card or equipment image, sets the amount text,
 * activates the tile and starts a coroutine. After 0.3 seconds the icon jumps from the
 * OpenChestView chest position to its layout position while scaling up from zero, and the amount
 * appears 0.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RewardChestElement : MonoBehaviour
{
    [SerializeField] Image imgCardPiece;
    [SerializeField] Image imgEquipment;
    [SerializeField] Text txtAmountShow;
    [SerializeField] Transform transCardPiece;

    Vector3 chestPosition;

    const string amountString = "x{0}";

    public void SetData(DataItemType typeReward, Sprite avatar , int amount)
    {
        switch (typeReward)
        {
            case DataItemType.CARD_PIECE:
                imgCardPiece.sprite = avatar;
                imgCardPiece.gameObject.SetActive(true);
                imgEquipment.gameObject.SetActive(false);
                break;
            case DataItemType.EQUIPMENT:
                imgEquipment.sprite = avatar;
                imgCardPiece.gameObject.SetActive(false);
                imgEquipment.gameObject.SetActive(true);
                break;
        }

        // The format turns an amount of 5 into x5.
        txtAmountShow.text = string.Format(amountString, amount);
        // The tile must be active before StartCoroutine below, because Unity does not start
        // coroutines on inactive objects.
        gameObject.SetActive(true);

        // The icon and the amount are hidden first so the coroutine can reveal them in sequence.
        transCardPiece.gameObject.SetActive(false);
        txtAmountShow.gameObject.SetActive(false);

        StartCoroutine(IDoAnimation());
    }

    IEnumerator IDoAnimation()
    {
        yield return Yielders.Get(0.3f);

        transCardPiece.gameObject.SetActive(true);
        chestPosition = FindObjectOfType<OpenChestView>().ChestPosition;
        // The landing spot is read before the icon is moved, so it is the position the layout gave
        // it. The jump then goes from the chest back to that spot with height 1.5, one bounce,
        // over 0.5 seconds.
        Vector3 landingPosition = transCardPiece.position;
        transCardPiece.position = chestPosition;
        transCardPiece.DOJump(landingPosition,1.5f, 1,0.5f);
        transCardPiece.localScale = Vector3.zero;
        transCardPiece.DOScale(Vector3.one, 0.5f);

        yield return Yielders.Get(0.5f);
        txtAmountShow.gameObject.SetActive(true);
    }
}
