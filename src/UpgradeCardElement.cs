/*
 * Hero card in a scrolling list, showing the hero's avatar, level, rarity glow and a fill bar of
 * owned cards against the pieces needed to unlock or evolve. SetUnChangableData binds the card to
 * a hero and a page index, and SetChangableData draws its current state. While enabled, the card
 * listens to EventBuildUpManager for level, glow and rarity changes and ignores those for other
 * heroes. OnPageChanged enlarges the card whose index matches the page, and a click asks the
 * manager to move to this card's page.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UpgradeCardElement : MonoBehaviour
{
	[SerializeField]
	private Image avatar;

	[SerializeField]
	private Image[] listShouldBeGrayScale;

	[SerializeField]
	private Image outterGlow;

	[SerializeField]
	private Image outterGlowMini;

	[SerializeField]
	private Text level;

	[SerializeField]
	private Image imgRole;

	[SerializeField]
	private Animation upgradeAnimation;

	[SerializeField]
	private Transform childObj;

	/// <summary>
	/// Child scale captured in Awake and restored whenever the card is not the current page; the
	/// current page uses maxVector.
	/// </summary>
	private Vector3 originalVector;

	private int index;

	public int heroID { get; set; }

	[SerializeField]
	private Material grayScaleMaterial;

	[SerializeField]
	private Image imgFillerAmount;

	private Color FadedColor = new Color(0.3f, 0.3f, 0.3f, 1f);

	private Vector3 maxVector = new Vector3(1.1f, 1.1f, 1.1f);

	private void Awake()
	{
		GetComponent<Button>().onClick.AddListener(OnClicked);
		originalVector = childObj.localScale;
	}

	private void OnEnable()
	{
		// Subscribes on enable and unsubscribes on disable, so hidden cards do not react to events
		// and no handler is added twice.
		EventBuildUpManager.instance.delegateOnHeroLevelChange += OnLevelChange;
		EventBuildUpManager.instance.delegateChangeOutter += OnChangeOutterSprite;
		EventBuildUpManager.instance.delegateOnChangeRarity += OnChangeRarity;
	}

	private void OnDisable()
	{
		EventBuildUpManager.instance.delegateOnHeroLevelChange -= OnLevelChange;
		EventBuildUpManager.instance.delegateChangeOutter -= OnChangeOutterSprite;
		EventBuildUpManager.instance.delegateOnChangeRarity -= OnChangeRarity;
	}

	private void OnLevelChange(int id, int level)
	{
		if (heroID == id)
		{
			this.level.text = string.Format(StringHelper.LEVEL_SHOW_STRING, level);
		}
	}

	private void OnChangeOutterSprite(int id, Sprite outterNew, Sprite miniOuterNew)
	{
		if (heroID == id)
		{
			outterGlow.sprite = outterNew;
			outterGlowMini.sprite = miniOuterNew;
		}
	}

	private void OnChangeRarity(int id, int theRarity)
	{
		if (heroID != id)
		{
			return;
		}
		int idCard = DataController.Instance.IdHeroToIdCard(heroID);
		int quantityItem = DataController.Instance.userController.GetQuantityItem(idCard);
		int requirePiece = DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(theRarity);
		// Fill is owned cards over required pieces, e.g. 6 of 10 tweens to 0.6 over half a second.
		// Reaching the requirement enables the upgrade animation.
		imgFillerAmount.DOFillAmount(quantityItem / (float)requirePiece, 0.5f);
		UpgradeSolution(quantityItem >= requirePiece);
	}

	private void UpgradeSolution(bool isAllow)
	{
		upgradeAnimation.enabled = isAllow;
		imgFillerAmount.sprite = DataController.Instance.GetFillCardUpgradeImage(isAllow);
	}

	public void OnPageChanged(int pageNo)
	{
		bool isCurrentPage = pageNo == index;
		childObj.localScale = ((!isCurrentPage) ? originalVector : maxVector);
		if (isCurrentPage)
		{
			AudioAssistant.Shot(StringHelper.SOUND_SCROLL_SNAP);
		}
	}

	private void OnClicked()
	{
		EventBuildUpManager.instance.OnPageMove(index);
	}

	public void SetUnChangableData(int index, int id, Sprite roleImage)
	{
		this.index = index;
		heroID = id;
		imgRole.sprite = roleImage;
		avatar.sprite = DataController.Instance.GetAvatarHeroesByIDHeroes(heroID);
	}

	public void SetChangableData(bool isUnlocked, int inputLevel, int levelRarity)
	{
		// Locked heroes measure progress against the unlock card count; unlocked heroes measure it
		// against the evolution requirement for their rarity.
		int requirePiece = ((!isUnlocked) ? DataController.Instance.GetNumberCardToGetUnit(heroID) : DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(levelRarity));
		level.text = ((!isUnlocked) ? "未解锁" : string.Format(StringHelper.LEVEL_SHOW_STRING, inputLevel));
		int idCard = DataController.Instance.IdHeroToIdCard(heroID);
		int quantityItem = DataController.Instance.userController.GetQuantityItem(idCard);
		imgFillerAmount.fillAmount = quantityItem / (float)requirePiece;
		UpgradeSolution(quantityItem >= requirePiece);
		outterGlow.sprite = DataController.Instance.GetSpriteCardRarityLevel(levelRarity);
		outterGlowMini.sprite = DataController.Instance.GetSpriteCardRarityMiniOutterLevel(levelRarity);
		SetUnlocked(isUnlocked);
	}

	public void SetUnlocked(bool isUnlocked)
	{
		// Locked cards dim the avatar and put the grayscale material on the listed images.
		// Unlocked cards set those images back to the default material.
		avatar.color = ((!isUnlocked) ? FadedColor : Color.white);
		if (isUnlocked)
		{
			for (int i = 0; i < listShouldBeGrayScale.Length; i++)
			{
				listShouldBeGrayScale[i].material = null;
			}
			return;
		}
		for (int j = 0; j < listShouldBeGrayScale.Length; j++)
		{
			listShouldBeGrayScale[j].material = grayScaleMaterial;
		}
	}
}
