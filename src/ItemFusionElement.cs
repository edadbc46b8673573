/*
 * Displays one fusion item's border, avatar and text, and forwards its stored item id to
 * EventBuildUpManager.OnClickFusionElementItem when its Button is clicked. SetData also activates
 * the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemFusionElement : MonoBehaviour
{
    [SerializeField] private Image border;
    [SerializeField] private Image avatar;
    [SerializeField] private Text informationText;

    private int itemId;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClicked);
    }

    public void SetData(int itemId,Sprite avatar, Sprite border, string information)
    {
        this.itemId = itemId;
        this.border.sprite = border;
        this.avatar.sprite = avatar;
        informationText.text = information;
        gameObject.SetActive(true);
    }

    private void OnClicked()
    {
        EventBuildUpManager.instance.OnClickFusionElementItem(itemId);
    }
}
