/*
 * Grants the contents of a new-hero pack. A purchase id is compared with an id built from each
 * StringHelper.listNewHeroPack name, and a match at position i pays out gems and hero cards from
 * listPacks[i].
 */
using UnityEngine;

public class NewHeroPackController : MonoBehaviour
{
    public IDCards newHeroCard;

    [SerializeField] NewPackData[] listPacks;

    void BuyItem(string id)
    {

        InAppShop.instance.BuyProduct(id);
    }

    void OnBoughtItem(string id)
    {
        string[] listPack = StringHelper.listNewHeroPack;
        for (int i = 0; i < listPack.Length; i++)
        {
            if (!string.Equals(id, string.Format("com.rocket.battle.royal.{0}",listPack[i]), System.StringComparison.Ordinal)) continue;

            // listPacks must follow the order of listNewHeroPack and be at least as long.
            NewPackData data = listPacks[i];

            PlayerPrefManager.AddQuantity(10, data.gemBonus);
            DataController.Instance.userController.AddGem(data.gemBonus);
            DataController.Instance.userController.AddQuantityItem((int)newHeroCard, data.cardAmount);
        }        
    }
}
