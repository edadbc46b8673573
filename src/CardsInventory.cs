/*
 * Card inventory entry whose constructor sets inherited id and quantity.
 */
using UnityEngine;

public class CardsInventory : AbstractItemInventory
{
    public CardsInventory(int id, int quantity)
    {
        this.id = id;
        this.quantity = quantity;
    }
}
