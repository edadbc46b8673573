/*
 * Asset for one progress quest chain; the step index saved by GameMannager selects which step is
 * current.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName ="ScriptableObject/ProcessQuestDataManager",fileName = "Process_Quest_Manager_1.asset")]
public class ProcessQuestDataManager : ScriptableObject {
    public string description;
    public ProcessQuestTypeId typeQuset;
    public List<ProcessQuestData> listProcessData = new List<ProcessQuestData>();

    /// <summary>
    /// Returns null once the saved index has passed the last step.
    /// </summary>
    public ProcessQuestData GetCurrentQuestData() {
        int index = GameMannager.GetCurrentIndexProcessQuest(typeQuset);
        if (index < listProcessData.Count) {
            return listProcessData[index];
        }

        return null;
    }
    /// <summary>
    /// Formats the player's count of the item whose id equals the quest type against the step goal;
    /// returns an empty string once the chain is finished.
    /// </summary>
    public string GetProcess() {
        ProcessQuestData data = GetCurrentQuestData();
        if (data == null) return string.Empty;
        int goal = data.amountGoal;

        return string.Format(StringHelper.PERCENT_STRING, DataController.Instance.userController.GetQuantityItem((int)typeQuset),goal);
    }

    /// <summary>
    /// True once every step in the chain has been claimed.
    /// </summary>
    public bool IsReceived() {
        int index = GameMannager.GetCurrentIndexProcessQuest(typeQuset);
        return index >= listProcessData.Count;
    }

    /// <summary>
    /// For example, goal 10 and a count of 12 give true; returns false when no step is left.
    /// </summary>
    public bool IsDoneThisQuest() {
        ProcessQuestData data = GetCurrentQuestData();
        if (data == null) return false;
        int goal = data.amountGoal;

        return DataController.Instance.userController.GetQuantityItem((int)typeQuset) >= goal;
    }
   
}
