/*
 * Drives campaign battles through the TestGame and EngineHost harness and asserts on scene fields,
 * the profile, PlayerPrefs and the text dump from EngineHost.Screen. The helpers start a fresh
 * game with a chosen tower skill and load a level, play until the end or force a win, and scan the
 * engine log for exceptions. Tests move time forward only through EngineHost.Wait and Step, so a
 * value read between two such calls belongs to one frame. Every test ends with NoExceptions, and
 * each StartLevel call runs TestGame.Start again before loading.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Name of the first battle card control; a tap on it summons that card's hero, and some tests
    /// tap "Card2" for the next one.
    /// </summary>
    const string Card = "Card1";

    /// <summary>A fresh game with the tower skill chosen, then the level's battle.</summary>
    static SceneCampaignController StartLevel(int level, LevelDifficult diff = LevelDifficult.NORMAL, CardSpecialSkill skill = CardSpecialSkill.FIRE)
    {
        TestGame.Start();
        // The skill id goes into the profile before LoadLevel, and TowerSkillRules relies on this
        // to run the same level once with RECOVERY and once with CHARGE.
        TestGame.Profile.idSkillBuilder = (int)skill;
        return TestGame.LoadLevel(level, diff);
    }

    /// <summary>
    /// Two decimals in invariant culture, so the result matches the "scale 1.00" style of the
    /// screen dump on any machine locale; 0.8333 becomes "0.83".
    /// </summary>
    static string Fill(float f) { return f.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }

    /// <summary>Summons every few seconds until the battle ends.</summary>
    static void PlayUntilEnd(SceneCampaignController scene, float maxSeconds = 200f)
    {
        // One tap every 2 simulated seconds gives at most 100 taps with the default 200 s. The
        // return value of Tap is ignored, so a tap refused for mana or cooldown just wastes that
        // turn.
        for (float t = 0; t < maxSeconds && !scene.isEndGame; t += 2f)
        {
            EngineHost.Tap(Card);
            EngineHost.Wait(2f);
        }
        // Fails the test when the battle is still running after maxSeconds.
        Assert.True(scene.isEndGame);
    }

    static void WinAtOnce(SceneCampaignController scene)
    {
        // Shields come off first: WavesFollowTheDesign shows that AddHp on a shielded tower leaves
        // its hp at max.
        scene.listTowerEnemy.ForEach(t => t.SetShield(false));
        // A loss of 1e6 is far more than the enemy towers' hp seen here (2500 and 4000).
        scene.listTowerEnemy.ForEach(t => t.AddHp(-1e6f));
        // The 5 s wait lets the win flow finish, so stars and rewards are in place when the caller
        // checks them.
        EngineHost.Wait(5f);
    }

    static void NoExceptions()
    {
        // Comparing the joined text with "" makes a failing run print the messages. Only log
        // entries that contain "Exception" count.
        Assert.Equal("", string.Join("\n", EngineHost.Errors.Where(e => e.Contains("Exception"))));
    }

    [Fact]
    public void SetupBuildsTowersPlayersPoolsAndHud()
    {
        // Level 9 has two enemy towers; the second one later produces the boss used in the
        // tower-chain test.
        SceneCampaignController scene = StartLevel(9);
        // The clock starts at three minutes, which is why TimeOutLoses checks at 179 s and 184 s.
        Assert.Equal("03:00", TestGame.TextOf("Timer"));
        Assert.IsType<MineController>(TestGame.Side(0));
        Assert.IsType<PlayerCampaignController>(TestGame.Side(1));
        // Two active towers with ids 0 and 1: the player's own tower and the first enemy tower.
        Assert.Equal(new[] { 0, 1 }, scene.listTowerActiveController.Select(t => t.idTower));
        Assert.Equal(new[] { 2500f, 4000f }, scene.listTowerEnemy.Select(t => t.hpMax));
        // Both enemy towers start shielded.
        Assert.True(scene.listTowerEnemy.All(t => t.isShield));
        Assert.Equal(new[] { 60, 50, 56, 61 }, scene.listAllIDHeroes);
        Assert.Equal(6, scene.uiBattleController.listElementCardBattle.Count);
        Assert.Equal("icon_hero_rogue", scene.uiBattleController.listElementCardBattle[0].imgAvatar.sprite.name);
        Assert.NotNull(GameObject.FindWithTag(StringHelper.TAG_FLATFORM));
        // Both tower bars start full, since a scale of 1.00 means hp equals hpMax.
        Assert.Contains("TowerBarMine transHP scale 1.00\n  TowerBarEnemy transHP scale 1.00\n", EngineHost.Screen());
        List<int> ids = new List<int> { 50, 60, 56 };
        // SortManaCost reorders the list in place; 50, 60, 56 comes back as 60, 56, 50.
        scene.uiBattleController.SortManaCost(ids);
        Assert.Equal(new[] { 60, 56, 50 }, ids);
        NoExceptions();
    }

    [Fact]
    public void CardSpendsManaSpawnsAtTowerAndCoolsDown()
    {
        SceneCampaignController scene = StartLevel(0);
        // At time zero the tap is refused; after 6 s of mana regen the same tap succeeds.
        Assert.False(EngineHost.Tap(Card));
        EngineHost.Wait(6f);
        float mana = TestGame.Side(0).currentMana;
        Assert.True(EngineHost.Tap(Card));
        BaseCharacterController rogue = TestGame.Side(0).listCharacter.Single();
        Assert.Equal(60, rogue.idCharacter);
        // The rogue costs 30 mana, compared to 3 decimals because regen keeps adding fractions.
        Assert.Equal(mana - 30, TestGame.Side(0).currentMana, 3);
        // The unit appears within 0.11 on x of the player tower's spawn point.
        Assert.InRange(rogue.mtrans.position.x - scene.listTowerActiveController[0].pointSpawn.position.x, -0.11f, 0.11f);
        UIElementCardBattle card = scene.uiBattleController.listElementCardBattle[0];
        // One frame must pass before the cooldown overlay shows a fill above zero.
        EngineHost.Step();
        Assert.True(card.imgCountDownner.fillAmount > 0f);
        Assert.NotNull(card.imgAvatar.material);
        EngineHost.Wait(3f);
        // Three seconds after a summon the card is still cooling down, and Single shows no second
        // unit was made.
        Assert.False(EngineHost.Tap(Card));
        Assert.Single(TestGame.Side(0).listCharacter);
        EngineHost.Wait(5f);
        // A different card is ready while the first cools down; it spawns hero 50.
        Assert.True(EngineHost.Tap("Card2"));
        Assert.Equal(50, TestGame.Side(0).listCharacter.Last().idCharacter);
        NoExceptions();
    }

    [Fact]
    public void WavesFollowTheDesignAndTheTowerChainHandsOver()
    {
        SceneCampaignController scene = StartLevel(1);
        // At 5.5 s the enemy has exactly one unit, id 61; by 16.5 s a 56 has joined it.
        EngineHost.Wait(5.5f);
        Assert.Equal(new[] { 61 }, TestGame.Side(1).listCharacter.Select(c => c.idCharacter));
        EngineHost.Wait(11f);
        Assert.Contains(56, TestGame.Side(1).listCharacter.Select(c => c.idCharacter));
        PlayerCampaignController enemy = (PlayerCampaignController)TestGame.Side(1);
        // Builds a wave by hand that starts 1 s after the enemy's current spawn clock and lists
        // four heroes, three of them for immediate spawn.
        InfoObjectLevelCampaign wave = ScriptableObject.CreateInstance<InfoObjectLevelCampaign>();
        wave.timeStartSpawn = enemy.timeCurrentFromSpawnTower + 1f;
        wave.numberSpawnHeroesImmediate = 3;
        foreach (int id in new[] { 61, 56, 60, 50 })
        {
            InfoCharacterLevelCampaign hero = ScriptableObject.CreateInstance<InfoCharacterLevelCampaign>();
            hero.idHeores = (IDHeroes)id;
            wave.listCharacter.Add(hero);
        }
        int spawned = enemy.listCharacter.Count;
        // A copy of the scene's spawner prefab, set up with the wave, the enemy as owner and index
        // 0.
        Object.Instantiate(scene.objSpawnLevel).GetComponent<SpawnCharacterFollowLevelDesign>().InitSpawn(wave, enemy, 0);
        EngineHost.Wait(1.1f);
        // Skip(spawned) counts only units made after the wave began; three distinct ids show that
        // the immediate count of 3, not the four listed heroes, limits the burst.
        Assert.Equal(3, enemy.listCharacter.Skip(spawned).Select(c => c.idCharacter).Distinct().Count());

        scene = StartLevel(9);
        TowerController first = scene.listTowerEnemy[0], boss = scene.listTowerEnemy[1];
        // The first enemy tower is still shielded, so 5000 damage leaves it at hpMax.
        first.AddHp(-5000);
        Assert.Equal(first.hpMax, first.hpCurrent);
        TestGame.WaitUntil(() => scene.bossController != null, 30f);
        // Killing the boss and stepping one frame removes both towers' shields.
        scene.bossController.AddHP(-100000);
        EngineHost.Step();
        Assert.False(first.isShield || boss.isShield);
        first.AddHp(-first.hpMax);
        // The boss tower takes slot 1 of the active list in the same frame as the first tower
        // falls, before any Step.
        Assert.Same(boss, scene.listTowerActiveController[1]);
        EngineHost.Step();
        // After one more frame two spawners are running. The fallen tower is hidden, and the game
        // goes on because the boss tower still stands.
        Assert.Equal(2, Object.FindObjectsOfType<SpawnCharacterFollowLevelDesign>().Count(s => s.isStart));
        Assert.False(first.gameObject.activeSelf);
        Assert.False(scene.isEndGame);
        NoExceptions();
    }

    [Fact]
    public void WinGivesStarsRewardsAndQuestsThenNextLevel()
    {
        SceneCampaignController scene = StartLevel(0);
        ProfileUserController profile = TestGame.Profile;
        // Snapshot taken after StartLevel, so level 0's own entry cost is not part of the later
        // stamina check.
        int coin = profile.coin, gem = profile.gem, stamina = profile.stamina;
        RewardCampaign reward = GameMannager.currentLevelReward;
        PlayUntilEnd(scene);
        EngineHost.Wait(5f);
        int stars = profile.GetStarLevel(StringHelper.keyLevelId(0, LevelDifficult.NORMAL));
        Assert.InRange(stars, 1, 3);
        // The result screen holds one star object per star earned, named Star1 to StarN in order;
        // a two-star win gives "Star1 (star1)" and "Star2 (star2)".
        Assert.Equal(Enumerable.Range(1, stars).Select(i => "Star" + i + " (star" + i + ")"),
            EngineHost.Screen().Split('\n').Where(l => l.Contains("(star")).Select(l => l.Trim()));
        Assert.Equal(coin + reward.quantityCoin, profile.coin);
        Assert.Equal(gem + reward.quantityDiamond, profile.gem);
        // A win counts toward both daily quests once.
        Assert.Equal(1, profile.GetQuantityItem((int)DailyQuestTypeId.WIN_ANY_LEVEL));
        Assert.Equal(1, profile.GetQuantityItem((int)DailyQuestTypeId.CLEAR_NORMAL_LEVEL));

        TestGame.Tap("Restart(Clone)");
        EngineHost.Step(2);
        // Tapping Restart on the result screen adds the level's coin reward a second time within
        // two frames.
        Assert.Equal(coin + 2 * reward.quantityCoin, profile.coin);
        TestGame.Tap("Next");
        TestGame.WaitForScene(GameMannager.nameSceneGamePlay);
        Assert.Equal(1, GameMannager.currentLevelCampaignId);
        // Loading level 1 through Next costs stamina equal to that level's quantityExp reward
        // field.
        Assert.Equal(stamina - TestGame.Level(1).GetReward(LevelDifficult.NORMAL).quantityExp, profile.stamina);
        NoExceptions();
    }

    [Fact]
    public void ManaRisesToTheCapAndTheUpgradeRaisesIt()
    {
        StartLevel(0);
        TestGame.Tap("UpgradeMana");
        // A tap on UpgradeMana at the start leaves the cap at 100.
        Assert.Equal(100, TestGame.Side(0).currentMaxMana);
        EngineHost.Wait(9f);
        float mana = TestGame.Side(0).currentMana;
        TestGame.Tap("UpgradeMana");
        Assert.Equal(150, TestGame.Side(0).currentMaxMana);
        // After 9 s the upgrade goes through: the cap rises to 150 and 40 mana is taken.
        Assert.Equal(mana - 40, TestGame.Side(0).currentMana, 1);
        Assert.Equal("最高: 150", TestGame.TextOf("txtMaxCurrent"));
        EngineHost.Wait(30f);
        // Thirty more seconds fill mana to exactly 150 and no higher.
        Assert.Equal(150f, TestGame.Side(0).currentMana);
        NoExceptions();
    }

    [Fact]
    public void TapOnAUnitFiresItsSpecial()
    {
        StartLevel(0);
        EngineHost.Wait(6f);
        TestGame.Tap(Card);
        BaseCharacterController rogue = TestGame.Side(0).listCharacter[0];
        TestGame.WaitUntil(() => rogue.stateParameter.isAbleSkillSpecial, 30f);
        Vector3 p = rogue.mtrans.position;
        // A touch 3 units to the right of the rogue misses it, and the special stays ready.
        EngineHost.Touch(p.x + 3f, p.y + 0.8f);
        EngineHost.Step(2);
        Assert.True(rogue.stateParameter.isAbleSkillSpecial);
        // A pooled weapon 50 is placed 3 units to the left; a touch on it brings up the fake
        // finger and does not fire the special.
        BaseWeaponController arrow = ObjectPoolManager.instance.SpawnWeapon(50);
        arrow.transform.position = new Vector3(p.x - 3f, p.y + 0.8f, 0f);
        arrow.gameObject.SetActive(true);
        EngineHost.Touch(p.x - 3f, p.y + 0.8f);
        EngineHost.Step(2);
        Assert.True(SceneGameController.instance.fakeFingerController.mGameObj.activeSelf);
        // The position is read again because the rogue has walked since the first read.
        p = rogue.mtrans.position;
        EngineHost.Touch(p.x, p.y + 0.8f);
        EngineHost.Step(2);
        // A touch just above the rogue uses up the special and puts the unit in an attack state.
        Assert.False(rogue.stateParameter.isAbleSkillSpecial);
        Assert.IsAssignableFrom<AttackCharacterState>(rogue.stateController.currentState);
        NoExceptions();
    }

    [Fact]
    public void TowerSkillChargesAndFires()
    {
        StartLevel(0);
        // After 20 s an enemy unit is on the field but the tower skill is not yet charged; 12 s
        // later it is.
        EngineHost.Wait(20f);
        BaseCharacterController enemy = TestGame.Side(1).listCharacter[0];
        Assert.False(EngineHost.Tap("TowerSkill"));
        EngineHost.Wait(12f);
        float hp = enemy.infoParameter.hp;
        Assert.True(EngineHost.Tap("TowerSkill"));
        // StartLevel's default FIRE skill takes exactly 300 hp from the enemy, and the skill then
        // needs to charge again.
        Assert.Equal(hp - 300f, enemy.infoParameter.hp);
        Assert.False(TestGame.Side(0).skillBuilder.isAbleToActiveSkill);
        NoExceptions();
    }

    [Fact]
    public void PauseStopsTimeAndResumesRetriesOrQuits()
    {
        StartLevel(0);
        EngineHost.Wait(2f);
        TestGame.Tap("Pause");
        // Pause sets timeScale to 0. The timer text stays the same over a 3 s host wait, so game
        // time stops while the host clock runs.
        Assert.Equal(0f, Time.timeScale);
        string timer = TestGame.TextOf("Timer");
        EngineHost.Wait(3f);
        Assert.Equal(timer, TestGame.TextOf("Timer"));
        Assert.True(EngineHost.Slide("MusicVolume", 0.25f) && EngineHost.Slide("SfxVolume", 0.5f));
        Assert.Equal(new[] { 0.25f, 0.5f }, new[] { AudioAssistant.instance.musicVolume, AudioAssistant.instance.sfxVolume });
        // The sliders update AudioAssistant and also store the values as strings under
        // "MusicVolume" and "SFXVolume".
        Assert.Equal("0.25 0.5", PlayerPrefs.GetString("MusicVolume") + " " + PlayerPrefs.GetString("SFXVolume"));
        TestGame.Tap("PauseResume");
        Assert.Equal(1f, Time.timeScale);
        // Back with no menu open leaves timeScale at 1; with the pause menu open, Back resumes the
        // game.
        EngineHost.Back();
        TestGame.Tap("Pause");
        EngineHost.Back();
        Assert.Equal(1f, Time.timeScale);
        TestGame.Tap("Pause");
        // Retry reloads the gameplay scene at normal speed, and Quit leads to the start scene with
        // no character controllers left 20 s later.
        TestGame.Tap("PauseRetry");
        TestGame.WaitForScene(GameMannager.nameSceneGamePlay);
        Assert.Equal(1f, Time.timeScale);
        TestGame.Tap("Pause");
        TestGame.Tap("PauseQuit");
        TestGame.WaitForScene(GameMannager.nameSceneStart);
        EngineHost.Wait(20f);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<BaseCharacterController>());
        NoExceptions();
    }

    [Fact]
    public void TutorialBattleRunsItsStepsAndSetsTheFlag()
    {
        // With the tutorial flag unset, boot goes straight into battle (see BootTests), so the
        // scene comes from SceneGameController.instance.
        TestGame.Start(tutorialDone: false);
        SceneCampaignController scene = (SceneCampaignController)SceneGameController.instance;
        EngineHost.Wait(1.5f);
        Assert.True(scene.isTut);
        // The pause button stays hidden during the tutorial.
        Assert.False(EngineHost.FindAny("Pause").activeInHierarchy);
        TestGame.Tap("TutorialNext");
        TestGame.Tap("TutorialNext");
        // Each tutorial step stops time and waits for its own input: two Next taps, the card,
        // Next, a touch on the rogue, UpgradeMana, then TowerSkill.
        TestGame.WaitUntil(() => Time.timeScale == 0f);
        TestGame.Tap(Card);
        BaseCharacterController rogue = TestGame.Side(0).listCharacter.Single();
        TestGame.WaitUntil(() => Time.timeScale == 0f, 60f);
        TestGame.Tap("TutorialNext");
        Vector3 p = rogue.mtrans.position;
        EngineHost.Touch(p.x, p.y + 0.8f);
        TestGame.WaitUntil(() => Time.timeScale == 0f, 60f);
        TestGame.Tap("UpgradeMana");
        TestGame.WaitUntil(() => Time.timeScale == 0f, 60f);
        // The flag is still 0 before the last step, and after the tower-skill tap it becomes 1
        // with time running again.
        Assert.Equal(0, PlayerPrefs.GetInt("tutorialLevel0"));
        TestGame.Tap("TowerSkill");
        EngineHost.Step(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorialLevel0"));
        NoExceptions();
    }

    [Fact]
    public void TimeOutLoses()
    {
        SceneCampaignController scene = StartLevel(0);
        TowerController mine = scene.listTowerActiveController[0];
        // The player tower's hp is raised to 1e6, so only the clock can end the battle.
        mine.hpMax = mine.hpCurrent = 1e6f;
        EngineHost.Wait(179f);
        Assert.False(scene.isEndGame);
        // The battle is still on at 179 s and over by 184 s, with the lose menu shown; tapping the
        // menu returns to the start scene.
        EngineHost.Wait(5f);
        Assert.True(scene.isEndGame);
        Assert.True(EngineHost.FindAny("LoseMenu").activeInHierarchy);
        TestGame.Tap("LoseMenu");
        TestGame.WaitForScene(GameMannager.nameSceneStart);
        NoExceptions();
    }

    [Fact]
    public void HitsShowDamageNumbersAndBarsFollowHp()
    {
        SceneCampaignController scene = StartLevel(0);
        // 3000 is the player tower's full hp on level 0, so the bar scale should be hpCurrent /
        // 3000; at 2500 hp that is 0.83.
        TestGame.WaitUntil(() => scene.listTowerActiveController[0].hpCurrent < 3000f, 120f);
        UIElementInfoPlayer bar = scene.uiBattleController.listElementInfoPlayer[0];
        Assert.Equal(scene.listTowerActiveController[0].hpCurrent / 3000f, bar.transHP.localScale.x, 3);
        EngineHost.Tap(Card);
        BaseCharacterController rogue = TestGame.Side(0).listCharacter[0];
        // The unit hp bar appears once the rogue takes damage, and its fill is hp / hpMax.
        TestGame.WaitUntil(() => rogue.infoParameter.hp < rogue.infoParameter.hpMax, 60f);
        Assert.True(rogue.publicInfo.objAllHp.activeSelf);
        Assert.Equal(rogue.infoParameter.hp / rogue.infoParameter.hpMax, rogue.publicInfo.objFillHp.transform.localScale.x, 3);
        string screen = EngineHost.Screen();
        Assert.Contains("TowerBarMine transHP scale " + Fill(scene.listTowerActiveController[0].hpCurrent / 3000f), screen);
        // Unit lines in the dump read "(Rogue name at x y mine) <hp_mine> scale f", with f built
        // by Fill.
        Assert.Matches(@"\(Rogue \w+ at [-.\d]+ [-.\d]+ mine\) <hp_mine> scale " + Fill(rogue.infoParameter.hp / rogue.infoParameter.hpMax), screen);
        Assert.Matches(@"\(Warrior \w+ at [-.\d]+ [-.\d]+ enemy\)", screen);
        GameObject number = EngineHost.FindAny("DamageNumber(Clone)");
        Assert.True(number.activeSelf);
        // Pooled damage numbers show digits only.
        Assert.Matches("^[0-9]+$", number.GetComponent<Text>().text);
        NoExceptions();
    }

    [Fact]
    public void ResultRules_LoseGivesNothingAndNextAfterTheLastLevelGoesToTheMenu()
    {
        SceneCampaignController scene = StartLevel(0);
        int coin = TestGame.Profile.coin;
        // 5000 damage destroys the player tower at once: the loss pays no coins, stores no stars
        // and records the level key under "LastLevelLose".
        scene.listTowerActiveController[0].AddHp(-5000f);
        EngineHost.Wait(5f);
        Assert.Equal(coin, TestGame.Profile.coin);
        Assert.Equal(0, TestGame.Profile.GetStarLevel(StringHelper.keyLevelId(0, LevelDifficult.NORMAL)));
        Assert.Equal(StringHelper.keyLevelId(0, LevelDifficult.NORMAL), PlayerPrefs.GetString("LastLevelLose"));

        scene = StartLevel(0);
        TestGame.Profile.SetStarLevel(StringHelper.keyLevelId(0, LevelDifficult.NORMAL), 1);
        int gem = TestGame.Profile.gem;
        // With a one-star record and the battle time field set to 29, an instant win stores 2
        // stars, and a restart afterwards adds no gems.
        scene.uiBattleController.totalTimeBattle = 29;
        WinAtOnce(scene);
        Assert.Equal(2, TestGame.Profile.GetStarLevel(StringHelper.keyLevelId(0, LevelDifficult.NORMAL)));
        TestGame.Tap("Restart(Clone)");
        EngineHost.Step(2);
        Assert.Equal(gem, TestGame.Profile.gem);

        // Id of the last level in the last chapter; a win there gives 3 stars, and Next leads to
        // the start scene because no level follows.
        int last = DataController.Instance.shopdataController.listChapterCampaign.Last().listLevelsCampaign.Last().id;
        WinAtOnce(StartLevel(last));
        Assert.Equal(3, TestGame.Profile.GetStarLevel(StringHelper.keyLevelId(last, LevelDifficult.NORMAL)));
        TestGame.Tap("Next");
        TestGame.WaitForScene(GameMannager.nameSceneStart);
        NoExceptions();
    }

    [Fact]
    public void TowerSkillRules_RecoveryHealsAndChargeReadiesSpecials()
    {
        foreach (CardSpecialSkill skill in new[] { CardSpecialSkill.RECOVERY, CardSpecialSkill.CHARGE })
        {
            StartLevel(0, LevelDifficult.NORMAL, skill);
            EngineHost.Wait(6f);
            TestGame.Tap(Card);
            BaseCharacterController rogue = TestGame.Side(0).listCharacter[0];
            // Called with 0 before the tap, so the tower skill fires without the charge wait seen
            // in TowerSkillChargesAndFires.
            TestGame.Side(0).skillBuilder.ActivetSkillLateMinute(0f);
            EngineHost.Step(2);
            // 50 damage gives RECOVERY something to heal; CHARGE is checked by the special being
            // ready instead.
            rogue.AddHP(-50f);
            TestGame.Tap("TowerSkill");
            if (skill == CardSpecialSkill.RECOVERY)
                Assert.Equal(rogue.infoParameter.hpMax, rogue.infoParameter.hp);
            else
                Assert.True(rogue.stateParameter.isAbleSkillSpecial);
        }
        NoExceptions();
    }
}
