/*
 * Serializable base that pairs an item id with a quantity.
 */
using UnityEngine;

[System.Serializable]
public class AbstractItemInventory
{
    public int id;
    public int quantity;
}
