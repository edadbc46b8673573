/*
 * Connects the game to an Android ad SDK through UnityPlayer's current activity, asking it to show
 * interstitials, banners and reward videos, or to toast or log out. At start a comma-separated
 * config string sets the free-gem amount and two timers. Update fires an interstitial and a reward
 * video when each timer elapses. AndroidSdkResult matches message text to grant rewards or raise
 * marketRefflect.
 */
using System;
using UnityEngine;

public class YAdsController : MonoBehaviour
{
    /// <summary>
    /// Seconds between timed interstitials. GetOpen replaces this value from the config.
    /// </summary>
    public static float insertTime = 120;
    public static float currentinsertTime;
    /// <summary>
    /// Becomes true after a market-refresh reward video completes. Nothing in this class resets it.
    /// </summary>
    public static bool marketRefflect = false;
    /// <summary>
    /// Gems granted for the free-gem video, also replaced from the config.
    /// </summary>
    public static int freegems = 30;
    public static float videoTime = 600;//十分钟视频
    public static float currentvideoTime;

    void Start()
    {
        Debug.LogError("yyy YAdsController  " + this.gameObject.name);
        if (GameObject.Find("AndroidCallUnity"))
        {
            // The object survives scene loads only when a GameObject named AndroidCallUnity
            // exists.
            DontDestroyOnLoad(transform.gameObject);
        }
        GetOpen();
    }

    public static void ShowToast(string message)
    {
        AndroidJavaObject ajo = new AndroidJavaObject("com.yy.yy.UnityActivity");
        ajo.Call("ShowToast", message);
        Debug.LogError("YAdsController ShowToast " + message);
    }

    public static void Exit()
    {
        Debug.LogError("YAdsController Exit ");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jc.GetStatic<AndroidJavaObject>("currentActivity").Call("logout");
    }

    /*插屏广告(type, desc)
     type： 
        0：开场插屏(现实开场广告)
        1：关闭插屏(展示游戏结算后的广告)
        2：分韵插屏(间隔 2min 播放全屏广告)
     desc：
        渠道的描述信息(如：”开场插屏" 用来做监测)*/
    public static void ShowInsert(int type, string desc)
    {
        // Any interstitial, including one that is not timed, restarts the interval countdown.
        currentinsertTime = 0;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showInteractionAD", type, desc);
    }

    public static void CloseBanner()
    {
        Debug.LogError("YAdsController CloseBanner");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jc.GetStatic<AndroidJavaObject>("currentActivity").Call("closeBannerAD");
    }

    void GetOpen()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        string result = jc.GetStatic<AndroidJavaObject>("currentActivity").Call<string>("GetCustomText");
        Debug.Log("后台配置数据=" + result);
        // Fields are read by position: index 0 is gems, 2 is interstitial seconds and 5 is video
        // minutes. If a parse throws, the fields after it keep their defaults.
        insertTime = float.Parse(result.Split(',')[2]);
        freegems = int.Parse(result.Split(',')[0]);
        // Minutes become seconds; for example, 10 gives 600.
        videoTime = float.Parse(result.Split(',')[5]) * 60;
    }

    public void AndroidSdkResult(string msg)
    {
        Debug.LogError("返回=" + msg);
        // The checks are independent and all need REWARD_VIDEO, so a message carrying several
        // reward tags grants each matching reward.
        if (msg.Contains("REWARD_VIDEO") && msg.Contains("双倍奖励"))
        {
            if (EventGamePlayManager.instance.SendDoubleReward != null)
            {
                EventGamePlayManager.instance.SendDoubleReward();
            }

            AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        }
        if (msg.Contains("REWARD_VIDEO") && msg.Contains("看视频免费领宝石"))
        {
            DataController.Instance.userController.AddGem(freegems);
        }
        if (msg.Contains("REWARD_VIDEO") && msg.Contains("宝石抽一次"))
        {
            EventMainMenuManager.instance.OnOpenChest(1, typeOfChest.MYSTERY_CHEST);
        }
        if (msg.Contains("REWARD_VIDEO") && msg.Contains("金币抽十次"))
        {
            EventMainMenuManager.instance.OnOpenChest(10, typeOfChest.GOLD_CHEST);
        }
        if (msg.Contains("REWARD_VIDEO") && msg.Contains("黑市刷新"))
        {
            marketRefflect = true;
        }
        if (msg.Contains("REWARD_VIDEO") && msg.Contains("免费英雄"))
        {
            DataController.Instance.userController.AddQuantityItem(1014, 1);
            PopUpManager.instance.ShowComfirm("恭喜!", "您将获得1分来解锁免费的每日英雄。 现在检查您在每日任务中的进度!", null);
        }
    }


    public void Update()
    {
        // Both counters advance by scaled deltaTime, so they stop while timeScale is 0.
        currentinsertTime += Time.deltaTime;
        currentvideoTime += Time.deltaTime;
        // With insertTime at 120, the timed interstitial fires once 120 seconds have built up, and
        // then counting starts again from zero.
        if (currentinsertTime >= insertTime)
        {
            ShowInsert(2, "两分钟插屏");
            currentinsertTime = 0;
        }
        // The reward video fires on its own timer, separately from interstitials; with the default
        // 600 seconds it fires every ten minutes.
        if (currentvideoTime >= videoTime)
        {
            ShowVideo(0, "十分钟激励");
            currentvideoTime = 0;
        }
    }

    /// <summary>
    /// Works like ShowVideo but asks the activity for showFullRewardVideo instead.
    /// </summary>
    public static void ShowFullVideo(int type, string desc)
    {
        Debug.LogError("YAdsController ShowVideo" + type);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showFullRewardVideo", type, desc);
    }

    /*展示Banner广告 pos: 目前只是底部1～5传1刷新用*/
    public static void ShowBanner(string pos)
    {
        Debug.Log("YAdsController ShowBanner");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showBannerAD", pos);
    }

    /* desc：渠道的描述信息(如："xx"，用来做监测) */
    public static void ShowVideo(int type, string desc, string rewards = "")
    {
        Debug.LogError("YAdsController ShowVideo" + type);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jc.GetStatic<AndroidJavaObject>("currentActivity").Call("showRewardVideo", type, desc);
    }
}
