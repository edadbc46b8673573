/*
 * Drives a hero upgrade screen: it registers handlers on the shared build-up event manager, fills
 * one card per shop hero and then shows the stats of the hero on the current page. Stats are
 * rebuilt in ReloadStatus from the raw shop values plus bonuses from items, level, rarity and
 * active skills, or rarity alone for a locked hero. Page changes are debounced: OnPageChange only
 * arms a short timer, and Update reloads the stats once it runs out. Each action (level up, evolve
 * or unlock, equip, apply star, skill upgrade, fusion) changes the user profile first and then
 * calls ReloadStatus, and most of them set isShowBonus so the stat gain is shown once.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeController : MonoBehaviour 
{   
    /// <summary>
    /// Shared scratch object: UpdateBaseCharacter overwrites it with raw shop stats and
    /// CreateFinalDataCharacter then adds the bonuses into it in place, so it holds final stats
    /// only just after ReloadStatus.
    /// </summary>
    AttributeCharacterShow baseCharacterData = new AttributeCharacterShow();
    /// <summary>
    /// Bonus total from the previous ReloadStatus, kept so the next reload can work out how much an
    /// action added.
    /// </summary>
    AttributeCharacterShow oldBonus = new AttributeCharacterShow();
    /// <summary>
    /// Difference between the current bonus and oldBonus; it is only shown when isShowBonus is set.
    /// </summary>
    AttributeCharacterShow deltaBonus = new AttributeCharacterShow();
    UpgradeView upgradeView;
    SkillPopUp skillView;
    PowerUpView powerUpView;

    List<ShopDataCharacter> allCharacter;
    ProfileUserController userData;

    int currentHeroID;
    /// <summary>
    /// Slot index of the item opened in OpenSkillView; EquipItem reads it later, so OpenSkillView
    /// has to run before an equip click.
    /// </summary>
    Int2 currentItemIndex;
    int currentItemID;

    /// <summary>
    /// Seconds left before the delayed reload; starting at zero, so the first Update reloads right
    /// away unless OnPageChange has armed it.
    /// </summary>
    float counterToChangePage ;
    bool isChangedPage;
    SkillUpgradeView skillUpgradeView;
    
    /// <summary>
    /// One-shot flag: set by actions that change stats and cleared by ReloadStatus after the gain
    /// is shown.
    /// </summary>
    bool isShowBonus;
    void Start()
    {
        Init();
    }
    void Init()
    {
        upgradeView = GetComponent<UpgradeView>();
        powerUpView = GetComponent<PowerUpView>();
        skillUpgradeView = GetComponent<SkillUpgradeView>();
        skillView = GetComponent<SkillPopUp>();

        // Handlers set with = replace whatever the manager already holds, while those added with
        // += join its existing handlers.
        EventBuildUpManager.instance.delegateClickEquipBtn = EquipItem;
        EventBuildUpManager.instance.delegateUpgradePower = OnClickLevelUp;
        EventBuildUpManager.instance.delegateChangePage  += OnPageChange;

        EventBuildUpManager.instance.delegateClickUpgradeAndFindButton = OnClickElvoveAndFindButton;
        EventBuildUpManager.instance.delegateClickPowerUp = OnClickPowerUpBtnOnUpgradeView;
        EventBuildUpManager.instance.delegateApply += ApplyItem;
        EventBuildUpManager.instance.delegateClickFusionElementItem += OnClickFusionElementBtn;

        EventBuildUpManager.instance.delegateClickItemTree += OnClickItemTree;
        EventBuildUpManager.instance.delegateClickedSkillUpgrade += OnClickSkillUpgrade;
        EventBuildUpManager.instance.delegateClickSkillUpgradeElement += OnClickSkillUpgradeElement;
        EventBuildUpManager.instance.delegateFusionItem += DoFusion;

        var heroIcons = DataController.Instance.dataResource.listIconHeroes;

        allCharacter = DataController.Instance.shopdataController.listDataHeroes;
        userData = DataController.Instance.userController;  
        
        // Cards are added in shop order, so card i and listCardElement[i] in LoadDataAllCard both
        // refer to allCharacter[i].
        for (int i = 0; i < allCharacter.Count; i++)
        {
            int _id = allCharacter[i].id;
            upgradeView.AddCardToScroll(i, _id);
        }
        LoadDataAllCard();

        // Moves to the page of the first unlocked hero in shop order; if no hero is unlocked, no
        // page move is requested here.
        for (int i = 0; i < allCharacter.Count; i++)
        {
            if (userData.IsThisHeroUnlocked(allCharacter[i].id))
            {
                EventBuildUpManager.instance.OnPageMove(i);
                break;
            }
        }

        if (GameMannager.IsHasNewHero)
        {
            GameMannager.IsHasNewHero = false;
        }
    }

    void LoadDataAllCard()
    {
        for (int i = 0; i < allCharacter.Count; i++)
        {
            int _id = allCharacter[i].id;
            HeroesInventory _heroData = userData.GetHeroInventory(_id);
            bool _isUnlocked = userData.IsThisHeroUnlocked(_id);
            ShopDataCharacter _charData = allCharacter[i];
            UpdateBaseCharacter(_charData);

            // A locked hero shows the starting rarity of its card entry, read at the same index i,
            // so the card list has to line up with the hero list.
            int _raritylevel = _isUnlocked ? _heroData.levelRarity : (int)DataController.Instance.shopdataController.listDataCards[i].theStartRarity;

            upgradeView.listCardElement[i].SetChangableData(_isUnlocked,
                _heroData.level, _raritylevel);
        }
    }

    void OnPageChange(int pageNo)
    {
        // Arms a 0.2 second delay; at 60 frames per second Update counts down for about 12 frames,
        // so quick page swipes only reload the last page.
        counterToChangePage = 0.2f;
        isChangedPage = false;
        // The page index gives the hero id through the card, and HASH_ID_HEORES turns that id into
        // the index in the shop hero list.
        currentHeroID = upgradeView.listCardElement[pageNo].heroID;
        int _charDataIndex =DataConfig.HASH_ID_HEORES[currentHeroID];
        upgradeView.SetCharacterAnim(DataController.Instance.shopdataController.listDataHeroes[_charDataIndex]);
        bool _isUnlocked = userData.IsThisHeroUnlocked(currentHeroID);
        upgradeView.SetColorUnlockerHero(_isUnlocked);
    }

    void ReloadStatus()
    {
        int _charDataIndex = DataConfig.HASH_ID_HEORES[currentHeroID];

        HeroesInventory _heroData = userData.GetHeroInventory(currentHeroID);
        int levelHero = _heroData.level;
        int _raritylevel = _heroData.levelRarity;
        int _heroStar = _heroData.star;

        ShopDataCharacter _charData = allCharacter[_charDataIndex];
        AttributeCharacterShow _charCurrentDataChangable = new AttributeCharacterShow();
        
        // Resets the shared stats to raw shop values first, so bonuses from an earlier reload
        // never stack.
        UpdateBaseCharacter(_charData);

        
        if (userData.IsThisHeroUnlocked(currentHeroID))
        {
            _charCurrentDataChangable = GetUnlockedCharacterDataChangable(currentHeroID,
        levelHero,
        _raritylevel,_heroStar,userData.GetListLevelSkill(currentHeroID),userData.GetHeroCurrentCombo(currentHeroID));
        }
        else
        {
            _charCurrentDataChangable = GetlockedCharacterDataChangable(currentHeroID, //just change in arrity
                (int)DataController.Instance.shopdataController.listDataCards[_charDataIndex].theStartRarity);
        }
        
        CreateFinalDataCharacter(baseCharacterData, _charCurrentDataChangable);
        
        upgradeView.SetCharacterDetail(_charData, 
        _raritylevel, 
        levelHero, _heroStar,
        baseCharacterData
        );

        // Delta is taken before oldBonus is replaced, e.g. an hp bonus of 120 after 100 before
        // gives a delta of 20.
        deltaBonus = AttributeCharacterShow.MinusAttribute(_charCurrentDataChangable, oldBonus);
        oldBonus = _charCurrentDataChangable;
        upgradeView.SetHeroSkillState(_heroData.level, _heroData.star, _heroData.levelSkill,
        _charData.listBonousActiveSkills);
        
        if (userData.IsThisHeroUnlocked(currentHeroID))
        {
            upgradeView.SetHeroItemState(_heroData);    
        }
        if (isShowBonus)
        {
            upgradeView.ShowBonusUpgrade(deltaBonus);
            isShowBonus = false;
        }      
    }
    /// <summary>
    /// The first parameter hides the field of the same name and is changed in place, so the
    /// caller's object holds the final stats afterwards.
    /// </summary>
    void CreateFinalDataCharacter(AttributeCharacterShow baseCharacterData, AttributeCharacterShow bonusCharacterData)
    {
        baseCharacterData.hp += bonusCharacterData.hp;
        baseCharacterData.speed += bonusCharacterData.speed;
        
        // Countdowns and mana cost are lowered by their bonus, e.g. a manaCost of 10 with a bonus
        // of 2 ends at 8, while every other stat is raised.
        baseCharacterData.countDownSpawn -= bonusCharacterData.countDownSpawn;
        baseCharacterData.countDownUtil -= bonusCharacterData.countDownUtil;

        baseCharacterData.manaCost -= bonusCharacterData.manaCost;

        baseCharacterData.s1Ranger += bonusCharacterData.s1Ranger;
        baseCharacterData.s2ranger += bonusCharacterData.s2ranger;
        baseCharacterData.s3Ranger += bonusCharacterData.s3Ranger;

        baseCharacterData.s1Dame += bonusCharacterData.s1Dame;
        baseCharacterData.s2Dame += bonusCharacterData.s2Dame;
        baseCharacterData.s3dame += bonusCharacterData.s3dame;
    }
    

    /// <summary>
    /// này là nói nôm na nó sẽ show
    /// Attribute +itemBonus +levelBonus +rarityBonus + bonus skill
    /// </summary>
    AttributeCharacterShow GetUnlockedCharacterDataChangable(int idHero, int level, int levelRarity, int star, int[] levelSkill,ComboSkillState comboSkill)
    {
        
        // The four bonus sources are summed unrounded and rounded once at the end.
        AttributeCharacterShow newBonus = new AttributeCharacterShow();
        
        AttributeCharacterShow partialBonus = DataController.Instance.GetBonusItems(idHero, star, 
                userData.GetHeroCurrentCombo(idHero));
        
        newBonus.AddAttribute(partialBonus);

        partialBonus = DataController.Instance.GetBonusLevel(idHero, level); 
        newBonus.AddAttribute(partialBonus);        
        
        // Rarity is passed one lower, so rarity level 1 reads the bonus entry 0.
        partialBonus = DataController.Instance.GetBonusRarity(idHero, levelRarity-1); 
        newBonus.AddAttribute(partialBonus);

        partialBonus = DataController.Instance.GetBonusActiveSkills(idHero, star, userData.GetListLevelSkill(idHero),true);
        newBonus.AddAttribute(partialBonus);
        newBonus.RoundAll();

        return newBonus;
    }

    /// <summary>
    /// A locked hero only previews its rarity bonus, using the same minus one offset as the
    /// unlocked path.
    /// </summary>
    AttributeCharacterShow GetlockedCharacterDataChangable(int id, int levelRarity)
    {
        AttributeCharacterShow newBonus = new AttributeCharacterShow();
        AttributeCharacterShow partialBonus = DataController.Instance.GetBonusRarity(id, levelRarity-1);
        newBonus.AddAttribute(partialBonus);
        newBonus.RoundAll();
        return newBonus;
    }
    void DoFusion(ShopDataItem dataItem)
    {
        // Without enough coin it offers a coin exchange and changes nothing.
        if (!userData.IsEnoughCoin(dataItem.getFusionCost))
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }
        userData.AddCoin(-dataItem.getFusionCost);
        // Each component is taken away by its required quantity before one unit of the fused item
        // is added.
        foreach (ComponentItem item in dataItem.listComponents)
        {
            
            userData.AddQuantityItem((int)item.itemNeed, -item.quantity);
        }
        userData.AddQuantityItem(dataItem.id, 1);
        
        // The fusion tree is refreshed before ReloadStatus so both views show the new stock.
        skillView.DoFusionTree();
        ReloadStatus();
    }

    void UpdateBaseCharacter(ShopDataCharacter charData)
    {
        // Sets all eleven stats of baseCharacterData from the shop entry; it has to run before
        // CreateFinalDataCharacter.
        baseCharacterData.hp = charData.health;
        baseCharacterData.speed = charData.moveSpeed;
        baseCharacterData.manaCost = charData.manaCost;
        baseCharacterData.countDownSpawn = charData.timeCountDownSpawn;
        baseCharacterData.countDownUtil = charData.timeCountDownSkillSpecial;
        baseCharacterData.s1Ranger = charData.rangeDetectAttackShort;
        baseCharacterData.s2ranger = charData.rangeDetectAttackLong;
        baseCharacterData.s3Ranger = charData.rangeDetectAttackSpecial;

        baseCharacterData.s1Dame = charData.damageAttackShort ;
        baseCharacterData.s2Dame = charData.damageAttackLong;
        baseCharacterData.s3dame = charData.damageAttackSpecial;
    }
    void Update()
    {
        // Once the delayed reload has run, Update does nothing until OnPageChange arms the timer
        // again.
        if (isChangedPage)
        {
            return;
        }
        if (counterToChangePage > 0)
        {
            counterToChangePage -= Time.deltaTime;
        }
        else
        {
            isChangedPage = true;
            ReloadStatus();
        }

    }

    public int GetQuantityItem(int id)
    {
        return userData.GetQuantityItem(id);
    }

    public int GetCurrentHeroLevel()
    {
        return userData.GetHeroInventory(currentHeroID).level;
    }

    public int GetStarCurrentHero()
    {
        return userData.GetHeroInventory(currentHeroID).star;
    }
    public void OpenSkillView(bool isAllowEquip, IdItem itemID, Int2 currentIndexItem)
    {
       
        // The item id and slot are kept for EquipItem; the item's shop data and icon are found
        // through HASH_ID_ITEMS.
        currentItemID = (int)itemID;
        currentItemIndex = currentIndexItem;
        int rootItemIndex = DataConfig.HASH_ID_ITEMS[(int)itemID];
        ShopDataItem dataItem = DataController.Instance.shopdataController.listDataItems[rootItemIndex];
        Sprite itemImage = DataController.Instance.dataResource.listIconItem[rootItemIndex];
        skillView.OpenView(isAllowEquip, itemImage, dataItem, DataController.Instance.shopdataController.GetListLevelStore(currentItemID));
    }
    void EquipItem()
    {
        // Uses the hero on the current page and the item last opened through OpenSkillView.
        userData.EquipItem(currentHeroID, currentItemIndex, currentItemID);
        isShowBonus = true;
        ReloadStatus();
    }
    public int GetCurrentItemID()
    {
        return currentItemID;
    }
    void OnClickLevelUp(int toLevel, int cost)
    {
            // The level-up is refused when coin is below the cost; equal coin is enough.
            if (userData.coin < cost)
            {
                PopUpManager.instance.ShowComfirm("错误!!!", "没有足够的金币", null);
                return;
            }
                userData.PowerUpCharacter(currentHeroID, toLevel, cost);
                // Listeners hear of the new level before the stats on screen are reloaded.
                EventBuildUpManager.instance.delegateOnHeroLevelChange(currentHeroID, toLevel);
                // Each level-up counts one toward the UPGRADE_TROOP daily quest.
                userData.AddQuantityItem((int)DailyQuestTypeId.UPGRADE_TROOP, 1);
                isShowBonus = true;
                ReloadStatus();
    }

    void OnClickPowerUpBtnOnUpgradeView()
    {
        int _levelHero = userData.GetHeroInventory(currentHeroID).level;
        int _userLevel = userData.LevelUser;
        // Blocks only when both conditions hold: hero level 12 with user level 12 is blocked, hero
        // 12 with user 15 is allowed, and hero 8 with user 5 is allowed since 8 is below 10.
        if (_levelHero >= _userLevel && _levelHero >= 10)
        {
            PopUpManager.instance.ShowComfirm("错误!!!", "人物等级不能高于玩家", null);
            return;
        }
        powerUpView.OpenPanel(currentHeroID);
    }

    void OnClickElvoveAndFindButton()
    {
        int heroID = currentHeroID;
        int idCard = DataController.Instance.IdHeroToIdCard(heroID);
        int amount = userData.GetQuantityItem(idCard);
        int pieceRequire ;
        // An unlocked hero needs the evolution board's piece count for its current rarity, and a
        // locked hero needs the count to unlock it.
        if (userData.IsThisHeroUnlocked(heroID))
        {
            pieceRequire = DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(userData.GetHeroInventory(heroID).levelRarity);
            FunctionHelper.ShowDebug("unlocked "+ pieceRequire);
        } 
        else
        {
            pieceRequire = DataController.Instance.GetNumberCardToGetUnit(heroID);
            FunctionHelper.ShowDebug("not unlocked "+ pieceRequire);
        }
        

        // Having fewer pieces than required shows where cards can be found and leaves the profile
        // unchanged.
        if (amount < pieceRequire)
        {
            FunctionHelper.ShowDebug("amount :" + amount);
            FunctionHelper.ShowDebug("piece Require : " + pieceRequire);
            PopUpManager.instance.ShowComfirm("寻找", "<color=yellow>我在哪能发现卡片 ???</color>\n<i> - 商店购买\n - 开启宝箱\n - 完成战役</i>", null);
            return;
        }

        // An unlocked hero evolves and listeners get its new rarity level.
        if (userData.IsThisHeroUnlocked(heroID))
        {
            userData.EvolveCharacter(heroID, pieceRequire);
            EventBuildUpManager.instance.OnChangeRarity(heroID, userData.GetHeroInventory(heroID).levelRarity);
            isShowBonus = true;
        }
        else
        {

            // Unlocking adds the hero at its card's starting rarity, spends the pieces and reloads
            // every card since its lock state changed.
            Rarity _cardRarity = DataController.Instance.shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[currentHeroID]].theStartRarity;
            userData.AddNewTroopRarity(_cardRarity, true);
            userData.AddNewHero(new HeroesInventory(currentHeroID, (int)_cardRarity));
            userData.AddQuantityItem(idCard, -pieceRequire);
            LoadDataAllCard();
            upgradeView.SetColorUnlockerHero(true);
        }

        // The stats are reloaded before the rarity level is read again, so listeners get the
        // sprites for the rarity after the change.
        ReloadStatus();
        int _raritylevel = userData.GetHeroInventory(currentHeroID).levelRarity;
        EventBuildUpManager.instance.OnChangeLevelRarity(currentHeroID,
        DataController.Instance.GetSpriteCardRarityLevel(_raritylevel),
        DataController.Instance.GetSpriteCardRarityMiniOutterLevel(_raritylevel));
    }

    void ApplyItem()
    {
        // Adds a star to the current hero, then shows the stat gain.
        DataController.Instance.userController.AddStar(currentHeroID);
        isShowBonus = true;
        ReloadStatus();
    }

    void OnClickFusionElementBtn(int itemID)
    {
        // Loads the chosen component into the skill view and adds it to the fusion tree as a new
        // focus with its equipment border.
        ShopDataItem dataItem = DataController.Instance.shopdataController.listDataItems[DataConfig.HASH_ID_ITEMS[itemID]];

        skillView.LoadDataItem(dataItem, DataController.Instance.shopdataController.GetListLevelStore(itemID));
        skillView.AddNewFocusItem(itemID, DataController.Instance.GetBoarderItemOrCard(itemID, DataItemType.EQUIPMENT));
    }

    void OnClickItemTree(int itemID, int index)
    {
        // Loads the clicked tree node and removes the nodes after its index, stepping back up the
        // tree.
        ShopDataItem dataItem = DataController.Instance.shopdataController.listDataItems[DataConfig.HASH_ID_ITEMS[itemID]];

        skillView.LoadDataItem(dataItem, DataController.Instance.shopdataController.GetListLevelStore(itemID));
        skillView.ClearTreeAfterIndex(index);
    }

    void OnClickSkillUpgrade()
    {
        // The data is set before the popup opens so it never shows the previous hero.
        SetUpSkillUpgradeView();
        upgradeView.OpenSkillUpgradePopUp();
    }

    void SetUpSkillUpgradeView()
    {
        HeroesInventory _heroInfo = userData.GetHeroInventory(currentHeroID);
        int charDataIndex = DataConfig.HASH_ID_HEORES[currentHeroID];        
        // The skill view gets level, star, skill levels and the hero's bonus skill list, the same
        // inputs SetHeroSkillState gets in ReloadStatus.
        skillUpgradeView.SetUpData(_heroInfo.level,_heroInfo.star, _heroInfo.levelSkill, DataController.Instance.shopdataController.listDataHeroes[charDataIndex].listBonousActiveSkills);
        skillUpgradeView.RefreshData();
    }

    void OnClickSkillUpgradeElement(int index, int price)
    {
        // Without enough coin for the price it offers a coin exchange and upgrades nothing.
        if (!userData.IsEnoughCoin(price))
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }
        userData.UpgradeSkillLevelHero(currentHeroID, index);
        isShowBonus = true;
        ReloadStatus();
        // Set up again after the reload so the open popup shows the new skill level.
        SetUpSkillUpgradeView();
    }
}
