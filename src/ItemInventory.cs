/*
 * Item inventory entry whose constructor sets inherited id and quantity.
 */
using UnityEngine;

public class ItemInventory : AbstractItemInventory
{
    public ItemInventory(int id, int quantity)
    {
        this.id = id;
        this.quantity = quantity;
    }
}
