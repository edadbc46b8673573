/*
 * Daily quest entry whose constructor sets inherited id and quantity.
 */
using UnityEngine;

public class DailyQuestInventory : AbstractItemInventory {
    public DailyQuestInventory(int id, int quantity) {
        this.id = id;
        this.quantity = quantity;
    }
}
