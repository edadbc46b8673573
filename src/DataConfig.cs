using System.Collections.Generic;

/// <summary>
/// Lookup tables from ids to list positions, and the scene names. The id tables are built from
/// the shop data by BuildHash, which DataController calls when it loads the data; every id the
/// game looks up must be in the data, or the lookup throws KeyNotFoundException.
/// </summary>
public static class DataConfig
{
    /// <summary>Hero id to position in listDataHeroes, listDataCards and the per-hero resource lists.</summary>
    public static Dictionary<int, int> HASH_ID_HEORES = new Dictionary<int, int>();
    /// <summary>Card id to position in listDataCards.</summary>
    public static Dictionary<int, int> HASH_ID_CARDS = new Dictionary<int, int>();
    /// <summary>Item id to position in listDataItems and DataResouce.listIconItem.</summary>
    public static Dictionary<int, int> HASH_ID_ITEMS = new Dictionary<int, int>();
    /// <summary>BaseDataUserID value to position in listBaseData and DataResouce.listSpriteBaseData.</summary>
    public static Dictionary<int, int> HASH_ID_BASE_DATA = new Dictionary<int, int>();
    /// <summary>Tower-upgrade id to position in listTowerUpgrade and DataResouce.listTowerUpgradeAvatar.</summary>
    public static Dictionary<int, int> HASH_ID_TOWER_UPGRADE = new Dictionary<int, int>();

    public static Dictionary<SceneName, string> HASH_ID_SCENE = new Dictionary<SceneName, string>
    {
        { SceneName.LOBBY_SCENE, "00 MainMenu" },
        { SceneName.GAME_PLAY_SCENE, "01 SceneGamePlay" },
        { SceneName.BUILD_UP_SCENE, "02 BuildUp" },
    };

    /// <summary>
    /// Fills the id tables again from the lists of shopData.
    /// </summary>
    public static void BuildHash(ShopDataController shopData)
    {
        HASH_ID_HEORES.Clear();
        HASH_ID_CARDS.Clear();
        HASH_ID_ITEMS.Clear();
        HASH_ID_BASE_DATA.Clear();
        HASH_ID_TOWER_UPGRADE.Clear();
        for (int i = 0; i < shopData.listDataHeroes.Count; i++)
        {
            HASH_ID_HEORES.Add(shopData.listDataHeroes[i].id, i);
        }
        for (int i = 0; i < shopData.listDataCards.Count; i++)
        {
            HASH_ID_CARDS.Add(shopData.listDataCards[i].id, i);
        }
        for (int i = 0; i < shopData.listDataItems.Count; i++)
        {
            HASH_ID_ITEMS.Add(shopData.listDataItems[i].id, i);
        }
        for (int i = 0; i < shopData.listBaseData.Count; i++)
        {
            HASH_ID_BASE_DATA.Add(shopData.listBaseData[i].id, i);
        }
        for (int i = 0; i < shopData.listTowerUpgrade.Count; i++)
        {
            HASH_ID_TOWER_UPGRADE.Add(shopData.listTowerUpgrade[i].id, i);
        }
    }
}
