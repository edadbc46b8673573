using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's data, found through DataController.shopdataController. listDataHeroes and
/// listDataCards are in the same hero order; DataConfig.BuildHash maps ids to positions.
/// </summary>
[CreateAssetMenu(menuName = "ScriptableObject/ShopData", fileName = "ShopData.asset")]
public class ShopDataController : ScriptableObject
{
    [Header("Heroes, cards, items")]
    public List<ShopDataCharacter> listDataHeroes = new List<ShopDataCharacter>();
    public List<ShopDataCard> listDataCards = new List<ShopDataCard>();
    public List<ShopDataItem> listDataItems = new List<ShopDataItem>();
    public List<ShopDataBaseData> listBaseData = new List<ShopDataBaseData>();
    public List<ShopTowerUpgrade> listTowerUpgrade = new List<ShopTowerUpgrade>();

    /// <summary>Counters reset every day.</summary>
    [Header("Quests")]
    public List<ShopDailyQuest> listShopDailyQuest = new List<ShopDailyQuest>();
    public DailyQuestData[] listDailyQuestDatas = new DailyQuestData[0];
    public List<ProcessQuestDataManager> listProcessQuestDataManager = new List<ProcessQuestDataManager>();

    [Header("Campaign")]
    public List<ChapterCampaign> listChapterCampaign = new List<ChapterCampaign>();
    /// <summary>Rewards of reaching level n, at n - 1.</summary>
    public List<LevelUpRewardData> listLevelUpReward = new List<LevelUpRewardData>();

    /// <summary>By typeOfChest.</summary>
    [Header("Shops and rewards")]
    public List<ChestData> listDataChest = new List<ChestData>();
    /// <summary>Daily login rewards; the day wraps around.</summary>
    public DailyDataElement[] listDaily = new DailyDataElement[0];
    /// <summary>Rewards of the first week.</summary>
    public DailyDataElement[] listBeginLogin = new DailyDataElement[0];
    public SpecialOfferData[] listSpecialsData = new SpecialOfferData[0];
    public List<StarterPackData> listDataStarterPack = new List<StarterPackData>();

    /// <summary>Coins per skill upgrade, by skill index.</summary>
    [Header("Costs")]
    public ExchangeBoard heroesSkillUpCost = new ExchangeBoard();
    /// <summary>Coins per fusion, by rarity - 1.</summary>
    public ExchangeBoard fusionCost = new ExchangeBoard();
    /// <summary>Exchange tables: [2] gems per VIP level, [3] exp per player level.</summary>
    public List<ExchangeBoard> listDataExchange = new List<ExchangeBoard>();
    public EvolutionBoard evolutionBoard = new EvolutionBoard();

    /// <summary>
    /// The chapter holding the level, or null when no chapter has it.
    /// </summary>
    public ChapterCampaign GetChapterByIdLvl(int levelId)
    {
        for (int i = 0; i < listChapterCampaign.Count; i++)
        {
            if (listChapterCampaign[i].IsContainThisLvl(levelId))
            {
                return listChapterCampaign[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Every level and difficulty whose reward holds the item, as (chapter, level) positions, in
    /// campaign order, normal before elite.
    /// </summary>
    public List<LevelElementData> GetListLevelStore(int itemId)
    {
        List<LevelElementData> result = new List<LevelElementData>();
        for (int x = 0; x < listChapterCampaign.Count; x++)
        {
            List<LevelCampaign> levels = listChapterCampaign[x].listLevelsCampaign;
            for (int y = 0; y < levels.Count; y++)
            {
                LevelCampaign level = levels[y];
                if (level.rewardNormal != null && level.rewardNormal.IsHasItem(itemId))
                {
                    result.Add(new LevelElementData(new Int2(x, y), LevelDifficult.NORMAL));
                }
                if (level.rewardElite != null && level.rewardElite.IsHasItem(itemId))
                {
                    result.Add(new LevelElementData(new Int2(x, y), LevelDifficult.ELITE));
                }
            }
        }
        return result;
    }
}
