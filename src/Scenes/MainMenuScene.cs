/*
 * Assembles the main menu scene in code. Shared scene objects come first, then a Lobby object
 * holding world-tapped building buttons and a LobbyCanvas of UI. A separate MainMenu object
 * carries the scene manager and controller. Buttons and badges go to the manager by field name,
 * balance texts are bound to user data ids, and the map and shop panel prefabs from LobbyPanels
 * and ShopPanels go to the controller. The starter-pack and special-offer buttons must be stored
 * on the manager before ShopPanels.AddToLobby runs, because it reads them back.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "00 MainMenu": the lobby (menu buttons, badges, balances, free videos) and the panels its
/// controller makes on first use.
/// </summary>
public static class MainMenuScene
{
    public static void Build()
    {
        CommonScene.AddEverywhere();
        new GameObject("MainMenuEvents", typeof(EventMainMenuManager), typeof(ExchangeManager));
        GameObject lobby = new GameObject("Lobby");
        Transform l = lobby.transform;
        Transform ui = CommonScene.NewCanvas("LobbyCanvas", l).transform;
        GameObject menu = new GameObject("MainMenu", typeof(MainMenuSceneManager), typeof(MainMenuSceneController));
        MainMenuSceneManager manager = menu.GetComponent<MainMenuSceneManager>();

        CommonScene.Set(manager, "goToCampaignBtn", Spot(l, "CampaignButton", "战役"));
        // Badge adds the notice component to the building and returns the same host, so the
        // manager field receives the building itself.
        CommonScene.Set(manager, "goToBuildUp", Badge<BuildUpNotice>(Spot(l, "BuildUpButton", "兵营"), "BuildUpBadge"));
        // The market's notice component takes its badge in objectNotice, where the other badges
        // use noticeObject.
        CommonScene.Set(manager, "goToShop", Badge<ShopNotice>(Spot(l, "MarketButton", "黑市"), "MarketBadge", "objectNotice"));
        CommonScene.Set(manager, "goToOpenChest", Badge<OpenChestNotice>(Spot(l, "ChestButton", "宝箱"), "ChestBadge"));
        CommonScene.Set(manager, "goToDailyQuest", Badge<DailyQuestNotification>(LobbyPanels.Btn(ui, "DailyQuestButton", "每日任务"), "DailyQuestBadge"));
        CommonScene.Set(manager, "goToProcessQuest", LobbyPanels.Btn(ui, "ProcessQuestButton", "成就"));
        // Each of these two buttons sits under its own group node, and AddToLobby later uses those
        // parent nodes as the groups it swaps.
        CommonScene.Set(manager, "gotoStarterPackBtn", LobbyPanels.Btn(LobbyPanels.Node(ui, "StarterPackGroup").transform, "StarterPackButton", "新手礼包", manager, "GoToStarterPack"));
        CommonScene.Set(manager, "gotoSpecialOffer", LobbyPanels.Btn(LobbyPanels.Node(ui, "SpecialOfferGroup").transform, "SpecialOfferButton", "特惠礼包", manager, "GoToSpecialOffer"));
        // Heroes and Towers both call GoToBuildUp, and their badges are not stored on the manager.
        Badge<HeroesUpgradeNotice>(LobbyPanels.Btn(ui, "HeroesButton", "英雄", manager, "GoToBuildUp"), "HeroesBadge");
        Badge<TowerUpNotice>(LobbyPanels.Btn(ui, "TowersButton", "基地", manager, "GoToBuildUp"), "TowersBadge");

        Balance(ui, "Coin", BaseDataUserID.ID_COIN);
        Balance(ui, "Gem", BaseDataUserID.ID_GEM);
        Balance(ui, "Stamina", BaseDataUserID.ID_STAMINA);
        Balance(ui, "Level", BaseDataUserID.ID_USER_DATA_LEVEL);
        // Experience shows through UIShowProcess on a bare Text, while the balances above use
        // UIShowBaseData.
        LobbyPanels.Add<Text>(ui, "ExpPercent").gameObject.AddComponent<UIShowProcess>()._typeShow = BaseDataUserID.ID_USER_DATA_PLAYER_EXP;
        Exchange(ui, "AddCoinButton", UnitExchange.Coin);
        Exchange(ui, "AddStaminaButton", UnitExchange.Stamina);

        LobbyPanels.Btn(ui, "FreeHeroButton", "免费英雄").gameObject.AddComponent<VideoDailyReward>();
        // FreeGem is an empty named node with no component.
        LobbyPanels.Node(ui, "FreeGem");
        Button video = LobbyPanels.Btn(ui, "VideoRewardButton", "看视频领奖励");
        CommonScene.Set(video.gameObject.AddComponent<LobbyVideoRewardButton>(), "txtShowTime", LobbyPanels.Label(video.transform, "VideoRewardTime", ""));
        // Adds the pack swapper, rate-us button and gem shop to the same LobbyCanvas.
        ShopPanels.AddToLobby(ui, manager);

        MainMenuSceneController controller = menu.GetComponent<MainMenuSceneController>();
        CommonScene.Set(controller, "lobbyObj", lobby);
        // The map and panels are built as detached prefabs and stored on the controller rather
        // than placed in the lobby.
        CommonScene.Set(controller, "levelSelectInstance", LobbyPanels.LevelSelect());
        CommonScene.Set(controller, "dailyObj", ShopPanels.DailyLogin());
        CommonScene.Set(controller, "beginDailyObject", ShopPanels.BeginDaily());
        CommonScene.Set(controller, "openChestObj", ShopPanels.OpenChest());
        CommonScene.Set(controller, "marketObjInstance", ShopPanels.Market());
        CommonScene.Set(controller, "starterPackInstance", ShopPanels.StarterPack());
        CommonScene.Set(controller, "dailyQuestInstance", ShopPanels.DailyQuest());
        CommonScene.Set(controller, "processQuestInstance", ShopPanels.ProcessQuest());
    }

    /// <summary>A lobby building: a ButtonObject (with its BoxCollider2D) tapped in the world.</summary>
    static ButtonObject Spot(Transform parent, string name, string caption)
    {
        ButtonObject b = LobbyPanels.Add<ButtonObject>(parent, name);
        b.gameObject.AddComponent<Text>().text = caption;
        return b;
    }

    static C Badge<T, C>(C host, string name, string field) where T : LobbyNotification where C : Component
    {
        // The badge is a "!" label created inactive under the host and stored in the given field
        // of the notice component.
        CommonScene.Set(host.gameObject.AddComponent<T>(), field, LobbyPanels.Label(host.transform, name, "!", false).gameObject);
        return host;
    }

    static ButtonObject Badge<T>(ButtonObject host, string name, string field = "noticeObject") where T : LobbyNotification
    {
        return Badge<T, ButtonObject>(host, name, field);
    }

    static Button Badge<T>(Button host, string name) where T : LobbyNotification
    {
        return Badge<T, Button>(host, name, "noticeObject");
    }

    static void Balance(Transform parent, string name, BaseDataUserID id)
    {
        // Each balance is a Text whose UIShowBaseData typeData selects the user value it shows.
        LobbyPanels.Add<Text>(parent, name).gameObject.AddComponent<UIShowBaseData>().typeData = id;
    }

    static void Exchange(Transform parent, string name, UnitExchange unit)
    {
        // The "+" button carries a ShowExchange whose _exchangeUnit is the coin or stamina unit
        // passed in.
        CommonScene.Set(LobbyPanels.Btn(parent, name, "+").gameObject.AddComponent<ShowExchange>(), "_exchangeUnit", unit);
    }
}
