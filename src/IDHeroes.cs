/// <summary>
/// Hero ids. The value is the id stored in the shop data and the save, and heroes are listed in
/// the same order as ShopDataController.listDataHeroes (id 50 + position). NONE marks an empty
/// crew slot.
/// </summary>
public enum IDHeroes
{
    NONE = -1,
    ID_ARCHER = 50,
    ID_BABY_DRAGON = 51,
    ID_BAT = 52,
    ID_CHAMPION = 53,
    ID_DWARF_HUNTER = 54,
    ID_FIRE_MAGE = 55,
    ID_WARRIOR = 56,
    ID_KNIGHT = 57,
    ID_ORGE_CANNON = 58,
    ID_GOLEM = 59,
    ID_ROGUE = 60,
    ID_SKELETON = 61,
    ID_SKY_MAGE = 62,
    ID_SPEAR_GIRL = 63,
    ID_WOLF_KNIGHT = 64,
    ID_ARCANE_MAGE = 65,
    ID_BOMBER = 66,
    ID_MINI_THOR = 67,
    ID_GREAT_HORN = 68,
    ID_SPIDER = 69,
    ID_AXE = 70,
    ID_FROZEN_KING = 71,
    ID_IRON_MAN = 72,
    ID_SPIDER_GREEN = 73,
    ID_CENTAUR = 74,
}
