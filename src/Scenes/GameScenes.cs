using UnityEngine;

/// <summary>
/// The project's start in place of Unity's build settings: every scene the game loads, registered by
/// name with the builder that makes its objects.
/// </summary>
public static class GameScenes
{
    public const string First = "LoadingStartScreen";
    public static readonly string Loading = StringHelper.NAME_SCENE_LOADING;

    public static void RegisterAll()
    {
        EngineHost.RegisterScene(First, BootScene.Build);
        EngineHost.RegisterScene(Loading, LoadingScene.Build);
        EngineHost.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE], MainMenuScene.Build);
        EngineHost.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.GAME_PLAY_SCENE], GamePlayScene.Build);
        EngineHost.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.BUILD_UP_SCENE], BuildUpScene.Build);
    }
}
