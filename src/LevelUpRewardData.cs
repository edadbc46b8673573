/*
 * Asset holding one level's rewards: amounts of base items plus the hero ids to award.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName ="ScriptableObject/DataLevelUpReward",fileName = "LevelUpReward_1.asset")]
public class LevelUpRewardData : ScriptableObject {
    public List<BaseItemReward> listBaseData = new List<BaseItemReward>();
    public List<IDHeroes> listIdCharacter = new List<IDHeroes>();

    /// <summary>
    /// Returns the quantity of the first entry with this id, or 0 when no entry matches.
    /// </summary>
    public int GetQuantityOfValue(BaseDataUserID id) {
        for (int i = 0;i< listBaseData.Count;i++) {
            if (listBaseData[i].id != id) {
                continue;
            }
            return listBaseData[i].quantity;
        }
        return 0;
    }
}
