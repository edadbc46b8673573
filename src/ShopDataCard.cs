using System;

/// <summary>
/// Card pieces of one hero; theStartRarity is the rarity the hero has when the pieces unlock it.
/// </summary>
[Serializable]
public class ShopDataCard
{
    public int id;
    public string nameItem;
    public Rarity theStartRarity = Rarity.COMMON;
}
