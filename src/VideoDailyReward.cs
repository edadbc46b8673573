/*
 * Button that starts a rewarded video through YAdsController when clicked. GetReward adds one
 * FREE_HERO_VIDEO daily-quest point and shows a confirmation popup, and OnReaward calls it only
 * when the result is Finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoDailyReward : MonoBehaviour
{

    Button btnClicker;

    private void Awake()
    {
        btnClicker = GetComponent<Button>();
        btnClicker.onClick.AddListener(ShowVideosRewardAds);

    }

    void GetReward()
    {
        DataController.Instance.userController.AddQuantityItem((int)DailyQuestTypeId.FREE_HERO_VIDEO,1);
        PopUpManager.instance.ShowComfirm("恭喜!", "您将获得1分来解锁免费的每日英雄。 现在检查您在每日任务中的进度!", null);
    }

    public void ShowVideosRewardAds()
    {
        YAdsController.ShowVideo(1, "免费英雄", "");    
    }

    void OnOpen()
    {

    }

    void OnReaward(ShowResult result)
    {
        if(result == ShowResult.Finished)
        {
            GetReward();
            return;
        }
    }
}
