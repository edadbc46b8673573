// Plain stand-in for a service that is not rebuilt: the rewarded-video network. A video is always
// ready; Show calls onOpen at once and reports the video as watched to the end (ShowResult.Finished)
// on the next frame.
using System;
using UnityEngine;

public class RocketRewardAds : Singleton<RocketRewardAds>
{
    public bool IsReady()
    {
        return true;
    }

    public void Show(Action onOpen, Action<ShowResult> onResult)
    {
        Debug.Log("[Ads] rewarded video shown");
        if (onOpen != null) onOpen();
        ServiceCallbacks.NextFrame(() =>
        {
            Debug.Log("[Ads] rewarded video finished");
            if (onResult != null) onResult(ShowResult.Finished);
        });
    }
}
