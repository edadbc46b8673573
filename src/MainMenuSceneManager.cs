/*
 * Front end of the main menu scene. Awake wires the menu buttons, and most handlers only forward
 * the click to EventMainMenuManager, where MainMenuSceneController opens the matching popup. The
 * starter pack and special offer buttons start hidden along with their parents. The back action
 * asks before quitting, and the build-up button loads its scene through BaseScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuSceneManager : BaseScene
{
    [SerializeField]
    private ButtonObject goToCampaignBtn;
    [SerializeField]
    private ButtonObject goToBuildUp;
    [SerializeField]
    private ButtonObject goToShop;
    [SerializeField]
    private ButtonObject goToOpenChest;
    [SerializeField]
    private Button gotoStarterPackBtn;
    [SerializeField]
    private Button gotoSpecialOffer;


    [SerializeField]
    private Button goToDailyQuest;
    [SerializeField]
    private Button goToProcessQuest;

    void Awake()
    {
        Debug.Log("你好啊");
        goToBuildUp.delegateOnButtonClick += GoToBuildUp;
        goToCampaignBtn.delegateOnButtonClick += OnClickedLevelCampaign;
        goToShop.delegateOnButtonClick += GoToMarket;
        goToOpenChest.delegateOnButtonClick += GoToOpenChest;
        gotoStarterPackBtn.transform.parent.gameObject.SetActive(false);
        goToDailyQuest.onClick.AddListener(GoToDailyQuest);
        goToProcessQuest.onClick.AddListener(GoToProcessQuest);
        gotoSpecialOffer.transform.parent.gameObject.SetActive(false);

    }

    void Start()
    {
        // Past the seventh day since the first play, the starter pack button itself is also turned
        // off, so it stays hidden even if its parent is shown later.
        if (GameMannager.GetDayPlayFromFirstDay() > 7)
        {
            gotoStarterPackBtn.gameObject.SetActive(false);
        }
        // The special offer is shown automatically when SpecialOffController allows it for today.
        if (SpecialOffController.AllowShowToday())
        {
            DataController.Instance.ShowSpeciallOffer();
        }
    }

    void OnClickedLevelCampaign()
    {
        EventMainMenuManager.instance.OnClickLevelCampaign();
    }

    public void GoToBuildUp()
    {
        YAdsController.ShowFullVideo(1, "兵营");
        // DataConfig.HASH_ID_SCENE maps the scene name to the id that LoadSceneSavePrev expects.
        LoadSceneSavePrev(DataConfig.HASH_ID_SCENE[SceneName.BUILD_UP_SCENE]);
    }
    protected override void OnBaseBack()
    {
        base.OnBaseBack();
        // Quit runs only if the player confirms the question popup.
        PopUpManager.instance.ShowAskQuestion("退出", "你确定要退出吗?", Quit);
    }
    private void Quit()
    {
        Application.Quit();
    }
    public void GoToMarket()
    {
        Debug.Log("打开菜单");
        EventMainMenuManager.instance.OnClickMarket();
    }
    public void GoToOpenChest()
    {
        EventMainMenuManager.instance.OnClickOpenChest();
    }

    public void GoToStarterPack()
    {
        EventMainMenuManager.instance.OnClickGoToStarterPack();
    }
    public void GoToSpecialOffer()
    {
        DataController.Instance.ShowSpeciallOffer();
    }


    public void GoToDailyQuest()
    {
        EventMainMenuManager.instance.OnClickGoToDailyQuest();
    }

    public void GoToProcessQuest()
    {
       EventMainMenuManager.instance.OnClickGoToProcessQuest();
    }

}
