/*
 * Runs a 15-minute cooldown for a lobby rewarded video. isDone gates clicks, and a CounterRegen
 * stored under LobbyVideoKey feeds the remaining time to the label and calls OnCountDone when it
 * ends. A finished ad grants a random reward and restarts the cooldown. isDone is cleared on click
 * and set back when the ad is not ready, skipped or failed, so an unsuccessful attempt leaves the
 * button available.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyVideoRewardButton : MonoBehaviour
{
    const string KEY_VIDEO_LOBBY = "LobbyVideoKey";
    bool isDone = false;
    CounterRegen counterRegen;
    [SerializeField] Text txtShowTime;

    Button btnClicker;

    System.TimeSpan timeSpan = new System.TimeSpan(0,15,0);

    private void Awake()
    {
         btnClicker = GetComponent<Button>();
         btnClicker.onClick.AddListener(OnClickVideoReward);

        counterRegen = CounterRegen.CreateACounter(KEY_VIDEO_LOBBY, timeSpan, OnCountDone, transform);
        counterRegen.CreateShowTime(ShowTimeCD);

        // With no saved key the button starts out available.
        if (!PlayerPrefs.HasKey(KEY_VIDEO_LOBBY))
        {
            isDone = true;
        }
    }

    void ShowTimeCD(System.TimeSpan span)
    {
        // Negative time or an available button shows the free label instead of a countdown.
        if(span.TotalSeconds < 0 || isDone)
        {
            txtShowTime.text = "免费";
            return;
        }

        // Hours, minutes and seconds are each padded to two digits; for example, 14 minutes 5
        // seconds left shows 00:14:05.
        txtShowTime.text = string.Format("{0:00}:{1:00}:{2:00} 后免费", span.Hours, span.Minutes, span.Seconds);
    }

    void OnCountDone(int amount)
    {
        isDone = true;
    }

    void OnClickVideoReward()
    {
        if (!isDone) return;

        isDone = false;
        ShowVideosRewardAds();
    }

    public void ShowVideosRewardAds()
    {
        if (RocketRewardAds.Instance.IsReady())
        {
            RocketRewardAds.Instance.Show(OnOpen, OnReaward);
        }
        else
        {
            isDone = true;
            PopUpManager.instance.ShowComfirm("错误!", "视频奖励现在还没有准备好", null);

        }
    }

    void OnOpen()
    {

    }

    void GetReward()
    {
        FunctionHelper.ShowDebug("嗨,给你");
        // Integer Random.Range excludes the upper bound, so 0, 1 and 2 each come up a third of the
        // time. A 1 gives 30 gems; anything else gives 7500 coins.
        if(UnityEngine.Random.Range(0,3) == 1)
        {
            DataController.Instance.userController.AddGem(30);
            PopUpManager.instance.ShowComfirm("奖励", "获得30宝石", null);
        }
        else
        {
            DataController.Instance.userController.AddCoin(7500);
            PopUpManager.instance.ShowComfirm("奖励", "获得7500金币", null);
        }

        // Restarting the counter begins the next cooldown, and isDone stays false until
        // OnCountDone fires.
        counterRegen.ResetTimeSpan();
        Debug.Log("Is it still running");
    }

    void OnReaward(ShowResult result)
    {
        if (result == ShowResult.Skipped || result == ShowResult.Failed)
        {
            isDone = true;
        }
        else if(result == ShowResult.Finished)
        {
            GetReward();
            return;
        }
    }
}
