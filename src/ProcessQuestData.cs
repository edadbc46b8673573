/*
 * Asset for one step of a progress quest: a target count plus base item and card rewards.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName ="ScriptableObject/ProcessQuestScriptable",fileName = "Process_Quest_1.asset")]
public class ProcessQuestData : ScriptableObject {
    public int amountGoal;
    public List<BaseItemReward> baseDataGift = new List<BaseItemReward>();
    public List<ItemReward> listCardReward = new List<ItemReward>();
    
}
