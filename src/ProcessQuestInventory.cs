/*
 * Quest progress entry whose constructor sets inherited id and quantity.
 */
using UnityEngine;

public class ProcessQuestInventory : AbstractItemInventory {
    public ProcessQuestInventory(int id, int quantity) {
        this.id = id;
        this.quantity = quantity;
    }
}
