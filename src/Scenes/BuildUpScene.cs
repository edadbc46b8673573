/*
 * Builds the build-up scene in code: a scene manager with a back button, four hidden zones, and a
 * menu whose zone list gets one button per zone. Each zone builder adds its controller and view
 * components and makes the prefabs its lists clone. It writes private fields by name through Set
 * and Get, then lets EngineHost.FillFields fill what is left. Rename, Move, Look and FillUnder
 * then adjust the objects that filling produced, so they run after it. Number puts TapNames on
 * list containers, and this must happen before their inner names are set.
 */
using System;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using static CommonScene;

/// <summary>
/// The build-up scene: the zone list (battle deck, heroes, towers, inventory) and one zone each.
/// </summary>
public static class BuildUpScene
{
    public static void Build()
    {
        CommonScene.AddEverywhere();
        new GameObject("EventBuildUpManager", typeof(EventBuildUpManager));
        Transform root = Node("BuildUp", null, typeof(Canvas)).transform;
        BuildUpSceneManager scene = Node("BuildUpSceneManager", root).AddComponent<BuildUpSceneManager>();
        scene.BackBtn = Btn("Back", root, "返回");
        // The zones, names and labels arrays are parallel: index 0 is the deck, 1 the heroes, 2
        // the towers and 3 the inventory. The zones array is handed to the view as listOfZone in
        // the same order.
        GameObject[] zones = { Deck(root), Heroes(root), Towers(root), Inventory(root) };
        string[] names = { "ZoneDeck", "ZoneHeroes", "ZoneTowers", "ZoneInventory" };
        string[] labels = { "战斗卡组", "英雄升级", "塔升级", "仓库" };

        GameObject menu = Node("MainDeckMenu", root, typeof(MainDeckMenuController), typeof(MainDeckMenuView), typeof(MainDeckMenuData));
        Transform list = Node("ZoneList", menu.transform).transform;
        for (int i = 0; i < zones.Length; i++)
        {
            BuildUpElement e = Btn(names[i], list, labels[i]).gameObject.AddComponent<BuildUpElement>();
            // Each zone button keeps its position in the zones array; for example, the towers
            // button gets index 2.
            e.index = i;
            // Set takes pairs of field name and value: namer gets the button's label text and
            // imageShow gets the button's own Image.
            Set(e, "namer", e.GetComponentInChildren<Text>(), "imageShow", e.GetComponent<Image>());
        }
        Button home = Btn("Home", menu.transform, "主页");
        // The home button is built but starts hidden.
        home.gameObject.SetActive(false);
        Set(menu.GetComponent<MainDeckMenuView>(), "content", list, "listOfZone", zones,
            "tittle", Label("Title", menu.transform, "升级").gameObject, "homeBtn", home, "baseSceneObj", scene);
    }

    static GameObject Deck(Transform root)
    {
        // Zone adds the deck controller and view to a hidden popup that already has its close
        // button.
        GameObject z = Zone(root, "BattleDeck", "CloseDeck", typeof(BattleDeckController), typeof(BattleDeckView));
        BattleDeckView v = z.GetComponent<BattleDeckView>();
        UICardElement card = Prefab<UICardElement>("Card", typeof(Image), typeof(Button));
        Label("Selected", card.transform, "");
        Set(card, "onColor", Color.white, "offColor", Color.gray);
        BattleDeckCharacterDemo demo = EngineHost.FillFields(Prefab<BattleDeckCharacterDemo>("DeckSlot", typeof(Image), typeof(Button)));
        SpineName(demo);

        Transform pointerHome = Node("PointerHome", z.transform).transform;
        GameObject p = Node("Pointer", pointerHome, typeof(Image), typeof(Button), typeof(CanvasGroup), typeof(Pointer));
        // There is one crew button per NUMBER_CREW, numbered from 1; with three crews they would
        // be named Crew1, Crew2 and Crew3.
        Button[] crews = new Button[ProfileUserController.NUMBER_CREW];
        GameObject[] marks = new GameObject[crews.Length];
        for (int i = 0; i < crews.Length; i++)
        {
            crews[i] = Btn("Crew" + (i + 1), z.transform, "队伍 " + (i + 1));
            // The Current label of crew i sits at index i of marks, so SwapDeckBtns and
            // SwapDeckButtons below line up entry for entry.
            marks[i] = Label("Current", crews[i].transform, "当前").gameObject;
        }
        Set(v, "slotCard", EngineHost.NewPrefab("CardSlot", typeof(RectTransform)).transform, "characterDemoItem", demo,
            "cardElement", card, "SwapDeckBtns", marks, "SwapDeckButtons", crews,
            "pointerCanvasGroup", p.GetComponent<CanvasGroup>(), "pointerTransform", p.transform, "cardPoniterParent", pointerHome,
            "pointerName", Label("PointerName", p.transform, ""), "pointerManaCost", Label("PointerMana", p.transform, ""),
            "pointerLevel", Label("PointerLevel", p.transform, ""), "pointerRace", Node("PointerRace", p.transform, typeof(Image)).GetComponent<Image>(),
            "outterGlowRarity", p.GetComponent<Image>());
        EngineHost.FillFields(v);
        // battleDeckSlot and cardCollectionSlot are not set above, so Number reads them only after
        // the FillFields call.
        Number(v.battleDeckSlot, v.cardCollectionSlot);
        return z;
    }

