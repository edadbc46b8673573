/// <summary>
/// Card-piece ids, one card per hero in hero order (id 100 + position). Card pieces share the
/// profile's quantity store with items and base data, so the range must not meet theirs.
/// </summary>
public enum IDCards
{
    CARD_ARCHER = 100,
    CARD_BABY_DRAGON = 101,
    CARD_BAT = 102,
    CARD_CHAMPION = 103,
    CARD_DWARF_HUNTER = 104,
    CARD_FIRE_MAGE = 105,
    CARD_WARRIOR = 106,
    CARD_KNIGHT = 107,
    CARD_ORGE_CANNON = 108,
    CARD_GOLEM = 109,
    CARD_ROGUE = 110,
    CARD_SKELETON = 111,
    CARD_SKY_MAGE = 112,
    CARD_SPEAR_GIRL = 113,
    CARD_WOLF_KNIGHT = 114,
    CARD_ARCANE_MAGE = 115,
    CARD_BOMBER = 116,
    CARD_MINI_THOR = 117,
    CARD_GREAT_HORN = 118,
    CARD_SPIDER = 119,
    CARD_AXE = 120,
    CARD_FROZEN_KING = 121,
    CARD_IRON_MAN = 122,
    CARD_SPIDER_GREEN = 123,
    CARD_CENTAUR = 124,
}
