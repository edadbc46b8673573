/*
 * Holds the game's shop data and the player profile behind one persistent Unity object, and turns
 * that data into costs, sprites and stat bonuses for the rest of the game. Awake registers the
 * first instance as the static Instance and hooks it to the static OnlevelUp delegate. It then
 * writes display names and texts into the shop lists by index, keeps the object across scene
 * loads, builds the id hash tables with a fresh ProfileUserController, and finally runs
 * Context.Init. Most lookups map an external id to a list index through a DataConfig hash table
 * before reading shopdataController or dataResource, so those tables must exist first. The stat
 * methods return only the extra amount on top of a hero's base stats, derived from level, skill
 * level, combo items or rarity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.Serialization;

public class DataController : MonoBehaviour
{
    /// <summary>
    /// Sprite source for every avatar, icon, border and fill lookup below; those lookups index its
    /// lists with the same positions as the shop lists.
    /// </summary>
    public DataResouce dataResource;
    public DataResourceInGame dataResourceIngame;
    /// <summary>
    /// Static game data (heroes, items, cards, quests, chapters, cost tables) that nearly every
    /// method here reads from.
    /// </summary>
    public ShopDataController shopdataController;
    /// <summary>
    /// Replaced in InitDataAsset by a new ProfileUserController built from shopdataController, so
    /// any value assigned in the inspector does not survive Awake.
    /// </summary>
    public ProfileUserController userController;
    /// <summary>
    /// Null until the first DataController runs Awake; later copies never replace it.
    /// </summary>
    public static DataController Instance => instance;

    public delegate void DelegateLevelUp(int level);

    /// <summary>
    /// Static multicast hook raised by LevelUp; the singleton adds BonusWhenLevelUp to it once,
    /// when it claims the instance slot.
    /// </summary>
    public static DelegateLevelUp OnlevelUp;

    public const int MAX_STAR = 4;

    [SerializeField] GameObject SpecialPack;

    [SerializeField] GlobalCanvasUpdater canvasUpdater;
    /// <summary>
    /// Backing field for Instance, shared by all DataController objects.
    /// </summary>
    static DataController instance;

    /// <summary>
    /// Prefab cloned by GetCounter on every call.
    /// </summary>
    public CounterRegen counterObject;
    /// <summary>
    /// Prefab cloned by GetBubble on every call.
    /// </summary>
    public ScoreBubble bubbleObject;
    /// <summary>
    /// Activated by IShowRate once no animation is pending.
    /// </summary>
    [SerializeField] GameObject popUpRate;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // Subscribed only on the path that sets instance, so the level-up bonus is granted
            // once per level even if a second DataController wakes up.
            OnlevelUp += BonusWhenLevelUp;
        }
        else if (instance != this)
        {
            // Removes a duplicate controller's object at the end of the frame, since Destroy is
            // deferred by Unity.
            Destroy(gameObject);
        }

        // The name and text tables below write into fixed positions, so each shop list must
        // already hold at least as many entries as the highest index used, or Awake throws before
        // InitDataAsset runs.
        shopdataController.listDataHeroes[0].nameItem = "弓箭手";
        shopdataController.listDataHeroes[1].nameItem = "幼龙";
        shopdataController.listDataHeroes[2].nameItem = "蝙蝠";
        shopdataController.listDataHeroes[3].nameItem = "大将";
        shopdataController.listDataHeroes[4].nameItem = "火枪手";
        shopdataController.listDataHeroes[5].nameItem = "火焰法师";
        shopdataController.listDataHeroes[6].nameItem = "战士";
        shopdataController.listDataHeroes[7].nameItem = "竞争骑士";
        shopdataController.listDataHeroes[8].nameItem = "食人魔";
        shopdataController.listDataHeroes[9].nameItem = "岩魔像";
        shopdataController.listDataHeroes[10].nameItem = "流氓";
        shopdataController.listDataHeroes[11].nameItem = "骷髅士兵";
        shopdataController.listDataHeroes[12].nameItem = "翼骑士";
        shopdataController.listDataHeroes[13].nameItem = "矛女";
        shopdataController.listDataHeroes[14].nameItem = "狼骑士";
        shopdataController.listDataHeroes[15].nameItem = "奇异法师";
        shopdataController.listDataHeroes[16].nameItem = "投弹手";
        shopdataController.listDataHeroes[17].nameItem = "钢铁克星";
        shopdataController.listDataHeroes[18].nameItem = "牛头人战士";
        shopdataController.listDataHeroes[19].nameItem = "蜘蛛";
        shopdataController.listDataHeroes[20].nameItem = "狂战士";
        shopdataController.listDataHeroes[21].nameItem = "冰霜之王";
        shopdataController.listDataHeroes[22].nameItem = "黑魔";
        shopdataController.listDataHeroes[23].nameItem = "毒蜘蛛";
        shopdataController.listDataHeroes[24].nameItem = "半人马投手";


        shopdataController.listDataItems[0].nameItem = "月石";
        shopdataController.listDataItems[1].nameItem = "琥珀";
        shopdataController.listDataItems[2].nameItem = "玉髓";
        shopdataController.listDataItems[3].nameItem = "钻石";
        shopdataController.listDataItems[4].nameItem = "哥布林眼镜";
        shopdataController.listDataItems[5].nameItem = "黄玉";
        shopdataController.listDataItems[6].nameItem = "紫水晶";
        shopdataController.listDataItems[7].nameItem = "翡翠";
        shopdataController.listDataItems[8].nameItem = "蓝宝石";
        shopdataController.listDataItems[9].nameItem = "金头带";
        shopdataController.listDataItems[10].nameItem = "眼镜蛇项链";
        shopdataController.listDataItems[11].nameItem = "火牛角";
        shopdataController.listDataItems[12].nameItem = "蛇刃";
        shopdataController.listDataItems[13].nameItem = "冰刀";
        shopdataController.listDataItems[14].nameItem = "黑方";
        shopdataController.listDataItems[15].nameItem = "暗影水晶";
        shopdataController.listDataItems[16].nameItem = "黑戒指";
        shopdataController.listDataItems[17].nameItem = "雪水";
        shopdataController.listDataItems[18].nameItem = "白羽";
        shopdataController.listDataItems[19].nameItem = "魔药";
        shopdataController.listDataItems[20].nameItem = "冰霜药剂";
        shopdataController.listDataItems[21].nameItem = "鱼油药水";
        shopdataController.listDataItems[22].nameItem = "光明药水";
        shopdataController.listDataItems[23].nameItem = "牛头人之舵";
        shopdataController.listDataItems[24].nameItem = "金印";
        shopdataController.listDataItems[25].nameItem = "风车印";
        shopdataController.listDataItems[26].nameItem = "欧德尔头骨";
        shopdataController.listDataItems[27].nameItem = "北海戒指";
        shopdataController.listDataItems[28].nameItem = "蓝海印";
        shopdataController.listDataItems[29].nameItem = "希望雕文";
        shopdataController.listDataItems[30].nameItem = "死亡雕文";
        shopdataController.listDataItems[31].nameItem = "火焰雕文";
        shopdataController.listDataItems[32].nameItem = "光明雕文";
        shopdataController.listDataItems[33].nameItem = "外域之石";
        shopdataController.listDataItems[34].nameItem = "兽人项链";
        shopdataController.listDataItems[35].nameItem = "天然立方体";
        shopdataController.listDataItems[36].nameItem = "雷立方";
        shopdataController.listDataItems[37].nameItem = "火立方";
        shopdataController.listDataItems[38].nameItem = "风立方";
        shopdataController.listDataItems[39].nameItem = "独身剑";
        shopdataController.listDataItems[40].nameItem = "活力药水";
        shopdataController.listDataItems[41].nameItem = "力量药水";
        shopdataController.listDataItems[42].nameItem = "女巫面具";
        shopdataController.listDataItems[43].nameItem = "维京头盔";
        shopdataController.listDataItems[44].nameItem = "辉煌项链";
        shopdataController.listDataItems[45].nameItem = "莲花石";
        shopdataController.listDataItems[46].nameItem = "鹰之歌";
        shopdataController.listDataItems[47].nameItem = "胜之歌";
        shopdataController.listDataItems[48].nameItem = "英勇之歌";
        shopdataController.listDataItems[49].nameItem = "凤凰羽毛";
        shopdataController.listDataItems[50].nameItem = "精准之歌";
        shopdataController.listDataItems[51].nameItem = "猩红猎手";
        shopdataController.listDataItems[52].nameItem = "光明之剑";
        shopdataController.listDataItems[53].nameItem = "女巫法杖";
        shopdataController.listDataItems[54].nameItem = "蛋白石";
        shopdataController.listDataItems[55].nameItem = "黑暗实体";
        shopdataController.listDataItems[56].nameItem = "光明实体";
        shopdataController.listDataItems[57].nameItem = "生命实体";
        shopdataController.listDataItems[58].nameItem = "波塞冬的武器碎片";
        shopdataController.listDataItems[59].nameItem = "玉";
        shopdataController.listDataItems[60].nameItem = "机器人饰品";
        shopdataController.listDataItems[61].nameItem = "龙雕像";
        shopdataController.listDataItems[62].nameItem = "绿色火焰尘";
        shopdataController.listDataItems[63].nameItem = "黑暗披风";
        shopdataController.listDataItems[64].nameItem = "精灵之帽";
        shopdataController.listDataItems[65].nameItem = "火焰灰烬戒指";
        shopdataController.listDataItems[66].nameItem = "角斗士头盔";
        shopdataController.listDataItems[67].nameItem = "暗板";
        shopdataController.listDataItems[68].nameItem = "知识之书";
        shopdataController.listDataItems[69].nameItem = "黑暗护手";
        shopdataController.listDataItems[70].nameItem = "黑暗之靴";
        shopdataController.listDataItems[71].nameItem = "暗法之墓";
        shopdataController.listDataItems[72].nameItem = "榕树石";
        shopdataController.listDataItems[73].nameItem = "黑暗之翼";
        shopdataController.listDataItems[74].nameItem = "海军上将之剑";
        shopdataController.listDataItems[75].nameItem = "熔岩枪";
        shopdataController.listDataItems[76].nameItem = "魔法枪";
        shopdataController.listDataItems[77].nameItem = "毒枪";

        shopdataController.listDataCards[0].nameItem = " 弓箭手碎片";
        shopdataController.listDataCards[1].nameItem = "幼龙碎片";
        shopdataController.listDataCards[2].nameItem = "蝙蝠怪碎片";
        shopdataController.listDataCards[3].nameItem = "冠军碎片";
        shopdataController.listDataCards[4].nameItem = "火枪手碎片";
        shopdataController.listDataCards[5].nameItem = "火法师碎片";
        shopdataController.listDataCards[6].nameItem = "战士碎片";
        shopdataController.listDataCards[7].nameItem = "骑士碎片";
        shopdataController.listDataCards[8].nameItem = "奥格碎片";
        shopdataController.listDataCards[9].nameItem = "岩魔碎片";
        shopdataController.listDataCards[10].nameItem = "流氓碎片";
        shopdataController.listDataCards[11].nameItem = "骷髅兵碎片";
        shopdataController.listDataCards[12].nameItem = "翼族法师碎片";
        shopdataController.listDataCards[13].nameItem = "矛女碎片";
        shopdataController.listDataCards[14].nameItem = "狼骑士碎片";
        shopdataController.listDataCards[15].nameItem = "奇异法师碎片";
        shopdataController.listDataCards[16].nameItem = "投弹手碎片";
        shopdataController.listDataCards[17].nameItem = "迷你雷神碎片";
        shopdataController.listDataCards[18].nameItem = "金牛座勇士碎片";
        shopdataController.listDataCards[19].nameItem = "蜘蛛碎片";
        shopdataController.listDataCards[20].nameItem = "狂战士碎片";
        shopdataController.listDataCards[21].nameItem = "冰霜之王碎片";
        shopdataController.listDataCards[22].nameItem = "黑魔碎片";
        shopdataController.listDataCards[23].nameItem = "毒蜘蛛碎片";
        shopdataController.listDataCards[24].nameItem = "半人马射手碎片";
        shopdataController.listDailyQuestDatas[0].missionDescription = "通关任意级别战役";
        shopdataController.listDailyQuestDatas[1].missionDescription = "通关一场精英级战役";
        shopdataController.listDailyQuestDatas[2].missionDescription = "打开金币宝箱";
        shopdataController.listDailyQuestDatas[3].missionDescription = "打开神秘宝箱";
        shopdataController.listDailyQuestDatas[4].missionDescription = "购买月活动礼包";
        shopdataController.listDailyQuestDatas[5].missionDescription = "购买永久礼包";
        shopdataController.listDailyQuestDatas[6].missionDescription = "升级部队三次";
        shopdataController.listDailyQuestDatas[7].missionDescription = "升级一次基地";
        shopdataController.listDailyQuestDatas[8].missionDescription = "兑换一次体力";
        shopdataController.listDailyQuestDatas[9].missionDescription = "完成一个每日任务";
        shopdataController.listDailyQuestDatas[10].missionDescription = "完成5个每日任务";
        shopdataController.listDailyQuestDatas[11].missionDescription = "完成10个每日任务";
        shopdataController.listDailyQuestDatas[12].missionDescription = "观看15次广告";

        shopdataController.listProcessQuestDataManager[0].description = "通关普通级别";
        shopdataController.listProcessQuestDataManager[1].description = "通关精英级别";
        shopdataController.listProcessQuestDataManager[2].description = "部队总数量";
        shopdataController.listProcessQuestDataManager[3].description = "玩家等级";
        shopdataController.listProcessQuestDataManager[4].description = "升级建筑的次数";
        shopdataController.listProcessQuestDataManager[5].description = "拥有的普通装备数量";
        shopdataController.listProcessQuestDataManager[6].description = "拥有的标准装备数量";
        shopdataController.listProcessQuestDataManager[7].description = "拥有的罕见装备数量";
        shopdataController.listProcessQuestDataManager[8].description = "拥有的史诗装备数量";
        shopdataController.listProcessQuestDataManager[9].description = "拥有的传奇装备数量";

        shopdataController.listChapterCampaign[0].nameChapter = "新黎明";
        shopdataController.listChapterCampaign[1].nameChapter = "征战";
        shopdataController.listChapterCampaign[2].nameChapter = "战场";
        shopdataController.listChapterCampaign[3].nameChapter = "魔像入侵";
        shopdataController.listChapterCampaign[4].nameChapter = "奥格之战";
        shopdataController.listChapterCampaign[5].nameChapter = "魔像入侵";
        shopdataController.listChapterCampaign[6].nameChapter = "冰霜之王";
        shopdataController.listChapterCampaign[7].nameChapter = "冰霜之王";
        shopdataController.listChapterCampaign[7].nameChapter = "冰霜之王";
        shopdataController.listChapterCampaign[0].story.stringStory = "我们赖以生存的世界叫常青树";
        shopdataController.listChapterCampaign[1].story.stringStory = "千年之后我们和平共处";
        shopdataController.listChapterCampaign[2].story.stringStory = "一天,有传闻说暗水晶";
        shopdataController.listChapterCampaign[3].story.stringStory = "现在，这些人类战士，精灵法师，矮人猎人，地精工程师以及他们奇怪的机器……正在结盟";
        shopdataController.listChapterCampaign[4].story.stringStory = "拿起石头";
        shopdataController.listChapterCampaign[5].story.stringStory = "人类，兽人，妖精，矮人，精灵的世界...一千年后，我们有了和平";
        shopdataController.listChapterCampaign[6].story.stringStory = "人类，兽人，妖精，矮人，精灵的世界...一千年后，我们有了和平";
        shopdataController.listChapterCampaign[7].story.stringStory = "人类，兽人，妖精，矮人，精灵的世界...一千年后，我们有了和平";
        shopdataController.listChapterCampaign[8].story.stringStory = "人类，兽人，妖精，矮人，精灵的世界...一千年后，我们有了和平";
        // Keeps the controller and the data it holds alive across scene loads.
        DontDestroyOnLoad(gameObject);
        // Must run after the name assignments so the profile is built from the final shop data,
        // and before anything calls a lookup that relies on the DataConfig hash tables.
        InitDataAsset();
        Context.Init();
    }

    /// <summary>
    /// Reads the skill upgrade cost table by zero-based index with no bounds check.
    /// </summary>
    public int GetBaseCoinCostToUpgradeSkill(int index)
    {
        return shopdataController.heroesSkillUpCost.exchangeBoard[index];
    }
    /// <summary>
    /// levelRarity is one-based: a rarity of 1 reads exchangeBoard[0], and 0 would index -1 and
    /// throw.
    /// </summary>
    public int GetFusionCost(int levelRarity)
    {
        return shopdataController.fusionCost.exchangeBoard[levelRarity - 1];
    }
    /// <summary>
    /// Builds the id-to-index hash tables first, because the ProfileUserController constructor
    /// receives the same shop data and the lookups in this class depend on those tables.
    /// </summary>
    void InitDataAsset()
    {
        DataConfig.BuildHash(shopdataController);
        userController = new ProfileUserController(shopdataController);
    }

    #region LEVEL_UP
    /// <summary>
    /// Shows the rating popup only while the player has not rated five stars and
    /// RatePopUp.GetAmountRate() is still below 2.
    /// </summary>
    public void ShowPopupRate()
    {
        if (RatePopUp.IsRatedFiveStar()) return;
        if (RatePopUp.GetAmountRate() >= 2) return;
        StartCoroutine(IShowRate());

    }
    /// <summary>
    /// Coroutine on this object: if an animation is flagged as pending it polls each frame until
    /// the flag clears, then activates the popup; it stops if this object is disabled or destroyed
    /// first.
    /// </summary>
    IEnumerator IShowRate()
    {
        if (GameMannager.isWillShowAnim) yield return new WaitUntil(() => GameMannager.isWillShowAnim == false);
        popUpRate.SetActive(true);
    }

    public void ShowSpeciallOffer()
    {
        SpecialPack.SetActive(true);
    }
    /// <summary>
    /// Linear cost curve per target level, truncated to int: with baseCoinPowerUp 100, lvlTo 2
    /// costs 100, lvlTo 5 costs 100 + 0.6 * 3 * 100 = 280, and lvlTo 1 gives 40.
    /// </summary>
    public int GetCoinToPowerUpCharacter(int idCharacter, int lvlTo)
    {



        // Converts the external hero id into the list position used by listDataHeroes.
        int id = DataConfig.HASH_ID_HEORES[idCharacter];
        ShopDataCharacter heroes = shopdataController.listDataHeroes[id];
        int nextCost = (int)(heroes.baseCoinPowerUp + 0.6f * (lvlTo - 2) * heroes.baseCoinPowerUp);

        return nextCost;
    }

    /// <summary>
    /// Static entry point that raises OnlevelUp; the null check makes it a no-op when nobody is
    /// subscribed.
    /// </summary>
    public static void LevelUp(int level)
    {
        if (OnlevelUp != null)
        {
            OnlevelUp(level);
        }
    }
    /// <summary>
    /// Grants the rewards of listLevelUpReward[level - 1], so level is one-based and level 1 reads
    /// the first entry. Base items are added first, then each listed character gives 30 card pieces
    /// if already unlocked, or is unlocked at its card's starting rarity. A new character also goes
    /// into the first NONE slot of the current deck.
    /// </summary>
    void BonusWhenLevelUp(int level)
    {
        int idHeroes = 0;
        // Deck and group are read once before the loop, so every character in this reward goes
        // into the same deck and group.
        var currentDeck = userController.GetCurrentHeroDeck();
        int currentGroup = userController.CurrentGroup;
        LevelUpRewardData dataUpReward = shopdataController.listLevelUpReward[level - 1];
        for (int i = 0; i < dataUpReward.listBaseData.Count; i++)
        {
            BaseItemReward baseItemReward = dataUpReward.listBaseData[i];
            userController.AddQuantityItem((int)baseItemReward.id, baseItemReward.quantity);
        }

        for (int i = 0; i < dataUpReward.listIdCharacter.Count; i++)
        {
            idHeroes = (int)dataUpReward.listIdCharacter[i];
            if (userController.IsThisHeroUnlocked(idHeroes))
            {
                // Duplicate hero rewards become 30 pieces of that hero's card.
                int idCard = IdHeroToIdCard(idHeroes);
                userController.AddQuantityItem(idCard, 30);
            }
            else
            {
                // Any exception while unlocking (for example an id missing from the hash table) is
                // caught and logged, and the loop goes on with the deck step for that id.
                try
                {
                    // Indexes listDataCards with the hero hash, so the card list is read as
                    // sharing the hero list's order.
                    Rarity rarity = shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[idHeroes]].theStartRarity;
                    userController.AddNewTroopRarity(rarity, true);
                    userController.AddNewHero(new HeroesInventory(idHeroes, (int)rarity));
                }
                catch
                {
                    FunctionHelper.ShowDebug(idHeroes, "Thieu gi");
                }
            }

            // Only a character not already in the crew is placed, into the first empty (NONE)
            // slot; if no slot is empty the deck is left unchanged.
            if (!currentDeck.IsCrewContainThis((IDHeroes)idHeroes))
            {
                for (int j = 0; j < currentDeck.crew.Length; j++)
                {
                    if (currentDeck.crew[j] == IDHeroes.NONE)
                    {
                        currentDeck.crew[j] = (IDHeroes)idHeroes;
                        // Mirrors the slot change into FakeServerData for the same group and slot
                        // index.
                        FakeServerData.SetGroupHeroElement(currentGroup, j, idHeroes);
                        // Stops after the first empty slot so one character fills one slot.
                        break;
                    }
                }
            }
        }
        // Rewards are granted even on the first play; only the level-up screen is skipped then.
        if (PlayerPrefManager.IsFirstTimePlay()) return;
        LevelUpShow.instance.ShowLevelUp(level);
    }

    /// <summary>
    /// Tower upgrade cost grows by 1500 per level above 2: levelTo 2 costs 1000, levelTo 4 costs
    /// 4000, levelTo 1 gives -500.
    /// </summary>
    public static int GetCoinToPowerUpTowerData(int levelTo)
    {
        return 1000 + 1500 * (levelTo - 2);
    }
    #endregion

    #region Pop_up
    /// <summary>
    /// Points the global canvas at the given camera, falling back to Camera.main when none is
    /// passed.
    /// </summary>
    public void UpdateCanvas(Camera cam = null)
    {
        if (cam != null)
        {
            canvasUpdater.UpdateCameraCanvas(cam);
            return;
        }
        canvasUpdater.UpdateCameraCanvas(Camera.main);
    }
    #endregion
    /// <summary>
    /// Maps a hero id to its card's id through the hero hash, relying on listDataCards sharing
    /// listDataHeroes' order.
    /// </summary>
    public int IdHeroToIdCard(int idHero)
    {
        int id = DataConfig.HASH_ID_HEORES[idHero];
        return shopdataController.listDataCards[id].id;
    }

    /// <summary>
    /// Returns a new clone of the counter prefab each call; the caller owns and must destroy it.
    /// </summary>
    public CounterRegen GetCounter()
    {
        return Instantiate(counterObject);
    }

    public ScoreBubble GetBubble()
    {
        return Instantiate(bubbleObject);
    }
    /// <summary>
    /// level is one-based with 0 meaning no rarity: level 0 returns null and level 3 reads
    /// listOutterRarity[2].
    /// </summary>
    public Sprite GetSpriteCardRarityLevel(int level)
    {
        if (level == 0) return null;
        return dataResource.listOutterRarity[level - 1];
    }

    /// <summary>
    /// Same one-based rule as GetSpriteCardRarityLevel, against the mini border list.
    /// </summary>
    public Sprite GetSpriteCardRarityMiniOutterLevel(int level)
    {
        if (level == 0) return null;
        return dataResource.listMiniOutterRarity[level - 1];
    }

    /// <summary>
    /// Classifies an id by linear search in a fixed order: base data, then cards, then equipment,
    /// then daily quests. The first list holding the id wins, so an id present in two lists gets
    /// the earlier type. Any id found in none of them, including an unknown one, is reported as
    /// PROCESS_QUEST.
    /// </summary>
    public DataItemType GetTypeItem(int id)
    {
        List<ShopDataBaseData> baseDatas = shopdataController.listBaseData;
        for (int i = 0; i < baseDatas.Count; i++)
        {
            if (baseDatas[i].id == id) return DataItemType.BASE_USER_DATA;
        }
        List<ShopDataCard> cards = shopdataController.listDataCards;
        for (int i = 0; i < cards.Count; i++)
        {
            if (cards[i].id == id) return DataItemType.CARD_PIECE;
        }

        List<ShopDataItem> items = shopdataController.listDataItems;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].id == id) return DataItemType.EQUIPMENT;
        }

        List<ShopDailyQuest> shopDailyQ = shopdataController.listShopDailyQuest;
        for (int i = 0; i < shopDailyQ.Count; i++)
        {
            if (shopDailyQ[i].id == id) return DataItemType.DAILY_QUEST;
        }

        return DataItemType.PROCESS_QUEST;
    }

    #region Hàm lấy tài nguyen
    /// <summary>
    /// The NONE id returns the empty card sprite before the hash lookup, which would have no entry
    /// for it.
    /// </summary>
    public Sprite GetAvatarHeroesByIDHeroes(int heroID)
    {
        if (heroID == (int)IDHeroes.NONE)
        {
            return dataResource.emptyCard;
        }
        int id = DataConfig.HASH_ID_HEORES[heroID];
        return dataResource.listIconHeroes[id];
    }

    public string GetNameHeroesByIDHeroes(int heroID)
    {
        int id = DataConfig.HASH_ID_HEORES[heroID];
        return shopdataController.listDataHeroes[id].nameItem;
    }

    public Sprite GetItemAvatar(int idItem)
    {
        int id = DataConfig.HASH_ID_ITEMS[idItem];
        return dataResource.listIconItem[id];
    }

    public Sprite GetBaseItemAvatar(int idBaseItem)
    {
        int id = DataConfig.HASH_ID_BASE_DATA[idBaseItem];
        return dataResource.listSpriteBaseData[id];
    }

    /// <summary>
    /// Card ids are hashed with HASH_ID_CARDS but index the hero icon list, so icons are read in
    /// card order.
    /// </summary>
    public Sprite GetAvatarHeroesByIDCards(int CardID)
    {
        int id = DataConfig.HASH_ID_CARDS[CardID];
        return dataResource.listIconHeroes[id];
    }

    public Sprite GetFillCardUpgradeImage(bool isAllowUpgrade)
    {
        if (isAllowUpgrade)
        {
            return dataResource.fillFull;
        }
        return dataResource.fillProcessing;
    }

    /// <summary>
    /// Any type other than EQUIPMENT is treated as a card; cards use their starting rarity and
    /// equipment its fixed rarity, both passed as int to the border lookup.
    /// </summary>
    public Sprite GetBoarderItemOrCard(int idItem, DataItemType cardOrEquip)
    {
        int id;
        if (cardOrEquip == DataItemType.EQUIPMENT)
        {
            id = DataConfig.HASH_ID_ITEMS[idItem];
            ShopDataItem item = shopdataController.listDataItems[id];
            return dataResource.GetBorderRarity((int)item.theRarity);
        }
        else
        {
            id = DataConfig.HASH_ID_CARDS[idItem];
            ShopDataCard card = shopdataController.listDataCards[id];
            return dataResource.GetBorderRarity((int)card.theStartRarity);
        }
    }

    /// <summary>
    /// Same branching as GetBoarderItemOrCard, but reads the new-style border set.
    /// </summary>
    public Sprite GetNewBoarderItemOrCard(int idItem, DataItemType cardOrEquip)
    {
        int id;
        if (cardOrEquip == DataItemType.EQUIPMENT)
        {
            id = DataConfig.HASH_ID_ITEMS[idItem];
            ShopDataItem item = shopdataController.listDataItems[id];
            return dataResource.GetNewBorderRarity((int)item.theRarity);
        }
        else
        {
            id = DataConfig.HASH_ID_CARDS[idItem];
            ShopDataCard card = shopdataController.listDataCards[id];
            return dataResource.GetNewBorderRarity((int)card.theStartRarity);
        }
    }

    /// <summary>
    /// Total pieces needed to obtain a unit, summed over every evolution step below its starting
    /// rarity: a starting rarity with value 2 returns GetRequirePiece(0) + GetRequirePiece(1), and
    /// value 0 returns 0.
    /// </summary>
    public int GetNumberCardToGetUnit(int id)
    {
        int totalPieces = 0;
        // id is a hero id, hashed with the hero table but used to index the card list.
        Rarity rarity = shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[id]].theStartRarity;
        int level = (int)rarity;
        for (int i = 0; i < level; i++)
        {
            totalPieces += this.shopdataController.evolutionBoard.GetRequirePiece(i);
        }
        return totalPieces;
    }

    /// <summary>
    /// Counts cleared normal levels, then subtracts chapter sizes in order and counts the chapters
    /// fully covered. With 5 cleared levels and chapters of 3 and 4 levels it returns 1. With none
    /// cleared it returns 0, and once every chapter is covered it returns the chapter count.
    /// </summary>
    public int GetCurrentChapter()
    {
        int level = 0;
        int numberLevelNormal = 0;
        foreach (var item in userController.dicLevelsCampaign.Keys)
        {
            // A key counts when it contains the NORMAL enum name anywhere as a substring.
            if (item.Contains(LevelDifficult.NORMAL.ToString()))
            {
                numberLevelNormal += 1;
            }
        }
        for (int i = 0; i < shopdataController.listChapterCampaign.Count; i++)
        {
            numberLevelNormal -= shopdataController.listChapterCampaign[i].listLevelsCampaign.Count;

            // A negative remainder means this chapter is not finished, so it is not counted.
            if (numberLevelNormal < 0) break;

            level++;
        }
        return level;
    }

    public ShopDataCharacter GetShopDataHeroes(int id)
    {
        int newID = DataConfig.HASH_ID_HEORES[id];
        return shopdataController.listDataHeroes[newID];
    }
    #endregion
    /// <summary>
    /// Editor-only context menu action on the component that wipes every PlayerPrefs key.
    /// </summary>
    [ContextMenu("ClearData")]
    void ClearData()
    {
        PlayerPrefs.DeleteAll();
    }

    #region CALCULATOR SKILL LEVEL
    /// <summary>
    /// Sums a per-level growth from level 2 up to level, starting at 0. Each level adds 1/(20 +
    /// 2*tens), and multiples of ten add double and count as the previous band. Level 3 gives 0.05
    /// + 0.05 = 0.1, level 10 gives 8 * 0.05 + 2/20 = 0.5, and level 11 adds 1/22 for about 0.545.
    /// Levels 1 and below give 0.
    /// </summary>
    float GetRateBonousLevel(int level)
    {
        float sum = 0;
        float baseReconRate = 20;
        for (int i = 2; i <= level; i++)
        {
            int units = i % 10;
            int tens = i / 10;
            // A multiple of ten is moved back one band, so level 10 uses divisor 20 and level 20
            // uses 22.
            if (units == 0)
            {
                tens--;
                if (tens < 0)
                {
                    tens = 0;
                }
            }
            float bonusTen = tens * 2;
            if (units == 0)
            {
                sum += 2 / (baseReconRate + bonusTen);
            }
            else
            {
                sum += 1 / (baseReconRate + bonusTen);
            }
        }
        return sum;
    }

    /// <summary>
    /// Returns only the level-based extra hp and three damages, base stat times the level rate;
    /// with health 500 at level 3 it adds 50 hp. Also logs the level and rate.
    /// </summary>
    public AttributeCharacterShow GetBonusLevel(int idCharacter, int level)
    {
        AttributeCharacterShow extraAttribute = new AttributeCharacterShow();
        int id = DataConfig.HASH_ID_HEORES[idCharacter];
        ShopDataCharacter heroes = shopdataController.listDataHeroes[id];
        float bonusRate = GetRateBonousLevel(level);
        FunctionHelper.ShowDebugColor(level, "level Current");
        FunctionHelper.ShowDebugColor(bonusRate, "bonus rate");
        extraAttribute.hp = heroes.health * bonusRate;
        extraAttribute.s1Dame = heroes.damageAttackShort * bonusRate;
        extraAttribute.s2Dame = heroes.damageAttackLong * bonusRate;
        extraAttribute.s3dame = heroes.damageAttackSpecial * bonusRate;
        return extraAttribute;
    }
    #endregion

    #region CALCUTING SKILL Active
    /// <summary>
    /// With isAllStar, sums the bonuses of the first star active skills, each scaled by its own
    /// entry in level, so level needs at least star entries. Otherwise it applies only skill star -
    /// 1, and star 0 returns an empty result. Example: a 10 percent HP skill at skill level 3
    /// becomes 11 percent, so health 500 adds 55.
    /// </summary>
    public AttributeCharacterShow GetBonusActiveSkills(int idHeroes, int star, int[] level, bool isAllStar = true)
    {
        AttributeCharacterShow extraAttribute = new AttributeCharacterShow();
        int id = DataConfig.HASH_ID_HEORES[idHeroes];
        ShopDataCharacter heroes = shopdataController.listDataHeroes[id];
        if (isAllStar)
        {
            for (int i = 0; i < star; i++)
            {
                // Works on a fresh ParameterActiveSkill whose fields are reassigned, so scaling
                // never changes the entries in listBonousActiveSkills.
                ParameterActiveSkill parameterActiveSkill = new ParameterActiveSkill();
                parameterActiveSkill.parameter = heroes.listBonousActiveSkills[i].parameter;
                parameterActiveSkill.idPassive = heroes.listBonousActiveSkills[i].idPassive;
                parameterActiveSkill.parameter *= GetRateBonusLevelSkill(level[i]);
                AddBonusActiveSkill(heroes, parameterActiveSkill, extraAttribute);
            }
            return extraAttribute;
        }
        if (star == 0) return extraAttribute;

        ParameterActiveSkill parameterActiveSkillFinal = new ParameterActiveSkill();
        parameterActiveSkillFinal.parameter = heroes.listBonousActiveSkills[star - 1].parameter;
        parameterActiveSkillFinal.idPassive = heroes.listBonousActiveSkills[star - 1].idPassive;
        parameterActiveSkillFinal.parameter *= GetRateBonusLevelSkill(level[star - 1]);
        AddBonusActiveSkill(heroes, parameterActiveSkillFinal, extraAttribute);
        return extraAttribute;
    }

    /// <summary>
    /// parameter is a percent of the hero's base stat. STRENG and STRENG_AURA both raise all three
    /// damages, the single-slot kinds raise one, and any other idPassive adds nothing. Results
    /// accumulate into bonusAttribute, so several skills stack additively.
    /// </summary>
    void AddBonusActiveSkill(ShopDataCharacter dataCharacter, ParameterActiveSkill parameterActiveSkill, AttributeCharacterShow bonusAttribute)
    {
        if (parameterActiveSkill.idPassive == IndexParameterComboItem.HP)
        {
            bonusAttribute.hp += dataCharacter.health * (parameterActiveSkill.parameter / 100);
        }
        else if (parameterActiveSkill.idPassive == IndexParameterComboItem.STRENG)
        {
            bonusAttribute.s1Dame += dataCharacter.damageAttackShort * (parameterActiveSkill.parameter / 100);
            bonusAttribute.s2Dame += dataCharacter.damageAttackLong * (parameterActiveSkill.parameter / 100);
            bonusAttribute.s3dame += dataCharacter.damageAttackSpecial * (parameterActiveSkill.parameter / 100);
        }
        else if (parameterActiveSkill.idPassive == IndexParameterComboItem.SPEED_MOVE)
        {
            bonusAttribute.speed += dataCharacter.moveSpeed * (parameterActiveSkill.parameter / 100);
        }
        else if (parameterActiveSkill.idPassive == IndexParameterComboItem.RANGER)
        {
            bonusAttribute.s1Ranger += dataCharacter.rangeDetectAttackShort * (parameterActiveSkill.parameter / 100);
            bonusAttribute.s2ranger += dataCharacter.rangeDetectAttackLong * (parameterActiveSkill.parameter / 100);
            bonusAttribute.s3Ranger += dataCharacter.rangeDetectAttackSpecial * (parameterActiveSkill.parameter / 100);
        }
        else if (parameterActiveSkill.idPassive == IndexParameterComboItem.S1_DAMAGE)
        {
            bonusAttribute.s1Dame += dataCharacter.damageAttackShort * (parameterActiveSkill.parameter / 100);
        }
        else if (parameterActiveSkill.idPassive == IndexParameterComboItem.S2_DAMAGE)
        {
            bonusAttribute.s2Dame += dataCharacter.damageAttackLong * (parameterActiveSkill.parameter / 100);
        }
        else if (parameterActiveSkill.idPassive == IndexParameterComboItem.SS_DAMAGE)
        {
            bonusAttribute.s3dame += dataCharacter.damageAttackSpecial * (parameterActiveSkill.parameter / 100);
        }
        else if (parameterActiveSkill.idPassive == IndexParameterComboItem.STRENG_AURA)
        {
            bonusAttribute.s1Dame += dataCharacter.damageAttackShort * (parameterActiveSkill.parameter / 100);
            bonusAttribute.s2Dame += dataCharacter.damageAttackLong * (parameterActiveSkill.parameter / 100);
            bonusAttribute.s3dame += dataCharacter.damageAttackSpecial * (parameterActiveSkill.parameter / 100);
        }
    }

    /// <summary>
    /// Same sum as GetRateBonousLevel but starting at 1, so it is a multiplier: skill level 1 gives
    /// 1, level 3 gives 1.1, and level 10 gives 1.5.
    /// </summary>
    public float GetRateBonusLevelSkill(int level)
    {
        float sum = 1;
        float baseReconRate = 20;
        for (int i = 2; i <= level; i++)
        {
            int units = i % 10;
            int tens = i / 10;
            if (units == 0)
            {
                tens--;
                if (tens < 0)
                {
                    tens = 0;
                }
            }
            float bonusTen = tens * 2;
            if (units == 0)
            {
                sum += 2 / (baseReconRate + bonusTen);
            }
            else
            {
                sum += 1 / (baseReconRate + bonusTen);
            }
        }
        return sum;
    }
    #endregion
    #region CALCULATE ITEM EQUIP BONUS

    /// <summary>
    /// Adds the attributes of every item in each completed combo below star. When comboState is
    /// given, it also adds the items marked true in the combo at index star, the one still in
    /// progress. This needs star + 1 combos and itemsState no longer than that combo's item list.
    /// </summary>
    public AttributeCharacterShow GetBonusItems(int idHeroes, int star, ComboSkillState comboState = null)
    {
        int id = DataConfig.HASH_ID_HEORES[idHeroes];
        int countIndexAttribute = shopdataController.listDataItems[0].listAttribute.Length;
        AttributeCharacterShow bonusAttribute = new AttributeCharacterShow();
        for (int i = 0; i < star; i++)
        {
            ShopdataComboItem myComboItem = shopdataController.listDataHeroes[id].listComboItem[i];
            for (int j = 0; j < myComboItem.listItem.Length; j++)
            {
                int idItem = (int)myComboItem.listItem[j];
                float[] attributeExtra = GetBonusAttributeItem(idItem);
                AddAttributeItems(bonusAttribute, attributeExtra);
            }
        }
        if (comboState != null)
        {
            // itemsState is read position by position against listItem, so flag i refers to the
            // item at listItem[i].
            ShopdataComboItem myComboItem = shopdataController.listDataHeroes[id].listComboItem[star];
            for (int i = 0; i < comboState.itemsState.Count; i++)
            {
                if (comboState.itemsState[i])
                {
                    int idItem = (int)myComboItem.listItem[i];
                    float[] attributeExtra = GetBonusAttributeItem(idItem);
                    AddAttributeItems(bonusAttribute, attributeExtra);
                }
            }
        }
        return bonusAttribute;

    }

    /// <summary>
    /// Returns the item's own attribute array rather than a copy, since arrays are references;
    /// callers here only read it.
    /// </summary>
    public float[] GetBonusAttributeItem(int idItem)
    {
        int id = DataConfig.HASH_ID_ITEMS[idItem];
        return shopdataController.listDataItems[id].listAttribute;
    }

    /// <summary>
    /// Indexes the attribute array by IndexParameterComboItem values cast to int, so every item's
    /// listAttribute must be long enough for the largest of these indices.
    /// </summary>
    void AddAttributeItems(AttributeCharacterShow bonusAttribute, float[] attributeExtra)
    {
        bonusAttribute.countDownSpawn += attributeExtra[(int)IndexParameterComboItem.CountDownSpawn];
        bonusAttribute.countDownUtil += attributeExtra[(int)IndexParameterComboItem.CountDownUtil];
        bonusAttribute.hp += attributeExtra[(int)IndexParameterComboItem.HP];
        bonusAttribute.s1Dame += attributeExtra[(int)IndexParameterComboItem.S1_DAMAGE];
        bonusAttribute.s1Ranger += attributeExtra[(int)IndexParameterComboItem.S1_RANGER];
        bonusAttribute.s2Dame += attributeExtra[(int)IndexParameterComboItem.S2_DAMAGE];
        bonusAttribute.s2ranger += attributeExtra[(int)IndexParameterComboItem.S2_RANGER];
        bonusAttribute.s3dame += attributeExtra[(int)IndexParameterComboItem.S3_DAMAGE];
        bonusAttribute.s3Ranger += attributeExtra[(int)IndexParameterComboItem.S3_RANGER];
        bonusAttribute.speed += attributeExtra[(int)IndexParameterComboItem.SPEED_MOVE];
    }
    #endregion
    #region CALCUTING Rarity

    /// <summary>
    /// Compound 10 percent per rarity level, minus the base: level 0 gives 0, 1 gives 0.1, 2 gives
    /// 0.21 and 3 about 0.331.
    /// </summary>
    public float GetRateBonusRariry(int levelRarity)
    {
        return Mathf.Pow(1.1f, levelRarity) - 1;
    }

    /// <summary>
    /// Extra hp and damages from rarity only, base stat times GetRateBonusRariry(level); with
    /// health 500 at rarity 2 it adds 105.
    /// </summary>
    public AttributeCharacterShow GetBonusRarity(int idCharacter, int level)
    {
        AttributeCharacterShow extraAttribute = new AttributeCharacterShow();
        int id = DataConfig.HASH_ID_HEORES[idCharacter];
        ShopDataCharacter heroes = shopdataController.listDataHeroes[id];
        float bonusRate = GetRateBonusRariry(level);
        extraAttribute.hp = heroes.health * bonusRate;
        extraAttribute.s1Dame = heroes.damageAttackShort * bonusRate;
        extraAttribute.s2Dame = heroes.damageAttackLong * bonusRate;
        extraAttribute.s3dame = heroes.damageAttackSpecial * bonusRate;
        return extraAttribute;
    }

    #endregion
}
