/*
 * Reward data for a level: experience, coin and diamond amounts, plus card and item lists of
 * ItemReward entries, each with an id, quantity and percent.
 */
using System.Collections.Generic;
using UnityEngine;

    [System.Serializable]
    public class ItemReward
    {
        public int id;

        public int quantity = 1;
/// <summary>
/// phần trăm //
/// </summary>
        public float percent = 100f;
    }

    [CreateAssetMenu(menuName = "CampaignLevelDesign/DataRewardCampaign", fileName = "rewardLevel_1.asset")]
    public class RewardCampaign : ScriptableObject
    {
        public int quantityExp;
        public int quantityCoin;
        public int quantityDiamond;
        public List<ItemReward> listCards = new List<ItemReward>();
        public List<ItemReward> listItems = new List<ItemReward>();

        /// <summary>
        /// A linear scan of listItems only. It returns true at the first matching id, and false for
        /// an empty list or no match.
        /// </summary>
        public bool IsHasItem(int idItem)
        {
            for (int i = 0; i < listItems.Count; i++)
            {
                if (listItems[i].id == idItem)
                {
                    return true;
                }
            }

            return false;
        }

    }
