// Plain stand-in for a service that is not rebuilt: the interstitial ad network. An interstitial is
// always loaded; showing it is logged.
using UnityEngine;

public class AdmobAds : Singleton<AdmobAds>
{
    public bool IsLoaded()
    {
        return true;
    }

    public void ShowInterstitial()
    {
        Debug.Log("[Ads] interstitial shown");
    }
}
