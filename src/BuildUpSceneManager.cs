/*
 * Scene controller that wires the back button to ProcessBackBtn, returns to the previous scene on
 * back, and loads the lobby in GoToLobby.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildUpSceneManager : BaseScene {
    public Button BackBtn;
    private void Awake()
    {
        BackBtn.onClick.AddListener(ProcessBackBtn);
    }

    protected override void OnBaseBack()
    {
        base.OnBaseBack();
       LoadPrevScene();
    }

    public void GoToLobby()
    {
        LoadScene(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE]);
    }

    
}
