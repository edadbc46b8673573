using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class BattleTests
{
    readonly ITestOutputHelper output;
    public BattleTests(ITestOutputHelper output) { this.output = output; }

    /// <summary>Sets the level as the ready panel does and loads the battle through the loading scene.</summary>
    static SceneCampaignController StartLevel(int level, LevelDifficult diff = LevelDifficult.NORMAL)
    {
        TestGame.Start();
        LevelCampaign lvl = DataController.Instance.shopdataController.GetChapterByIdLvl(level).GetLvlById(level);
        GameMannager.currentLevelReward = lvl.GetReward(diff);
        GameMannager.currentLevelCampaignId = level;
        GameMannager.levelDifficult = diff;
        GameMannager.LoadSceneWithLoading(GameMannager.nameSceneGamePlay);
        TestGame.WaitForScene(GameMannager.nameSceneGamePlay);
        return (SceneCampaignController)SceneGameController.instance;
    }

    [Fact]
    public void Scratch()
    {
        SceneCampaignController scene = StartLevel(0);
        for (int i = 0; i < 40; i++)
        {
            EngineHost.Wait(3f);
            EngineHost.Tap("Card(Clone)");
            var mine = scene.listPlayerController[0]; var en = scene.listPlayerController[1];
            output.WriteLine(i*3 + "s mana " + mine.currentMana + " mine " + string.Join(",", mine.listCharacter.Select(c => c.idCharacter + "@" + c.mtrans.position.x.ToString("0.0") + ":" + c.infoParameter.hp + ":" + c.stateController.currentState.GetType().Name))
              + " | enemy " + string.Join(",", en.listCharacter.Select(c => c.idCharacter + "@" + c.mtrans.position.x.ToString("0.0") + ":" + c.infoParameter.hp+ ":" + c.stateController.currentState.GetType().Name))
              + " | towers " + string.Join(",", scene.listTowerActiveController.Select(t => t.hpCurrent)) + " end " + scene.isEndGame);
            if (scene.isEndGame) break;
        }
        EngineHost.Wait(5f);
        output.WriteLine(EngineHost.Screen());
        output.WriteLine(string.Join("\n", EngineHost.Errors));
    }
}
