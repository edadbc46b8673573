using UnityEngine;

/// <summary>
/// The project's start in place of Unity's build settings: every scene the game loads, registered by
/// name with the builder that makes its objects.
/// </summary>
public static class GameScenes
{
    public const string First = "LoadingStartScreen";
    public static readonly string Loading = StringHelper.NAME_SCENE_LOADING;

    /// <summary>Unit and tower layers of the two sides (PublicInfoCharacter.layerAttack masks them).</summary>
    public const int LayerPlayerUnit = 8, LayerEnemyUnit = 9, LayerPlayerTower = 10, LayerEnemyTower = 11;

    public static void RegisterAll()
    {
        EngineHost.AddTag(StringHelper.TAG_CHARACTER);
        EngineHost.AddTag(StringHelper.TAG_TOWER);
        EngineHost.AddTag(StringHelper.TAG_FLATFORM);
        EngineHost.AddLayer("PlayerUnit", LayerPlayerUnit);
        EngineHost.AddLayer("EnemyUnit", LayerEnemyUnit);
        EngineHost.AddLayer("PlayerTower", LayerPlayerTower);
        EngineHost.AddLayer("EnemyTower", LayerEnemyTower);
        EngineHost.RegisterScene(First, BootScene.Build);
        EngineHost.RegisterScene(Loading, LoadingScene.Build);
        EngineHost.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE], MainMenuScene.Build);
        EngineHost.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.GAME_PLAY_SCENE], GamePlayScene.Build);
        EngineHost.RegisterScene(DataConfig.HASH_ID_SCENE[SceneName.BUILD_UP_SCENE], BuildUpScene.Build);
    }
}