    static GameObject Heroes(Transform root)
    {
        GameObject z = Zone(root, "HeroUpgrade", "CloseHeroes", typeof(UpgradeController), typeof(UpgradeView),
            typeof(PowerUpView), typeof(SkillUpgradeView), typeof(SkillPopUp));
        Transform t = z.transform;
        UpgradeView v = z.GetComponent<UpgradeView>();

        UpgradeCardElement card = EngineHost.FillFields(Prefab<UpgradeCardElement>("HeroCard", typeof(Button)));
        // Get reads the card's avatar field after FillFields has run; the gray-scale list holds
        // only that one image.
        Set(card, "listShouldBeGrayScale", new[] { Get<Image>(card, "avatar") });
        SlotItem slot = EngineHost.FillFields(Prefab<SlotItem>("ItemSlot", typeof(Image), typeof(Button)));
        // Look works in pairs of field and sprite name: fadeItem gets an image named fade, and
        // plusObject gets one named plus.
        Look(slot, "fadeItem", "fade", "plusObject", "plus");
        SkillGroup group = Prefab<SkillGroup>("SkillGroup");
        // itemsSlot is set before FillFields runs on the group.
        Set(group, "itemsSlot", slot);
        EngineHost.FillFields(group);
        Rename(group, "ApplyButton", "Apply", "btnUpgrade", "SkillUp");
        Look(group, "orbGameObject", "orb");
        // Reparents the objects of the three named components under the transform of the group's
        // skillObject.
        Move(group, Get<GameObject>(group, "skillObject").transform, "nameSkillAndPercent", "txtLevelAndPrice", "btnUpgrade");

        HeroesUpgradeDemo demo = EngineHost.FillFields(Node("HeroDemo", t, typeof(Image), typeof(Button), typeof(HeroesUpgradeDemo)).GetComponent<HeroesUpgradeDemo>());
        SpineName(demo);
        HorizontalScrollSnap scroll = Node("HeroScroll", t, typeof(HorizontalScrollSnap)).GetComponent<HorizontalScrollSnap>();
        // content is set by hand to a new child of the scroll object, and the view's content field
        // gets the same transform below.
        scroll.content = Node("HeroCards", scroll.transform).transform;
        Toggle status = Tab("StatusTab", t, "属性");
        Toggle skill = Tab("SkillTab", t, "技能");
        GameObject sheet = Node("Status", t);
        RectTransform skills = (RectTransform)Node("Skills", t).transform;
        Button evolve = Btn("EvolveOrFind", t, "");
        GameObject popUpSkill = Popup("SkillPopup", t, "CloseSkillPopup");
        GameObject star = EngineHost.NewPrefab("Star", typeof(RectTransform), typeof(Image));
        star.GetComponent<Image>().sprite = new Sprite { name = "star" };
        Set(v, "starObject", star, "upgradeNFindBtn", evolve,
            "upgradeNFindTxt", evolve.GetComponentInChildren<Text>(true), "demoCharacter", demo, "scrollRect", scroll,
            "cardElement", card, "content", scroll.content, "nextBtn", Btn("NextHero", t, ">").gameObject,
            "prevBtn", Btn("PrevHero", t, "<").gameObject, "toggleStatus", status, "toggleSkill", skill,
            "statusText", Node("StatusText", sheet.transform, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>(),
            "statusRec", sheet.transform, "statusGameobject", sheet, "skillRec", skills, "powerUpBtn", Btn("PowerUp", t, "升级"),
            "skillGroup", group, "skillGroupParent", skills, "popUpSkill", popUpSkill, "powerUpgrade", Btn("SkillUpgrade", t, "技能升级"));
        EngineHost.FillFields(v);

        PowerUpView power = z.GetComponent<PowerUpView>();
        GameObject powerObj = Popup("PowerUpPanel", t, "ClosePowerUp");
        Set(power, "powerUpObj", powerObj);
        // The power-up view's new blank children go under its popup instead of under the zone.
        FillUnder(power, powerObj.transform);
        Rename(power, "minusBtn", "LevelMinus", "plusBtn", "LevelPlus", "upgradeBtn", "LevelUp");

        SkillUpgradeView skillView = z.GetComponent<SkillUpgradeView>();
        SkillUpgradeElement row = EngineHost.FillFields(Prefab<SkillUpgradeElement>("SkillRow", typeof(Image), typeof(Button)));
        // The row's upgrade button gets an Image of its own before it is renamed SkillRowUp.
        Get<Button>(row, "btnUpgrade").gameObject.AddComponent<Image>();
        Rename(row, "btnUpgrade", "SkillRowUp");
        Set(row, "colorOn", Color.white, "colorOff", Color.gray, "colorOnBackground", Color.yellow);
        Set(skillView, "skillElement", row);
        // The skill upgrade view's new children go under the skill popup.
        FillUnder(skillView, popUpSkill.transform);

        SkillPopUp items = z.GetComponent<SkillPopUp>();
        GameObject itemObj = Popup("ItemPopup", t, "CloseItemPopup");
        Set(items, "skillViewObj", itemObj,
            "accquireElement", EngineHost.FillFields(Prefab<LevelAccquireElement>("LevelSource", typeof(Button))),
            "itemTrees", EngineHost.FillFields(Prefab<ItemTreeElement>("TreeItem", typeof(Image), typeof(Button))),
            "itemFusions", EngineHost.FillFields(Prefab<ItemFusionElement>("FusionPart", typeof(Button))));
        FillUnder(items, itemObj.transform);
        Rename(items, "equipButton", "Equip", "fusionBtn", "Fuse", "centerItemButton", "CenterItem");
        // levelStoreItemPanel moves under the object held in levelAccquireObj, and the fusion
        // fields on the next call move under fusionObj.
        Move(items, Get<GameObject>(items, "levelAccquireObj").transform, "levelStoreItemPanel");
        Move(items, Get<GameObject>(items, "fusionObj").transform, "fusionPanel", "centerItemBorder", "centerItemAvatar",
            "centerItemButton", "fusionBtn", "txtCostFusion", "horizontalLine");
        // Each of these six containers gets a TapNames component here.
        Number(scroll.content, skills, Get<Transform>(items, "levelStoreItemPanel"), Get<Transform>(items, "focusPanel"),
            Get<Transform>(items, "fusionPanel"), Get<Transform>(skillView, "skillPanel"));
        // GetComponent finds TapNames only because Number added it on the line above; SkillUp is
        // the name Rename gave the group's upgrade button.
        skills.GetComponent<TapNames>().inner = new[] { "SkillUp" };
        // SkillRowUp matches the name Rename gave each row's upgrade button.
        Get<Transform>(skillView, "skillPanel").GetComponent<TapNames>().inner = new[] { "SkillRowUp" };
        return z;
    }

    static GameObject Towers(Transform root)
    {
        GameObject z = Zone(root, "TowerUpgrade", "CloseTowers", typeof(TowerUpgradeController), typeof(TowerUpgradeView));
        TowerElement e = EngineHost.FillFields(Prefab<TowerElement>("Tower"));
        Rename(e, "upgradeBtn", "TowerUp", "helpBtn", "TowerHelp");
        TowerUpgradeView v = z.GetComponent<TowerUpgradeView>();
        Set(v, "element", e);
        EngineHost.FillFields(v);
        Number(Get<Transform>(v, "content"));
        // TowerUp and TowerHelp are the names Rename gave the element's two buttons, and content
        // already has TapNames from the line above.
        Get<Transform>(v, "content").GetComponent<TapNames>().inner = new[] { "TowerUp", "TowerHelp" };
        return z;
    }

    static GameObject Inventory(Transform root)
    {
        GameObject z = Zone(root, "Inventory", "CloseInventory");
        InventoryCardElement card = EngineHost.FillFields(Prefab<InventoryCardElement>("InvHero"));
        InventoryItemElement item = EngineHost.FillFields(Prefab<InventoryItemElement>("InvItem"));
        GameObject cell = EngineHost.NewPrefab("ItemCell", typeof(RectTransform));
        // Page 0 lists heroes and page 1 lists items; both pages clone the same card, item and
        // cell prefabs.
        GameObject[] pages = new GameObject[2];
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i] = Node(i == 0 ? "InventoryHeroes" : "InventoryItems", z.transform, typeof(InventoryController), typeof(InventoryView));
            pages[i].GetComponent<InventoryController>().inventoryTypeShow = i == 0 ? InventoryShow.CHARACTER : InventoryShow.ITEM;
            InventoryView v = pages[i].GetComponent<InventoryView>();
            Set(v, "elementCard", card, "elementItem", item, "elementItemSlot", cell);
            EngineHost.FillFields(v);
            Number(Get<Transform>(v, "heroPanel"), Get<Transform>(v, "itemPanel"));
        }
        // The items page starts hidden, so the zone opens on the heroes page; each tab hides the
        // other page and shows its own.
        pages[1].SetActive(false);
        Btn("HeroesTab", z.transform, "英雄", () => { pages[1].SetActive(false); pages[0].SetActive(true); });
        Btn("ItemsTab", z.transform, "物品", () => { pages[0].SetActive(false); pages[1].SetActive(true); });
        return z;
    }

    /// <summary>A zone: hidden, closed by back or by its close button (BackObj).</summary>
    static GameObject Zone(Transform root, string name, string close, params Type[] types)
    {
        // Popup makes the object hidden and gives it a close button; the given components are then
        // added in order.
        GameObject z = Popup(name, root, close);
        foreach (Type type in types) z.AddComponent(type);
        return z;
    }

    static GameObject Popup(string name, Transform parent, string close)
    {
        GameObject g = Node(name, parent);
        g.SetActive(false);
        // AddComponent returns the new BackObj, and its Hide becomes the close button's click
        // handler.
        Btn(close, g.transform, "关闭", g.AddComponent<BackObj>().Hide);
        return g;
    }

    static T Prefab<T>(string name, params Type[] types) where T : Component
    {
        // The RectTransform goes on first, then the extra components, and the T component last;
        // that last component is what gets returned.
        GameObject g = EngineHost.NewPrefab(name, typeof(RectTransform));
        foreach (Type type in types) g.AddComponent(type);
        return g.AddComponent<T>();
    }

    static Button Btn(string name, Transform parent, string label, UnityAction click = null)
    {
        Button b = Node(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        Label("Label", b.transform, label);
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    /// <summary>A tab toggle, off until the view turns it on.</summary>
    static Toggle Tab(string name, Transform parent, string label)
    {
        Toggle t = Node(name, parent, typeof(Toggle)).GetComponent<Toggle>();
        Label("Label", t.transform, label);
        // SetIsOnWithoutNotify turns the toggle off without raising onValueChanged.
        t.SetIsOnWithoutNotify(false);
        return t;
    }

    /// <summary>The hero's name under a skeleton, as BuildUpSpineName shows it.</summary>
    static void SpineName(CharacterDemoItem demo)
    {
        BuildUpSpineName n = Node("Hero", demo.graphicSpine.transform, typeof(Text), typeof(BuildUpSpineName)).GetComponent<BuildUpSpineName>();
        // The label reads the demo's skeleton, which is also the label's parent.
        n.spine = demo.graphicSpine;
        n.label = n.GetComponent<Text>();
    }

    /// <summary>Gives the marker objects in these fields an image of that name, so that they show.</summary>
    static void Look(object o, params string[] fieldAndSprite)
    {
        // Arguments come in pairs of field and sprite name; an odd count makes the last read of i
        // + 1 go past the end of the array.
        for (int i = 0; i < fieldAndSprite.Length; i += 2)
        {
            Get<GameObject>(o, fieldAndSprite[i]).AddComponent<Image>().sprite = new Sprite { name = fieldAndSprite[i + 1] };
        }
    }

    static void Number(params Transform[] lists)
    {
        // Only adds TapNames; callers set its inner names afterwards where they need them.
        foreach (Transform t in lists) t.gameObject.AddComponent<TapNames>();
    }

    /// <summary>FillFields, with the new blank children put under another object.</summary>
    static void FillUnder(Component c, Transform under)
    {
        // Children from index first onward are the ones FillFields adds; with 5 children before
        // and 3 added, indices 5 to 7 move. GetChild(first) is read each time because every move
        // shifts the next new child down to that index.
        int first = c.transform.childCount;
        EngineHost.FillFields(c);
        while (c.transform.childCount > first)
        {
            c.transform.GetChild(first).SetParent(under, false);
        }
    }

    static void Move(object o, Transform under, params string[] fields)
    {
        // Each field is read as a Component and its object is reparented, keeping its local
        // position.
        foreach (string f in fields) Get<Component>(o, f).transform.SetParent(under, false);
    }

    static void Rename(object o, params string[] fieldAndName)
    {
        // Takes pairs of field name and new object name; each field's value must be a Component.
        for (int i = 0; i < fieldAndName.Length; i += 2) Get<Component>(o, fieldAndName[i]).gameObject.name = fieldAndName[i + 1];
    }

    static void Set(object o, params object[] fieldAndValue)
    {
        // Takes pairs of field name and value; a name that is not a string makes the cast throw.
        for (int i = 0; i < fieldAndValue.Length; i += 2) Field(o, (string)fieldAndValue[i]).SetValue(o, fieldAndValue[i + 1]);
    }

    static T Get<T>(object o, string field) where T : class
    {
        // as T gives null, rather than throwing, when the field's value is not a T.
        return Field(o, field).GetValue(o) as T;
    }
}
