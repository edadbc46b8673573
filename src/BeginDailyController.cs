/*
 * Reads the saved login-day index and builds one view element per configured day. It then grants
 * that day's reward, stores the index plus one, and marks the day in the view. The day index is
 * kept in PlayerPrefs, so each Start both reads and overwrites it.
 */
using System;
using UnityEngine;

public class BeginDailyController : MonoBehaviour
{
    BeginDailyView dailyView;
    DailyDataElement[] listDay;
    int dayLogin;
    [SerializeField] Canvas canvas;

    void Start()
    {
        dayLogin = GetDayLogin();
        dailyView = GetComponent<BeginDailyView>();
        listDay = DataController.Instance.shopdataController.listBeginLogin;

        for (int i = 0; i < listDay.Length; i++)
        {
            DailyDataElement element = listDay[i];
            Sprite curAvatar = element.GetSprite();
            dailyView.InitNewDayElement(element.rewardType,i, curAvatar, element.amount);
        }

        // The reward is granted before SetStateDay, and both use the index read before the
        // increment. For example, a saved value of 2 rewards element 2 and highlights it, while 3
        // is stored for next time.
        OnRewardDaily(dayLogin);
        dailyView.SetStateDay(dayLogin);
        canvas.worldCamera = Camera.main;
    }

    void OnRewardDaily(int dayReward)
    {
        listDay[dayReward].DoReward();

        int dayNewLogin = 0;
        dayNewLogin = dayReward + 1;
        SetDayNextLogin(dayNewLogin);

        // DateTime.Today drops the time of day, so the stored value is midnight of the current
        // date.
        DateTime curTime = System.DateTime.Today;
        PlayerPrefs.SetString("BeginDailyLoginNewDay", curTime.ToBinary().ToString());
    }

    int GetDayLogin()
    {
        return PlayerPrefs.GetInt("BeginDailyLoginDayLog", 0);
    }

    void SetDayNextLogin(int nextDay)
    {
        PlayerPrefs.SetInt("BeginDailyLoginDayLog", nextDay);
    }
}
