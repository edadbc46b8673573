/*
 * Daily quest asset holding a goal, a description and rewards; progress is read from the player's
 * item count for dailyQuestType, and the claimed flag is kept per id by GameMannager.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/DailyQuest", fileName = "DailyQuest_1.asset")]
public class DailyQuestData : ScriptableObject
{
    public int id;
    public DailyQuestTypeId dailyQuestType;
    public int amountGoal;
    public string missionDescription;
    public bool IsOnlyOneRandomInList;
    public bool IsWatchVideoToIncrease;
    public List<BaseItemReward> baseDataGift = new List<BaseItemReward>();
    public List<ItemReward> listItemReward = new List<ItemReward>();

    public ItemReward RewardToday()
    {
        // The pick index comes from PlayerPrefs, 0 when unset, and must lie inside listItemReward
        // or the lookup throws.
        int indexPick = PlayerPrefs.GetInt(StringHelper.TODAY_INDEX_CARD_VIDEO_REWARD, 0);
        return listItemReward[indexPick];
    }

    public bool IsDoneThisQuest()
    {
        return DataController.Instance.userController.GetQuantityItem((int) dailyQuestType) >= amountGoal;
    }

    public string GetProcess()
    {
        return $"需求 : {DataController.Instance.userController.GetQuantityItem((int) dailyQuestType)}/{amountGoal}";
    }

    public float GetProcessPercent()
    {
        // With amountGoal 0 the float division gives infinity, or NaN when the count is also 0.
        return (float) DataController.Instance.userController.GetQuantityItem((int) dailyQuestType) / amountGoal;
    }

    public bool IsReceived()
    {
        return GameMannager.IsGiftReceived(id);
    }
}
