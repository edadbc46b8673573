using UnityEngine;
using UnityEngine.UI;

/// <summary>"98 LoadingScene": the loading screen that goes on to GameMannager.nameNextScene.</summary>
public static class LoadingScene
{
    public static void Build()
    {
        CommonScene.AddEverywhere();
        LoadingScreen screen = CommonScene.Node("LoadingScreen", CommonScene.canvas, typeof(LoadingScreen)).GetComponent<LoadingScreen>();
        EngineHost.FillFields(screen);
        screen.GetComponentInChildren<Image>().sprite = new Sprite { name = "LoadingBar" };
    }
}
