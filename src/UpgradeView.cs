/*
 * Drives the hero upgrade screen. Awake caches the status text object, then Init builds the status
 * labels, three star icons and five SkillGroup entries, and wires the toggles, buttons and
 * horizontal scroll snap. Callers fill the screen through SetCharacterDetail, SetHeroItemState,
 * SetHeroSkillState and AddCardToScroll, which index into the groups in listGroup, so Init must
 * run first. Clicks and page changes go out through EventBuildUpManager, and its
 * delegateMoveToPage event comes back in to move the scroll snap.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class UpgradeView : MonoBehaviour
{
    [Header("CharacterDetail")]
    [Indent(1)]
    public Image raceCharacter;

    [Indent(1)]
    public Image pieceFillAmount;

    [Indent(1)]
    public Text pieceShow;

    [Indent(1)]
    public Text nameCharacter;

    [Indent(1)]
    public Transform starParent;

    [Indent(1)]
    [SerializeField]
    private GameObject starObject;

    [Indent(1)]
    [SerializeField]
    private Button upgradeNFindBtn;

    [Indent(1)]
    [SerializeField]
    private Text upgradeNFindTxt;

    [Indent(1)]
    [SerializeField]
    private HeroesUpgradeDemo demoCharacter;

    [Header("Card Collector")]
    [Indent(1)]
    public HorizontalScrollSnap scrollRect;

    [Indent(1)]
    [SerializeField]
    private UpgradeCardElement cardElement;

    [Indent(1)]
    [SerializeField]
    private Transform content;

    [Indent(1)]
    [SerializeField]
    private GameObject nextBtn;

    [Indent(1)]
    [SerializeField]
    private GameObject prevBtn;

    [Header("Character Status and Skill")]
    [Indent(1)]
    [SerializeField]
    private Toggle toggleStatus;

    [Indent(1)]
    [SerializeField]
    private Toggle toggleSkill;

    [Indent(1)]
    [SerializeField]
    private TMPro.TextMeshProUGUI statusText;

    [Indent(1)]
    [SerializeField]
    private RectTransform statusRec;

    [SerializeField]
    private GameObject statusGameobject;

    [Indent(1)]
    [SerializeField]
    private RectTransform skillRec;

    [Indent(1)]
    [SerializeField]
    private ScrollRect scrollerInfor;

    [Indent(1)]
    [SerializeField]
    private Button powerUpBtn;

    [Indent(1)]
    [SerializeField]
    private GameObject skillDotObj;

    /// <summary>
    /// Filled by AddCardToScroll in call order. PageScrollChange notifies every entry of a new
    /// page.
    /// </summary>
    [HideInInspector]
    public List<UpgradeCardElement> listCardElement;

    [Space(10)]
    [Header("Skill")]
    [Indent(1)]
    [SerializeField]
    private SkillGroup skillGroup;

    /// <summary>
    /// The five SkillGroup instances made in Init. Index i matches slot i in the combo and skill
    /// arrays.
    /// </summary>
    private List<SkillGroup> listGroup;

    [Indent(1)]
    [SerializeField]
    private Transform skillGroupParent;

    [Space(10)]
    [Header("Skill Upgrade")]
    [Indent(1)]
    [SerializeField]
    private GameObject popUpSkill;

    [Indent(1)]
    [SerializeField]
    private Button powerUpgrade;

    /// <summary>
    /// Display names for each combo parameter, read from StringHelper.IdItemComboName when this
    /// component is created. SetHeroSkillState looks names up by idPassive, so a value missing from
    /// this table throws KeyNotFoundException.
    /// </summary>
    private Dictionary<IndexParameterComboItem, string> idpassiveText = new Dictionary<IndexParameterComboItem, string>()
    {
        {IndexParameterComboItem.HP,StringHelper.IdItemComboName[IndexParameterComboItem.HP]},

        {IndexParameterComboItem.STRENG,StringHelper.IdItemComboName[IndexParameterComboItem.STRENG] },
        {IndexParameterComboItem.SPEED_MOVE,StringHelper.IdItemComboName[IndexParameterComboItem.SPEED_MOVE] },
        {IndexParameterComboItem.RANGER, StringHelper.IdItemComboName[IndexParameterComboItem.RANGER] },
        {IndexParameterComboItem.CRITICAL_HIT, StringHelper.IdItemComboName[IndexParameterComboItem.CRITICAL_HIT] },

        {IndexParameterComboItem.S1_DAMAGE, StringHelper.IdItemComboName[IndexParameterComboItem.S1_DAMAGE] },
        {IndexParameterComboItem.S1_KNOCK_BACK,StringHelper.IdItemComboName[IndexParameterComboItem.S1_KNOCK_BACK] },
        {IndexParameterComboItem.S1_STUNN, StringHelper.IdItemComboName[IndexParameterComboItem.S1_STUNN] },

        {IndexParameterComboItem.S2_DAMAGE, StringHelper.IdItemComboName[IndexParameterComboItem.S2_DAMAGE] },
        {IndexParameterComboItem.S2_KNOCK_BACK,StringHelper.IdItemComboName[IndexParameterComboItem.S2_KNOCK_BACK] },
        {IndexParameterComboItem.S2_STUN, StringHelper.IdItemComboName[IndexParameterComboItem.S2_STUN] },

        {IndexParameterComboItem.SS_DAMAGE,StringHelper.IdItemComboName[IndexParameterComboItem.SS_DAMAGE] },
        {IndexParameterComboItem.SS_CRITICAL, StringHelper.IdItemComboName[IndexParameterComboItem.SS_CRITICAL] },
        {IndexParameterComboItem.SS_FROZEN, StringHelper.IdItemComboName[IndexParameterComboItem.SS_FROZEN] },
        {IndexParameterComboItem.SS_KNOCK_BACK,StringHelper.IdItemComboName[IndexParameterComboItem.SS_KNOCK_BACK] },
        {IndexParameterComboItem.SS_STUN, StringHelper.IdItemComboName[IndexParameterComboItem.SS_STUN] },
        {IndexParameterComboItem.SS_DEBUFF, StringHelper.IdItemComboName[IndexParameterComboItem.SS_DEBUFF] },
        {IndexParameterComboItem.SS_UTIMATE, StringHelper.IdItemComboName[IndexParameterComboItem.SS_UTIMATE] },

        {IndexParameterComboItem.DODGE,StringHelper.IdItemComboName[IndexParameterComboItem.DODGE] },
        {IndexParameterComboItem.REBORN,StringHelper.IdItemComboName[IndexParameterComboItem.REBORN] },
        {IndexParameterComboItem.STRENG_AURA, StringHelper.IdItemComboName[IndexParameterComboItem.STRENG_AURA] },
        {IndexParameterComboItem.SWARMS_ATTACK,StringHelper.IdItemComboName[IndexParameterComboItem.SWARMS_ATTACK] },
        {IndexParameterComboItem.DRAGONKINN, StringHelper.IdItemComboName[IndexParameterComboItem.DRAGONKINN] },
        {IndexParameterComboItem.RAPID_FIRE, StringHelper.IdItemComboName[IndexParameterComboItem.RAPID_FIRE] }
    };

    void Awake()
    {
        // Must be cached before Init, because CreatText parents its labels to this object.
        statusTextGB = statusText.gameObject;
        Init();
    }

    void Init()
    {
        // Runs before the stars and groups are built. The labels only need statusTextGB and
        // pieceShow's font.
        CreatText();
        listCardElement = new List<UpgradeCardElement>();

        // Three star icons are made here. SetCharacterDetail shows as many as the star count and
        // hides the rest.
        for (int i = 0; i < 3; i++)
        {
            GameObject go = Instantiate(starObject);
            go.transform.SetParent(starParent, false);
        }

        listGroup = new List<SkillGroup>();
        for (int i = 0; i < 5; i++)
        {
            // Each group's index is set before its init call, and the group keeps the same
            // position in listGroup.
            SkillGroup skill = Instantiate(skillGroup);
            skill.index = i;
            skill.transform.SetParent(skillGroupParent, false);
            listGroup.Add(skill);
            skill.init();
        }

        // PageScrollChange receives the selected page. UpdateButton is called only after both
        // navigation buttons are assigned.
        scrollRect.OnSelectionPageChangedEvent.AddListener(PageScrollChange);
        scrollRect.StartingScreen = 0;
        scrollRect.NextButton = nextBtn;
        scrollRect.PrevButton = prevBtn;
        scrollRect.UpdateButton();

        // The status toggle's value shows or hides both the status panel and the power-up button.
        toggleStatus.onValueChanged.AddListener(statusGameobject.SetActive);
        toggleStatus.onValueChanged.AddListener(powerUpBtn.gameObject.SetActive);
        powerUpBtn.onClick.AddListener(OnClickPowerUpBtn);
        upgradeNFindBtn.onClick.AddListener(OnClickUpgradeAndFindBtn);

        // The skill toggle shows the skill panel and dot, and SetToggle points scrollerInfor at
        // the panel in view.
        toggleSkill.onValueChanged.AddListener(skillRec.gameObject.SetActive);
        toggleSkill.onValueChanged.AddListener(skillDotObj.SetActive);
        toggleSkill.onValueChanged.AddListener(SetToggle);
        powerUpgrade.onClick.AddListener(OnClickSkillUpgrade);

        // Set after the listeners are attached, so a change in either toggle runs them and sets
        // the starting panels. Unity fires onValueChanged only when isOn actually changes.
        toggleStatus.isOn = true;
        toggleSkill.isOn = false;

        // Relies on EventBuildUpManager.instance already being assigned; if it is null, this line
        // throws.
        EventBuildUpManager.instance.delegateMoveToPage += MoveToPage;
    }

    public void ShowBonusUpgrade(AttributeCharacterShow bonus)
    {
        demoCharacter.ShowUpgrade(bonus);
    }

    public void AddCardToScroll(int i, int id)
    {
        // The card is parented with worldPositionStays false, then registered with the scroll snap
        // and with listCardElement.
        UpgradeCardElement element = Instantiate(cardElement);
        element.transform.SetParent(content, false);
        scrollRect.AddChild(element.gameObject);
        listCardElement.Add(element);
        // The hero id maps through DataConfig.HASH_ID_HEORES to its position in listDataHeroes.
        // The role enum's numeric value picks the sprite from listRoleSprite.
        int indexHeroItem = DataConfig.HASH_ID_HEORES[id];
        HeroesType role = DataController.Instance.shopdataController.listDataHeroes[indexHeroItem].roleHero;
        Sprite roleLooking = DataController.Instance.dataResource.listRoleSprite[(int)role];
        element.SetUnChangableData(i, id, roleLooking);
    }

    public void SetCharacterAnim(ShopDataCharacter dataCharacter)
    {
        // The id is cast directly to IDHeroes, so the shop id and the enum value must match.
        demoCharacter.Init((IDHeroes)dataCharacter.id);
    }

    public void SetColorUnlockerHero(bool isUnlocked)
    {
        demoCharacter.SetColorClear(isUnlocked);
    }

    /// <summary>
    /// levelRarity 0 means the hero is still locked and 5 is the top tier. charDataBonus holds the
    /// stats the sheet shows, so every call passes it.
    /// </summary>
    public void SetCharacterDetail(ShopDataCharacter dataCharacter, int levelRarity, int level, int star, AttributeCharacterShow charDataBonus)
    {
        // Any positive rarity counts as unlocked. This gates the power-up and skill upgrade
        // buttons below.
        bool isUnlocked = levelRarity > 0;
        raceCharacter.sprite = DataController.Instance.dataResource.GetRaceHero(dataCharacter.raceHero);
        int currentNumOfPiece = DataController.Instance.userController.GetQuantityItem(DataController.Instance.IdHeroToIdCard(dataCharacter.id));
        // A locked hero needs the unit card count; an unlocked one needs the evolution board's
        // count for its current rarity.
        int requireNumPiece =  levelRarity <= 0? DataController.Instance.GetNumberCardToGetUnit(dataCharacter.id) :
                                                DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(levelRarity);

        pieceShow.text = string.Format(StringHelper.PERCENT_STRING, currentNumOfPiece, requireNumPiece);
        // For example, 12 pieces of 20 fills 0.6. Image clamps fillAmount to 0..1, so 25 of 20
        // shows full.
        pieceFillAmount.fillAmount = currentNumOfPiece / (float)requireNumPiece;

        // At LEGENDARY rarity the button gets a fixed label and is disabled.
        if (levelRarity == (int)Rarity.LEGENDARY)
        {
            upgradeNFindTxt.text = "传奇";
            upgradeNFindBtn.interactable = false;
        }
        else
        {

            upgradeNFindBtn.interactable = true;
            // With too few pieces the button shows one fixed label. With enough, it shows one of
            // two others, picked by whether levelRarity is 0.
            if (currentNumOfPiece < requireNumPiece)
            {
                upgradeNFindTxt.text = "发现";
            }
            else
            {
                upgradeNFindTxt.text = levelRarity == 0 ? "获取单位" : "进化";
            }
        }

        powerUpBtn.interactable = isUnlocked;
        powerUpgrade.interactable = isUnlocked;

        nameCharacter.text = dataCharacter.nameItem;
        // Counts all children of starParent.
        int childCount = starParent.childCount; ;
        for (int i = 0; i < childCount; i++)
        {
            // With star 2 and three children, children 0 and 1 show and child 2 hides.
            bool active = i < star;
            starParent.GetChild(i).gameObject.SetActive(active);
        }

        for (int i = 0; i < listGroup.Count; i++)
        {
            // Orbs follow the star count. Skills are enabled for group indices below the star
            // child count, so with three star children, groups 0 to 2 are enabled and groups 3 and
            // 4 are not.
            listGroup[i].SetOrbActive(i < star);
            listGroup[i].SetSkillActive(i < childCount);
        }

        // The range shown is s2ranger when it is non-zero, otherwise s1Ranger.
        float rangerToStringConvert = charDataBonus.s2ranger != 0 ? charDataBonus.s2ranger : charDataBonus.s1Ranger;
        // Arguments fill StringHelper.newStatusHero by position, so this order must match its
        // placeholders.
        string buildString = string.Format(StringHelper.newStatusHero, charDataBonus.manaCost,
            rangerToStringConvert,
            dataCharacter.canAttackTypeCharacter,
            charDataBonus.s1Dame,
            charDataBonus.countDownSpawn,
     charDataBonus.s2Dame,
            charDataBonus.hp,
            charDataBonus.s3dame,
           charDataBonus.speed,
           charDataBonus.countDownUtil);
        statusText.text = buildString;

        // listComboItem needs at least five entries, one per skill group.
        for (int i = 0; i < 5; i++)
        {
            listGroup[i].SetItem(dataCharacter.listComboItem[i]);
        }
    }


    public void SetHeroItemState(HeroesInventory heroInventory)
    {
        for (int i = 0; i < 5; i++)
        {
            // Each group gets its own combo skill state plus the same IndexApply result.
            listGroup[i].SetData(heroInventory.listComboSkillState[i], heroInventory.IndexApply());
        }
    }

    public void SetHeroSkillState(int HeroLvl, int star, int[] skillLevel, ParameterActiveSkill[] dataShop)
    {
        // Only four slots are filled here, so the fifth group keeps whatever skill text it already
        // had.
        for (int i = 0; i < 4; i++)
        {
            bool skillActived = i < star;
            // The bonus is the level rate times the base parameter: rate 1.5 and parameter 10 give
            // 15, printed as 15.00.
            float bonus = DataController.Instance.GetRateBonusLevelSkill(skillLevel[i]) * dataShop[i].parameter;
            string bonusBuilding = string.Format(StringHelper.SKILL_NAME, idpassiveText[dataShop[i].idPassive], bonus.ToString("F2"));
            // Cost grows linearly with level: level 3 with a base of 100 costs 300.
            int cost = skillLevel[i] * DataController.Instance.GetBaseCoinCostToUpgradeSkill(i);
            // Slots at or beyond the star count show a fixed label instead of level and price, but
            // still receive the cost.
            string textCost = skillActived ? string.Format(StringHelper.LEVEL_AND_PRICE, skillLevel[i], cost) : "未解锁";
            listGroup[i].SetDataSkill(bonusBuilding, textCost, cost);

            // Upgrading is allowed for an unlocked slot whose level is below 10 or below the hero
            // level. Level 12 with hero level 15 passes; level 12 with hero level 12 does not.
            bool btnActived = ((skillLevel[i] < 10 || skillLevel[i] < HeroLvl) && skillActived) ? true : false;

            listGroup[i].SetBtnUpgradeActive(btnActived);
        }
    }

    private void PageScrollChange(int pageNo)
    {
        // Listeners get the page number first, then each card updates itself.
        EventBuildUpManager.instance.OnPageChange(pageNo);
        for (int i = 0; i < listCardElement.Count; i++)
        {
            listCardElement[i].OnPageChanged(pageNo);
        }
    }

    private void MoveToPage(int pageNo)
    {
        // Entry point for delegateMoveToPage, letting other screens move the card scroll snap.
        scrollRect.GoToScreen(pageNo);
    }

    private void SetToggle(bool isToggleSkill)
    {
        // Swaps the panel that scrollerInfor scrolls, so the scroll view follows the visible tab.
        if (isToggleSkill)
        {
            scrollerInfor.content = skillRec;
        }
        else
        {
            scrollerInfor.content = statusRec;
        }
    }

    void OnClickPowerUpBtn()
    {
        EventBuildUpManager.instance.OnClickPowerUpButton();
    }

    void OnClickUpgradeAndFindBtn()
    {
        EventBuildUpManager.instance.OnClickUpgradeAndFind();
    }

    void OnClickSkillUpgrade()
    {
        EventBuildUpManager.instance.OnClickSkillUpgrade();
    }

    public void OpenSkillUpgradePopUp()
    {
        popUpSkill.SetActive(true);
    }

    GameObject statusTextGB;

    /// <summary>
    /// Builds ten fixed Text labels under statusTextGB in two columns at x -100 and 120, with rows
    /// at y 60, 10, -40, -85 and -135. Each uses pieceShow's font at size 23 and a colour rich-text
    /// tag. Init calls it once.
    /// </summary>
    public void CreatText()
    {
        GameObject manaCostObject = new GameObject();
        // Assigning transform.parent keeps the world position, so the localPosition set afterwards
        // is what places the label.
        manaCostObject.transform.parent = statusTextGB.transform;
        Text manaCostText = manaCostObject.AddComponent<Text>();
        manaCostText.font = pieceShow.font;
        manaCostText.fontSize = 23;
        manaCostObject.transform.localPosition = new Vector3(-100, 60, 0);
        manaCostText.text = $"<color=#C36D31FF>{"法力消耗"}</color>";
        // Logs each label's local position after placement.
        Debug.Log(manaCostObject.transform.localPosition + "我的位置");


        GameObject attackRangeObject = new GameObject();
        attackRangeObject.transform.parent = statusTextGB.transform;
        Text attackRangeText = attackRangeObject.AddComponent<Text>();
        attackRangeText.font = pieceShow.font;
        attackRangeText.fontSize = 23;
        attackRangeObject.transform.localPosition = new Vector3(120, 60, 0);
        attackRangeText.text = $"<color=#C36D31FF>{"攻击范围"}</color>";
        Debug.Log(attackRangeObject.transform.localPosition + "我的位置");


        GameObject attackTypeObject = new GameObject();
        attackTypeObject.transform.parent = statusTextGB.transform;
        Text attackTypeText = attackTypeObject.AddComponent<Text>();
        attackTypeText.font = pieceShow.font;
        attackTypeText.fontSize = 23;
        attackTypeObject.transform.localPosition = new Vector3(-100, 10, 0);
        attackTypeText.text = $"<color=#C36D31FF>{"攻击类型"}</color>";
        Debug.Log(attackTypeObject.transform.localPosition + "我的位置");

        GameObject skill1Object = new GameObject();
        skill1Object.transform.parent = statusTextGB.transform;
        Text skill1Text = skill1Object.AddComponent<Text>();
        skill1Text.font = pieceShow.font;
        skill1Text.fontSize = 23;
        skill1Object.transform.localPosition = new Vector3(120, 10, 0);
        skill1Text.text = $"<color=#C36D31FF>{"技能一"}</color>";
        Debug.Log(skill1Object.transform.localPosition + "我的位置");


        GameObject cooldownObject = new GameObject();
        cooldownObject.transform.parent = statusTextGB.transform;
        Text cooldownText = cooldownObject.AddComponent<Text>();
        cooldownText.font = pieceShow.font;
        cooldownText.fontSize = 23;
        cooldownObject.transform.localPosition = new Vector3(-100, -40, 0);
        cooldownText.text = $"<color=#C36D31FF>{"冷却时间"}</color>";
        Debug.Log(cooldownObject.transform.localPosition + "我的位置");

        GameObject skill2Object = new GameObject();
        skill2Object.transform.parent = statusTextGB.transform;
        Text skill2Text = skill2Object.AddComponent<Text>();
        skill2Text.font = pieceShow.font;
        skill2Text.fontSize = 23;
        skill2Object.transform.localPosition = new Vector3(120, -40, 0);
        skill2Text.text = $"<color=#C36D31FF>{"技能二"}</color>";
        Debug.Log(skill2Object.transform.localPosition + "我的位置");



        GameObject hpObject= new GameObject();
        hpObject.transform.parent = statusTextGB.transform;
        Text hpText = hpObject.AddComponent<Text>();
        hpText.font = pieceShow.font;
        hpText.fontSize = 23;
        hpObject.transform.localPosition = new Vector3(-100, -85, 0);
        hpText.text = $"<color=#C36D31FF>{"生命值"}</color>";
        Debug.Log(hpObject.transform.localPosition + "我的位置");

        GameObject specialSkillObject = new GameObject();
        specialSkillObject.transform.parent = statusTextGB.transform;
        Text specialSkillText = specialSkillObject.AddComponent<Text>();
        specialSkillText.font = pieceShow.font;
        specialSkillText.fontSize = 23;
        specialSkillObject.transform.localPosition = new Vector3(120, -85, 0);
        specialSkillText.text = $"<color=#C36D31FF>{"特殊技"}</color>";
        Debug.Log(specialSkillObject.transform.localPosition + "我的位置");

        GameObject moveSpeedObject = new GameObject();
        moveSpeedObject.transform.parent = statusTextGB.transform;
        Text moveSpeedText = moveSpeedObject.AddComponent<Text>();
        moveSpeedText.font = pieceShow.font;
        moveSpeedText.fontSize = 23;
        moveSpeedObject.transform.localPosition = new Vector3(-100, -135, 0);
        moveSpeedText.text = $"<color=#C36D31FF>{"移速"}</color>";
        Debug.Log(moveSpeedObject.transform.localPosition + "我的位置");

        GameObject recoveryTimeObject = new GameObject();
        recoveryTimeObject.transform.parent = statusTextGB.transform;
        Text recoveryTimeText = recoveryTimeObject.AddComponent<Text>();
        recoveryTimeText.font = pieceShow.font;
        recoveryTimeText.fontSize = 23;
        recoveryTimeObject.transform.localPosition = new Vector3(120, -135, 0);
        recoveryTimeText.text = $"<color=#C36D31FF>{"恢复时间"}</color>";
        Debug.Log(recoveryTimeObject.transform.localPosition + "我的位置");

    }
}
