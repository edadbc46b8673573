/*
 * A level asset pairs an id with a normal and an elite RewardCampaign, and answers reward lookups
 * by difficulty or by item id.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "CampaignLevelDesign/DataLevelCapaign", fileName = "infoLevel_1.asset")]
public class LevelCampaign : ScriptableObject
{
    public int id;
    public RewardCampaign rewardNormal;
    public RewardCampaign rewardElite;
    
    
    public bool IsHasThisItem(int idItem)
    {
        // Only listItems of each reward is searched, so an id found only in listCards gives false.
        return rewardNormal.IsHasItem(idItem) || rewardElite.IsHasItem(idItem);
    }

    public RewardCampaign GetReward(LevelDifficult levelDiff)
    {
        // This new, empty reward is what any LevelDifficult value other than NORMAL or ELITE
        // returns.
        RewardCampaign resultR = new RewardCampaign();
        switch (levelDiff)
        {
            case LevelDifficult.NORMAL:
                resultR = rewardNormal;
                break;
            case LevelDifficult.ELITE:
                resultR = rewardElite;
                break;
        }

        return resultR;
    }
}
