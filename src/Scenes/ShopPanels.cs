using UnityEngine;

/// <summary>
/// The lobby's shop and reward panels (prefabs the lobby instantiates, and the panels that live under
/// the DataController), in place of their Unity prefabs.
/// </summary>
public static class ShopPanels
{
    public static GameObject DailyLogin() { return EngineHost.NewPrefab("DailyLogin"); }
    public static GameObject BeginDaily() { return EngineHost.NewPrefab("BeginDaily"); }
    public static GameObject OpenChest() { return EngineHost.NewPrefab("OpenChest"); }
    public static GameObject Market() { return EngineHost.NewPrefab("Market"); }
    public static GameObject StarterPack() { return EngineHost.NewPrefab("StarterPack"); }
    public static GameObject DailyQuest() { return EngineHost.NewPrefab("DailyQuest"); }
    public static GameObject ProcessQuest() { return EngineHost.NewPrefab("ProcessQuest"); }

    /// <summary>The special-offer panel kept under the DataController (DataController.SpecialPack).</summary>
    public static GameObject BuildSpecialPack(Transform parent)
    {
        GameObject go = new GameObject("SpecialPack");
        go.transform.SetParent(parent, false);
        go.SetActive(false);
        return go;
    }

    /// <summary>The rate-us popup kept under the DataController (DataController.popUpRate).</summary>
    public static GameObject BuildRatePopup(Transform parent)
    {
        GameObject go = new GameObject("RatePopUp");
        go.transform.SetParent(parent, false);
        go.SetActive(false);
        return go;
    }

    /// <summary>Shop objects that stand in the lobby scene itself (gem shop, shop buttons and notices).</summary>
    public static void AddToLobby(Transform lobbyCanvas)
    {
    }
}
