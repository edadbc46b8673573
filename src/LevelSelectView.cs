/*
 * Drives the campaign level-select book. It pools LevelElement and RewardElement instances, places
 * ChapterElement instances on chapterPanel's children, and fills the book with a chapter's levels
 * and the selected level's rewards. InitData must run before levels are shown, because it builds
 * the pools and wires the buttons and difficulty toggles. ShowChapterLevels fills one entry per
 * star value, focuses the last entry and passes it to ShowLevelInformation. ShowLevelInformation
 * lists the rewards and hands the level id and reward to EventMainMenuManager and GameMannager.
 * Clicks and toggle changes are forwarded to EventMainMenuManager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using Sirenix.OdinInspector;

public class LevelSelectView : MonoBehaviour
{
    [HeaderAttribute("Book Panel")]
    [SerializeField] private GameObject       bookObj;
    [SerializeField] private Button           previousBtn;
    [SerializeField] private Button           nextBtn;
    [SerializeField] private Image            levelImage;
    [SerializeField] private Button           playBtn;
    [SerializeField] private Text             chapterName;
    [SerializeField] private Image            storyImg;
    [SerializeField] private Text             storyText;

    [SerializeField] private Text             coinReward;
    [SerializeField] private Text             expReward;
    [SerializeField] private Text             gemReward;
    [SerializeField] private GameObject       objectGem;

    /// <summary>
    /// Transform for each UI
    /// </summary>
    [SerializeField] private Transform earthObj;
    [SerializeField] private Transform chapterPanel;
    [SerializeField] private Transform levelPanel;
    [SerializeField] private Transform rewardPanel;
    [SerializeField] private GameObject glowFocus;


    /// <summary>
    /// Prefab for each UI
    /// </summary>
    [SerializeField] private ChapterElement chapterElement;
    [SerializeField] private RewardElement rewardElement;
    [SerializeField] private LevelElement levelElement;
    [SerializeField] private Toggle toggElite;
    [SerializeField] private Toggle toggNormal;

    /// <summary>
    /// Data Control
    /// </summary>
    [SerializeField] private Camera cam;
    [SerializeField] private Button btnRaid;
    /// <summary>
    /// Dark gray tint applied to whichever difficulty toggle is not selected.
    /// </summary>
    private Color fadedColor = new Color(.25f, .25f, .25f, 1);

    [HideInInspector] public List<ChapterElement> listChapter = new List<ChapterElement>();
    [HideInInspector] public List<LevelElement> listLevels = new List<LevelElement>();
    [HideInInspector] public List<RewardElement> listRewards = new List<RewardElement>();

    private string chapterNameString = "第{0}章 {1}";
    private string stringNameLevel = "第{0} - {1}关";
    /// <summary>
    /// Scale 
    /// </summary>
    private Vector3 normalScale = Vector3.one;
    private Vector3 highLightScale = new Vector3(1.1f, 1.1f, 1.1f);

    private void OnEnable()
    {
        earthObj.Rotate(Vector3.zero);
    }

    private void OnDisable()
    {
        // Hiding the book here means the next enable starts with it closed until ShowTheBook is
        // called.
        bookObj.SetActive(false);
    }


    public void InitData()
    {
        // Each pool starts with 20 hidden entries and grows on demand through FitAmountListLevel
        // and FitAmountReward.
        InitLevel();
        InitReward();
        nextBtn.onClick.AddListener(OnClickNext);
        playBtn.onClick.AddListener(OnClickPlayBtn);
        previousBtn.onClick.AddListener(OnClickPrev);
        toggNormal.onValueChanged.AddListener(OnClickToggleNormal);
        toggElite.onValueChanged.AddListener(OnClickToggleElite);
        btnRaid.onClick.AddListener(OnClickRaidButton);
        // Listeners are added first, so turning the normal toggle on runs OnClickToggleNormal and
        // applies its highlight whenever the value actually changes. The elite toggle starts
        // faded.
        toggNormal.isOn = true;
        toggElite.image.color = fadedColor;
    }

    public void UpdateCamera()
    {
        DataController.Instance.UpdateCanvas(cam);
    }

    /// <summary>
    /// The parameter shadows the listChapter field. chapterPanel needs at least one child per
    /// chapter, because chapter i is parented to child i.
    /// </summary>
    public void InitChapter(List<ChapterCampaign> listChapter)
    {
        for (int i = 0; i < listChapter.Count; i++)
        {
            ChapterElement chapter = Instantiate(chapterElement);
            chapter.transform.SetParent(chapterPanel.GetChild(i), false);
            chapter.transform.localPosition = Vector3.zero;            
            chapter.rotateToCenter(chapterPanel);
            this.listChapter.Add(chapter);
        }
    }

    /// <summary>
    /// Builds 20 hidden level entries under levelPanel; each call appends another 20.
    /// </summary>
    public void InitLevel()
    {
        for (int i = 0; i < 20; i++)
        {
            LevelElement level = Instantiate(levelElement);
            level.transform.SetParent(levelPanel, false);
            listLevels.Add(level);
            level.gameObject.SetActive(false);
        }
    }

    public void InitReward()
    {
        for (int i = 0; i < 20; i++)
        {
            RewardElement reward = Instantiate(rewardElement);
            reward.transform.SetParent(rewardPanel, false);
            listRewards.Add(reward);
            reward.gameObject.SetActive(false);
        }
    }

    public void SetDataChapter(int index, int id, bool isOpenned)
    {
        listChapter[index].SetData(id, isOpenned);
    }

    public void ShowTheBook()
    {
        bookObj.SetActive(true);
    }

    public bool isBookShowing()
    {
        return bookObj.activeSelf;
    }

    /// <summary>
    /// Hides all entries, then fills entry i from chapter.listLevelsCampaign[i] for each star
    /// value, so the chapter must hold at least listStar.Count levels. The length of the star list
    /// decides how many levels are filled, and the last one gets the reward panel and the focus
    /// glow.
    /// </summary>
    public void ShowChapterLevels(int indexChapter,ChapterCampaign chapter, List<int> listStar, LevelDifficult levelDiff)
    {
        ClearAllLevel();
        // The chapter index is zero-based, so index 0 is shown as chapter 1.
        chapterName.text = string.Format(chapterNameString, indexChapter + 1, chapter.nameChapter);

        StoryLevelCampaign story = chapter.story;
        storyImg.sprite = story.imageCampaign;
        storyText.text = story.stringStory;

        LevelCampaign levelCam = new LevelCampaign();

        // Grows the pool only when more levels are needed than are pooled. For example, 23 stars
        // with 20 pooled entries adds 3.
        if (listStar.Count > listLevels.Count)
        {
            FitAmountListLevel(listStar.Count);
        }
        if (listStar.Count > 0)
        {
            for (int i = 0; i < listStar.Count; i++)
            {
                levelCam = chapter.listLevelsCampaign[i];
                // A stored star count of 0 counts as never played, which later shows the gem
                // reward. A count of 3 enables the raid button.
                bool isFirstTimePlay = DataController.Instance.userController.GetStarLevel(StringHelper.keyLevelId(levelCam.id, levelDiff)) == 0;
                bool isGot3Star = DataController.Instance.userController.GetStarLevel(StringHelper.keyLevelId(levelCam.id, levelDiff)) == 3;
                // The label uses one-based chapter and level numbers, so indexChapter 1 and i 2
                // give chapter 2, level 3.
                listLevels[i].SetData(string.Format(stringNameLevel, indexChapter + 1, i+1), levelCam.id, levelCam.GetReward(levelDiff).quantityExp, listStar[i]);
                if (i == listStar.Count - 1)
                {
                    ShowLevelInformation(levelCam.id, levelCam.GetReward(levelDiff),isGot3Star,isFirstTimePlay);
                    FocusTo(i);
                }
            }
        }

        bool isEliteUnlocked = false;

        // Elite is always open in chapter id 1. In other chapters it opens only when the level
        // whose id is one below this chapter's first level has elite stars.
        if (chapter.idChaper == 1)
        {
            isEliteUnlocked = true;
        }
        else if (DataController.Instance.userController.GetStarLevel(StringHelper.keyLevelId(chapter.listLevelsCampaign[0].id - 1, LevelDifficult.ELITE)) > 0)
        {
            isEliteUnlocked = true;
        }

        // The elite toggle stays hidden while a normal-difficulty chapter shows at most one level.
        bool isOnlyOneNormalLevel = listStar.Count <= 1 && levelDiff == LevelDifficult.NORMAL;

        toggElite.gameObject.SetActive(isEliteUnlocked && !isOnlyOneNormalLevel);
    }

    private void FitAmountListLevel(int newCount)
    {
        // Difference between wanted and pooled entries; the new entries are added hidden.
        int amountToAdd = newCount - listLevels.Count;
        for (int i = 0; i < amountToAdd; i++)
        {
            LevelElement level = Instantiate(levelElement);
            level.transform.SetParent(levelPanel, false);
            listLevels.Add(level);
            level.gameObject.SetActive(false);
        }
    }

    private void FitAmountReward(int newCount)
    {
        int amountToAdd = newCount - listRewards.Count;
        for (int i = 0; i < amountToAdd; i++)
        {
            RewardElement reward = Instantiate(rewardElement);
            reward.transform.SetParent(rewardPanel, false);
            listRewards.Add(reward);
            reward.gameObject.SetActive(false);
        }
    }

    private void ClearAllLevel()
    {
        // The glow is hidden along with the entries so it does not stay on an old level. FocusTo
        // turns it back on.
        glowFocus.SetActive(false);
        for (int i = 0; i < listLevels.Count; i++)
        {
            if (listLevels[i].gameObject.activeSelf)
            {
                listLevels[i].gameObject.SetActive(false);
            }
        }
    }

    private void ClearAllReward()
    {
        for (int i = 0; i < listRewards.Count; i++)
        {
            if (listRewards[i].gameObject.activeSelf)
            {
                listRewards[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Resets the reward slots, then fills items first and cards after them, growing the pool when
    /// needed.
    /// </summary>
    public void ShowLevelInformation(int id, RewardCampaign rewarder,bool isGot3Star, bool isFirstTimePlay)
    {
        ClearAllReward();
        // Exp and coin scramble to their values over 0.2 s. Gems are set directly and shown only
        // on a first play.
        expReward.DOText(rewarder.quantityExp.ToString(), 0.2f, true, ScrambleMode.Numerals, null);
        coinReward.DOText(rewarder.quantityCoin.ToString(), 0.2f,true, ScrambleMode.Numerals, null);
        gemReward.text = rewarder.quantityDiamond.ToString();
        objectGem.SetActive(isFirstTimePlay);

        int amountReward = rewarder.listCards.Count + rewarder.listItems.Count;

        if (amountReward > listRewards.Count)
        {
            FitAmountReward(amountReward);
        }
        // Slots 0 through listItems.Count - 1 hold items and the rest hold cards. With 2 items and
        // 3 cards, slot 3 shows card 1.
        for (int i = 0; i < amountReward; i++)
        {
            if (i < rewarder.listItems.Count)
            {
                int id_equipment = rewarder.listItems[i].id;
                Sprite avatar = DataController.Instance.GetItemAvatar(id_equipment);
                listRewards[i].SetDataItem(avatar);
                int indexItem = DataConfig.HASH_ID_ITEMS[id_equipment];
                Sprite bounder = DataController.Instance.GetBoarderItemOrCard(id_equipment, DataItemType.EQUIPMENT);
                listRewards[i].SetBounder(bounder);
            }
            else
            {
                int idCard = rewarder.listCards[i - rewarder.listItems.Count].id;
                Sprite avatar = DataController.Instance.GetAvatarHeroesByIDCards(idCard);
                listRewards[i].SetDataCard(avatar);
                int indexCard = DataConfig.HASH_ID_CARDS[idCard];
                Sprite bounder = DataController.Instance.GetBoarderItemOrCard(idCard, DataItemType.CARD_PIECE);
                listRewards[i].SetBounder(bounder);
            }
        }

        // Raid is offered only for a level already cleared with 3 stars.
        btnRaid.gameObject.SetActive(isGot3Star);

        // The last level shown becomes the current level for the manager, and its reward becomes
        // the current reward in GameMannager.
        EventMainMenuManager.instance.SetCurrentIdLevel(id);
        GameMannager.currentLevelReward = rewarder;
    }

    public void FocusTo(int index)
    {
        // Moves the single glow object onto the chosen entry, keeping its local placement.
        glowFocus.transform.SetParent(listLevels[index].transform, false);
        glowFocus.SetActive(true);
    }

    /// <summary>
    /// Shows or hides the button rather than changing its interactable state.
    /// </summary>
    public void SetPrevBtnInteractive(bool isInteractive)
    {
        previousBtn.gameObject.SetActive(isInteractive);
    }

    public void SetNextBtnInteractive(bool isInteractive)
    {
        nextBtn.gameObject.SetActive(isInteractive);
    }

    #region EventOnClicked

    public void OnClickRaidButton()
    {
        EventMainMenuManager.instance.OnClickRaidButton();
    }

    void OnClickNext()
    {
        EventMainMenuManager.instance.OnLevelSelectClickNext();
    }

    void OnClickPrev()
    {
        EventMainMenuManager.instance.delegateOnLevelSelectClickPrev();
    }

    void OnClickPlayBtn()
    {
        EventMainMenuManager.instance.OnClickReadyBtn();
    }

     void OnClickToggleNormal(bool isNormal)
    {
        EventMainMenuManager.instance.ClickedToggleNormal(isNormal);
        // The selected toggle is scaled to 1.1 and drawn white; a deselected toggle returns to
        // scale 1 with the faded tint.
        toggNormal.transform.localScale = isNormal ? highLightScale : normalScale;
        toggNormal.image.color = isNormal ? Color.white : fadedColor;
    }

    void OnClickToggleElite(bool isElite)
    {
        EventMainMenuManager.instance.ClickedToggleElite(isElite);
        toggElite.transform.localScale = isElite ? highLightScale : normalScale;
        toggElite.image.color = isElite ? Color.white : fadedColor;
    }
    #endregion
}
