/*
 * Shows one campaign level entry with its chapter and level label and a normal or elite sprite,
 * and dims it unless the user has at least one star on that level. Clicking a passed level asks
 * for confirmation, and GoToLevel then spends stamina, stores the chosen level in GameMannager's
 * static fields and loads the gameplay scene. Clicking a level not yet passed shows an error popup
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelAccquireElement : MonoBehaviour
{
    [SerializeField]
    private Text levelName;
    [SerializeField]
    private Image normalObject;
    [SerializeField]
    private Sprite sprNormal;
    [SerializeField]
    private Sprite sprElite;
    private Int2 indexThisLevel;
    private LevelDifficult levelDiff;
    private Button btnClicker;
    [SerializeField]
    private Image imgClicker;
    private Color clickNormalColor = new Color(0.84f, 0.47f, 0, 1);
    private Color ckickFadeColor = new Color(0.4f, 0.2f, 0, 1);
    private bool isPassThisLevel = false;
    private void Awake()
    {
        btnClicker = GetComponent<Button>();
        btnClicker.onClick.AddListener(OnClickBtn);
    }
    public void SetData(LevelElementData levelElement)
    {
        int idHeroSelected = FindObjectOfType<UpgradeController>().GetCurrentItemID();
        DataController DC = DataController.Instance;
        this.indexThisLevel = levelElement.indexLevel;
        this.levelDiff = levelElement.levelDiff;
        if (levelDiff == LevelDifficult.NORMAL)
        {
            // indexLevel is zero-based, so (0, 2) is shown as 1 - 3.
            levelName.text = string.Format("等级 : {0} - {1} {2}", indexThisLevel.x + 1, indexThisLevel.y + 1, "普通");
        }
        if (levelDiff == LevelDifficult.ELITE)
        {
            levelName.text = string.Format("等级 : {0} - {1} {2}", indexThisLevel.x + 1, indexThisLevel.y + 1, "精英");
        }
        normalObject.sprite = levelDiff == LevelDifficult.NORMAL ? sprNormal : sprElite;


        // indexThisLevel.x picks the chapter and .y picks the level inside it; both must be within
        // the shop data lists.
        LevelCampaign lvlCampaign = DC.shopdataController.listChapterCampaign[indexThisLevel.x].listLevelsCampaign[indexThisLevel.y];
        // Any star count above zero counts as passed, and the key joins the level id with the
        // difficulty, so normal and elite are tracked separately.
        isPassThisLevel = DC.userController.GetStarLevel(StringHelper.keyLevelId(lvlCampaign.id, levelDiff)) > 0;
        imgClicker.color = isPassThisLevel ? clickNormalColor : ckickFadeColor;

        gameObject.SetActive(true);
    }

    void OnClickBtn()
    {
        if (isPassThisLevel)
        {
            PopUpManager.instance.ShowAskQuestion("发现物品", "转到这个级别去发现他们?", GoToLevel);
            return;
        }
        PopUpManager.instance.ShowComfirm("错误!", "你没有到达此级别 !!");
    }
    private void GoToLevel()
    {
        DataController DC = DataController.Instance;
        LevelCampaign lvlCampaign = DC.shopdataController.listChapterCampaign[indexThisLevel.x].listLevelsCampaign[indexThisLevel.y];
        RewardCampaign reward = lvlCampaign.GetReward(this.levelDiff);
        // The reward's quantityExp serves as the stamina cost; if it is more than the user has,
        // the exchange popup opens and nothing is spent.
        if (DC.userController.stamina < reward.quantityExp)
        {
            PopUpManager.instance.AskForExchangeStamina();
            return;
        }
        DC.userController.AddStamina(-reward.quantityExp);
        // The level choice goes into static fields, which outlive the scene load that follows.
        GameMannager.currentLevelCampaignId = lvlCampaign.id;
        GameMannager.currentLevelReward = reward;
        GameMannager.levelDifficult = this.levelDiff;
        GameMannager.LoadSceneWithLoading(DataConfig.HASH_ID_SCENE[SceneName.GAME_PLAY_SCENE]);
    }



}
