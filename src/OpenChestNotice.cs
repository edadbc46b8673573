using System.Collections.Generic;
using UnityEngine;

public class OpenChestNotice : LobbyNotification
{
    [SerializeField] GameObject noticeObject;

    void Awake()
    {
        GetComponent<ButtonObject>().delegateOnButtonClick += OffNotice;
    }

    /// <summary>
    /// Shows when the user has any key, or when a chest has no saved timestamp or its saved time
    /// has already passed.
    /// </summary>
    public override bool IsAllowNotice()
    {
        ProfileUserController userController = DataController.Instance.userController;

        if (userController.commonKey > 0) return true;

        if (userController.mysteryKey > 0) return true;

        List<ChestData> chestData = DataController.Instance.shopdataController.listDataChest;
        foreach (var item in chestData)
        {
            var saveKey = string.Format("OpenChestCounterSave{0}", item.idChest);

            if(!PlayerPrefs.HasKey(saveKey)) return true;

            // The stored string is DateTime.ToBinary output. A value that does not parse as a long
            // makes long.Parse throw.
            var timeLeft = System.DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(saveKey))) - System.DateTime.Now;

            if(timeLeft.TotalSeconds <= 0) return true;
        }

        return false;
    }

    public override void ShowNotification()
    {
        base.ShowNotification();
        noticeObject.SetActive(true);
    }

    void OffNotice() => noticeObject.SetActive(false);
}
