/*
 * Displays one item of a tree, using its own Image as the border, and forwards the item id and its
 * index to EventBuildUpManager when clicked. The exchange marker is hidden for the root item.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemTreeElement : MonoBehaviour
{
    private Image border;
    [SerializeField] private Image avatar;
    [SerializeField] private GameObject exchangeObj;

    private int itemId;

    public int index { get; set; }
    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClicked);
        border = GetComponent<Image>();
    }

    public void SetData(int itemId, Sprite avatar, Sprite border, bool isRoot)
    {
        this.itemId = itemId;
        this.border.sprite = border;
        this.avatar.sprite = avatar;
        exchangeObj.SetActive(!isRoot);

        gameObject.SetActive(true);
    }

    private void OnClicked()
    {
        EventBuildUpManager.instance.OnCickItemTree(itemId, index);
    }
}
