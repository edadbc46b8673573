/// <summary>
/// Orders of the battle-deck collection; only the number of orders is read.
/// </summary>
public enum SortType
{
    RARITY = 0,
    LEVEL = 1,
    MANA = 2,
}
