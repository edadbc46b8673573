/*
 * Builds and refreshes the daily quest list. Start reads the quest assets, subscribes to the
 * main-menu events for completing quests and watching videos, adds view elements for quests that
 * do not use video progress, then runs SetState. SetState pushes each quest's received, done and
 * progress state to the view, sets the complete-all button and re-sorts the list; every reward
 * path and each re-enable ends by calling it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyQuestController : MonoBehaviour
{
    /// <summary>
    /// Quest assets from the shop data; positions here are the indexes passed to the view and
    /// received from its events.
    /// </summary>
    private DailyQuestData[] listQuestData;
    [SerializeField] private Canvas canvasGroup;
    private DailQuestView dailyQuestView;

    private bool isInited;

    /// <summary>
    /// Quest position set by OnClickWatchVideo for GetReward to read.
    /// </summary>
    private int currentIndex;
    // Start is called before the first frame update
    void Start()
    {
        listQuestData = DataController.Instance.shopdataController.listDailyQuestDatas;
        EventMainMenuManager.instance.delegateCompleteDailyQuest += OnClickComplete;

        EventMainMenuManager.instance.delegateOnDailyElementClickWatchVideo += OnClickWatchVideo;
        canvasGroup.worldCamera = Camera.main;

        dailyQuestView = GetComponent<DailQuestView>();
        for (int i = 0; i < listQuestData.Length; i++)
        {
            if (!listQuestData[i].IsWatchVideoToIncrease)
            {
                // The icon list is indexed by quest position, so it must hold at least as many
                // sprites as there are quests.
                Sprite spriteAvatar = DataController.Instance.dataResource.listIconDailyQuest[i];
                dailyQuestView.AddNewQuest(i, spriteAvatar, listQuestData[i]);
            }
        }
        SetState();
        isInited = true;
    }

    private void OnDestroy()
    {
        EventMainMenuManager.instance.delegateCompleteDailyQuest -= OnClickComplete;
        EventMainMenuManager.instance.delegateOnDailyElementClickWatchVideo -= OnClickWatchVideo;
    }

    private void OnEnable()
    {
        // Skips the OnEnable that Unity runs before Start, when no quest data or view has been set
        // up yet.
        if (!isInited) return;
        SetState();
    }

    void OnClickWatchVideo(int index)
    {
        currentIndex = index;
        // Watching a video adds one to the quest's tracked count, so it counts as one step of
        // progress.
        GetReward();
        Debug.Log("OJBK");
    }

    private void OnOpen()
    {
        
    }

    private void OnReaward(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            GetReward();
        }
    }

    private void GetReward()
    {
        DataController.Instance.userController.AddQuantityItem((int) listQuestData[currentIndex].dailyQuestType, 1);
        PopUpManager.instance.ShowComfirm("恭喜!", "你得到一点每日积分");
        SetState();
    }

    private void ReOrderList()
    {
        List<int> listID = new List<int>();
        for (int i = 0; i < listQuestData.Length; i++)
        {
            listID.Add(i);
        }

        listID.Sort(SortByScore);
        dailyQuestView.ReOrderList(listID);
    }

    private int SortByScore(int p1, int p2)
    {
        // Comparing p2 against p1 sorts descending: video quests come first, then within each
        // group done quests come before unfinished ones, since true compares above false.
        int fixedRank = listQuestData[p2].IsWatchVideoToIncrease.CompareTo(listQuestData[p1].IsWatchVideoToIncrease);
        if (fixedRank == 0) return listQuestData[p2].IsDoneThisQuest().CompareTo(listQuestData[p1].IsDoneThisQuest());
        return fixedRank;
    }
    private void SetState()
    {
        for (int i = 0; i < listQuestData.Length; i++)
        {
            DailyQuestData data = listQuestData[i];
            bool isQuestReceived = data.IsReceived();
            bool isQuestDone = data.IsDoneThisQuest();
            string Process = data.GetProcess();

            dailyQuestView.SetStateElement(i, isQuestReceived, isQuestDone, Process);
        }
        // IsCompleteAll checks only IsDoneThisQuest, so quests already claimed still count toward
        // it.
        dailyQuestView.SetButtonCompleteAll(IsCompleteAll());
        ReOrderList();
    }

    public bool IsCompleteAll()
    {
        // An empty quest list yields true.
        for (int i = 0; i < listQuestData.Length; i++)
        {
            if (!listQuestData[i].IsDoneThisQuest()) return false;
        }
        return true;
    }
    
    /// <summary>
    /// Grants one COMPLETE_DAILY_QUEST, every base gift and, for single-random quests, only today's pick,
    /// else every item reward; then marks the gift received so the element hides on refresh.
    /// </summary>
    void OnClickComplete(int index)
    {
        DailyQuestData data = listQuestData[index];
        ProfileUserController userData = DataController.Instance.userController;
        // This also raises the COMPLETE_DAILY_QUEST count, so a quest whose type is
        // COMPLETE_DAILY_QUEST advances with each claim.
        userData.AddQuantityItem((int)DailyQuestTypeId.COMPLETE_DAILY_QUEST,1);
        for (int i = 0; i < data.baseDataGift.Count; i++)
        {
            BaseItemReward reward = data.baseDataGift[i];
            userData.AddQuantityItem((int)reward.id, reward.quantity);
        }

        if (data.IsOnlyOneRandomInList)
        {
            ItemReward rewardPick = data.RewardToday();
            userData.AddQuantityItem(rewardPick.id, rewardPick.quantity);
        }
        else
        {
            for (int i = 0; i < data.listItemReward.Count; i++)
            {
                ItemReward reward = data.listItemReward[i];
                userData.AddQuantityItem(reward.id, reward.quantity);
            }
        }

        GameMannager.SetReceivedGift(data.id, true);
        SetState();
    }
}
