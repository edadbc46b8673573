/*
 * Describes one daily-login reward as an asset. rewardType picks which of the three id fields
 * applies, and the HideIf predicates at the bottom show only that field in the Odin inspector.
 * GetSprite looks up the reward's icon through DataController, and DoReward grants amount of the
 * reward to the user's data.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/DailyReward", fileName = "DataDaily_1.asset")]
public class DailyDataElement : ScriptableObject
{
    [InfoBox("Choose one between 3 below Selector.\n Order : \n 1. BASE DATA if you want reward base data(coin, gem, stamina,..,v.v) . \n 1. ITEM if you want to reward items  \n 2. CARD if you want to reward card  \n ")]
    public TypeReward rewardType;

    //base data
    [HideIf("isNotBaseData")]
    public BaseDataUserID userData;
    //CARD data
    [HideIf("isNotCard")]
    public IDCards idCards;
    //ITEM data
    [HideIf("isNotItem")]
    public IdItem idItems;

    public int versionCheck;
    /// <summary>
    /// Quantity granted by DoReward; DailyLoginController also passes it to the day tile for
    /// display.
    /// </summary>
    public int amount;

    public Sprite GetSprite()
    {
        // Stays null for any rewardType outside the three handled cases, so callers can receive a
        // null sprite.
        Sprite sprReward = null;

        switch (rewardType)
        {
            case TypeReward.BASE_DATA:
                // The enum value is not used as the sprite index directly; HASH_ID_BASE_DATA maps
                // it to the position in listSpriteBaseData.
                int idIndexInArray = DataConfig.HASH_ID_BASE_DATA[(int)userData];
                sprReward = DataController.Instance.dataResource.listSpriteBaseData[idIndexInArray];
                break;
            case TypeReward.CARD:
                sprReward = DataController.Instance.GetAvatarHeroesByIDCards((int)idCards);
                break;
            case TypeReward.ITEM:
                sprReward = DataController.Instance.GetItemAvatar((int)idItems);
                break;
            default:
                break;
        }

        return sprReward;
    }


    public void DoReward()
    {
        switch (rewardType)
        {
            case TypeReward.BASE_DATA:
                // Only the five listed currencies are granted; any other BaseDataUserID value
                // falls to default and grants nothing.
                switch (userData)
                {
                    case BaseDataUserID.ID_COIN:
                        DataController.Instance.userController.AddCoin(amount);
                        break;
                    case BaseDataUserID.ID_GEM:
                        DataController.Instance.userController.AddGem(amount);
                        break;
                    case BaseDataUserID.ID_STAMINA:
                        DataController.Instance.userController.AddStamina(amount);
                        break;
                    case BaseDataUserID.ID_COMMON_KEY:
                        DataController.Instance.userController.AddCommonKey(amount);
                        break;
                    case BaseDataUserID.ID_MYSTERY_KEY:
                        DataController.Instance.userController.AddMysteryKey(amount);
                        break;
                    default:
                        break;
                }
                break;
            case TypeReward.CARD:
                // Cards and items both go through AddQuantityItem with their enum value as the id,
                // so both share the user's item-quantity store.
                DataController.Instance.userController.AddQuantityItem((int)idCards, amount);
                break;
            case TypeReward.ITEM:
                DataController.Instance.userController.AddQuantityItem((int)idItems, amount);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Odin HideIf predicate that hides userData whenever another reward type is selected; the two
    /// methods below do the same for idCards and idItems.
    /// </summary>
    private bool isNotBaseData()
    {
        return rewardType != TypeReward.BASE_DATA;
    }

    private bool isNotCard()
    {
        return rewardType != TypeReward.CARD;
    }

    private bool isNotItem()
    {
        return rewardType != TypeReward.ITEM;
    }
}
