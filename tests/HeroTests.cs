using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class HeroTests
{
    const int Warrior = 56;
    readonly ITestOutputHelper output;

    public HeroTests(ITestOutputHelper output) { this.output = output; }

    static PlayerController Side(int i) { return SceneGameController.instance.listPlayerController[i]; }

    /// <summary>Level 1 loaded as the battle tests do; the enemy's own waves are stopped.</summary>
    static void StartBattle()
    {
        TestGame.Start();
        GameMannager.currentLevelReward = DataController.Instance.shopdataController.GetChapterByIdLvl(0).GetLvlById(0).GetReward(LevelDifficult.NORMAL);
        GameMannager.currentLevelCampaignId = 0;
        GameMannager.levelDifficult = LevelDifficult.NORMAL;
        GameMannager.LoadSceneWithLoading(GameMannager.nameSceneGamePlay);
        TestGame.WaitForScene(GameMannager.nameSceneGamePlay);
        Side(1).isEndgame = true;
    }

    /// <summary>The player's summon of a hero at level 1 (the card path without the card).</summary>
    static BaseCharacterController Summon(int id)
    {
        PlayerController p = Side(0);
        p.dicDataCharacter[id] = p.GetParameterCharacter(id, 1, 0, 0, new[] { 0, 0, 0, 0 }, new ComboSkillState());
        p.currentMana = 10000;
        p.RequestSpawnHeroes(id, 0);
        return p.listCharacter.Last();
    }

    /// <summary>A wave's spawn of a hero (the AI side attacks and uses its special on its own).</summary>
    static BaseCharacterController Wave(int id)
    {
        PlayerCampaignController p = (PlayerCampaignController)Side(1);
        p.isEndgame = false;
        p.SpawnCharacter(id, ScriptableObject.CreateInstance<InfoCharacterLevelCampaign>());
        p.isEndgame = true;
        return p.listCharacter.Last();
    }

    /// <summary>
    /// The hero against a slow, harmless, unkillable warrior that walks in from 9 units away; the
    /// special is readied every 5 s (and asked for on the player's side). Short hits are worth 1,
    /// long 100, special 10000, so each frame's loss of the target (and enemy tower) tells which
    /// attack landed: returns the damage per band.
    /// </summary>
    static float[] Fight(int id, bool byWave, out BaseCharacterController hero, float seconds = 40f)
    {
        StartBattle();
        EngineHost.Errors.Clear();
        hero = byWave ? Wave(id) : Summon(id);
        BaseCharacterController target = byWave ? Summon(Warrior) : Wave(Warrior);
        target.mtrans.position = hero.mtrans.position + new Vector3(byWave ? -9f : 9f, 0f, 0f);
        hero.infoParameter.damageShort = 1;
        hero.infoParameter.damageLong = 100;
        hero.infoParameter.damageSpecial = 10000;
        TowerController tower = hero.towerControllerOther;
        tower.hpMax = 1e5f;
        var bands = new float[3];
        for (int f = 0; f < seconds * 60; f++)
        {
            target.infoParameter.hp = target.infoParameter.hpMax = tower.hpCurrent = 1e5f;
            target.infoParameter.speed = 0.35f;
            target.infoParameter.damageShort = target.infoParameter.damageLong = target.infoParameter.damageSpecial = 0;
            if (f % 300 == 299 && f > 600)
            {
                hero.ChargeFullTimeSkillSpecial();
                if (!byWave)
                    hero.RequestActiveSkillSpecial(0);
            }
            EngineHost.Step();
            float lost = 2e5f - target.infoParameter.hp - tower.hpCurrent;
            if (lost > 0)
                bands[lost < 10 ? 0 : lost < 1000 ? 1 : 2] += lost;
        }
        return bands;
    }

    /// <summary>
    /// Bands each hero's attacks must land in, from its code: S short, L long, X special. Not
    /// listed: attacks that hit with another attack's damage (Knight's dash, ArcaneMage's long
    /// shot and MiniThor's rockets hit for the short damage) or deal none (Warrior's and Knight's
    /// specials only guard).
    /// </summary>
    static readonly string[] expected =
    {
        "SLX", "SX", "LX", "SX", "SLX", "SX", "S", "S", "SX", "SX", "SX", "SLX", "SX", "LX", "SX",
        "SX", "SX", "S", "SX", "SX", "SX", "SX", "SLX", "SX", "SX"
    };

    [Fact]
    public void Job32_EveryHeroSummonedOrSentLandsEachAttackAndDiesIntoItsPool()
    {
        var failures = new List<string>();
        int only = int.Parse(Environment.GetEnvironmentVariable("HERO") ?? "0");
        for (int id = HeroPrefabs.FIRST_ID; id < HeroPrefabs.FIRST_ID + 25; id++) if (only == 0 || id == only)
        {
            var seen = new float[3];
            BaseCharacterController hero = null;
            foreach (bool byWave in new[] { false, true })
            {
                float[] bands = Fight(id, byWave, out hero);
                for (int b = 0; b < 3; b++)
                    seen[b] += bands[b];
                string errors = string.Join(" | ", EngineHost.Errors.Where(e => e.Contains("Exception")).Distinct().Take(2));
                if (errors.Length > 0)
                    failures.Add(id + (byWave ? " wave: " : " summon: ") + errors);
            }
            string got = (seen[0] > 0 ? "S" : "") + (seen[1] > 0 ? "L" : "") + (seen[2] > 0 ? "X" : "");
            output.WriteLine(id + " " + HeroPrefabs.skeletonNames[id - HeroPrefabs.FIRST_ID] + " " + got + " " + string.Join("/", seen));
            if (expected[id - HeroPrefabs.FIRST_ID].Any(c => got.IndexOf(c) < 0))
                failures.Add(id + " " + HeroPrefabs.skeletonNames[id - HeroPrefabs.FIRST_ID] + ": wants " + expected[id - HeroPrefabs.FIRST_ID] + ", got " + got);

            hero.AddHP(-1e6f);
            EngineHost.Wait(3f);
            if (hero.gameObject.activeSelf || ObjectPoolManager.instance.SpawnCharacter(id) != hero)
                failures.Add(id + ": not back in its pool after dying");
        }
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }
}
