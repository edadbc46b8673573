using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class HeroTests
{
    readonly ITestOutputHelper output;
    public HeroTests(ITestOutputHelper o) { output = o; }

    static PlayerController Side(int i) { return SceneGameController.instance.listPlayerController[i]; }

    static void StartBattle()
    {
        TestGame.Start();
        GameMannager.currentLevelReward = DataController.Instance.shopdataController.GetChapterByIdLvl(0).GetLvlById(0).GetReward(LevelDifficult.NORMAL);
        GameMannager.currentLevelCampaignId = 0;
        GameMannager.levelDifficult = LevelDifficult.NORMAL;
        GameMannager.LoadSceneWithLoading(GameMannager.nameSceneGamePlay);
        TestGame.WaitForScene(GameMannager.nameSceneGamePlay);
    }

    static BaseCharacterController Summon(int id)
    {
        PlayerController p = Side(0);
        p.dicDataCharacter[id] = p.GetParameterCharacter(id, 1, 0, 0, new[] { 0, 0, 0, 0 }, new ComboSkillState());
        p.currentMana = 10000;
        p.RequestSpawnHeroes(id, 0);
        return p.listCharacter.Last();
    }

    static BaseCharacterController Wave(int id)
    {
        ((PlayerCampaignController)Side(1)).SpawnCharacter(id, ScriptableObject.CreateInstance<InfoCharacterLevelCampaign>());
        return Side(1).listCharacter.Last();
    }

    [Fact]
    public void Probe()
    {
        var report = new List<string>();
        int only = int.Parse(Environment.GetEnvironmentVariable("HERO") ?? "0");
        for (int id = 50; id < 75; id++) if (only == 0 || only == id)
        {
            string trace = "";
            try {
            StartBattle();
            EngineHost.Errors.Clear();
            ((PlayerCampaignController)Side(1)).isEndgame = false;
            BaseCharacterController hero = Summon(id);
            BaseCharacterController dummy = Wave(56);
            Side(1).isEndgame = true;
            dummy.mtrans.position = hero.mtrans.position + new Vector3(6f, 0, 0);
            hero.infoParameter.damageShort = 1; hero.infoParameter.damageLong = 100; hero.infoParameter.damageSpecial = 10000;
            hero.towerControllerOther.hpMax = 1e5f;
            var started = new SortedSet<int>(); bool asked = false;
            var fk = hero as FrozenKingController; if (fk != null) trace += " fx=" + fk.objFxS3Static.numberFx + "/" + fk.objFxS3Static.listTransFX.Count + " " + fk.objFxS3Static.listTransFX[0].position;
            var dmg = new float[3]; trace = "";
            float last = -1;
            for (int f = 0; f < 60 * 40; f++)
            {
                dummy.infoParameter.hp = 1e5f; dummy.infoParameter.hpMax = 1e5f; hero.towerControllerOther.hpCurrent = 1e5f;
                dummy.infoParameter.speed = 0.35f; dummy.infoParameter.damageShort = dummy.infoParameter.damageLong = dummy.infoParameter.damageSpecial = 0;
                if (f % 300 == 299) { hero.ChargeFullTimeSkillSpecial(); hero.RequestActiveSkillSpecial(0); }
                float before = dummy.infoParameter.hp + hero.towerControllerOther.hpCurrent;
                EngineHost.Step();
                float after = (dummy.infoParameter.hp) + hero.towerControllerOther.hpCurrent;
                var st = hero.GetComponent<AttackCharacterState>();
                int ty = (int)typeof(AttackCharacterState).GetField("typeAttack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(st);
                if (hero.stateController.currentState == st) started.Add(ty);
                float d = before - after;
                if (d > 0) dmg[d < 10 ? 0 : d < 1000 ? 1 : 2] += d;
                if (only != 0 && f % 10 == 0) foreach (var w in UnityEngine.Object.FindObjectsOfType<BaseWeaponController>()) if (w.gameObject.activeInHierarchy) trace += "\n w " + f + " " + w.name + " " + w.transform.position + " v=" + (w.rig2d != null ? w.rig2d.velocity.ToString() : "") + " box=" + (w.box2D != null && w.box2D.enabled) + " fire=" + w.isFire + " en=" + w.enabled + " tgt=" + hero.infoParameter.posTarget;
                var pa = hero.publicInfo as PublicInfoAxe; if (only != 0 && pa != null && f % 5 == 0 && pa.boxThrowAxe2D.enabled) trace += "\n axe " + f + " " + pa.transAttackThrowAxe.position + " sc=" + hero.mtrans.localScale.x + " d=" + dummy.mtrans.position;
                if (f % 120 == 0) trace += " " + hero.stateController.currentState.GetType().Name.Replace("State","") + "@" + hero.mtrans.position.x.ToString("0.0") + "/" + dummy.mtrans.position.x.ToString("0.0") + ":" + ty;
            }
            report.Add(trace); report.Add(id + " " + HeroPrefabs.skeletonNames[id - 50] + " started=" + string.Join(",", started) + " S=" + dmg[0] + " L=" + dmg[1] + " X=" + dmg[2] + " R=" + hero.infoParameter.rangerAttackShort + "/" + hero.infoParameter.rangerAttackLong + "/" + hero.infoParameter.rangerAttackSpecial + " y=" + hero.mtrans.position.y + " alive=" + hero.gameObject.activeSelf + " errs=" + string.Join(" | ", EngineHost.Errors.Distinct().Take(3).Select(e => e.Length > 300 ? e.Substring(0, 300) : e)));
            } catch (Exception e) { report.Add(trace); report.Add(id + " " + HeroPrefabs.skeletonNames[id - 50] + " THROW " + e.GetType().Name + " " + e.StackTrace.Split('\n')[0]); }
        }
        output.WriteLine(string.Join("\n", report));
    }
}
