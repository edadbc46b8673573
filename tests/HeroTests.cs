using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class HeroTests
{
    const int Warrior = 56, Bat = 52;
    readonly ITestOutputHelper output;

    public HeroTests(ITestOutputHelper output) { this.output = output; }

    /// <summary>The first level loaded as the battle tests do; the enemy's own waves are stopped.</summary>
    static void StartBattle()
    {
        TestGame.Start();
        TestGame.LoadLevel(0);
        TestGame.Side(1).isEndgame = true;
        // Pools every hero, as a battle pools the heroes of both sides' decks and waves.
        ObjectPoolManager.instance.Init(DataController.Instance.shopdataController.listDataHeroes.Select(h => h.id).ToList());
    }

    /// <summary>The player's summon of a hero at level 1 (the card path without the card).</summary>
    static BaseCharacterController Summon(int id, int star = 0)
    {
        PlayerController p = TestGame.Side(0);
        p.dicDataCharacter[id] = p.GetParameterCharacter(id, 1, star, 0, new[] { 0, 0, 0, 0 }, new ComboSkillState());
        p.currentMana = 10000;
        p.RequestSpawnHeroes(id, 0);
        return p.listCharacter.Last();
    }

    /// <summary>A wave's spawn of a hero (the AI side attacks and uses its special on its own).</summary>
    static BaseCharacterController Wave(int id, int star = 0)
    {
        PlayerCampaignController p = (PlayerCampaignController)TestGame.Side(1);
        p.isEndgame = false;
        InfoCharacterLevelCampaign info = ScriptableObject.CreateInstance<InfoCharacterLevelCampaign>();
        info.idHeores = (IDHeroes)id;
        info.star = star;
        p.SpawnCharacter(id, info);
        p.isEndgame = true;
        return p.listCharacter.Last();
    }

    /// <summary>
    /// The hero against a slow, harmless, unkillable target (a warrior on the ground, a bat in the
    /// air: some long attacks only aim at flyers) that walks in from 9 units away; the
    /// special is readied every 5 s (and asked for on the player's side); with stand, the target stands
    /// still just past the hero's short range and the hero's long range is cut to its short, so the
    /// hero walks up and strikes from where its decide first picks the short attack (with standLong, just
    /// past its long range, the long attack). Short hits are worth 1,
    /// long 100, special 10000, so each frame's loss of the target (and enemy tower) tells which
    /// attack landed: returns the damage per band.
    /// </summary>
    static float[] Fight(int id, bool byWave, int targetId, out BaseCharacterController hero, float seconds = 40f, bool stand = false, bool standLong = false)
    {
        StartBattle();
        EngineHost.Errors.Clear();
        hero = byWave ? Wave(id) : Summon(id);
        BaseCharacterController target = byWave ? Summon(targetId) : Wave(targetId);
        float at = standLong ? hero.infoParameter.rangerAttackLong + 1.5f : stand ? hero.infoParameter.rangerAttackShort + 1.5f : 9f;
        if (stand)
            hero.infoParameter.rangerAttackLong = hero.infoParameter.rangerAttackShort;
        stand |= standLong;
        target.mtrans.position = hero.mtrans.position + new Vector3(byWave ? -at : at, 0f, 0f);
        hero.infoParameter.damageShort = 1;
        hero.infoParameter.damageLong = 100;
        hero.infoParameter.damageSpecial = 10000;
        TowerController tower = hero.towerControllerOther;
        tower.hpMax = 1e5f;
        var bands = new float[3];
        for (int f = 0; f < seconds * 60; f++)
        {
            target.infoParameter.hp = target.infoParameter.hpMax = tower.hpCurrent = 1e5f;
            target.infoParameter.speed = stand ? 0f : 0.35f;
            target.stateParameter.isMove &= !stand;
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
    /// specials only guard); the Bat's special drops straight down on a ground unit just ahead of
    /// it, which a walking target here passes only by chance (Rules_SpecialsLandWhereTheirDecidePicks
    /// has it land on one that stands there).
    /// </summary>
    static readonly string[] expected =
    {
        "SLX", "SX", "SL", "SX", "SLX", "SX", "S", "S", "SX", "SX", "SX", "SLX", "SX", "LX", "SX",
        "SX", "SX", "S", "SX", "SX", "SX", "SX", "SLX", "SX", "SLX"
    };

    [Fact]
    public void EveryHeroSummonedOrSentLandsEachAttackAndDiesIntoItsPool()
    {
        DecidePicksTheNearestTargetItCanHit();
        var failures = new List<string>();
        for (int id = HeroPrefabs.FIRST_ID; id < HeroPrefabs.FIRST_ID + 25; id++)
        {
            string want = expected[id - HeroPrefabs.FIRST_ID], name = HeroPrefabs.skeletonNames[id - HeroPrefabs.FIRST_ID];
            var seen = new float[3];
            BaseCharacterController hero = null;
            foreach (int targetId in new[] { Warrior, Bat })
            foreach (bool byWave in new[] { false, true })
            {
                float[] bands = Fight(id, byWave, targetId, out hero);
                for (int b = 0; b < 3; b++)
                    seen[b] += bands[b];
                string errors = string.Join(" | ", EngineHost.Errors.Where(e => e.Contains("Exception")).Distinct().Take(2));
                if (errors.Length > 0)
                    failures.Add(id + (byWave ? " wave vs " : " summon vs ") + targetId + ": " + errors);
            }
            string got = (seen[0] > 0 ? "S" : "") + (seen[1] > 0 ? "L" : "") + (seen[2] > 0 ? "X" : "");
            float reach = Fight(id, false, Warrior, out hero, 10f, true)[0] + Fight(id, false, Bat, out hero, 10f, true)[0];
            if (reach == 0 && want.Contains('S'))
                failures.Add(id + ": short attack misses a target standing at its short range");
            float reachLong = want.Contains('L')
                ? Fight(id, false, Warrior, out hero, 10f, false, true)[1] + Fight(id, false, Bat, out hero, 10f, false, true)[1] : 1f;
            if (reachLong == 0)
                failures.Add(id + ": long attack misses a target standing at its long range");
            output.WriteLine(id + " " + name + " " + got + " " + string.Join("/", seen));
            if (want.Any(c => got.IndexOf(c) < 0))
                failures.Add(id + " " + name + ": wants " + want + ", got " + got);

            hero.AddHP(-1e6f);
            EngineHost.Wait(3f);
            if (hero.gameObject.activeSelf || ObjectPoolManager.instance.SpawnCharacter(id) != hero)
                failures.Add(id + ": not back in its pool after dying");
        }
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }

    /// <summary>Steps until the unit's hp changes; returns the change (0 if none in the time).</summary>
    static float NextHit(BaseCharacterController unit, float seconds = 5f)
    {
        float hp = unit.infoParameter.hp;
        for (int f = 0; f < seconds * 60 && unit.infoParameter.hp == hp; f++)
            EngineHost.Step();
        return unit.infoParameter.hp - hp;
    }

    [Fact]
    public void Rules_CriticalKnockBackStunAndDamageOverTime()
    {
        StartBattle();
        BaseCharacterController target = Wave(Warrior);
        target.infoParameter.hp = target.infoParameter.hpMax = 1e6f;
        target.stateParameter.isAttackAuto = false;

        BaseCharacterController archer = Summon(50, 4);
        target.mtrans.position = archer.mtrans.position + new Vector3(2f, 0f, 0f);
        archer.infoParameter.damageShort = 10;
        var hits = new HashSet<float>();
        for (int i = 0; i < 12; i++)
            hits.Add(NextHit(target));
        Assert.Contains(-10f, hits);
        Assert.Contains(-20f, hits);
        archer.AddHP(-1e6f);

        BaseCharacterController wolf = Summon(64);
        target.mtrans.position = wolf.mtrans.position + new Vector3(1.5f, 0f, 0f);
        target.stateParameter.isStun = true;
        target.rig2d.velocity = Vector2.zero;
        float x = target.mtrans.position.x;
        TestGame.WaitUntil(() => wolf.stateController.currentState == wolf.stateController.attackState, 5f);
        float wolfX = wolf.mtrans.position.x;
        NextHit(target);
        Assert.Equal(x + 0.2f, target.mtrans.position.x, 3);
        Assert.Equal(wolfX - 0.2f, wolf.mtrans.position.x, 3); // the knight steps back from the hit
        wolf.ChargeFullTimeSkillSpecial();
        wolf.RequestActiveSkillSpecial(0);
        EngineHost.Wait(1.6f);
        Assert.Equal(0f, wolf.rig2d.velocity.x); // the special's slide ends with it
        target.stateParameter.isStun = false;
        wolf.AddHP(-1e6f);
        EngineHost.Wait(1f);

        BaseCharacterState state = target.stateController.currentState;
        target.characterBehaviorController.Stun(1f);
        EngineHost.Wait(0.9f);
        Assert.True(target.stateParameter.isStun);
        Assert.Same(state, target.stateController.currentState);
        EngineHost.Wait(0.2f);
        Assert.False(target.stateParameter.isStun);

        target.infoParameter.hp = 1000f;
        target.TakeDamageOverTime(3f, 1f, 10f);
        EngineHost.Wait(0.5f);
        Assert.Equal(990f, target.infoParameter.hp);
        EngineHost.Wait(3f);
        Assert.Equal(970f, target.infoParameter.hp);
    }

    [Fact]
    public void Rules_AuraDodgeRecoveryAndRevive()
    {
        StartBattle();
        BaseCharacterController warrior = Summon(Warrior, 4);
        float damage = warrior.infoParameter.damageShort;
        BaseCharacterController hunter = Summon(54, 4);
        Assert.True(warrior.infoParameter.damageShort > damage);
        hunter.AddHP(-1e6f);
        EngineHost.Wait(3f);
        Assert.Equal(damage, warrior.infoParameter.damageShort, 3);
        // The aura went with its last hero: a unit summoned next gets none, a new hunter gives it
        // again, and a Spear Girl's aura, which skipped the hunter, takes nothing from it when it goes.
        Assert.Equal(damage, Summon(Warrior, 4).infoParameter.damageShort, 3);
        hunter = Summon(54, 4);
        Assert.True(warrior.infoParameter.damageShort > damage);
        float hunterDamage = hunter.infoParameter.damageShort;
        Summon(63, 4).AddHP(-1e6f);
        EngineHost.Wait(3f);
        Assert.Equal(hunterDamage, hunter.infoParameter.damageShort, 3);
        // A wave's hunter gave no aura, so its death takes nothing from the wave's other units.
        BaseCharacterController enemy = Wave(Warrior);
        float enemyDamage = enemy.infoParameter.damageShort;
        Wave(54, 4).AddHP(-1e6f);
        EngineHost.Wait(3f);
        Assert.Equal(enemyDamage, enemy.infoParameter.damageShort, 3);
        Assert.DoesNotContain(EngineHost.Errors, e => e.Contains("Exception"));

        float hp = warrior.infoParameter.hp;
        for (int i = 0; i < 100; i++)
            warrior.AddHP(-1f);
        Assert.InRange(hp - warrior.infoParameter.hp, 1f, 99f);

        warrior.RecoveryHP();
        Assert.Equal(warrior.infoParameter.hpMax, warrior.infoParameter.hp);
        // A unit made without a regen effect is healed all the same.
        warrior.publicInfo.objFxRegenHp = null;
        warrior.infoParameter.hp = 1f;
        warrior.RecoveryHP();
        Assert.Equal(warrior.infoParameter.hpMax, warrior.infoParameter.hp);

        BaseCharacterController wolf = Summon(64, 4);
        wolf.AddHP(-1e6f);
        Assert.False(wolf.stateParameter.isDie);
        Assert.Equal(wolf.infoParameter.hpMax * wolf.GetRateUpSkillPassive(4) / 100f, wolf.infoParameter.hp, 1);
        wolf.AddHP(-1e6f);
        EngineHost.Wait(3f);
        Assert.False(wolf.gameObject.activeSelf);
    }

    /// <summary>A wave's Bat drops its bomb on a ground unit standing just ahead of it; a wave's Ogre
    /// Cannon's special reaches a unit near the end of its special range.</summary>
    [Fact]
    public void Rules_SpecialsLandWhereTheirDecidePicks()
    {
        foreach (var c in new[] { new { id = Bat, dist = 1.2f }, new { id = 58, dist = 6.5f }, new { id = 53, dist = 2.5f } })
        {
            StartBattle();
            BaseCharacterController hero = Wave(c.id);
            BaseCharacterController target = Summon(Warrior);
            EngineHost.Wait(1.5f);
            target.stateParameter.isStun = true;
            target.rig2d.velocity = Vector2.zero;
            target.mtrans.position = hero.mtrans.position - new Vector3(c.dist, 0f, 0f);
            target.infoParameter.hp = target.infoParameter.hpMax = 1e6f;
            hero.infoParameter.damageSpecial = 10000;
            hero.ChargeFullTimeSkillSpecial();
            Assert.Equal(-10000f, NextHit(target, 2f));
        }
        SpecialDecideKeepsItsPickPastAnOvercomeEnemy();

        // The Baby Dragon's special flies out and back: stunned on the way back it still stops at its
        // start and goes on; killed on the way out, it flies no more when it is summoned again.
        StartBattle();
        BaseCharacterController dragon = Summon(51);
        EngineHost.Wait(1.5f);
        dragon.ChargeFullTimeSkillSpecial();
        dragon.RequestActiveSkillSpecial(0);
        TestGame.WaitUntil(() => dragon.rig2d.velocity.x < 0f, 5f);
        dragon.characterBehaviorController.Stun(1f);
        TestGame.WaitUntil(() => dragon.stateController.currentState == dragon.stateController.moveToTowerState, 5f);
        dragon.ChargeFullTimeSkillSpecial();
        dragon.RequestActiveSkillSpecial(0);
        TestGame.WaitUntil(() => dragon.rig2d.velocity.x > 0f, 5f);
        dragon.AddHP(-1e6f);
        EngineHost.Wait(3f);
        Assert.Same(dragon, Summon(51));
        BaseCharacterController foe = Wave(Warrior);
        foe.stateParameter.isStun = true;
        foe.rig2d.velocity = Vector2.zero;
        foe.mtrans.position = dragon.mtrans.position + new Vector3(2f, 0f, 0f);
        TestGame.WaitUntil(() => dragon.stateController.currentState == dragon.stateController.attackState, 5f);
        EngineHost.Step(20);
        Assert.Equal(0f, dragon.rig2d.velocity.x);
    }

    [Fact]
    public void Rules_FrozenKingsSpecialKillLeavesAnIceBlockOnItsSide()
    {
        StartBattle();
        BaseCharacterController king = Wave(71);
        BaseCharacterController victim = Summon(Warrior);
        victim.mtrans.position = king.mtrans.position - new Vector3(4f, 0f, 0f);
        victim.infoParameter.damageShort = 0;
        victim.infoParameter.hp = 1f;
        BaseCharacterController second = Summon(Warrior);
        second.stateParameter.isStun = true;
        second.rig2d.velocity = Vector2.zero;
        second.infoParameter.hp = 1f;
        king.ChargeFullTimeSkillSpecial();
        TestGame.WaitUntil(() => TestGame.Side(1).listCharacter.Any(c => c is IceFrozenKing), 20f);
        IceFrozenKing ice = (IceFrozenKing)TestGame.Side(1).listCharacter.First(c => c is IceFrozenKing);
        Assert.False(victim.gameObject.activeSelf && !victim.stateParameter.isDie);
        Assert.Equal(ice.dataCharacter.health, ice.infoParameter.hp);
        // An enemy that walks into the blast while it lasts is hit too.
        second.mtrans.position = king.mtrans.position - new Vector3(3f, 0f, 0f);
        Assert.True(NextHit(second, 0.3f) < 0f);
        // A short-attack shard that meets the ground on its way goes back to its pool.
        var shard = ObjectPoolManager.instance.SpawnObjInGame((int)PropertiesInGameEnumFx.OBJ_WEAPON_S2_FROZEN_KING, DataController.Instance.dataResourceIngame).GetComponent<WeaponS2KingFrozenController>();
        shard.InitConstant((int)PropertiesInGameEnumFx.OBJ_WEAPON_S2_FROZEN_KING);
        shard.mTrans.position = king.mtrans.position + new Vector3(0f, 2.4f, 0f);
        shard.mGameObj.SetActive(true);
        shard.Fire(king.mtrans.position - new Vector3(10f, 0f, 0f), 0.25f, 0f, king.direction, king);
        EngineHost.Wait(1f);
        Assert.False(shard.mGameObj.activeSelf);
        Assert.DoesNotContain(EngineHost.Errors, e => e.Contains("Exception"));
    }

    /// <summary>
    /// The hero (summoned, or sent by a wave) with still enemies placed at the given distances ahead of
    /// it (negative: already past it), in that list order; the special is readied when asked.
    /// </summary>
    static BaseCharacterController[] Place(int id, bool byWave, bool special, out BaseCharacterController hero, params (int id, float dist)[] others)
    {
        StartBattle();
        hero = byWave ? Wave(id) : Summon(id);
        if (special)
            hero.ChargeFullTimeSkillSpecial();
        var placed = new BaseCharacterController[others.Length];
        for (int i = 0; i < others.Length; i++)
        {
            placed[i] = byWave ? Summon(others[i].id) : Wave(others[i].id);
            placed[i].stateParameter.isMove = false;
            placed[i].mtrans.position = hero.mtrans.position + new Vector3(byWave ? -others[i].dist : others[i].dist, 0f, 0f);
        }
        return placed;
    }

    /// <summary>The hero's attack decide, called as its state machine calls it, picks this attack on this unit.</summary>
    static void AssertDecides(BaseCharacterController hero, TypeAttack type, BaseCharacterController target)
    {
        Assert.True(hero.stateController.attackEnemyDecide.IsDecide(), hero.name + " does not attack");
        Assert.Equal(type, hero.infoParameter.typeAttack);
        Assert.Equal(target.publicInfo.pointByHit.position.x, hero.infoParameter.posTarget.x, 3);
    }

    /// <summary>A flyer nearer than a ground enemy, a skipped spider or an enemy already passed does not
    /// stop the hero from attacking the ground enemy; the Skeleton's short reach is widened by half.</summary>
    static void DecidePicksTheNearestTargetItCanHit()
    {
        BaseCharacterController hero;
        BaseCharacterController[] e = Place(53, false, false, out hero, (Bat, 0.3f), (Warrior, 0.6f));
        AssertDecides(hero, TypeAttack.ATTACK_SHORT, e[1]);
        e = Place(54, false, false, out hero, (Bat, 1f), (Warrior, 2f));
        AssertDecides(hero, TypeAttack.ATTACK_SHORT, e[1]);
        e = Place(55, false, false, out hero, (Bat, 2.7f), (Warrior, 3.2f));
        AssertDecides(hero, TypeAttack.ATTACK_SHORT, e[1]);
        e = Place(63, false, false, out hero, (Warrior, 3.4f), (69, 2f));
        AssertDecides(hero, TypeAttack.ATTACK_LONG, e[0]);
        e = Place(50, false, false, out hero, (Warrior, 6f), (Warrior, -1f));
        AssertDecides(hero, TypeAttack.ATTACK_LONG, e[0]);
        e = Place(61, false, false, out hero, (Warrior, 2.2f));
        e[0].stateParameter.isMove = true;
        AssertDecides(hero, TypeAttack.ATTACK_LONG, e[0]);
    }

    /// <summary>A wave's Champion and Fire Mage fire their ready special at a ground enemy in its range
    /// though an enemy further down the list has already passed them.</summary>
    static void SpecialDecideKeepsItsPickPastAnOvercomeEnemy()
    {
        BaseCharacterController hero;
        BaseCharacterController[] e = Place(53, true, true, out hero, (Warrior, 2f), (Warrior, -1f));
        AssertDecides(hero, TypeAttack.ATTACK_SPECIAL, e[0]);
        e = Place(55, true, true, out hero, (Warrior, 3f), (Warrior, -1f));
        AssertDecides(hero, TypeAttack.ATTACK_SPECIAL, e[0]);
    }
}
