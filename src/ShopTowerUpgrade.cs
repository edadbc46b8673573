using System;

/// <summary>
/// One upgradable power of the tower.
/// </summary>
[Serializable]
public class ShopTowerUpgrade
{
    public int id;
    public string nameItem;
    public string describe;
}
