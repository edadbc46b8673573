/*
 * Drives the progress-quest panel. Init loads the quest managers from shop data, spawns one view
 * element per manager and subscribes to quest completion. When a quest is claimed, the controller
 * pays that step's rewards, advances the saved step index and refreshes every element.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProcessQuestController : MonoBehaviour {

    private List<ProcessQuestDataManager> listProcessQuestManager = new List<ProcessQuestDataManager>();
    private ProcessQuestView processQuestView;
    private bool isInited = false;
    [SerializeField] private Canvas canvasGroup;

    private void Start() {
        Init();
    }

    /// <summary>
    /// Order matters: FillElement must create the elements before SetUpDataQuest and SetState index
    /// into them.
    /// </summary>
    private void Init() {
        canvasGroup.worldCamera = Camera.main;
        processQuestView = GetComponent<ProcessQuestView>();
        listProcessQuestManager = DataController.Instance.shopdataController.listProcessQuestDataManager;
        processQuestView.FillElement(listProcessQuestManager.Count);
        // Removed again in OnDestroy so the event source stops calling into a destroyed
        // controller.
        EventMainMenuManager.instance.delegateCompleteProcessQuest += OnCompleteQuest;

        SetUpDataQuest();
        SetState();
        isInited = true;
    }

    private void OnDestroy() {
        EventMainMenuManager.instance.delegateCompleteProcessQuest -= OnCompleteQuest;
    }

    /// <summary>
    /// OnEnable runs before Start on first activation; the flag skips that call because Init sets
    /// the state itself.
    /// </summary>
    private void OnEnable() {
        if (!isInited)
            return;

        SetState();
    }

    /// <summary>
    /// index is the manager position, which is also the element index. Base gifts are added by
    /// their id cast to int and card rewards by card id. Afterwards the step index for this quest
    /// type advances and both data and state are refreshed.
    /// </summary>
    private void OnCompleteQuest(int index) {
        ProcessQuestDataManager data = listProcessQuestManager[index];
        ProcessQuestData currentData = data.GetCurrentQuestData();

        List<BaseItemReward> listBaseGift = currentData.baseDataGift;
        ProfileUserController userController = DataController.Instance.userController;

        for (int i = 0; i < listBaseGift.Count; i++) {
            BaseItemReward itemReward = listBaseGift[i];
            userController.AddQuantityItem((int)itemReward.id, itemReward.quantity);
        }

        List<ItemReward> listCardReward = currentData.listCardReward;
        for (int i = 0;i<listCardReward.Count;i++) {
            ItemReward item = listCardReward[i];
            userController.AddQuantityItem(item.id, item.quantity);
        }

        GameMannager.AddNewIndexProcessQuest(data.typeQuset);
        SetUpDataQuest();
        SetState();
    }

    /// <summary>
    /// The icon list must be at least as long as the manager list, since the two are paired by
    /// index.
    /// </summary>
    private void SetUpDataQuest() {
        Sprite avatar;
        string description = string.Empty;

        for (int i= 0; i< listProcessQuestManager.Count;i++) {
            description = listProcessQuestManager[i].description;
            avatar = DataController.Instance.dataResource.listIconProcessQuest[i];
            processQuestView.SetUnChangableDataQuest(i, avatar, description, listProcessQuestManager[i].GetCurrentQuestData());
        }
    }

    private void SetState() {
        for (int i = 0; i < listProcessQuestManager.Count;i++) {
            ProcessQuestDataManager questData = listProcessQuestManager[i];
            bool isReceived = questData.IsReceived();
            bool isDone = questData.IsDoneThisQuest();
            string process = questData.GetProcess();
            processQuestView.SetStateElement(i,isReceived,isDone,process);
        }
    }
}
