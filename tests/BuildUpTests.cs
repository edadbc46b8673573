/*
 * Tests the build-up scene by tapping named controls and reading Text components, the profile and
 * the screen dump. Open starts a fresh game with exactly 2000 coins, runs an optional profile
 * setup before the scene loads so the scene is built from it, and can enter a zone. Tap pauses 0.3
 * s after each name, so taps given together act in order. Costs are checked as differences from
 * 2000.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The build-up scene as the program builds it, driven by taps.</summary>
public class BuildUpTests
{
    const string BuildUp = "02 BuildUp";
    /// <summary>
    /// Hero ids as used in profile calls. An empty crew slot reads as IDHeroes.NONE, which shows up
    /// as -1 in the int arrays below.
    /// </summary>
    const int Archer = 50, Dragon = 51, Warrior = 56, Rogue = 60;

    static ProfileUserController P { get { return TestGame.Profile; } }

    /// <summary>From the lobby, with the profile set up first, into the build-up scene.</summary>
    static void Open(Action<ProfileUserController> setUp = null, string zone = null)
    {
        TestGame.Start();
        TestGame.ClosePopups();
        // Sets the balance to exactly 2000 whatever the starting coin; for example LevelUp expects
        // 1740 after a 260 cost.
        P.AddCoin(2000 - P.coin);
        if (setUp != null) setUp(P);
        GameMannager.LoadSceneWithLoading(BuildUp);
        TestGame.WaitForScene(BuildUp);
        if (zone != null)
        {
            TestGame.Tap(zone);
            EngineHost.Wait(0.5f);
        }
    }

    static void Tap(params string[] names)
    {
        foreach (string n in names)
        {
            TestGame.Tap(n);
            EngineHost.Wait(0.3f);
        }
    }

    static GameObject Obj(string name) { return EngineHost.FindAny(name); }

    static string Txt(string name, string child = null)
    {
        Transform t = Obj(name).transform;
        // With no child name the Text is read from the named object itself; otherwise from its
        // direct child found by Transform.Find.
        return (child == null ? t : t.Find(child)).GetComponent<Text>().text;
    }

    static bool Shows(string text) { return EngineHost.Screen().Contains(text); }

    [Fact]
    public void ZonesOpenAndCloseHomeAndBackLeave()
    {
        Open();
        string[] zones = { "ZoneDeck", "BattleDeck", "CloseDeck", "ZoneHeroes", "HeroUpgrade", "CloseHeroes",
            "ZoneTowers", "TowerUpgrade", "CloseTowers", "ZoneInventory", "Inventory", "CloseInventory" };
        // Each triple is an open button, the panel it shows and its close button. Opening hides
        // ZoneList and shows Home, and closing reverses both.
        for (int i = 0; i < zones.Length; i += 3)
        {
            Tap(zones[i]);
            Assert.True(Obj(zones[i + 1]).activeSelf);
            Assert.False(Obj("ZoneList").activeSelf);
            Assert.True(Obj("Home").activeSelf);
            Tap(zones[i + 2]);
            Assert.False(Obj(zones[i + 1]).activeSelf);
            Assert.True(Obj("ZoneList").activeSelf);
            Assert.False(Obj("Home").activeSelf);
        }
        Tap("ZoneTowers");
        // Back inside a zone closes the zone and stays in the scene; Home, the Back button and
        // Back from the zone list all leave for the start scene.
        EngineHost.Back();
        EngineHost.Step(2);
        Assert.Equal(BuildUp, EngineHost.ActiveScene);
        Assert.True(Obj("ZoneList").activeSelf);

        Tap("ZoneInventory", "Home");
        TestGame.WaitForScene(GameMannager.nameSceneStart);
        GameMannager.LoadSceneWithLoading(BuildUp);
        TestGame.WaitForScene(BuildUp);
        Tap("Back");
        TestGame.WaitForScene(GameMannager.nameSceneStart);
        GameMannager.LoadSceneWithLoading(BuildUp);
        TestGame.WaitForScene(BuildUp);
        TestGame.ClosePopups();
        EngineHost.Back();
        TestGame.WaitForScene(GameMannager.nameSceneStart);
    }

    [Fact]
    public void BattleDeckAddReplaceSwapRemoveAndCrews()
    {
        // Dragon is added so the deck has a third hero to place. At the start Card0 shows as
        // selected, and tapping it empties slot 0.
        Open(p => p.AddNewHero(new HeroesInventory(Dragon, 3)), "ZoneDeck");
        Assert.Equal("已选中", Txt("Card0", "Selected"));
        Tap("Card0");
        Assert.Equal(IDHeroes.NONE, P.GetCurrentHeroDeck().crew[0]);
        Assert.Equal("", Txt("Card0", "Selected"));
        // Card then slot places a hero, slot then slot swaps two slots, and card then Pointer adds
        // to the next free slot; the deck ends as Rogue, Warrior, Dragon.
        Tap("Card3", "DeckSlot1");
        Tap("DeckSlot1", "DeckSlot2");
        Tap("Card0", "Pointer");
        Assert.Equal(new[] { Rogue, Warrior, Dragon, -1, -1, -1 }, Array.ConvertAll(P.GetCurrentHeroDeck().crew, c => (int)c));
        Assert.Equal("", Txt("Card1", "Selected"));

        // Switches crews and edits the second one, leaving crew group 1 current with Archer alone.
        Tap("DeckSlot0", "Crew2", "DeckSlot1", "Crew1", "Card1", "Crew2", "DeckSlot1");
        Assert.Equal(1, P.CurrentGroup);
        Assert.True(Obj("Crew2").transform.Find("Current").gameObject.activeSelf);
        Tap("Card1", "Pointer");
        // A new profile built from shop data reads the saved state, which shows the crew edits and
        // the group choice were written out.
        ProfileUserController saved = new ProfileUserController(DataController.Instance.shopdataController);
        Assert.Equal(1, saved.CurrentGroup);
        Assert.Equal(new[] { Archer, -1, -1, -1, -1, -1 }, Array.ConvertAll(saved.GetHeroCrew(1).crew, c => (int)c));
        Assert.Equal(Dragon, (int)saved.GetHeroCrew(0).crew[2]);
        // Crew1 is group 0, whose slot 2 still shows the dragon.
        Tap("Crew1");
        Assert.Equal(0, P.CurrentGroup);
        Assert.Equal("BabyDragon", Obj("DeckSlot2").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void HeroBrowserShowsStatsAndLockedHeroes()
    {
        Open(null, "ZoneHeroes");
        Assert.Equal("弓箭手", Txt("nameCharacter"));
        Assert.Equal("等级 1", Txt("HeroCard0", "level"));
        string sheet = Obj("StatusText").GetComponent<TMPro.TextMeshProUGUI>().text;
        // The stat sheet is rich text, so values are matched with their tag brackets around them.
        Assert.Contains(">40<", sheet);
        Assert.Contains(">260<", sheet);
        Tap("NextHero");
        Assert.Equal("幼龙", Txt("nameCharacter"));
        Assert.Equal("未解锁", Txt("HeroCard1", "level"));
        // The locked dragon shows 0 of 80 pieces, a disabled PowerUp button and a black demo
        // figure.
        Assert.Equal("0/80", Txt("pieceShow"));
        Assert.Equal("发现", Txt("EvolveOrFind", "Label"));
        Assert.False(Obj("PowerUp").GetComponent<Button>().interactable);
        Assert.Equal(Color.black, Obj("HeroDemo").GetComponentInChildren<Spine.Unity.SkeletonGraphic>().color);
        Tap("HeroCard10");
        Assert.Equal("流氓", Txt("nameCharacter"));
        Assert.True(Obj("PowerUp").GetComponent<Button>().interactable);
    }

    [Fact]
    public void LevelUpSpendsCoinsForTheChosenLevel()
    {
        Open(null, "ZoneHeroes");
        Tap("PowerUp", "LevelPlus", "LevelPlus", "LevelMinus");
        // Plus, plus, minus from level 1 targets level 3 at 260 coins, leaving 1740.
        Assert.Equal("lvl : 3", Txt("lvlTo"));
        Assert.Equal("260 / 2000", Txt("costNTotal"));
        Tap("LevelUp");
        Assert.Equal(3, P.GetHeroInventory(Archer).level);
        Assert.Equal(1740, P.coin);
        Assert.Equal("等级 3", Txt("HeroCard0", "level"));
    }

    [Fact]
    public void EvolveAndUnlockWithPieces()
    {
        Open(p => p.AddQuantityItem(100, 20));
        TestGame.Tap("ZoneHeroes");
        Tap("EvolveOrFind");
        // Twenty of item 100 evolve the Archer to rarity 2.
        Assert.Equal(2, P.GetHeroInventory(Archer).levelRarity);
        // A second Open starts a fresh game, so 25 pieces with a cost of 20 leave 5; 80 of item
        // 101 then unlock the dragon, matching its 0/80 display.
        Open(p => { p.AddQuantityItem(100, 25); p.AddQuantityItem(101, 80); }, "ZoneHeroes");
        Assert.Equal("进化", Txt("EvolveOrFind", "Label"));
        Tap("EvolveOrFind");
        Assert.Equal(2, P.GetHeroInventory(Archer).levelRarity);
        Assert.Equal(5, P.GetQuantityItem(100));
        Assert.Equal("发现", Txt("EvolveOrFind", "Label"));
        Tap("HeroCard1", "EvolveOrFind");
        Assert.True(P.IsThisHeroUnlocked(Dragon));
        Assert.Equal(0, P.GetQuantityItem(101));
        Assert.Equal("等级 1", Txt("HeroCard1", "level"));
    }

    [Fact]
    public void EquipAFullComboAndApplyIt()
    {
        int[] row = { 200, 201, 202, 204, 205, 206 };
        Open(p => { foreach (int id in row) p.AddQuantityItem(id, 1); }, "ZoneHeroes");
        for (int i = 0; i < row.Length; i++)
        {
            Tap("ItemSlot" + i);
            Assert.True(Obj("ItemPopup").activeSelf);
            Tap("Equip");
            // Each Equip uses one item from the inventory.
            Assert.Equal(0, P.GetQuantityItem(row[i]));
        }
        Assert.True(P.GetHeroCurrentCombo(Archer).itemsState.TrueForAll(b => b));
        Tap("Apply");
        // With all six slots filled, Apply gives the Archer its first star.
        Assert.Equal(1, P.GetHeroInventory(Archer).star);
        Assert.True(Shows("Star(Clone) <star>"));
    }

    [Fact]
    public void FuseAnItemFromItsRecipe()
    {
        Open(p => { p.AddQuantityItem(207, 3); p.AddQuantityItem(208, 1); }, "ZoneHeroes");
        Tap("ItemSlot6");
        // Shows owned against needed for the first part: 3 of item 207 where the recipe wants 2.
        Assert.Equal("3/2", Txt("FusionPart0", "informationText"));
        Tap("Fuse");
        Assert.Equal(1, P.GetQuantityItem(211));
        Assert.Equal(1, P.GetQuantityItem(207));
        Assert.Equal(0, P.GetQuantityItem(208));
        // Fusion takes 2 of item 207 and 1 of item 208, gives 1 of item 211 and charges the item's
        // getFusionCost; Fuse is then disabled with only one 207 left.
        Assert.Equal(2000 - DataController.Instance.shopdataController.listDataItems[DataConfig.HASH_ID_ITEMS[211]].getFusionCost, P.coin);
        Assert.False(Obj("Fuse").GetComponent<Button>().interactable);
    }

    [Fact]
    public void SkillUpgradePaysAndRaisesTheSkill()
    {
        // The setup gives the Archer a star and raises its level, which the skill upgrade needs.
        Open(p => { p.AddStar(Archer); p.PowerUpCharacter(Archer, 3, 0); }, "ZoneHeroes");
        Tap("SkillUpgrade");
        Assert.True(Obj("SkillPopup").activeSelf);
        Tap("SkillRowUp0");
        Assert.Equal(2, P.GetListLevelSkill(Archer)[0]);
        // The first rank costs 200 (2000 to 1800) and the next one is priced at 400 (1800 to
        // 1400); after that the button is disabled.
        Assert.Equal(1800, P.coin);
        Assert.Equal("400", Txt("SkillRow0", "textPrice"));
        Assert.EndsWith("LEVEL: 2", Txt("SkillRow0", "textInformation"));
        Tap("SkillRowUp0");
        Assert.Equal(1400, P.coin);
        Assert.False(Obj("SkillRowUp0").GetComponent<Button>().interactable);
    }

    [Fact]
    public void TowerUpgradeSpendsCoinsAndCountsQuests()
    {
        Open(null, "ZoneTowers");
        Tap("TowerUp0");
        Assert.Equal(2, P.GetTowerUpgradeInven(P.listTowerUpgrader[0].id).level);
        // The first upgrade costs 1000 and counts toward both the daily and the progress quest.
        Assert.Equal(1000, P.coin);
        Assert.Equal(1, P.GetQuantityItem((int)DailyQuestTypeId.UPGRADE_TOWER));
        Assert.Equal(1, P.GetQuantityItem((int)ProcessQuestTypeId.UPGRADE_TOWER));
        Assert.Equal("2 /50", Txt("Tower0", "levelInfor"));
        Assert.Equal("2500", Txt("Tower0", "coinCost"));
        // The next step costs 2500 against the 1000 left, so it is refused with a message and the
        // level stays at 2.
        Tap("TowerUp0");
        Assert.True(Shows("没有足够的金币"));
        Assert.Equal(2, P.GetTowerUpgradeInven(P.listTowerUpgrader[0].id).level);
    }

    [Fact]
    public void InventoryShowsPiecesAndItems()
    {
        Open(p => { p.AddQuantityItem(100, 5); p.AddQuantityItem(203, 3); }, "ZoneInventory");
        Assert.Equal("5/20", Txt("InvHero0", "txtAmount"));
        // 5 of 20 pieces gives a slider value of 0.25.
        Assert.Equal(0.25f, Obj("InvHero0").GetComponentInChildren<Slider>().value, 3);
        Tap("ItemsTab");
        GameObject item = Obj("InventoryItems").transform.Find("itemPanel").GetChild(3).GetChild(0).gameObject;
        Assert.True(item.activeSelf);
        Assert.Equal("3", item.transform.Find("txtAmount").GetComponent<Text>().text);
        // Cells for owned items are active and show the count; cell 0 has nothing owned and stays
        // hidden.
        Assert.False(Obj("InventoryItems").transform.Find("itemPanel").GetChild(0).GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void HeroUpgradesAreRefusedWithoutCoinsPiecesOrPlayerLevel()
    {
        // 50 coins and a few parts set up every refusal below.
        Open(p => { p.AddCoin(50 - p.coin); p.AddQuantityItem(207, 2); p.AddQuantityItem(208, 1); p.AddQuantityItem(211, 1); }, "ZoneHeroes");
        // Each refusal shows a popup message and leaves the profile unchanged: level up without
        // coins, evolve without pieces, and fuse without coins, which offers the exchange.
        Tap("PowerUp", "LevelUp");
        Assert.True(Shows("没有足够的金币"));
        Assert.Equal(1, P.GetHeroInventory(Archer).level);
        Tap("PopupOk", "EvolveOrFind");
        Assert.True(Shows("我在哪能发现卡片"));
        Assert.Equal(1, P.GetHeroInventory(Archer).levelRarity);
        Tap("PopupOk", "ItemSlot6");
        Assert.False(Obj("Equip").GetComponent<Button>().interactable);
        Tap("Fuse");
        Assert.True(Shows("是否打开交易所"));
        Assert.Equal(2, P.GetQuantityItem(207));
        Assert.Equal(1, P.GetQuantityItem(211));
        Tap("PopupNo", "CloseItemPopup");
        // A hero level of 10, above the player's level, makes PowerUp refuse to open its panel.
        P.PowerUpCharacter(Archer, 10, 0);
        Tap("PowerUp");
        Assert.True(Shows("人物等级不能高于玩家"));
        Assert.False(Obj("PowerUpPanel").activeSelf);
    }

    [Fact]
    public void TowersStopAtThePlayerLevelCap()
    {
        // Nine setup level-ups put the tower at level 10 and cost no coins, so 2000 + 20000 stays
        // 22000 after the refused tap.
        Open(p => { p.AddCoin(20000); for (int i = 1; i < 10; i++) p.LevelUpTowerPower(p.listTowerUpgrader[0].id); }, "ZoneTowers");
        Tap("TowerUp0");
        Assert.True(Shows("你的建组无法继续升级"));
        Assert.Equal(10, P.listTowerUpgrader[0].level);
        Assert.Equal(22000, P.coin);
    }

    [Fact]
    public void DeckIgnoresEmptySlotsAndRefusesASeventhHero()
    {
        // Adds heroes 51 to 54, so the deck has more candidates than its six slots.
        Open(p => { for (int id = Dragon; id <= 54; id++) p.AddNewHero(new HeroesInventory(id, 1)); }, "ZoneDeck");
        Tap("DeckSlot5", "Card3", "Pointer", "Card4", "Pointer", "Card5", "Pointer");
        Assert.DoesNotContain(IDHeroes.NONE, P.GetCurrentHeroDeck().crew);
        Tap("Card6", "Pointer");
        // With all six slots full, a seventh hero is not added and its card stays unselected.
        Assert.False(P.GetCurrentHeroDeck().IsCrewContainThis((IDHeroes)54));
        Assert.Equal("", Txt("Card6", "Selected"));
    }
}
