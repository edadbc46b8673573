/*
 * Manages the hero skill upgrade panel. Init builds four rows. SetUpData stores the hero's level,
 * star count, per-skill levels and skill parameters. RefreshData redraws every row with its cost
 * and state, and ChooseDecription shows the chosen skill's description and highlights its row.
 * ChooseDecription and RefreshData index the arrays stored by SetUpData, so SetUpData has to run
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillUpgradeView : MonoBehaviour
{
	[SerializeField]
	private Text description;

	[SerializeField]
	private Transform skillPanel;

	[SerializeField]
	private SkillUpgradeElement skillElement;

	private int starCurrentHero;

	private int currentHeroLevel;

	private int[] currentHeroSkillLevel;

	private int[] currentPriceList;

	private ParameterActiveSkill[] currentHeroDataShop;

	private List<SkillUpgradeElement> listElements = new List<SkillUpgradeElement>();

	private string stringInformation = "{0}\nLEVEL: {1}";

	public void Init()
	{
		for (int i = 0; i < 4; i++)
		{
			CreateSkillElement();
		}
		currentPriceList = new int[4];
	}

	public void SetUpData(int heroLevel, int numberStar, int[] dataInventory, ParameterActiveSkill[] dataShop)
	{
		starCurrentHero = numberStar;
		currentHeroLevel = heroLevel;
		currentHeroSkillLevel = dataInventory;
		currentHeroDataShop = dataShop;
		ChooseDecription(0);
	}

	private void Start()
	{
		Init();
	}

	private void CreateSkillElement()
	{
		SkillUpgradeElement skillUpgradeElement = Object.Instantiate(skillElement);
		skillUpgradeElement.transform.SetParent(skillPanel, false);
		listElements.Add(skillUpgradeElement);
	}

	private void FillAmount(int newLenght)
	{
		int missingCount = newLenght - listElements.Count;
		for (int i = 0; i < missingCount; i++)
		{
			CreateSkillElement();
		}
	}

	public void ChooseDecription(int i)
	{
		// The shown value is the bonus rate for the skill's current level times its base
		// parameter. It is inserted into the description template picked by idPassive.
		float skillValue = DataController.Instance.GetRateBonusLevelSkill(currentHeroSkillLevel[i]) * currentHeroDataShop[i].parameter;
		string stringInforHeroesSkill = StringHelper.listInforHeroesSkill[(int)currentHeroDataShop[i].idPassive];
		description.text = string.Format(stringInforHeroesSkill, skillValue);
		for (int j = 0; j < listElements.Count; j++)
		{
			listElements[j].DoChooser(i == j);
		}
	}

	public void RefreshData()
	{
		if (currentHeroDataShop.Length > listElements.Count)
		{
			FillAmount(currentHeroDataShop.Length);
		}
		int upgradeCost = 0;
		for (int i = 0; i < listElements.Count; i++)
		{
			// Cost scales with the current skill level, e.g. level 3 with a base of 100 costs 300.
			// A slot is unlocked when its index is below the star count, so 2 stars unlock slots 0
			// and 1. A slot is maxed once its level reaches the hero level.
			upgradeCost = currentHeroSkillLevel[i] * DataController.Instance.GetBaseCoinCostToUpgradeSkill(i);
			currentPriceList[i] = upgradeCost;
			listElements[i].SetData(i < starCurrentHero, currentHeroSkillLevel[i] >= currentHeroLevel, upgradeCost, string.Format(stringInformation, currentHeroDataShop[i].nameSkill, currentHeroSkillLevel[i]), this);
		}
	}
}
