/*
 * One equipment slot button. SetItemInfor binds it to an item and shows its icon and border, and
 * SetData updates the faded and plus markers from the equip state. A click opens the skill view
 * through the UpgradeController found in Awake.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SlotItem : MonoBehaviour
{
	[SerializeField]
	private Image iconItem;

	[SerializeField]
	private GameObject fadeItem;

	[SerializeField]
	private GameObject plusObject;

	private bool isAllowEquip;

	private IdItem itemID;

	private UpgradeController controller;

	private Image itemBorder;

	public Int2 index { get; set; }

	private void Awake()
	{
		Init();
	}

	private void Init()
	{
		controller = Object.FindObjectOfType<UpgradeController>();
		GetComponent<Button>().onClick.AddListener(OnClicker);
		itemBorder = GetComponent<Image>();
	}

	public void SetItemInfor(IdItem id)
	{
		itemID = id;
		int itemIndex = DataConfig.HASH_ID_ITEMS[(int)itemID];
		iconItem.sprite = DataController.Instance.dataResource.listIconItem[itemIndex];
		itemBorder.sprite = DataController.Instance.GetBoarderItemOrCard((int)itemID, DataItemType.EQUIPMENT);
		fadeItem.SetActive(true);
		plusObject.SetActive(false);
	}

	public void SetData(bool isEquipped)
	{
		int itemIndex = DataConfig.HASH_ID_ITEMS[(int)itemID];
		fadeItem.SetActive(!isEquipped);
		if (isEquipped)
		{
			plusObject.SetActive(false);
			isAllowEquip = false;
			return;
		}
		// An unequipped item can be equipped only if the hero meets its required level and the
		// hero's star count equals this slot's index.x. The plus marker then appears only when at
		// least one is owned.
		isAllowEquip = DataController.Instance.shopdataController.listDataItems[itemIndex].requireUnitLevel <= controller.GetCurrentHeroLevel() && controller.GetStarCurrentHero() == index.x;
		if (isAllowEquip)
		{
			plusObject.SetActive(controller.GetQuantityItem((int)itemID) > 0 && isAllowEquip);
		}
	}

	private void OnClicker()
	{
		controller.OpenSkillView(isAllowEquip, itemID, index);
	}
}
