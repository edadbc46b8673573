/*
 * Card cell in the inventory hero panel: the avatar is set once, while the border, amount text and
 * progress slider are rewritten on every redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryCardElement : MonoBehaviour
{
    [SerializeField] private Image imgAvatar;
    [SerializeField] private Image imgBorder;
    [SerializeField] private Text txtAmount;
    [SerializeField] private Slider processSlider;

    public void SetUnchangaleData(Sprite avatar)
    {
        imgAvatar.sprite = avatar;
    }

    public void SetChangaleData(bool isUnlocked,Sprite border, string amount, float process)
    {
        imgBorder.sprite = border;
        txtAmount.text = amount;
        processSlider.value = process;
    }
}
