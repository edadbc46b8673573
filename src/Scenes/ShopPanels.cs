/*
 * Builds the lobby's popup panels and their list element prefabs in code. Each panel method first
 * makes one element prefab, hands its child objects to the element component by field name and
 * fills it. It then makes the panel through Panel, which adds a canvas, a title and a close button
 * wired to BackObj.Hide, and adds the view and controller. Get reads a field back through
 * CommonScene.Field, and Names uses it to reach a view's content transform after FillFields has
 * run. BuildSpecialPack and BuildRatePopup instead create inactive panels under a given parent,
 * and AddToLobby adds objects into an existing lobby canvas.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using static CommonScene;

/// <summary>
/// The lobby's shop and reward panels (prefabs the lobby instantiates, and the panels that live under
/// the DataController), in place of their Unity prefabs.
/// </summary>
public static class ShopPanels
{
    public static GameObject DailyLogin()
    {
        // The day element is built as its own prefab before the panel, so the view receives a
        // finished element in elementData.
        GameObject day = EngineHost.NewPrefab("DailyDay");
        DailyElement de = day.AddComponent<DailyElement>();
        // Both day markers are labels under the element object; receivedObj and glowObj get their
        // GameObjects, not the Text components.
        Set(de, "receivedObj", Label("DayReceived", day.transform, "已领取").gameObject);
        Set(de, "glowObj", Label("DayToday", day.transform, "今天").gameObject);
        EngineHost.FillFields(de);
        GameObject p = Panel("DailyLogin", "每日登录");
        DailyLoginView view = p.AddComponent<DailyLoginView>();
        p.AddComponent<DailyLoginController>();
        Set(view, "elementData", de);
        Set(view, "collectBtn", NewButton("DailyCollect", p.transform, "领取"));
        // The view's canvas field points to the Canvas that Panel put on the panel root.
        Set(view, "canvas", p.GetComponent<Canvas>());
        EngineHost.FillFields(view);
        return p;
    }

    public static GameObject BeginDaily()
    {
        GameObject day = EngineHost.NewPrefab("BeginDay");
        BeginDayElement be = day.AddComponent<BeginDayElement>();
        Set(be, "getObj", Label("BeginDayGot", day.transform, "已领取").gameObject);
        // grayMate is a new Material that carries only the name gray.
        Set(be, "grayMate", new Material { name = "gray" });
        EngineHost.FillFields(be);
        GameObject p = Panel("BeginDaily", "新手七日登录");
        BeginDailyView view = p.AddComponent<BeginDailyView>();
        Set(view, "dayElement", be);
        EngineHost.FillFields(view);
        // Unlike DailyLogin, the canvas goes to the controller here, which is added after the view
        // is filled.
        Set(p.AddComponent<BeginDailyController>(), "canvas", p.GetComponent<Canvas>());
        return p;
    }

    public static GameObject OpenChest()
    {
        GameObject chest = EngineHost.NewPrefab("Chest");
        ChestElement ce = chest.AddComponent<ChestElement>();
        // Both chest buttons start with empty captions. Their Text is fetched with
        // GetComponentInChildren, which also searches the button's own object, so it is found
        // whether the caption sits on the button or on a child.
        Button one = NewButton("ChestOne", chest.transform, ""), ten = NewButton("ChestTen", chest.transform, "");
        Set(ce, "btnUpper", one);
        Set(ce, "txtButtonUpper", one.GetComponentInChildren<Text>());
        Set(ce, "btnDowner", ten);
        Set(ce, "txtButtonLower", ten.GetComponentInChildren<Text>());
        // The key count text starts at 0 and carries a UIShowBaseData component.
        UIShowBaseData keys = Label("ChestKeys", chest.transform, "0").gameObject.AddComponent<UIShowBaseData>();
        Set(ce, "keyShowAmount", keys);
        Set(ce, "txtWarranty", Label("ChestWarranty", chest.transform, "十连必得稀有"));
        EngineHost.FillFields(ce);

        // The reward element prefab has no children, and FillFields is its only setup.
        GameObject reward = EngineHost.NewPrefab("ChestReward");
        EngineHost.FillFields(reward.AddComponent<RewardChestElement>());

        GameObject p = Panel("OpenChest", "埋宝之地");
        OpenChestView view = p.AddComponent<OpenChestView>();
        Set(p.AddComponent<OpenChestController>(), "thisCanvas", p.GetComponent<Canvas>());
        Set(view, "chestObject", ce);
        Set(view, "rewardChestElement", reward.GetComponent<RewardChestElement>());
        // The reward panel holds the chest animation, the reward list parent and the button row.
        // It is set inactive only after its children exist, so it starts hidden.
        GameObject rewardPanel = Node("ChestRewardPanel", p.transform);
        Set(view, "gameObjRewardPanel", rewardPanel);
        // chestAnimation and the two skeleton data assets are assigned directly rather than
        // through Set, and chestPosition then reuses the animation's transform.
        view.chestAnimation = Node("ChestAnimation", rewardPanel.transform).AddComponent<SkeletonGraphic>();
        view.commonSkeletonData = Resources.Load<SkeletonDataAsset>("Spine/ChestCommon");
        view.mysterySkeletonData = Resources.Load<SkeletonDataAsset>("Spine/ChestMystery");
        Set(view, "chestPosition", view.chestAnimation.transform);
        Set(view, "transRewardParent", Node("ChestRewards", rewardPanel.transform).transform);
        GameObject buttons = Node("ChestRewardButtons", rewardPanel.transform);
        Set(view, "allButtonPanel", buttons);
        // The OK button's persistent listener calls SetActive(false) on the reward panel itself.
        NewButton("ChestRewardOk", buttons.transform, "确定").onClick.AddPersistentListener(rewardPanel, "SetActive", false);
        rewardPanel.SetActive(false);
        EngineHost.FillFields(view);
        // This method never assigns transChestParent, so Names sees only the value the field holds
        // after FillFields(view) above.
        Names(view, "transChestParent", "ChestOne", "ChestTen");
        return p;
    }

    public static GameObject Market()
    {
        // Market slots carry an Animation component from creation, next to the MarketElement added
        // below.
        GameObject cell = EngineHost.NewPrefab("MarketSlot", typeof(Animation));
        MarketElement me = cell.AddComponent<MarketElement>();
        Set(me, "btnBuy", NewButton("MarketBuy", cell.transform, "购买"));
        EngineHost.FillFields(me);
        GameObject p = Panel("Market", "黑市");
        MarketView view = p.AddComponent<MarketView>();
        Set(view, "marketElement", me);
        Set(view, "btnUpdate", NewButton("MarketRefresh", p.transform, ""));
        EngineHost.FillFields(view);
        Set(p.AddComponent<MarketController>(), "thisCanvas", p.GetComponent<Canvas>());
        Names(view, "contentElement", "MarketBuy");
        return p;
    }

    /// <summary>
    /// The starter pack panel is only a title, a close button and a fixed info label; no view or
    /// controller is added.
    /// </summary>
    public static GameObject StarterPack()
    {
        GameObject p = Panel("StarterPack", "新手礼包");
        Label("StarterPackInfo", p.transform, "首周特惠: 金币, 宝石, 英雄卡");
        return p;
    }

    public static GameObject DailyQuest()
    {
        GameObject row = EngineHost.NewPrefab("QuestRow");
        DailyQuestUIElement qe = row.AddComponent<DailyQuestUIElement>();
        Button claim = NewButton("QuestClaim", row.transform, "");
        Set(qe, "btnComplete", claim);
        Set(qe, "txtComplete", claim.GetComponentInChildren<Text>());
        Set(qe, "btnWatchVideo", NewButton("QuestVideo", row.transform, "看视频"));
        // Each quest row gets its own rewarder prefab from Rewarder, a separate object that is not
        // parented under the row.
        Set(qe, "itemRewarder", Rewarder());
        EngineHost.FillFields(qe);
        GameObject p = Panel("DailyQuest", "每日任务");
        DailQuestView view = p.AddComponent<DailQuestView>();
        Set(view, "elementUI", qe);
        Set(view, "btnCompleteAllButton", NewButton("QuestCompleteAll", p.transform, "全部完成"));
        EngineHost.FillFields(view);
        // The controller field named canvasGroup receives the panel's Canvas component.
        Set(p.AddComponent<DailyQuestController>(), "canvasGroup", p.GetComponent<Canvas>());
        return p;
    }

    public static GameObject ProcessQuest()
    {
        GameObject row = EngineHost.NewPrefab("ProcessRow");
        ProcessQuestElement pe = row.AddComponent<ProcessQuestElement>();
        Button claim = NewButton("ProcessClaim", row.transform, "");
        Set(pe, "btnComplete", claim);
        Set(pe, "txtComplete", claim.GetComponentInChildren<Text>());
        Set(pe, "itemRewarder", Rewarder());
        EngineHost.FillFields(pe);
        GameObject p = Panel("ProcessQuest", "成就");
        ProcessQuestView view = p.AddComponent<ProcessQuestView>();
        Set(view, "processElement", pe);
        EngineHost.FillFields(view);
        Set(p.AddComponent<ProcessQuestController>(), "canvasGroup", p.GetComponent<Canvas>());
        Names(view, "parentElement", "ProcessClaim");
        return p;
    }

    /// <summary>The special-offer panel kept under the DataController (DataController.SpecialPack).</summary>
    public static GameObject BuildSpecialPack(Transform parent)
    {
        // Unlike the prefab panels above, this panel is created as a child of parent.
        GameObject go = Node("SpecialPack", parent, typeof(Canvas), typeof(BackObj));
        Label("SpecialPackTitle", go.transform, "特别优惠");
        NewButton("SpecialOfferClose", go.transform, "关闭").onClick.AddPersistentListener(go.GetComponent<BackObj>(), "Hide");
        SpecialOfferView view = go.AddComponent<SpecialOfferView>();
        go.AddComponent<SpecialOffController>();
        Set(view, "btnBuy", NewButton("SpecialOfferBuy", go.transform, "购买"));
        Set(view, "showTodayToggle", Node("SpecialOfferNotToday", go.transform).AddComponent<Toggle>());
        // transform.Find looks up the direct child just created by name, so the caption becomes a
        // child of the toggle object.
        Label("NotTodayText", view.transform.Find("SpecialOfferNotToday"), "今日不再显示");
        Set(view, "spr3in1", new Sprite { name = "pack_3in1" });
        Set(view, "spr4in1", new Sprite { name = "pack_4in1" });
        // The three banner nodes are stored as an array in listGameObjectBanner, with index 0
        // holding SpecialBanner0.
        GameObject[] banners = new GameObject[3];
        for (int i = 0; i < 3; i++) banners[i] = Node("SpecialBanner" + i, go.transform);
        Set(view, "listGameObjectBanner", banners);
        EngineHost.FillFields(view);
        // The panel is deactivated last, after its view is filled, so it starts hidden under the
        // parent.
        go.SetActive(false);
        return go;
    }

    /// <summary>The rate-us popup kept under the DataController (DataController.popUpRate).</summary>
    public static GameObject BuildRatePopup(Transform parent)
    {
        GameObject go = Node("RatePopUp", parent, typeof(Canvas), typeof(BackObj));
        Label("RateTitle", go.transform, "给我们评分");
        RatePopUp rate = go.AddComponent<RatePopUp>();
        Set(rate, "btnSubmit", NewButton("RateSubmit", go.transform, "提交"));
        Set(rate, "packageName", "com.rocket.battle.royal");
        List<StarRateButton> stars = new List<StarRateButton>();
        // There are five stars, RateStar1 to RateStar5. listStarButton index 0 is the one-star
        // button, and each star's ★ label is its starObject.
        for (int i = 1; i <= 5; i++)
        {
            StarRateButton star = NewButton("RateStar" + i, go.transform, "").gameObject.AddComponent<StarRateButton>();
            Set(star, "starObject", Label("Star" + i + "On", star.transform, "★").gameObject);
            stars.Add(star);
        }
        Set(rate, "listStarButton", stars);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Shop objects that stand in the lobby scene itself: the gem shop, the rate-us button, and the
    /// swapper that shows the lobby's starter-pack and special-offer button groups in turn (m must
    /// have its buttons).
    /// </summary>
    public static void AddToLobby(Transform lobbyCanvas, MainMenuSceneManager m)
    {
        // Reads back the two pack buttons set on m and takes each button's parent, the group node.
        // If either field is still unset, the cast yields null and .transform throws
        // NullReferenceException.
        GameObject[] groups = { ((Button)Get(m, "gotoStarterPackBtn")).transform.parent.gameObject, ((Button)Get(m, "gotoSpecialOffer")).transform.parent.gameObject };
        Set(Node("PackSwapper", lobbyCanvas).AddComponent<PackSwaper>(), "listPack", groups);
        // The rate button's listener targets DataController.Instance as it exists when the lobby
        // is built.
        NewButton("RateUsButton", lobbyCanvas, "评分").onClick.AddPersistentListener(DataController.Instance, "ShowPopupRate");

        // InAppData, InAppView and InAppShop share the GemShop object, and the packs go into
        // InAppData.gemDatas.
        GameObject shop = Node("GemShop", lobbyCanvas, typeof(InAppData), typeof(InAppView), typeof(InAppShop));
        shop.GetComponent<InAppData>().gemDatas = GemPacks();
        InAppView view = shop.GetComponent<InAppView>();
        GameObject window = Node("GemShopWindow", shop.transform, typeof(BackObj));
        Label("GemShopTitle", window.transform, "宝石商店");
        Set(view, "WindowObject", window);
        Set(view, "parentGemItem", Node("GemGrid", window.transform, typeof(GridLayoutGroup)).transform);
        // Close and open both call SetWindownOnOff on the view, with false and true; the window
        // itself starts inactive.
        NewButton("GemShopClose", window.transform, "关闭").onClick.AddPersistentListener(view, "SetWindownOnOff", false);
        NewButton("FreeGemsButton", window.transform, "免费宝石").gameObject.AddComponent<OpenShop>();
        // The gem item prefab has Image and Button on its root. btnBuy is that root Button, and
        // the price is a child label.
        GameObject item = EngineHost.NewPrefab("GemItem", typeof(Image), typeof(Button));
        GemItem gem = item.AddComponent<GemItem>();
        Set(gem, "btnBuy", item.GetComponent<Button>());
        Set(gem, "txtPrice", Label("GemPrice", item.transform, "购买"));
        EngineHost.FillFields(gem);
        Set(view, "gemItem", gem);
        window.SetActive(false);
        NewButton("GemShopButton", lobbyCanvas, "宝石商店").onClick.AddPersistentListener(view, "SetWindownOnOff", true);
    }

    /// <summary>The store's gem packs (there is no store: these are the shop's own offers).</summary>
    static GemData[] GemPacks()
    {
        // Each Gem call takes id, gems, stamina, days and once. gems.large gives 1200 gems and 20
        // stamina with days 0, so it is not daily. daily.gems has days 30, so Gem sets isDaily
        // true and dailyDay 30 with 50 gems. The last pack is built directly to mark it as the
        // monthly-pack daily quest reward, and it sets no gem or stamina amount.
        return new[]
        {
            Gem("gems.first", 300, 0, 0, true),
            Gem("gems.small", 100, 0, 0, false),
            Gem("gems.medium", 550, 0, 0, false),
            Gem("gems.large", 1200, 20, 0, false),
            Gem("gems.huge", 2500, 50, 0, false),
            Gem("daily.gems", 50, 0, 30, false),
            Gem("daily.stamina", 0, 30, 30, false),
            new GemData { id = "daily.quest", isDaily = true, dailyDay = 30, isRewardAtDailyQuest = true, typeAddDailyQuest = DailyQuestTypeId.BUY_MONTHLY_PACK },
        };
    }

    static GemData Gem(string id, int gems, int stamina, int days, bool once)
    {
        // isDaily follows from days: any positive count makes the pack daily, and 0 leaves isDaily
        // false.
        return new GemData { id = id, amountGem = gems, amountStamina = stamina, isDaily = days > 0, dailyDay = days, isOnlyBuyOnce = once };
    }

    static DailyQuestItemRewarder Rewarder()
    {
        // Each call builds a fresh prefab, so every quest row owns a separate rewarder.
        GameObject r = EngineHost.NewPrefab("QuestReward");
        return EngineHost.FillFields(r.AddComponent<DailyQuestItemRewarder>());
    }

    /// <summary>A popup prefab: its canvas, a title, and a close button that hides it as back does.</summary>
    static GameObject Panel(string name, string title)
    {
        // RectTransform is requested explicitly alongside Canvas, and the BackObj on the root is
        // the close button's Hide target.
        GameObject p = EngineHost.NewPrefab(name, typeof(RectTransform), typeof(Canvas), typeof(BackObj));
        Label(name + "Title", p.transform, title);
        NewButton(name + "Close", p.transform, "关闭").onClick.AddPersistentListener(p.GetComponent<BackObj>(), "Hide");
        return p;
    }

    static void Names(Component view, string contentField, params string[] names)
    {
        // The content field is read back from the view rather than passed in. It must already hold
        // a Transform, since any other value makes the cast throw InvalidCastException.
        TapNames.On((Transform)Get(view, contentField), 1, names);
    }

    /// <summary>
    /// Field comes from CommonScene through using static, and GetValue reads that field on the same
    /// object o.
    /// </summary>
    static object Get(object o, string name) { return Field(o, name).GetValue(o); }

}
