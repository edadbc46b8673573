using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of a scene's manager: the back key (when no popup is open) and the Back button run
/// OnBaseBack; scene changes go through the loading scene, and LoadSceneSavePrev remembers the
/// scene left so LoadPrevScene can return to it.
/// </summary>
public class BaseScene : MonoBehaviour
{
    /// <summary>
    /// Scene left by the last LoadSceneSavePrev.
    /// </summary>
    public static string namePrevScene = string.Empty;

    protected virtual void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape)) return;
        if (BackObj.IsAnyPopUpOpen()) return;
        OnBaseBack();
    }

    /// <summary>
    /// Back action of the scene; overrides call the base first.
    /// </summary>
    protected virtual void OnBaseBack()
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    /// <summary>
    /// Listener of a Back button.
    /// </summary>
    public void ProcessBackBtn()
    {
        OnBaseBack();
    }

    public void LoadScene(string sceneName)
    {
        GameMannager.LoadSceneWithLoading(sceneName);
    }

    public void LoadSceneSavePrev(string sceneName)
    {
        namePrevScene = SceneManager.GetActiveScene().name;
        LoadScene(sceneName);
    }

    /// <summary>
    /// Back to the scene remembered by LoadSceneSavePrev, else to the lobby.
    /// </summary>
    public void LoadPrevScene()
    {
        string sceneName = namePrevScene;
        if (string.IsNullOrEmpty(sceneName) || sceneName == SceneManager.GetActiveScene().name)
        {
            sceneName = DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE];
        }
        namePrevScene = string.Empty;
        LoadScene(sceneName);
    }
}
