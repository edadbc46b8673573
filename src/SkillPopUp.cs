/*
 * Shows a detail pop-up for one equipment item: its name and owned count, its stats, the required
 * unit level and an equip button, plus either a list of level rows or a fusion recipe. OpenView
 * fills the header and the root tree slot, then LoadDataItem fills both panels and picks which one
 * is visible. Child rows come from pools instantiated in Awake and grown on demand; rows are
 * hidden and reused rather than destroyed. Button clicks are forwarded to EventBuildUpManager, and
 * DoFusionTree replays a punch-scale effect and rebuilds the recipe from the stored currentItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SkillPopUp : MonoBehaviour
{
	[SerializeField]
	private GameObject skillViewObj;

	[SerializeField]
	private Text tittleText;

	[SerializeField]
	private Image border;

	[SerializeField]
	private Image itemIcon;

	[SerializeField]
	private TextMeshProUGUI nameAndAmount;

	[SerializeField]
	private TextMeshProUGUI information;

	[SerializeField]
	private Text requireUnitLevel;

	[SerializeField]
	private Button equipButton;

	[Header("Accquire")]
	[SerializeField]
	private Transform levelStoreItemPanel;

	[SerializeField]
	private LevelAccquireElement accquireElement;

	/// <summary>
	/// Pooled level rows. The pool only grows, through FillAmountAccquireList, and is never shrunk.
	/// </summary>
	private List<LevelAccquireElement> listLevelAccquire = new List<LevelAccquireElement>();

	[Space(10f)]
	[Header("Fusion")]
	[SerializeField]
	private Transform focusPanel;

	[SerializeField]
	private ItemTreeElement itemTrees;

	/// <summary>
	/// Slot 0 holds the root item set in OpenView; later slots are filled in order by
	/// AddNewFocusItem.
	/// </summary>
	[HideInInspector]
	public List<ItemTreeElement> listItemTree = new List<ItemTreeElement>();

	[SerializeField]
	private ItemFusionElement itemFusions;

	[HideInInspector]
	public List<ItemFusionElement> listFusionElement = new List<ItemFusionElement>();

	[SerializeField]
	private Transform fusionPanel;

	[SerializeField]
	private Image centerItemBorder;

	[SerializeField]
	private Image centerItemAvatar;

	[SerializeField]
	private Button centerItemButton;

	[SerializeField]
	private Button fusionBtn;

	[SerializeField]
	private Text txtCostFusion;

	[SerializeField]
	private GameObject levelAccquireObj;

	[SerializeField]
	private GameObject fusionObj;

	[SerializeField]
	private RectTransform horizontalLine;

	/// <summary>
	/// Filled as owned/required, e.g. owning 2 of 3 gives "2/3".
	/// </summary>
	private string stringInforFusion = "{0}/{1}";

	private ShopDataItem currentItem;

	/// <summary>
	/// Id passed to OpenView. currentItem can differ once LoadTree is called with another item, and
	/// DoFusionTree refreshes the header only when the two match.
	/// </summary>
	private int idRootItem;

	[SerializeField]
	private Transform transMainItem;

	private Tweener scaleTween;

	private bool isAllowEquipItem;

	/// <summary>
	/// These hold the GameObjects of the TextMeshPro fields destroyed in Awake, and the legacy Text
	/// components that Update later adds to those objects.
	/// </summary>
	private GameObject nameAndAmountGB;

	private Text nameAndAmountTEXT;

	private Text informationTEXT;

	private GameObject informationGB;

	private void Awake()
	{
		// The GameObjects are saved before the TextMeshPro components are destroyed, so Update can
		// attach Text components to the same objects once the destruction has taken effect.
		informationGB = information.gameObject;
		nameAndAmountGB = nameAndAmount.gameObject;
		UnityEngine.Object.Destroy(nameAndAmount);
		UnityEngine.Object.Destroy(information);
		equipButton.onClick.AddListener(OnClickedEquip);
		centerItemButton.onClick.AddListener(ShowLevelAccquire);
		fusionBtn.onClick.AddListener(DoFusion);
		// Pre-builds hidden pooled rows: 20 level rows, 3 fusion slots and 4 tree slots indexed 0
		// to 3.
		Init();
	}

	private void Init()
	{
		for (int i = 0; i < 20; i++)
		{
			InitNewAccquireElement();
		}
		for (int j = 0; j < 3; j++)
		{
			InitElementFusion();
		}
		for (int k = 0; k < 4; k++)
		{
			InitElementTree(k);
		}
	}

	private void DoFusion()
	{
		EventBuildUpManager.instance.OnClickDoFusion(currentItem);
	}

	private void InitNewAccquireElement()
	{
		LevelAccquireElement levelAccquireElement = UnityEngine.Object.Instantiate(accquireElement);
		levelAccquireElement.transform.SetParent(levelStoreItemPanel, false);
		levelAccquireElement.gameObject.SetActive(false);
		listLevelAccquire.Add(levelAccquireElement);
	}

	private void InitElementTree(int index)
	{
		ItemTreeElement itemTreeElement = UnityEngine.Object.Instantiate(itemTrees);
		itemTreeElement.index = index;
		itemTreeElement.transform.SetParent(focusPanel, false);
		itemTreeElement.gameObject.SetActive(false);
		listItemTree.Add(itemTreeElement);
	}

	private void InitElementFusion()
	{
		ItemFusionElement itemFusionElement = UnityEngine.Object.Instantiate(itemFusions);
		itemFusionElement.transform.SetParent(fusionPanel, false);
		itemFusionElement.gameObject.SetActive(false);
		listFusionElement.Add(itemFusionElement);
	}

	private void FillAmountAccquireList(int newLenght)
	{
		// Tops the pool up to newLenght, e.g. 25 requested with 20 pooled adds 5; a zero or
		// negative difference adds nothing.
		int missingCount = newLenght - listLevelAccquire.Count;
		for (int i = 0; i < missingCount; i++)
		{
			InitNewAccquireElement();
		}
	}

	private void FillAmountFusionItem(int newLenght)
	{
		int missingCount = newLenght - listFusionElement.Count;
		for (int i = 0; i < missingCount; i++)
		{
			InitElementFusion();
		}
	}

	private void ClearAllFocusItem()
	{
		for (int i = 0; i < listItemTree.Count; i++)
		{
			listItemTree[i].gameObject.SetActive(false);
		}
	}

	private void ClearAllFusion()
	{
		for (int i = 0; i < listFusionElement.Count; i++)
		{
			listFusionElement[i].gameObject.SetActive(false);
		}
	}

	public void OpenView(bool isAllowEquip, Sprite iconAvatar, ShopDataItem itemData, List<LevelElementData> listLevel)
	{
		InvisibleAllLevelAccquire();
		ClearAllFocusItem();
		skillViewObj.SetActive(true);
		int quantityItem = DataController.Instance.userController.GetQuantityItem(itemData.id);
		isAllowEquipItem = isAllowEquip;
		equipButton.interactable = isAllowEquip && quantityItem > 0;
		idRootItem = itemData.id;
		// A destroyed Unity object compares equal to null, so this branch runs once Awake's
		// Destroy has completed, and it writes through the Text added by Update.
		if (nameAndAmount == null)
		{
			nameAndAmountTEXT.text = string.Format("<color=yellow>{0}</color> \n拥有 :  <color=yellow>{1}</color>", itemData.nameItem, quantityItem);
		}
		if (information == null)
		{
			informationTEXT.text = itemData.GetStringIndexAttribute;
		}
		requireUnitLevel.text = string.Format("需要单位级别 : {0}", itemData.requireUnitLevel);
		Sprite boarderItemOrCard = DataController.Instance.GetBoarderItemOrCard(itemData.id, DataItemType.EQUIPMENT);
		border.sprite = boarderItemOrCard;
		itemIcon.sprite = iconAvatar;
		listItemTree[0].SetData(itemData.id, iconAvatar, boarderItemOrCard, isRoot: true);
		LoadDataItem(itemData, listLevel);
	}

	public void LoadDataItem(ShopDataItem itemData, List<LevelElementData> listLevel)
	{
		LoadNewLevelAccquire(listLevel);
		LoadTree(itemData);
		// Items without fusion components show the level list; all other items show the fusion
		// recipe.
		if (itemData.listComponents.Length == 0)
		{
			ShowLevelAccquire();
		}
		else
		{
			ShowFusionReceipt();
		}
	}

	private void ShowLevelAccquire()
	{
		levelAccquireObj.SetActive(true);
		fusionObj.SetActive(false);
	}

	private void ShowFusionReceipt()
	{
		levelAccquireObj.SetActive(false);
		fusionObj.SetActive(true);
	}

	public void AddNewFocusItem(int idItem, Sprite border)
	{
		for (int i = 0; i < listItemTree.Count; i++)
		{
			// Uses the first hidden slot. If every slot is active, the last slot is overwritten,
			// so the trail never grows beyond the pool.
			if (!listItemTree[i].gameObject.activeSelf || i == listItemTree.Count - 1)
			{
				listItemTree[i].SetData(idItem, DataController.Instance.GetItemAvatar(idItem), border, isRoot: false);
				break;
			}
		}
	}

	public void ClearTreeAfterIndex(int index)
	{
		// No slot follows the last one, so there is nothing to hide.
		if (index >= listItemTree.Count - 1)
		{
			return;
		}
		for (int i = index + 1; i < listItemTree.Count; i++)
		{
			listItemTree[i].gameObject.SetActive(false);
		}
	}

	public void LoadTree(ShopDataItem itemData)
	{
		// For items without a fusion recipe, the recipe panel and currentItem stay untouched.
		if (!itemData.isHasItemFusion())
		{
			return;
		}
		ClearAllFusion();
		currentItem = itemData;
		centerItemBorder.sprite = DataController.Instance.GetBoarderItemOrCard(itemData.id, DataItemType.EQUIPMENT);
		txtCostFusion.text = itemData.getFusionCost.ToString();
		centerItemAvatar.sprite = DataController.Instance.GetItemAvatar(itemData.id);
		ComponentItem[] listComponents = itemData.listComponents;
		if (listComponents.Length > fusionPanel.childCount)
		{
			FillAmountFusionItem(listComponents.Length);
		}
		// Fusion is allowed only if every component is owned in at least the required quantity. A
		// single shortfall disables the button, e.g. owning 2 of 3 shows "2/3" and fusionBtn
		// becomes non-interactable.
		bool canFuse = true;
		for (int i = 0; i < listComponents.Length; i++)
		{
			int itemId = (int)listComponents[i].itemNeed;
			int itemIndex = DataConfig.HASH_ID_ITEMS[itemId];
			_ = DataController.Instance.shopdataController.listDataItems[itemIndex];
			int ownedQuantity = DataController.Instance.userController.GetQuantityItem(itemId);
			int requiredQuantity = listComponents[i].quantity;
			if (canFuse && ownedQuantity < requiredQuantity)
			{
				canFuse = false;
			}
			listFusionElement[i].SetData(itemId, DataController.Instance.GetItemAvatar(itemId), DataController.Instance.GetBoarderItemOrCard(itemId, DataItemType.EQUIPMENT), string.Format(stringInforFusion, ownedQuantity, requiredQuantity));
		}
		fusionBtn.interactable = canFuse;
		// The connector line is sized a frame later, after layout has placed the fusion slots.
		StartCoroutine(ILoadHorizontal(listComponents));
	}

	public void DoFusionTree()
	{
		// Starts a fresh punch when none exists or the last one has finished; otherwise it
		// restarts the running tween from its beginning.
		if (scaleTween == null || (scaleTween != null && !scaleTween.IsPlaying()))
		{
			scaleTween = transMainItem.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 1f, 1, 1f);
		}
		else
		{
			scaleTween.Restart();
		}
		// Only the root item's header shows the owned count, so the header is refreshed only when
		// the recipe on show belongs to that item.
		if (currentItem.id == idRootItem)
		{
			int quantityItem = DataController.Instance.userController.GetQuantityItem(currentItem.id);
			equipButton.interactable = quantityItem > 0 && isAllowEquipItem;
			nameAndAmountTEXT.text = string.Format("<color=yellow>{0}</color> \n拥有 :  <color=yellow>{1}</color>", currentItem.nameItem, quantityItem);
		}
		LoadTree(currentItem);
	}

	private IEnumerator ILoadHorizontal(ComponentItem[] listComponent)
	{
		yield return new WaitForEndOfFrame();
		// Waits for the end of the frame so anchored positions reflect the layout. With one
		// component or none there is nothing to span. The width is the x distance from the first
		// used slot to the last, e.g. slots at -150 and 150 give 300.
		if (listComponent.Length > 1)
		{
			Vector2 sizeDelta = horizontalLine.sizeDelta;
			sizeDelta.x = listFusionElement[listComponent.Length - 1].GetComponent<RectTransform>().anchoredPosition.x - listFusionElement[0].GetComponent<RectTransform>().anchoredPosition.x;
			horizontalLine.sizeDelta = sizeDelta;
		}
	}

	private void LoadNewLevelAccquire(List<LevelElementData> listLevel)
	{
		// Grows the pool if needed. Only the first listLevel.Count rows receive data, and OpenView
		// has already hidden every row.
		if (listLevel.Count > listLevelAccquire.Count)
		{
			FillAmountAccquireList(listLevel.Count);
		}
		for (int i = 0; i < listLevel.Count; i++)
		{
			listLevelAccquire[i].SetData(listLevel[i]);
		}
	}

	private void InvisibleAllLevelAccquire()
	{
		for (int i = 0; i < listLevelAccquire.Count; i++)
		{
			listLevelAccquire[i].gameObject.SetActive(false);
		}
	}

	private void OnClickedEquip()
	{
		EventBuildUpManager.instance.OnClickEquipButton();
		// Closes the pop-up after forwarding the equip click.
		skillViewObj.SetActive(false);
	}

	private void Update()
	{
		// Runs every frame but adds a component only while the field is still empty and the
		// TextMeshPro component is gone. Font comes from tittleText and size from
		// requireUnitLevel, plus 6 for the name line and plus 4 for the stats.
		if (nameAndAmountTEXT == null && nameAndAmount == null)
		{
			nameAndAmountTEXT = nameAndAmountGB.AddComponent<Text>();
			nameAndAmountTEXT.font = tittleText.font;
			nameAndAmountTEXT.fontSize = requireUnitLevel.fontSize + 6;
		}
		if (informationTEXT == null && information == null)
		{
			informationTEXT = informationGB.AddComponent<Text>();
			informationTEXT.font = tittleText.font;
			informationTEXT.fontSize = requireUnitLevel.fontSize + 4;
		}
	}
}
