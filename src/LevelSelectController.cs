/*
 * Runs the campaign level-select screen. Awake takes the sibling LevelSelectView, LevelReadyView
 * and LevelSelectRaidView plus the user data, builds the chapter list and subscribes handlers to
 * EventMainMenuManager. Clicks then flow from the views through the manager back here. A chapter
 * click computes the visible levels and their stars for the current difficulty, and a level click
 * shows its details. Ready fills the ready panel, Play charges stamina and loads the gameplay
 * scene, and Raid charges stamina, rolls drops and shows the raid view. currentIndexChapter,
 * currentListLevel, levelDiff and currentIdLevel carry state between these handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelSelectController : MonoBehaviour
{
    LevelSelectView levelSelectView;

    List<ChapterCampaign> listChapter;

    private List<LevelCampaign> currentListLevel;

    LevelReadyView levelReadyView;

    LevelSelectRaidView levelRaidView;

    ProfileUserController dataUser;

    private int currentIndexChapter;

    private int currentIdLevel;

    /// <summary>
    /// Passed to GameMannager.LoadSceneWithLoading, so it must match the gameplay scene's name
    /// exactly.
    /// </summary>
    const string playSceneName = "01 SceneGamePlay";


    /// <summary>
    /// Only SetNormal and SetElite assign this, so it keeps its default value until a toggle is
    /// turned on.
    /// </summary>
    private LevelDifficult levelDiff;

    /// <summary>
    /// Init subscribes through EventMainMenuManager.instance, so the manager's Awake must already
    /// have run.
    /// </summary>
    private void Awake()
    {
        levelSelectView = GetComponent<LevelSelectView>();
        levelReadyView = GetComponent<LevelReadyView>();
        levelRaidView = GetComponent<LevelSelectRaidView>();

        dataUser = DataController.Instance.userController;
        Init();
    }


    private void Init()
    {
        listChapter = DataController.Instance.shopdataController.listChapterCampaign;

        levelSelectView.InitChapter(listChapter);

        SetDataChapter();


        EventMainMenuManager.instance.delegateClickedLevel += OnClickALevel;

        EventMainMenuManager.instance.delegateClickedChapter += OnClickAChapterWithID;

        EventMainMenuManager.instance.delegateOnClickedReadyBtn += OpenReadyPanel;

        EventMainMenuManager.instance.delegateOnClickedPlayBtn += OnClickedPlayBtn;

        EventMainMenuManager.instance.delegateSetCurrentIdLevel += SetCurrentId;

        EventMainMenuManager.instance.delegateOnClickToggleElite += SetElite;

        EventMainMenuManager.instance.delegateOnClickToggleNormal += SetNormal;

        EventMainMenuManager.instance.delegateOnLevelSelectClickNext += OnClickNextBtn;

        EventMainMenuManager.instance.delegateOnLevelSelectClickPrev += OnClickPrevBtn;

        EventMainMenuManager.instance.delegateClickChangeDeck += ChangeDeck;

        EventMainMenuManager.instance.delegateClickChangeSkill += ChangeSkillUsing;

        EventMainMenuManager.instance.delegateOnClickRaidButton += OnClickRaidButton;

        // The views are initialised only after every handler is attached.
        levelSelectView.InitData();
        levelReadyView.InitData();

    }


    /// <summary>
    /// Runs on every activation, not only the first.
    /// </summary>
    private void OnEnable()
    {
        levelSelectView.UpdateCamera();
    }

    /// <summary>
    /// A chapter is unlocked when its position is at most GetCurrentChapter(). For example, a
    /// current chapter of 2 unlocks positions 0, 1 and 2.
    /// </summary>
    void SetDataChapter()
    {
        var currentChapter = DataController.Instance.GetCurrentChapter();
        for (int i = 0; i < listChapter.Count; i++)
        {
            levelSelectView.SetDataChapter(i, listChapter[i].idChaper, i <= currentChapter);
        }
    }

    /// <summary>
    /// Ignores chapter clicks while the book is open. If two chapters share an id, both are opened
    /// in turn and the last one stays loaded.
    /// </summary>
    void OnClickAChapterWithID(int id)
    {
        if (levelSelectView.isBookShowing())
        {
            return;
        }

        for (int i = 0; i < listChapter.Count; i++)
        {
            if (listChapter[i].idChaper == id)
            {
                OnClickAChapterWithIndex(i);
            }
        }
    }

    void SetNormal(bool isNormal)
    {
        // Returning on false means only the toggle being switched on reloads the levels.
        if (!isNormal) return;
        levelDiff = LevelDifficult.NORMAL;
        ReloadLevelWhenChangeDifficult();
    }

    void SetElite(bool isElite)
    {
        if (!isElite) return;
        levelDiff = LevelDifficult.ELITE;
        ReloadLevelWhenChangeDifficult();
    }

    void ReloadLevelWhenChangeDifficult()
    {
        LoadDataChapter();
    }

    void OnClickAChapterWithIndex(int index)
    {
        currentIndexChapter = index;
        LoadDataChapter();
        levelSelectView.ShowTheBook();
    }

    /// <summary>
    /// Builds listOutput, the star count for each level that is shown, in order. Unless the
    /// difficulty is EASY, the loop stops before any level with no NORMAL stars. The loop also
    /// stops after adding the first level with 0 stars at the current difficulty. On EASY, stars
    /// [3,2,0,0] give [3,2,0]. On NORMAL the same stars give [3,2], because the NORMAL check breaks
    /// first. On ELITE, with NORMAL stars [3,0] and ELITE stars [1,0], the result is [1].
    /// </summary>
    void LoadDataChapter()
    {
        currentListLevel = listChapter[currentIndexChapter].listLevelsCampaign;


        List<int> listOutput = new List<int>();

        int starOfLevel;

        int starOfNormal;

        for (int i = 0; i < currentListLevel.Count; i++)
        {
           // The stars for the currently selected difficulty.
           starOfLevel = dataUser.GetStarLevel(StringHelper.keyLevelId(currentListLevel[i].id, levelDiff));

            if (levelDiff != LevelDifficult.EASY)
            {
                starOfNormal = dataUser.GetStarLevel(StringHelper.keyLevelId(currentListLevel[i].id, LevelDifficult.NORMAL));

                if(starOfNormal == 0)
                {
                    break;
                }
            }


            if(starOfLevel == 0)
            {
                listOutput.Add(starOfLevel);
                
                break;
            }
            else
            {
                listOutput.Add(starOfLevel);

                continue;
            }
        }
        levelSelectView.ShowChapterLevels(currentIndexChapter, listChapter[currentIndexChapter], listOutput, levelDiff);

        // Prev is enabled only above the first chapter, which keeps OnClickPrevBtn from going
        // below 0.
        levelSelectView.SetPrevBtnInteractive(currentIndexChapter > 0);
        // Next needs three things: a following chapter exists, the following chapter is unlocked,
        // and every level in this chapter made it into listOutput.
        bool shouldHasNext = currentIndexChapter < listChapter.Count - 1 && currentIndexChapter < DataController.Instance.GetCurrentChapter()
            && listOutput.Count == currentListLevel.Count;

        levelSelectView.SetNextBtnInteractive(shouldHasNext);

    }

    /// <summary>
    /// Moves one position forward and reloads through OnClickAChapterWithIndex. The Next button's
    /// interactable state keeps the index within range.
    /// </summary>
    void OnClickNextBtn()
    {
        OnClickAChapterWithIndex(currentIndexChapter + 1);
    }

    void OnClickPrevBtn()
    {
        OnClickAChapterWithIndex(currentIndexChapter - 1);
    }

    /// <summary>
    /// currentListLevel is set by LoadDataChapter, so a chapter must be loaded first. Three stars
    /// mark the level as maxed and zero stars as a first play. FocusTo receives the level's
    /// position in the chapter, not its id.
    /// </summary>
    void OnClickALevel(int id)
    {
        for (int i = 0; i < currentListLevel.Count; i++)
        {
            if (currentListLevel[i].id == id)
            {
                var isMaxStar = dataUser.GetStarLevel(StringHelper.keyLevelId(id, levelDiff)) == 3;

                var isPlayFirst = dataUser.GetStarLevel(StringHelper.keyLevelId(id, levelDiff)) == 0;
                levelSelectView.ShowLevelInformation(id, currentListLevel[i].GetReward(levelDiff),isMaxStar, isPlayFirst);
                levelSelectView.FocusTo(i);
                break;
            }
        }
    }

    /// <summary>
    /// Shows the panel, then syncs the avatars, the deck highlight and the skill highlight from the
    /// saved user data. Start is enabled only if the crew reports it is available.
    /// </summary>
    private void OpenReadyPanel()
    {
        levelReadyView.OpenReadyPanel();

        var crew = dataUser.GetCurrentHeroDeck();

        levelReadyView.LoadDeck(crew);

        levelReadyView.SetStateChooseBtn(dataUser.CurrentGroup);

        levelReadyView.SetStateSkill(dataUser.idSkillBuilder);

        bool isAllow = crew.IsCrewAvaiable();
        levelReadyView.SetAllowStart(isAllow);
    }

    /// <summary>
    /// CurrentGroup is written first so that GetCurrentHeroDeck returns the newly chosen deck.
    /// </summary>
    private void ChangeDeck(int index)
    {
        dataUser.CurrentGroup = index;
        var crew = dataUser.GetCurrentHeroDeck();


        levelReadyView.LoadDeck(crew);

        levelReadyView.SetStateChooseBtn(dataUser.CurrentGroup);


        bool isAllow = crew.IsCrewAvaiable();
        levelReadyView.SetAllowStart(isAllow);

    }

    private void ChangeSkillUsing(int index)
    {
        dataUser.idSkillBuilder = index;

        levelReadyView.SetStateSkill(index);
    }

    private void SetCurrentId(int id)
    {
        currentIdLevel = id;
    }

    /// <summary>
    /// The stamina cost is the current reward's quantityExp. Stamina is deducted before the level
    /// id and difficulty are written to GameMannager's static fields for the gameplay scene to
    /// read.
    /// </summary>
    private void OnClickedPlayBtn()
    {
        var dataUser = DataController.Instance.userController;
        int staminaCost = GameMannager.currentLevelReward.quantityExp;

        if (dataUser.stamina < staminaCost)
        {
            PopUpManager.instance.AskForExchangeStamina();
        }
        else
        {
            dataUser.AddStamina(-staminaCost);
            GameMannager.currentLevelCampaignId = currentIdLevel;
            GameMannager.levelDifficult = levelDiff;
            GameMannager.LoadSceneWithLoading(playSceneName);
        }
    }

    /// <summary>
    /// Completes the level at once without playing. It uses the same cost check as Play and then
    /// grants the reward's coin and exp directly.
    /// </summary>
    public void OnClickRaidButton()
    {
        var reward = GameMannager.currentLevelReward;
        int staminaCost = reward.quantityExp;

        if (dataUser.stamina < staminaCost)
        {
            PopUpManager.instance.AskForExchangeStamina();
        }
        else
        {
            // Set before the rewards are applied. The raid view clears it when its exp text
            // animation finishes.
            GameMannager.isWillShowAnim = true;
            dataUser.AddStamina(-staminaCost);

            dataUser.AddCoin(reward.quantityCoin);

            dataUser.AddExp(reward.quantityExp);

            int i = 0;
            ItemReward itemReward;


            List<bool> listCard = new List<bool>();
            List<bool> listItem = new List<bool>();

            float percent = 0;

            for (i = 0; i < reward.listCards.Count; i++)
            {
                itemReward = reward.listCards[i];
                // Each card drops when the roll is at most its percent. For example, with percent
                // 30 a roll of 25 drops it and a roll of 31 does not. The bool is recorded either
                // way.
                percent = Utils.GetRandomPercent();
                if (percent > itemReward.percent)
                {
                    listCard.Add(false);
                }
                else
                {
                    listCard.Add(true);
                    dataUser.AddQuantityItem(itemReward.id, itemReward.quantity);
                }
            }

            // Equipment rolls work the same way, each independently of the cards.
            for (i = 0; i < reward.listItems.Count; i++)
            {
                itemReward = reward.listItems[i];
                percent = Utils.GetRandomPercent();
                if (percent > itemReward.percent)
                {
                    listItem.Add(false);
                }
                else
                {
                    listItem.Add(true);
                    dataUser.AddQuantityItem(itemReward.id, itemReward.quantity);
                }
            }


            // listCard and listItem line up one-to-one with reward.listCards and reward.listItems, as
            // SetDataWin indexes them in parallel.
            levelRaidView.SetDataWin(reward, listCard, listItem);
            // Called after SetDataWin so the panel opens with the new values already set.
            levelRaidView.ShowRaid();
        }
    }
}
