using System;

/// <summary>
/// One possible outcome of opening a chest: amount pieces or items of the given kind and rarity.
/// </summary>
[Serializable]
public class ChestInforElement
{
    public DataItemType typeReturn;
    public Rarity theRarity = Rarity.COMMON;
    public int amount = 1;
}
