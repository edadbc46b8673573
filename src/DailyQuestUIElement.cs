/*
 * One row of the daily quest list: SetData fills the icon, the description and the reward icons,
 * and SetState toggles the claim button or hides the row once its gift is received. Button clicks
 * pass the row's index on to EventMainMenuManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestUIElement : MonoBehaviour
{
    [SerializeField] private Image imgAvatarQuest;
    [SerializeField] private Text txtDescription;
    [SerializeField] private DailyQuestItemRewarder itemRewarder;
    [SerializeField] private Button btnComplete;
    [SerializeField] private Text txtComplete;
    [SerializeField] private Button btnGo;
    [SerializeField] public Button btnWatchVideo;
    [SerializeField] private Transform transParentReward;

    /// <summary>
    /// Quest position given by the controller; every click event carries it back.
    /// </summary>
    private int index;
    private void Awake()
    {
        btnComplete.onClick.AddListener(OnClickComplete);
        btnGo.onClick.AddListener(OnGoFindQuest);
        btnWatchVideo.onClick.AddListener(OnClickWatchVideo);
    }

    public void SetData(int index,Sprite avatarQuest, DailyQuestData data)
    {
        this.index = index;
        imgAvatarQuest.sprite = avatarQuest;
        imgAvatarQuest.SetNativeSize();
        txtDescription.text = data.missionDescription;
        
        List<BaseItemReward> listBase = data.baseDataGift;
        // Each call adds new reward children without removing earlier ones, so it suits a single
        // call per row.
        for (int i = 0; i < listBase.Count; i++)
        {
            BaseItemReward baseData = listBase[i];
            // itemRewarder serves as a template; each reward gets its own copy parented under
            // transParentReward.
            DailyQuestItemRewarder newItem = Instantiate(itemRewarder);
            Sprite spriteBase = DataController.Instance.GetBaseItemAvatar((int)baseData.id);
            newItem.SetData(spriteBase, baseData.quantity,true);
            newItem.transform.SetParent(transParentReward, false);
        }

        List<ItemReward> itemRewards = data.listItemReward;
        // Quests with IsOnlyOneRandomInList show only today's pick from RewardToday, matching what
        // OnClickComplete grants; other quests show every item reward.
        if (!data.IsOnlyOneRandomInList)
        {
            for (int i = 0; i < itemRewards.Count; i++)
            {
                ItemReward reward = itemRewards[i];
                DailyQuestItemRewarder newItem = Instantiate(itemRewarder);
                Sprite spriteReward = DataController.Instance.GetAvatarHeroesByIDCards(reward.id);
                newItem.SetData(spriteReward, reward.quantity, false);
                newItem.transform.SetParent(transParentReward, false);
            }
        }
        else
        {
            ItemReward reward = data.RewardToday();
            DailyQuestItemRewarder newItem = Instantiate(itemRewarder);
            Sprite spriteReward = DataController.Instance.GetAvatarHeroesByIDCards(reward.id);
            newItem.SetData(spriteReward, reward.quantity, false);
            newItem.transform.SetParent(transParentReward, false);
        }

        // The video button appears only for quests whose progress is raised by watching videos.
        btnWatchVideo.gameObject.SetActive(data.IsWatchVideoToIncrease);
        btnGo.gameObject.SetActive(false);
    }

    public void SetState(bool isQuestReceived, bool isQuestDone, string Process)
    {
        if (isQuestReceived)
        {
            // A received row is hidden and the method returns early, so its button state is left
            // as it was.
            gameObject.SetActive(false);
            return;
        }
        btnComplete.interactable = isQuestDone;
        // Unfinished rows show the progress text from GetProcess instead of Claim; a count of 3
        // against a goal of 5 ends in 3/5.
        txtComplete.text = isQuestDone ? "Claim" : Process;
    }

    void OnClickComplete()
    {
        EventMainMenuManager.instance.OnClickCompleteDailyQuest(index);
    }

    void OnClickWatchVideo()
    {
        EventMainMenuManager.instance.OnClickWatchVideoFromDailyElement(index);
    }

    private void OnGoFindQuest()
    {
        
    }
}
