/*
 * Shows the end-of-match win or lose panel and handles its buttons. In Awake, four
 * EventGamePlayManager events are wired to the next, restart, main-menu and double-reward
 * handlers. OpenWinPanel keeps the win data on fields so the double-reward handler can read it
 * later. Moving on to the next level or restarting costs stamina equal to that level's reward
 * quantityExp. If stamina is too low, the player gets the stamina-exchange popup instead and the
 * scene stays loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameOverController : MonoBehaviour
{
    private GameOverView gameOverView;

    private const string mainMenuSceneName = "00 MainMenu";
    public RewardCampaign rewardcount;
    public int numberStar;
    public bool isAllowReceivedDiamond;

    public List<bool> listCard = new List<bool>();
    public List<bool> listEquip = new List<bool>();

    void Awake()
    {
        // The view must sit on the same GameObject, and its Init runs only after all four handlers
        // are subscribed.
        gameOverView = GetComponent<GameOverView>();

        EventGamePlayManager.instance.SendNextLevel += OnClickNext;
        EventGamePlayManager.instance.SendReloadLevel += OnClickRestart;
        EventGamePlayManager.instance.SendGoToMainMenu += OnClickGoToMainMenu;
        EventGamePlayManager.instance.SendDoubleReward += OnClickDoubleRewards;

        gameOverView.Init();
    }

    /// <summary>
    /// open panel win
    /// </summary>
    /// <param name="numberStar"></param>
    /// <param name="rewarder"></param>
    /// <param name="listCard"></param>
    /// <param name="listEquip"></param>
    /// <param name="allowGoNext"></param>
    /// <param name="isAllowReceivedDiamond"></param>
    public void OpenWinPanel(int numberStar, RewardCampaign rewarder, List<bool> listCard, List<bool> listEquip, bool allowGoNext, bool isAllowReceivedDiamond)
    {
        YAdsController.ShowInsert(1, "胜利界面");
        YAdsController.ShowFullVideo(2, "胜利界面");

        // These fields keep the win data after the panel opens; OnClickDoubleRewards reads
        // isAllowReceivedDiamond to decide whether gems are granted again.
        rewardcount = rewarder;
        this.listCard = listCard;
        this.listEquip = listEquip;
        this.numberStar = numberStar;
        this.isAllowReceivedDiamond = isAllowReceivedDiamond;

        OpenGameOver(true, numberStar);

        AudioAssistant.Shot(StringHelper.WIN);

        gameOverView.SetDataWin(rewarder, listCard, listEquip, numberStar, isAllowReceivedDiamond);
        // The next button is enabled only when the caller passes allowGoNext as true.
        gameOverView.SetInteractiveNext(allowGoNext);
    }

    /// <summary>
    /// open panel lose
    /// </summary>
    public void OpenLosePanel()
    {
        YAdsController.ShowInsert(1, "失败界面");
        YAdsController.ShowFullVideo(2, "失败界面");

        AudioAssistant.Shot(StringHelper.LOSE);

        // A loss passes zero stars, so the star animation shows none.
        OpenGameOver(false, 0);
    }

    /// <summary>
    /// open game over
    /// </summary>
    /// <param name="setWin"></param>
    /// <param name="numberStar"></param>
    private void OpenGameOver(bool setWin, int numberStar)
    {
        gameOverView.OpenPanel(setWin);

        gameOverView.ShowAnimStar(numberStar);
    }

    /// <summary>
    /// next level
    /// </summary>
    private void OnClickNext()
    {
        // The next level is always the current campaign id plus one.
        int idLevelNext = GameMannager.currentLevelCampaignId + 1;
        ChapterCampaign chapterNext = DataController.Instance.shopdataController.GetChapterByIdLvl(idLevelNext);
        // After the last level there is no next one: back to the menu.
        if (chapterNext == null)
        {
            OnClickGoToMainMenu();
            return;
        }
        LevelCampaign lvlById = chapterNext.GetLvlById(idLevelNext);
        RewardCampaign nextLvlReward = lvlById.GetReward(GameMannager.levelDifficult);
        int stamina = DataController.Instance.userController.stamina;

        // Example: stamina 5 and a next-level quantityExp of 6 gives 6 > 5, so only the exchange
        // popup opens and no stamina is taken.
        if (nextLvlReward.quantityExp > stamina)
        {
            PopUpManager.instance.AskForExchangeStamina();
        }
        else
        {
            // Stamina is deducted and the globals are set before the reload. The same scene is
            // loaded again, and SceneCampaignController.Init reads
            // GameMannager.currentLevelCampaignId to build the new level.
            DataController.Instance.userController.AddStamina(-nextLvlReward.quantityExp);
            GameMannager.currentLevelCampaignId = idLevelNext;
            GameMannager.currentLevelReward = nextLvlReward;
            GameMannager.LoadSceneWithLoading(SceneManager.GetActiveScene().name);
        }
    }

    private void OnClickGoToMainMenu()
    {
        GameMannager.LoadSceneWithLoading(mainMenuSceneName);
    }

    /// <summary>
    /// reload level
    /// </summary>
    private void OnClickRestart()
    {
        int stamina = DataController.Instance.userController.stamina;

        // A restart costs the stored current-level reward's quantityExp. It reloads through
        // SceneManager.LoadScene directly, so it skips the loading-scene path that the other
        // handlers use.
        if (GameMannager.currentLevelReward.quantityExp > stamina)
        {
            PopUpManager.instance.AskForExchangeStamina();
        }
        else
        {
            DataController.Instance.userController.AddStamina(-GameMannager.currentLevelReward.quantityExp);
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>
    /// double reward
    /// </summary>
    private void OnClickDoubleRewards()
    {
        // This reads the current level, not the next one. Its base coin and exp are granted once
        // more, its gems only when this win gave gems, and card and item drops are not.
        int idLevelCurrent = GameMannager.currentLevelCampaignId;
        LevelCampaign lvlById = DataController.Instance.shopdataController.GetChapterByIdLvl(idLevelCurrent).GetLvlById(idLevelCurrent);
        RewardCampaign doubleReward = lvlById.GetReward(GameMannager.levelDifficult);

        DataController.Instance.userController.AddExp(doubleReward.quantityExp);
        DataController.Instance.userController.AddCoin(doubleReward.quantityCoin);
        if (isAllowReceivedDiamond)
            DataController.Instance.userController.AddGem(doubleReward.quantityDiamond);
    }
}
