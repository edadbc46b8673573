/// <summary>
/// Chest kinds, also the index into ShopDataController.listDataChest. The gold chest is the
/// common chest under another name, so both share a value.
/// </summary>
public enum typeOfChest
{
    COMMON_CHEST = 0,
    GOLD_CHEST = 0,
    MYSTERY_CHEST = 1,
}
