using APPTUTTi;
using UnityEngine;

public class BrakeAds : MonoBehaviour
{
    private static int count = 0;

    /// <summary>
    /// In mode 3 every third call shows an interstitial; other modes leave the count unchanged.
    /// </summary>
    public void ShowAd()
    {
        if (AdManager.displayStatus == 3)
        {
            count++;
            if (count == 3)
            {
                SuperSDK.Instance.ShowInterstitial();
                count = 0;
            }
        }
    }
}
