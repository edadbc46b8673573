/*
 * Serializable inventory entry whose constructor sets inherited id and quantity.
 */
using UnityEngine;

[System.Serializable]
public class BaseDataInventory : AbstractItemInventory
{
    public BaseDataInventory(int id, int quantity)
    {
        this.id = id;
        this.quantity = quantity;
    }
}
