/*
 * Item cell in the inventory: the avatar and border are set once, the amount is refreshed, and the
 * cell hides itself when the player holds none.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemElement : MonoBehaviour
{
    [SerializeField] private Image imgAvatar;
    [SerializeField] private Image imgBorder;
    [SerializeField] private Text txtAmount;

    public void SetUnchangaleData(Sprite avatar, Sprite border)
    {
        imgAvatar.sprite = avatar;
        imgBorder.sprite = border;
    }

    public void SetChangaleData(string amount, bool isHadItem)
    {
        txtAmount.text = amount;
        gameObject.SetActive(isHadItem);
    }
}
