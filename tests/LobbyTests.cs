/*
 * Drives the lobby and campaign map the way a player would, by tapping named objects, pressing
 * Back and stepping frames. It then checks the profile's coins, gems, stamina, exp and stars
 * against what the screens show. Each test starts the game through TestGame, reads and changes the
 * profile through P, and reaches objects by name through Find. OpenChapter1 writes level stars
 * before it opens the map, so the map builds its level list from them. Seeded Random.InitState
 * calls fix the rolled rewards, so exact amounts can be asserted.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
    /// <summary>
    /// The getter reads TestGame.Profile on every use, so after TestGame.Restart it returns
    /// whichever profile is current then.
    /// </summary>
    static ProfileUserController P { get { return TestGame.Profile; } }

    /// <summary>
    /// Used where a test needs the object itself (its components, children or activeSelf) rather
    /// than the yes or no from TestGame.Shown.
    /// </summary>
    static GameObject Find(string name)
    {
        return EngineHost.FindAny(name);
    }

    /// <summary>
    /// OpenChapter1 passes the array index as the level, so the first star value goes to level 0,
    /// which the map shows as Level1.
    /// </summary>
    static string Key(int level, LevelDifficult diff)
    {
        return StringHelper.keyLevelId(level, diff);
    }

    /// <summary>The lobby, the map open on chapter 1 (stars set first, as a played save would hold).</summary>
    static void OpenChapter1(params int[] normalStars)
    {
        TestGame.Start();
        // Stars must be set before the map opens. With stars 3 and 2, levels 0 and 1 are filled,
        // and the map shows Level3 but not Level4.
        for (int i = 0; i < normalStars.Length; i++) P.SetStarLevel(Key(i, LevelDifficult.NORMAL), normalStars[i]);
        TestGame.Tap("CampaignButton");
        TestGame.Tap("Chapter1");
        // One step after the chapter tap lets its effects show before the caller's first
        // assertion.
        EngineHost.Step();
    }

    [Fact]
    public void LobbyShowsProfileAndBadgesOpensBuildUpThroughLoadingAndBackAsksToQuit()
    {
        TestGame.Start();
        EngineHost.Wait(1.5f);
        Assert.Equal(P.coin.ToString(), TestGame.TextOf("Coin"));
        Assert.Equal(P.stamina.ToString(), TestGame.TextOf("Stamina"));
        Assert.True(TestGame.Shown("ChestBadge"));
        Assert.True(TestGame.Shown("FreeHeroButton"));
        Assert.False(TestGame.Shown("FreeGem"));

        Assert.True(TestGame.Shown("DailyLoginClose"));
        // The loop stops as soon as no popup is open, and the cap of five presses ends it even if
        // a popup stays open.
        for (int i = 0; i < 5 && BackObj.IsAnyPopUpOpen(); i++) EngineHost.Back();
        Assert.False(TestGame.Shown("DailyLoginClose") || TestGame.Shown("BeginDailyClose"));
        Assert.False(Find("Popup").activeSelf);
        // A touch on a tilted globe turns it on Z alone.
        GameObject globe = EngineHost.NewPrefab("Globe");
        globe.transform.localEulerAngles = new Vector3(10f, 0f, 0f);
        SpinByDrag spin = Object.Instantiate(globe).AddComponent<SpinByDrag>();
        EngineHost.Touch(0f, 0f);
        Assert.Equal(10f, spin.transform.localEulerAngles.x, 3);
        // With every popup closed, Back opens the quit popup. No must leave QuitRequested false; a
        // second Back followed by Yes sets it.
        EngineHost.Back();
        Assert.Equal("退出", TestGame.TextOf("PopupTitle"));
        TestGame.Tap("PopupNo");
        Assert.False(EngineHost.QuitRequested);
        EngineHost.Back();
        TestGame.Tap("PopupYes");
        Assert.True(EngineHost.QuitRequested);

        TestGame.Tap("BuildUpButton");
        TestGame.WaitForScene(StringHelper.NAME_SCENE_LOADING);
        TestGame.WaitForScene(DataConfig.HASH_ID_SCENE[SceneName.BUILD_UP_SCENE]);
        // The build-up scene is reached through the loading scene, and the menu must still be
        // recorded as the previous scene.
        Assert.Equal("00 MainMenu", BaseScene.namePrevScene);
    }

    [Fact]
    public void ExchangeTradesGemsForCoinsAtTheDaysPrice()
    {
        TestGame.Start();
        int gem = P.gem, coin = P.coin;
        TestGame.Tap("AddCoinButton");
        Assert.Equal("兑换", TestGame.TextOf("PopupTitle"));
        // The first exchange costs 10 gems for 1000 coins.
        TestGame.Tap("PopupYes");
        Assert.Equal(gem - 10, P.gem);
        Assert.Equal(coin + 1000, P.coin);
        Assert.Equal("兑换成功", TestGame.TextOf("PopupTitle"));
        TestGame.Tap("PopupOk");
        TestGame.Tap("AddCoinButton");
        // The second exchange costs another 20 gems for 2000 coins, bringing the totals to gem -
        // 30 and coin + 3000. The price therefore doubles on the second trade of the day.
        TestGame.Tap("PopupYes");
        Assert.Equal(gem - 30, P.gem);
        Assert.Equal(coin + 3000, P.coin);
    }

    [Fact]
    public void CampaignMapOpensChaptersUpToTheCurrentOneAndListsLevelsWithStars()
    {
        OpenChapter1(3, 2);
        Assert.True(TestGame.Shown("Book"));
        Assert.Equal("第1章 新黎明", TestGame.TextOf("ChapterName"));
        // Stars are counted as the active children of the level's Stars transform, and the counts
        // must equal the 3 and 2 that OpenChapter1 stored.
        Assert.Equal(3, Find("Level1").transform.Find("Stars").Cast<Transform>().Count(s => s.gameObject.activeSelf));
        Assert.Equal(2, Find("Level2").transform.Find("Stars").Cast<Transform>().Count(s => s.gameObject.activeSelf));
        Assert.True(TestGame.Shown("Level3"));
        Assert.False(TestGame.Shown("Level4"));
        Assert.Equal("第1 - 3关", Find("Level3").GetComponentInChildren<Text>().text);
        // The Focus marker hangs under Level3, the first level with no stars.
        Assert.Same(Find("Level3").transform, Find("Focus").transform.parent);

        TestGame.Tap("Level1");
        EngineHost.Wait(0.5f);
        // On normal difficulty Level1 shows a 120-coin reward, no gem row and two active reward
        // elements. On elite it shows a gem row and three elements.
        Assert.Equal("120", TestGame.TextOf("RewardCoin"));
        Assert.False(TestGame.Shown("RewardGemRow"));
        Assert.Equal(2, Object.FindObjectsOfType<RewardElement>().Count(r => r.gameObject.activeInHierarchy));
        Assert.True(TestGame.Shown("Raid"));

        TestGame.Tap("Elite");
        // The Elite tap switches the Normal toggle off, and only Level1 is listed on elite.
        Assert.False(Find("Normal").GetComponent<Toggle>().isOn);
        Assert.True(TestGame.Shown("Level1"));
        Assert.False(TestGame.Shown("Level2"));
        Assert.True(TestGame.Shown("RewardGemRow"));
        Assert.Equal(3, Object.FindObjectsOfType<RewardElement>().Count(r => r.gameObject.activeInHierarchy));

        TestGame.Tap("CloseBook");
        // Chapter 1 is not fully cleared here, so tapping Chapter2 must not open the book.
        TestGame.Tap("Chapter2");
        Assert.False(TestGame.Shown("Book"));
        TestGame.Tap("CloseMap");
        Assert.True(TestGame.Shown("CampaignButton"));
    }

    [Fact]
    public void ReadyPanelSetsDeckAndSkillAndStartSpendsStaminaAndLoadsTheBattle()
    {
        OpenChapter1(3);
        TestGame.Tap("Play");
        Assert.True(TestGame.Shown("ReadyPanel"));
        TestGame.Tap("Deck2");
        // Deck2 and Skill2 are stored as 1, so both values count from zero. While Deck2 is chosen,
        // Start is not interactable.
        Assert.Equal(1, P.CurrentGroup);
        Assert.True(TestGame.Shown("Deck2Chosen"));
        Assert.False(Find("Start").GetComponent<Button>().interactable);
        TestGame.Tap("Deck1");
        TestGame.Tap("Skill2");
        Assert.Equal(1, P.idSkillBuilder);
        int stamina = P.stamina;
        TestGame.Tap("Start");
        // Start takes 5 stamina and sets campaign level 1, which follows the one starred level, on
        // normal difficulty with a 135-coin reward.
        Assert.Equal(stamina - 5, P.stamina);
        Assert.Equal(1, GameMannager.currentLevelCampaignId);
        Assert.Equal(LevelDifficult.NORMAL, GameMannager.levelDifficult);
        Assert.Equal(135, GameMannager.currentLevelReward.quantityCoin);
        TestGame.WaitForScene(StringHelper.NAME_SCENE_LOADING);
        TestGame.WaitForScene(GameMannager.nameSceneGamePlay);
    }

    [Fact]
    public void RaidOfAThreeStarLevelPaysCoinsExpAndRolledDrops()
    {
        OpenChapter1(3, 3);
        TestGame.Tap("Level1");
        int stamina = P.stamina, coin = P.coin;
        // Seed 7 fixes the drop roll. The panel must then show one active element for each granted
        // unit of items 200 and 201.
        Random.InitState(7);
        TestGame.Tap("Raid");
        Assert.True(TestGame.Shown("RaidPanel"));
        // A raid pays as the level's reward shows: 5 stamina spent, 120 coins and 5 exp.
        Assert.Equal(stamina - 5, P.stamina);
        Assert.Equal(coin + 120, P.coin);
        Assert.Equal(5, P.GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_PLAYER_EXP));
        int granted = P.GetQuantityItem(200) + P.GetQuantityItem(201);
        EngineHost.Wait(1.5f);
        Assert.Equal("+ 120", TestGame.TextOf("RaidCoin"));
        Assert.Equal(granted, Object.FindObjectsOfType<RewardItemElement>().Count(r => r.gameObject.activeInHierarchy));
        Assert.False(GameMannager.isWillShowAnim);
    }

    [Fact]
    public void ExpCrossingALevelShowsLevelUpWithItsRewardsInTheProfile()
    {
        OpenChapter1(3);
        // The 18 exp added here plus the raid's 5 cross into level 2. That level-up adds 12
        // stamina, 1000 coins and 10 gems and unlocks hero 61, and its board appears only after
        // the 2 s wait.
        P.AddQuantityItem((int)BaseDataUserID.ID_USER_DATA_PLAYER_EXP, 18);
        TestGame.Tap("Level1");
        int stamina = P.stamina, coin = P.coin, gem = P.gem;
        TestGame.Tap("Raid");
        Assert.Equal(2, P.LevelUser);
        Assert.Equal(stamina - 5 + 12, P.stamina);
        Assert.Equal(coin + 120 + 1000, P.coin);
        Assert.Equal(gem + 10, P.gem);
        Assert.True(P.IsThisHeroUnlocked(61));
        Assert.False(TestGame.Shown("LevelUpBoard"));
        EngineHost.Wait(2f);
        Assert.True(TestGame.Shown("LevelUpBoard"));
        Assert.Equal("2", TestGame.TextOf("LevelUpLevel"));
        Assert.Equal("+ 12", TestGame.TextOf("LevelUpStamina"));
    }

    [Fact]
    public void LobbyVideoGivesCoinsOnThisSeedAndStartsTheFifteenMinuteCountdown()
    {
        TestGame.Start();
        EngineHost.Wait(1.1f);
        Assert.Equal("免费", TestGame.TextOf("VideoRewardTime"));
        // No video has been watched, so after a restart the button still reads as free.
        TestGame.Restart();
        EngineHost.Wait(1.1f);
        Assert.Equal("免费", TestGame.TextOf("VideoRewardTime"));
        int gem = P.gem, coin = P.coin;
        // Seed 3 makes this video pay 7500 coins and no gems. The 15-minute countdown then starts,
        // so two frames later it reads 00:14:5x.
        Random.InitState(3);
        TestGame.Tap("VideoRewardButton");
        EngineHost.Step(2);
        Assert.Equal(gem, P.gem);
        Assert.Equal(coin + 7500, P.coin);
        Assert.Equal("奖励", TestGame.TextOf("PopupTitle"));
        Assert.StartsWith("00:14:5", TestGame.TextOf("VideoRewardTime"));
        gem = P.gem;
        coin = P.coin;
        TestGame.Tap("VideoRewardButton");
        EngineHost.Step(2);
        // A tap during the countdown pays nothing, so the sum of gems and coins stays the same.
        Assert.Equal(gem + coin, P.gem + P.coin);
        // A video that ends failed frees the button again.
        Find("VideoRewardButton").SendMessage("OnReaward", ShowResult.Failed);
        TestGame.Tap("VideoRewardButton");
        EngineHost.Step(2);
        Assert.NotEqual(gem + coin, P.gem + P.coin);
    }

    [Fact]
    public void FreeHeroVideoComesBackThroughTheAdBridgeAndAddsAPoint()
    {
        TestGame.Start();
        TestGame.Tap("FreeHeroButton");
        EngineHost.Step(2);
        // The reward arrives within two frames and adds one point under the FREE_HERO_VIDEO quest
        // id.
        Assert.Equal(1, P.GetQuantityItem((int)DailyQuestTypeId.FREE_HERO_VIDEO));
        Assert.Equal("恭喜!", TestGame.TextOf("PopupTitle"));
        Assert.True(TestGame.Shown("Popup"));
    }

    [Fact]
    public void TooLittleStaminaAsksToExchangeForStartAndRaidAndKeepsLevelUpFree()
    {
        OpenChapter1(3);
        // Stamina is cut to 2, below the 5 that a raid or a start costs. The raid tap therefore
        // opens the not-enough popup instead of the raid panel.
        P.AddStamina(-P.stamina + 2);
        TestGame.Tap("Level1");
        TestGame.Tap("Raid");
        Assert.False(TestGame.Shown("RaidPanel"));
        Assert.False(GameMannager.isWillShowAnim);
        Assert.Equal("没有足够的体力!", TestGame.TextOf("PopupTitle"));
        TestGame.Tap("PopupNo");
        TestGame.Tap("Play");
        TestGame.Tap("Start");
        // Start with too little stamina keeps the menu scene open. Yes on its popup leads to the
        // exchange, and Yes there turns 10 gems into 30 stamina (2 to 32) and adds one
        // EXCHANGE_STAMINA point.
        Assert.Equal("00 MainMenu", EngineHost.ActiveScene);
        TestGame.Tap("PopupYes");
        int gem = P.gem;
        TestGame.Tap("PopupYes");
        Assert.Equal(32, P.stamina);
        Assert.Equal(gem - 10, P.gem);
        Assert.Equal(1, P.GetQuantityItem((int)DailyQuestTypeId.EXCHANGE_STAMINA));

        // With no gems left, the lobby's stamina exchange shows the not-enough-gems popup, and
        // stamina stays at 32.
        P.AddGem(-P.gem);
        TestGame.Tap("PopupOk");
        TestGame.Tap("CloseMap");
        TestGame.Tap("AddStaminaButton");
        TestGame.Tap("PopupYes");
        Assert.Equal("没有足够的宝石!", TestGame.TextOf("PopupTitle"));
        Assert.Equal(32, P.stamina);
    }

    [Fact]
    public void ChaptersUnlockWhenAllLevelsOfTheLastAreClearedAndNextFollows()
    {
        // Ten three-star levels clear all of chapter 1, which shows Level10 and Next. After Next,
        // chapter 2 shows Prev and hides Next, and tapping Chapter2 on the map now opens the book.
        OpenChapter1(Enumerable.Repeat(3, 10).ToArray());
        Assert.True(TestGame.Shown("Level10"));
        Assert.True(TestGame.Shown("Next"));
        Assert.False(TestGame.Shown("Prev"));
        TestGame.Tap("Next");
        Assert.Equal("第2章 征战", TestGame.TextOf("ChapterName"));
        Assert.True(TestGame.Shown("Prev"));
        Assert.False(TestGame.Shown("Next"));
        TestGame.Tap("CloseBook");
        TestGame.Tap("Chapter2");
        Assert.True(TestGame.Shown("Book"));
    }
}
