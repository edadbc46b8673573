/*
 * Covers boot and scene routing, profile persistence across restarts, level-up rewards and the exp
 * table, and two helpers: the regen counter that catches up on missed periods and the object pool.
 * Restart builds a new profile object from saved data, so a value that survives it was persisted.
 * All these tests share the engine, the singletons and PlayerPrefs, which is why the assembly
 * attribute turns off xUnit's parallel runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void BootPicksTheSceneByTheTutorialFlagAndLoadsThroughTheLoadingScene()
    {
        // Without the tutorial flag, boot opens the gameplay scene directly; with it
        // (TestGame.Start() below) boot opens the main menu.
        TestGame.Start(tutorialDone: false);
        Assert.Equal("01 SceneGamePlay", EngineHost.ActiveScene);
        Assert.NotNull(GameObject.Find("AndroidCallUnity"));
        Assert.Equal(120f, YAdsController.insertTime);
        ProfileUserController profile = TestGame.Profile;
        Assert.Equal(ProfileUserController.START_COIN, profile.coin);
        Assert.Equal(ProfileUserController.START_STAMINA, profile.stamina);
        // A new profile's first deck slot holds hero 60.
        Assert.Equal(60, (int)profile.GetCurrentHeroDeck().crew[0]);
        profile.AddCoin(-100);

        TestGame.Restart();
        Assert.Equal("01 SceneGamePlay", EngineHost.ActiveScene);
        // A new profile instance comes back, yet the coin change of -100 is still there.
        Assert.NotSame(profile, TestGame.Profile);
        Assert.Equal(ProfileUserController.START_COIN - 100, TestGame.Profile.coin);
        Assert.Equal(profile.listHeroes.Count, TestGame.Profile.listHeroes.Count);

        TestGame.Start();
        Assert.Equal("00 MainMenu", EngineHost.ActiveScene);
        DataController data = DataController.Instance;
        Assert.True(Context.isInited);
        Assert.Equal("弓箭手", data.shopdataController.listDataHeroes[0].nameItem);
        // HASH_ID_HEORES maps a hero id back to its index in listDataHeroes, so entry 24 maps to
        // 24.
        Assert.Equal(24, DataConfig.HASH_ID_HEORES[(int)data.shopdataController.listDataHeroes[24].id]);
        // At one star the highest-star bonus is the all-star one: hero 60's first skill adds speed.
        int[] skillLevels = { 1 };
        Assert.Equal(data.GetBonusActiveSkills(60, 1, skillLevels).speed, data.GetBonusActiveSkills(60, 1, skillLevels, false).speed);
        // The speed is non-zero, so the equality above is not just 0 == 0.
        Assert.NotEqual(0f, data.GetBonusActiveSkills(60, 1, skillLevels, false).speed);

        GameMannager.LoadSceneWithLoading("02 BuildUp");
        // LoadSceneWithLoading passes through the loading scene, which shows a LoadingScreen, and
        // DataController.Instance is the same object afterwards.
        TestGame.WaitForScene("98 LoadingScene");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<LoadingScreen>());
        TestGame.WaitForScene("02 BuildUp");
        Assert.Same(data, DataController.Instance);
    }

    [Fact]
    public void LevelUpGrantsTheRewardsShowsThemAndIsSaved()
    {
        TestGame.Start();
        ProfileUserController profile = TestGame.Profile;
        // Reward entry 1 is the one applied on reaching level 2; its first hero is checked to be
        // locked beforehand.
        LevelUpRewardData reward = DataController.Instance.shopdataController.listLevelUpReward[1];
        int hero = (int)reward.listIdCharacter[0];
        Assert.False(profile.IsThisHeroUnlocked(hero));
        int coin = profile.coin, gem = profile.gem, stamina = profile.stamina;

        // 25 exp gives level 2 with 5 exp carried over, so 20 went into the level-up.
        profile.AddExp(25);

        Assert.Equal(2, profile.LevelUser);
        Assert.Equal(5, profile.GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_PLAYER_EXP));
        Assert.Equal(coin + reward.GetQuantityOfValue(BaseDataUserID.ID_COIN), profile.coin);
        Assert.Equal(gem + reward.GetQuantityOfValue(BaseDataUserID.ID_GEM), profile.gem);
        Assert.Equal(stamina + reward.GetQuantityOfValue(BaseDataUserID.ID_STAMINA), profile.stamina);
        Assert.True(profile.IsThisHeroUnlocked(hero));
        // A hero unlocked by the reward is also added to the current deck.
        Assert.Contains((IDHeroes)hero, profile.GetCurrentHeroDeck().crew);

        EngineHost.Wait(1.5f);
        Assert.True(GameObject.Find("LevelUpBoard").activeSelf);
        Assert.Equal("2", GameObject.Find("LevelUpLevel").GetComponent<Text>().text);
        Assert.Equal("+ " + reward.GetQuantityOfValue(BaseDataUserID.ID_STAMINA), GameObject.Find("LevelUpStamina").GetComponent<Text>().text);
        Assert.Equal("+ " + reward.GetQuantityOfValue(BaseDataUserID.ID_COIN), GameObject.Find("LevelUpCoin").GetComponent<Text>().text);
        Assert.Equal("+ " + reward.GetQuantityOfValue(BaseDataUserID.ID_GEM), GameObject.Find("LevelUpGem").GetComponent<Text>().text);
        TestGame.Tap("LevelUpClose");
        // GameObject.Find returns only active objects, so null here means the board was hidden.
        Assert.Null(GameObject.Find("LevelUpBoard"));

        // Level, unlock and deck all survive a restart, which shows they were saved.
        TestGame.Restart();
        Assert.Equal(2, TestGame.Profile.LevelUser);
        Assert.True(TestGame.Profile.IsThisHeroUnlocked(hero));
        Assert.Contains((IDHeroes)hero, TestGame.Profile.GetCurrentHeroDeck().crew);
    }

    [Fact]
    public void ProfileRulesSpendingKeysAndTheExpTable()
    {
        TestGame.Start();
        ProfileUserController profile = TestGame.Profile;
        // The coin check is inclusive: the exact balance passes, one more fails.
        Assert.True(profile.IsEnoughCoin(profile.coin));
        Assert.False(profile.IsEnoughCoin(profile.coin + 1));

        profile.AddKeyFromChest(typeOfChest.MYSTERY_CHEST);
        Assert.Equal(ProfileUserController.START_MYSTERY_KEY + 1, profile.GetKey(typeOfChest.MYSTERY_CHEST));
        Assert.Equal(ProfileUserController.START_COMMON_KEY, profile.GetKey(typeOfChest.GOLD_CHEST));

        List<int> levels = new List<int>();
        // The handler receives each new level in turn.
        DataController.OnlevelUp += levels.Add;
        int[] board = DataController.Instance.shopdataController.listDataExchange[3].exchangeBoard;
        // board[i] is the exp from level i to i+1, so the sum minus 1 reaches level 3 and stops
        // one short of level 4. With a board of 20, 30, 40 that is 89 exp: events 2 and 3, then 39
        // left.
        profile.AddExp(board[1] + board[2] + board[3] - 1);
        Assert.Equal(new[] { 2, 3 }, levels);
        Assert.Equal(board[3] - 1, profile.GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_PLAYER_EXP));
        profile.AddExp(1000000);
        // A huge amount of exp stops at the number of level-up reward entries.
        Assert.Equal(DataController.Instance.shopdataController.listLevelUpReward.Count, profile.LevelUser);
    }

    [Fact]
    public void CounterCountsThePeriodsMissedAndPoolsHandBackStoredObjects()
    {
        TestGame.Start();
        // The saved deadline lies 5.5 h in the past with a 1 h period. The counter counts 6
        // periods (5 whole plus the current one), leaves about 30 minutes and moves the deadline
        // forward by 6 h to 0.5 h from now.
        DateTime deadline = DateTime.Now - TimeSpan.FromHours(5.5);
        PlayerPrefs.SetString("TestCounter", deadline.ToBinary().ToString());
        int periods = 0;
        CounterRegen counter = CounterRegen.CreateACounter("TestCounter", TimeSpan.FromHours(1), n => periods += n, null);
        EngineHost.Step();
        Assert.Equal(6, periods);
        Assert.InRange(counter.GetRemainTime().TotalMinutes, 29, 31);
        Assert.Equal(deadline.AddHours(6).ToBinary().ToString(), PlayerPrefs.GetString("TestCounter"));

        CounterRegen fresh = CounterRegen.CreateACounter("NewCounter", TimeSpan.FromHours(1), null, null);
        EngineHost.Step();
        // A counter with no saved key writes nothing until ResetTimeSpan.
        Assert.False(PlayerPrefs.HasKey("NewCounter"));
        fresh.ResetTimeSpan();
        Assert.True(PlayerPrefs.HasKey("NewCounter"));

        DataResourceInGame res = ScriptableObject.CreateInstance<DataResourceInGame>();
        res.listObjInGame.Add(EngineHost.NewPrefab("Shard"));
        DataController.Instance.dataResourceIngame = res;
        ObjectPoolManager pools = new GameObject("Pools").AddComponent<ObjectPoolManager>();
        pools.Init(new List<int>());
        GameObject first = pools.SpawnObjInGame(0, res);
        Assert.False(first.activeSelf);
        first.SetActive(true);
        first.SetActive(false);
        // The same object is stored twice, and the next spawn still returns it.
        pools.dicPoolObjectInGame[0].Store(first);
        pools.dicPoolObjectInGame[0].Store(first);
        Assert.Same(first, pools.SpawnObjInGame(0, res));
        // Once the stored object is active again, the next spawn makes a new one.
        first.SetActive(true);
        GameObject second = pools.SpawnObjInGame(0, res);
        Assert.NotSame(first, second);
        pools.dicPoolObjectInGame[0].Store(second);
        // A stored object that is destroyed is not handed out again after the frame in which it
        // goes.
        UnityEngine.Object.Destroy(second);
        EngineHost.Step();
        Assert.NotSame(second, pools.SpawnObjInGame(0, res));
    }
}
