/*
 * One row of the skill upgrade list. SetData sets its label, price and button state. Clicking the
 * row asks the owning SkillUpgradeView to show that skill's description, and clicking the upgrade
 * button reports this row's index and price to EventBuildUpManager.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SkillUpgradeElement : MonoBehaviour
{
	[SerializeField]
	private Text textInformation;

	[SerializeField]
	private Text textPrice;

	[SerializeField]
	private Text textBtn;

	[SerializeField]
	private Button btnUpgrade;

	private int price;

	private Button showDescriptionBtn;

	private SkillUpgradeView upgradeView;

	private Image backgroundImg;

	[SerializeField]
	private Color colorOn;

	[SerializeField]
	private Color colorOff;

	private Color colorNormalBackground;

	[SerializeField]
	private Color colorOnBackground;

	/// <summary>
	/// Position among its siblings. It matches the view's list index only while the rows are added
	/// to their panel in the same order as the list.
	/// </summary>
	public int Index => base.transform.GetSiblingIndex();

	private void Awake()
	{
		btnUpgrade.onClick.AddListener(OnClickUpgrade);
		showDescriptionBtn = GetComponent<Button>();
		showDescriptionBtn.onClick.AddListener(ShowDescription);
		backgroundImg = GetComponent<Image>();
		colorNormalBackground = backgroundImg.color;
	}

	private void ShowDescription()
	{
		upgradeView.ChooseDecription(Index);
	}

	public void SetData(bool isAccquired, bool isMaxLevel, int priceToUpgrade, string stringInformation, SkillUpgradeView viewer)
	{
		upgradeView = viewer;
		// Locked rows and max-level rows both get the off colour and a disabled button. The label
		// reads "locked", "upgrade" or "max level", and the price stays hidden while the row is
		// locked.
		btnUpgrade.GetComponent<Image>().color = ((!isAccquired || isMaxLevel) ? colorOff : colorOn);
		btnUpgrade.interactable = isAccquired && !isMaxLevel;
		textBtn.text = ((!isAccquired) ? "没有解锁" : ((!isMaxLevel) ? "升级" : "最大等级"));
		textPrice.text = priceToUpgrade.ToString();
		textPrice.gameObject.SetActive(isAccquired);
		textInformation.text = stringInformation;
		price = priceToUpgrade;
	}

	public void DoChooser(bool isChooseThis)
	{
		backgroundImg.color = ((!isChooseThis) ? colorNormalBackground : colorOnBackground);
	}

	private void OnClickUpgrade()
	{
		EventBuildUpManager.instance.OnClickSkillUpgradeElement(Index, price);
	}
}
