/*
 * Shows the quest badge when at least one daily quest is done but not yet received, and hides it
 * when the attached Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestNotification : LobbyNotification
{
    [SerializeField] GameObject noticeObject;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OffNotice);
    }

    public override bool IsAllowNotice()
    {
        DailyQuestData[] listQuests = DataController.Instance.shopdataController.listDailyQuestDatas;
        for (int i = 0; i < listQuests.Length; i++)
        {
            // Unfinished quests and already claimed quests are skipped; the first finished,
            // unclaimed quest ends the search with true.
            if (!listQuests[i].IsDoneThisQuest()) continue;

            if (listQuests[i].IsReceived()) continue;

            return true;
        }

        return false;
    }

    public override void ShowNotification()
    {
        base.ShowNotification();
        noticeObject.SetActive(true);
    }

    void OffNotice()
    {
        noticeObject.SetActive(false);
    }
}
