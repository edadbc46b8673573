/*
 * Serializable goal pairing a quest type with a target amount; the player's item count stored
 * under that type's numeric id measures progress, and the goal is done once that count reaches
 * amountGoal.
 */
using System;
using UnityEngine;

[Serializable]
public struct DailyQuestCondition
{
    public DailyQuestTypeId dailyQuestType;
    public int amountGoal;
    public  bool IsDoneThisQuest()
    {
        return DataController.Instance.userController.GetQuantityItem((int)dailyQuestType) >= amountGoal;
    }

    public string GetProcess()
    {
        return $"需求 : {DataController.Instance.userController.GetQuantityItem((int)dailyQuestType)}/{amountGoal}";
    }

    public float GetProcessPercent()
    {
        return (float)DataController.Instance.userController.GetQuantityItem((int)dailyQuestType) / amountGoal;
    }
}
