/// <summary>
/// Tab of the inventory: equipment or hero cards.
/// </summary>
public enum InventoryShow
{
    ITEM = 0,
    CHARACTER = 1,
}
