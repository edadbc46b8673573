/*
 * Sets up the boot scene. AddDataController first creates the DataController, loads its shop and
 * resource data and gives it the battle assets built in code. After that, the shared scene objects
 * and the start screen with its loading-bar sprite are added.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first scene: the DataController with the game data and the player's profile (kept across
/// loads), and the start screen that loads the tutorial battle or the main menu.
/// </summary>
public static class BootScene
{
    public static void Build()
    {
        AddDataController();
        CommonScene.AddEverywhere();
        LoadingStartScreen start = CommonScene.Node("LoadingStartScreen", CommonScene.canvas, typeof(LoadingStartScreen)).GetComponent<LoadingStartScreen>();
        EngineHost.FillFields(start);
        start.GetComponentInChildren<Image>().sprite = new Sprite { name = "LoadingBar" };
    }

    static void AddDataController()
    {
        ShopDataController shop = Resources.Load<ShopDataController>("Data/ShopData");
        DataController dc = new GameObject("DataController").AddComponent<DataController>();
        dc.dataResource = Resources.Load<DataResouce>("Data/DataResource");
        dc.dataResourceIngame = BattlePrefabs.DataResourceInGame();
        dc.shopdataController = shop;

        // The global canvas is a child of the DataController, so the special-pack and rate popups
        // built under it go wherever the controller goes.
        Canvas global = CommonScene.NewCanvas("GlobalCanvas", dc.transform);
        // CommonScene.Set returns the component it filled, so the updater, once given its canvas,
        // can be handed straight to the controller's canvasUpdater.
        GlobalCanvasUpdater updater = CommonScene.Set(global.gameObject.AddComponent<GlobalCanvasUpdater>(), "globalCanvas", global);
        CommonScene.Set(dc, "canvasUpdater", updater);
        CommonScene.Set(dc, "SpecialPack", ShopPanels.BuildSpecialPack(global.transform));
        CommonScene.Set(dc, "popUpRate", ShopPanels.BuildRatePopup(global.transform));
        dc.counterObject = EngineHost.NewPrefab("CounterRegen", typeof(CounterRegen)).GetComponent<CounterRegen>();
        dc.bubbleObject = EngineHost.FillFields(EngineHost.NewPrefab("ScoreBubble", typeof(ScoreBubble)).GetComponent<ScoreBubble>());
    }
}
