/// <summary>
/// Scenes reached through DataConfig.HASH_ID_SCENE.
/// </summary>
public enum SceneName
{
    LOBBY_SCENE = 0,
    BUILD_UP_SCENE = 1,
    GAME_PLAY_SCENE = 2,
}
