/*
 * One row of the progress-quest panel. SetData fills the icon, description and reward slots for
 * the current step. SetState toggles the row's visibility and the claim button. A click forwards
 * the row index to EventMainMenuManager.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProcessQuestElement : MonoBehaviour {

    [SerializeField] private Image imgAvatarQuest;
    [SerializeField] private Text txtDescription;

    [SerializeField] private Text txtGoalNReward;
    /// <summary>
    /// Fixed caption that SetData writes into txtGoalNReward.
    /// </summary>
    private const string goalNReward = "\nReward";

    [SerializeField] private DailyQuestItemRewarder itemRewarder;
    [SerializeField] private Button btnComplete;
    [SerializeField] private Text txtComplete;

    [SerializeField] private Button btnGo;

    [SerializeField] private Transform transParentReward;

    private int index;

    /// <summary>
    /// Pool of reward slots; it grows but never shrinks, and unused slots are hidden.
    /// </summary>
    private List<DailyQuestItemRewarder> listRewards = new List<DailyQuestItemRewarder>();

    private void Awake() {
        btnComplete.onClick.AddListener(OnClickComplete);
        btnGo.onClick.AddListener(OnGoFindQuest);
    }

    

    public void SetData(int index, Sprite avatarQuest, string description, ProcessQuestData data) {
        // Here set the one cant changed
        this.index = index;
        imgAvatarQuest.sprite = avatarQuest;
        imgAvatarQuest.SetNativeSize();
        txtDescription.text = description;
        // A null step (chain finished) keeps the previous reward slots and leaves btnGo as it was.
        if (data == null) return;

        // Set Quantity Unit
        List<BaseItemReward> listBaseItemReward = data.baseDataGift;
        List<ItemReward> listItemReward = data.listCardReward;

        // Base rewards take the first slots and card rewards follow. For example, 2 base and 3
        // cards fill slots 0-1 and then 2-4; with a pool of 6, slot 5 is hidden.
        int totalReward = listBaseItemReward.Count + listItemReward.Count;
        if (totalReward > listRewards.Count) {
            fillAmountReward(totalReward-listRewards.Count);
        }
        for (int i = 0; i < listRewards.Count; i++) {
            listRewards[i].gameObject.SetActive(i < totalReward);
        }

        BaseItemReward baseItem;
        Sprite avatar;
        for (int i=0;i<listBaseItemReward.Count;i++) {
            baseItem = listBaseItemReward[i];
            avatar = DataController.Instance.GetBaseItemAvatar((int)baseItem.id);

            listRewards[i].SetData(avatar,baseItem.quantity,true);
        }

        ItemReward item;
        for (int i = 0;i<listItemReward.Count;i++) {
            item = listItemReward[i];
            avatar = DataController.Instance.GetAvatarHeroesByIDCards(item.id);

            listRewards[i+listBaseItemReward.Count].SetData(avatar, item.quantity, false);
        }

        txtGoalNReward.text = goalNReward;

        // at the very end of this method
        btnGo.gameObject.SetActive(false);
    }

    private void fillAmountReward(int amount) {
        for (int i = 0; i < amount; i++) {
            DailyQuestItemRewarder dailyQuestItem = Instantiate(itemRewarder);
            dailyQuestItem.transform.SetParent(transParentReward,false);
            listRewards.Add(dailyQuestItem);
        }
    }

    /// <summary>
    /// A finished chain hides the whole row. Otherwise the button is clickable only when the quest
    /// is done, showing "Claim", or else shows the progress text.
    /// </summary>
    public void SetState(bool isQuestReceived, bool isQuestDone, string Process) {
        if (isQuestReceived) {
            gameObject.SetActive(false);
            return;
        }

        btnComplete.interactable = isQuestDone;
        txtComplete.text = isQuestDone ? "Claim": Process;
    }

    /// <summary>
    /// Sends the index stored by SetData.
    /// </summary>
    private void OnClickComplete() {
        EventMainMenuManager.instance.OnClickProcessDailyQuest(index);
    }

    private void OnGoFindQuest() {

    }

}
