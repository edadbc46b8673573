/*
 * Stores one chest's configuration as a ScriptableObject asset and picks rewards by weighted
 * random. GetInforOpenned returns either the fixed default reward or the listChestReward entry
 * that GetIndexOpen chooses using the weights in listPercent.
 */
using UnityEngine;
[CreateAssetMenu(menuName = "ScriptableObject/DataChestOpen", fileName = "DataChest_1.asset")]
public class ChestData : ScriptableObject
{    
    public string nameOfChest = "Chest";    
    public int costPerOne;
    public int costPerTen;
    public typeOfChest chestType;
    public int idChest;
    public bool isShowWarranty; // Hiện bảo đảm
    public int hourRegen;
    public int minuteRegen;
    public int secondRegen;
    public ChestInforElement[] listChestReward;
    /// <summary>
    /// Weight for each reward, read by the same index as listChestReward, so it needs at least as
    /// many entries. The weights need not sum to 100 because the total is computed.
    /// </summary>
    public float[] listPercent;
    public ChestInforElement defaultChestReward;

    public int GetIndexOpen()
    {
        float sum = 0;
        int i = 0;
        for (i = 0; i < listChestReward.Length; i++)
        {
            sum += listPercent[i];
        }

        // Rolls a value from 0 to the total and walks the cumulative weights. With weights 50, 30
        // and 20, a roll of 65 passes 50, falls under 80 and returns index 1.
        float getRandom = Random.Range(0, sum);
        float runningSum = 0;

        for (i = 0; i < listChestReward.Length; i++)
        {
            runningSum += listPercent[i];
            if (getRandom < runningSum)
            {
                return i;
            }
        }

        // Reached when no bucket matched, such as a roll equal to the full total, and falls back
        // to the first reward.
        return 0;
    }

    public ChestInforElement GetInforOpenned(bool isDefault = false)
    {
        if (!isDefault)
        {
            return listChestReward[GetIndexOpen()];
        }
        return defaultChestReward;
    }
}
