using System;

/// <summary>
/// A base-data id (BaseDataUserID value) known to the shop.
/// </summary>
[Serializable]
public class ShopDataBaseData
{
    public int id;
    public string nameItem;
}
