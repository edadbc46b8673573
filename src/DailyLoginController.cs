/*
 * Drives daily-login rewards. On Awake it builds one view tile per DailyDataElement from
 * shopdataController.listDaily, then marks the stored day as the current one. When the collect
 * event arrives, it grants that day's reward, advances the saved day index in PlayerPrefs and
 * records today's date.
 */
using System;
using UnityEngine;

public class DailyLoginController : MonoBehaviour
{
    DailyLoginView loginView;
    DailyDataElement[] listData;

    private void Awake()
    {
        loginView = GetComponent<DailyLoginView>();

        listData = DataController.Instance.shopdataController.listDaily;
        EventMainMenuManager.instance.delegateClickedCollectDaily += OnRewardDaily;
        InitData();
        int dayIndex = GetDayLogin();
        loginView.SetDayLogin(dayIndex);
    }

    private void OnDestroy()
    {
        EventMainMenuManager.instance.delegateClickedCollectDaily -= OnRewardDaily;
    }

    void OnRewardDaily(int dayReward)
    {
        listData[dayReward].DoReward();
        int nextDay = 0;
        // Wraps after the last entry: with 7 entries, collecting day 6 stores 0, so the cycle
        // restarts.
        if (dayReward < listData.Length - 1)
        {
            nextDay = dayReward + 1;
        }
        SetDayNextLogin(nextDay);
        DateTime today = DateTime.Today;
        PlayerPrefs.SetString("DailyLoginNewDay", today.ToBinary().ToString());
    }

    void InitData()
    {
        for (int i = 0; i < listData.Length; i++)
        {
            DailyDataElement elementData = listData[i];

            loginView.InitElement(i, elementData.GetSprite(), elementData.amount, elementData.rewardType == TypeReward.CARD);
        }
    }

    int GetDayLogin()
    {
        // With no saved key, the cycle starts at index 0.
        return PlayerPrefs.GetInt("DailyLoginDayLog", 0);
    }

    void SetDayNextLogin(int nextDay)
    {
        PlayerPrefs.SetInt("DailyLoginDayLog", nextDay);
    }
}
