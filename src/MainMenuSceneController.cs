/*
 * Runs the main menu's popups. Awake subscribes handlers to EventMainMenuManager, and each handler
 * creates its prefab the first time it is asked for and afterwards only reactivates the kept
 * instance. Most handlers first call YAdsController.ShowFullVideo with a label. The level selector
 * hides the lobby and brings it back through OpenLobby when it closes. Start shows a bottom
 * banner, the once-per-day login popups and the lobby music, and resets some daily PlayerPrefs
 * keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuSceneController : MonoBehaviour
{
    [SerializeField]
    private GameObject levelSelectInstance;

    [SerializeField]
    private GameObject dailyObj;
    [SerializeField]
    private GameObject beginDailyObject;

    [SerializeField]
    private GameObject openChestObj;

    [SerializeField]
    private GameObject lobbyObj;
    [SerializeField]
    private GameObject marketObjInstance;
    [SerializeField]
    private GameObject starterPackInstance;
    [SerializeField]
    private GameObject dailyQuestInstance;
    [SerializeField]
    private GameObject processQuestInstance;
    private GameObject levelSelector;
    private GameObject marketObject;
    private GameObject openChest;
    private GameObject starterPack;
    private GameObject dailyQuest;
    private GameObject processQuest;
    void Awake()
    {
        EventMainMenuManager.instance.delegateOnClickedLevelCampaign += OnClickLevelCampaign;
        EventMainMenuManager.instance.delegateOnClickMarket += OnClickMarket;
        EventMainMenuManager.instance.delegateOnClickOpenChest += OnClickOpenChest;
        EventMainMenuManager.instance.delegateOnClickGoToStarterPack += OnClickStarterPack;
        EventMainMenuManager.instance.delegateOnClickGoToDailyQuest += OnClickDailyQuest;
        EventMainMenuManager.instance.delegateOnClickGoToProcessQuest += OnClickProcessQuest;
        PlayerPrefManager.ResetDayConfig();
        DataController.Instance.UpdateCanvas();
        GameObject.Find("FreeHeroButton").SetActive(true);
        GameObject.Find("FreeGem").SetActive(false);
    }
    void OnClickLevelCampaign()
    {

        if (levelSelector == null)
        {
            // The instance is kept in levelSelector, so later clicks reuse it rather than creating
            // another one.
            levelSelector = Instantiate(levelSelectInstance);
        }
        levelSelector.SetActive(true);
        lobbyObj.SetActive(false);
        // Removed before it is added, so the lobby gets one refresh call when the map closes however
        // often it was opened.
        levelSelector.GetComponent<BackObj>().delegateOnThisPopUpHide -= OpenLobby;
        levelSelector.GetComponent<BackObj>().delegateOnThisPopUpHide += OpenLobby;

    }
    void OnClickMarket()
    {

        YAdsController.ShowFullVideo(1, "黑市");
        if (marketObject == null)
        {
            marketObject = Instantiate(marketObjInstance);
        }
        marketObject.SetActive(true);
    }
    void OnClickOpenChest()
    {

        YAdsController.ShowFullVideo(1, "埋宝之地");
        if (openChest == null)
        {
            openChest = Instantiate(openChestObj);
        }
        openChest.SetActive(true);
    }
    void OpenLobby()
    {
        // Unity reports a destroyed object as null, so this skips the lobby when it no longer
        // exists.
        if (lobbyObj == null)
        {
            return;
        }
        lobbyObj.SetActive(true);
        DataController.Instance.UpdateCanvas();
    }

    void OnClickStarterPack()
    {
        if (starterPack == null)
        {
            starterPack = Instantiate(starterPackInstance);
        }
        starterPack.SetActive(true);

    }

    void OnClickDailyQuest()
    {
        YAdsController.ShowFullVideo(1, "每日任务");
        if (dailyQuest == null)
        {
            dailyQuest = Instantiate(dailyQuestInstance);
        }
        dailyQuest.SetActive(true);
    }

    void OnClickProcessQuest()
    {
        YAdsController.ShowFullVideo(1, "成就");
        if (processQuest == null)
        {
            processQuest = Instantiate(processQuestInstance);
        }
        processQuest.SetActive(true);

    }

    void Start()
    {
        YAdsController.ShowBanner("BOTTOM");
        if (GameMannager.IsNewDayLogin("DailyLoginNewDay"))
        {
            // A new day, as tracked under the key DailyLoginNewDay, opens the daily login popup,
            // clears SpecialShowToday and picks today's card video reward index. Random.Range with
            // int arguments excludes the maximum, so the index is 0 to 4.
            Instantiate(dailyObj);
            PlayerPrefs.SetInt("SpecialShowToday", 0);
            PlayerPrefs.SetInt(StringHelper.TODAY_INDEX_CARD_VIDEO_REWARD, Random.Range(0, 5));

        }
        // IsNewDayLogin is evaluated first, so it is called even when the count or day limits
        // fail. The starter login popup then opens only while fewer than 7 of its days are logged
        // and at most 14 days have passed since the first day.
        if (GameMannager.IsNewDayLogin("BeginDailyLoginNewDay") &&
        PlayerPrefs.GetInt("BeginDailyLoginDayLog", 0) < 7 &&
        GameMannager.GetDayPlayFromFirstDay() <= 14)
        {
            Instantiate(beginDailyObject);
        }


        AudioAssistant.instance.PlayMusic("Lobby");
        InAppShop.instance.RewardDailyPack();
    }


}
