/*
 * Shows one combo skill group made of six item slots, an apply button, and a skill upgrade button
 * with its name, level and price text. init must run after index is set, because each slot is
 * tagged with this group's index and its own position. Upgrade clicks pass this group's index and
 * the price last given to SetDataSkill to EventBuildUpManager, while apply clicks are passed on
 * with no arguments.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class SkillGroup : MonoBehaviour
{
    private ShopdataComboItem dataItem;
    [SerializeField]
    private SlotItem itemsSlot;
    [SerializeField]
    private Transform content;
    [SerializeField]
    private Button ApplyButton;
    [SerializeField]
    private GameObject orbGameObject;
    [SerializeField]
    private Button btnUpgrade;
    [SerializeField]
    private GameObject skillObject;
    private int priceNow;
    [SerializeField]
    private Text nameSkillAndPercent;
    [SerializeField]
    private TextMeshProUGUI txtLevelAndPrice;

    GameObject txtLevelgb;
    Text txtLevelText;
    List<SlotItem> listItemSlotter = new List<SlotItem>();

    private void Awake()
    {
        txtLevelgb = txtLevelAndPrice.gameObject;

        // The TextMeshPro label is destroyed so that Update can put a legacy Text on the same
        // object, since one GameObject can hold only one Graphic.
        Destroy(txtLevelAndPrice);

        ApplyButton.onClick.AddListener(OnClickApplyButton);
        btnUpgrade.onClick.AddListener(UpgradeSkill);
    }

    public int index { get; set; }
    public void init()
    {
        for (int i = 0; i < 6; i++)
        {
            SlotItem slotItem = Instantiate(itemsSlot);
            slotItem.transform.SetParent(content, false);
            listItemSlotter.Add(slotItem);
            slotItem.index = new Int2(index, i);
        }
    }

    void UpgradeSkill()
    {
        EventBuildUpManager.instance.OnClickSkillUpgradeElement(index, priceNow);
    }
    public void SetSkillActive(bool isActive)
    {
        skillObject.SetActive(isActive);
    }
    public void SetOrbActive(bool isActive)
    {
        orbGameObject.SetActive(isActive);
        // Hiding the orb also disables upgrading, while SetBtnUpgradeActive changes only the
        // button.
        btnUpgrade.interactable = isActive;
    }
    public void SetBtnUpgradeActive(bool isActive)
    {
        btnUpgrade.interactable = isActive;
    }

    public void SetItem(ShopdataComboItem item)
    {
        dataItem = item;
        for (int i = 0; i < listItemSlotter.Count; i++)
        {
            // item.listItem needs at least as many entries as there are slots (six after init), or
            // the index goes out of range.
            listItemSlotter[i].SetItemInfor(item.listItem[i]);
        }
        ApplyButton.gameObject.SetActive(false);
    }

    public void SetDataSkill(string nameAndPercent, string levelAndPriceString, int price)
    {
        priceNow = price;
        nameSkillAndPercent.text = nameAndPercent;

        // Until Update has created the replacement Text, the level and price string is dropped,
        // but the price is still stored.
        if (txtLevelText != null)
            txtLevelText.text = levelAndPriceString;
    }

    public void SetData(ComboSkillState state, int indexApply = -1)
    {
        for (int i = 0; i < listItemSlotter.Count; i++)
        {
            listItemSlotter[i].SetData(state.itemsState[i]);
        }

        // The apply button shows only on the group whose index equals indexApply; the default of
        // -1 hides it unless index is -1.
        ApplyButton.gameObject.SetActive(indexApply == index);
    }

    private void OnClickApplyButton()
    {
        EventBuildUpManager.instance.OnClickApply();
    }

    private void Update()
    {

        if (txtLevelText == null && txtLevelAndPrice == null)
        {
            txtLevelText = txtLevelgb.AddComponent<Text>();
            txtLevelText.font = nameSkillAndPercent.font;
            txtLevelText.fontSize = 20;
            txtLevelText.alignment = TextAnchor.MiddleCenter;
            Debug.Log(txtLevelText.fontSize + "字体大小");
        }
    }
}
