/// <summary>
/// Rarity tiers are 1-based: a hero's levelRarity 0 means locked, and lists of rarity sprites and
/// costs are read at levelRarity - 1.
/// </summary>
public enum Rarity
{
    COMMON = 1,
    NORMAL = 2,
    RARE = 3,
    EPIC = 4,
    LEGENDARY = 5,
}
