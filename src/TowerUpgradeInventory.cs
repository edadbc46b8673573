using System;

/// <summary>
/// The player's level of one tower upgrade (ShopTowerUpgrade id). A class, so the views holding it
/// see a level-up made through the profile.
/// </summary>
[Serializable]
public class TowerUpgradeInventory
{
    public int id;
    public int level = 1;

    public TowerUpgradeInventory()
    {
    }

    public TowerUpgradeInventory(int id, int level)
    {
        this.id = id;
        this.level = level;
    }
}
