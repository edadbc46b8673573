/*
 * Shows one reward icon with its amount, switching between a base-item image and a card avatar
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestItemRewarder : MonoBehaviour
{
    [SerializeField] private Image imgBaseItem;
    [SerializeField] private Image avatarCard;
    [SerializeField] private Text txtAmount;

    public void SetData(Sprite avatar, int amount, bool isBaseData = true)
    {
        if (isBaseData)
        {
            imgBaseItem.sprite = avatar;
            imgBaseItem.gameObject.SetActive(true);
            avatarCard.gameObject.SetActive(false);
            // Base item icons take their sprite's native size; card avatars keep the image's
            // layout size.
            imgBaseItem.SetNativeSize();
        }
        else
        {
            avatarCard.sprite = avatar;
            avatarCard.gameObject.SetActive(true);
            imgBaseItem.gameObject.SetActive(false);
        }
        txtAmount.text = amount.ToString();
    }
}
