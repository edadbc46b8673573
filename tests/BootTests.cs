using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
    [Fact]
    public void BootPicksTheSceneByTheTutorialFlagAndLoadsThroughTheLoadingScene()
    {
        TestGame.Start(tutorialDone: false);
        Assert.Equal("01 SceneGamePlay", EngineHost.ActiveScene);
        Assert.Equal(60, (int)TestGame.Profile.GetCurrentHeroDeck().crew[0]);

        TestGame.Start();
        Assert.Equal("00 MainMenu", EngineHost.ActiveScene);
        Assert.True(Context.isInited);
        Assert.Equal("弓箭手", DataController.Instance.shopdataController.listDataHeroes[0].nameItem);
        DataController data = DataController.Instance;

        GameMannager.LoadSceneWithLoading("02 BuildUp");
        TestGame.WaitForScene("98 LoadingScene");
        Assert.NotNull(Object.FindObjectOfType<LoadingScreen>());
        Assert.NotNull(PopUpManager.instance);
        Assert.NotNull(LevelUpShow.instance);
        Assert.NotNull(Camera.main);
        TestGame.WaitForScene("02 BuildUp");
        Assert.Same(data, DataController.Instance);
    }
}
