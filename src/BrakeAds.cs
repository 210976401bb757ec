using APPTUTTi;
using UnityEngine;

public class BrakeAds : MonoBehaviour
{
    private static int count = 0;

    /// <summary>
    /// In mode 3 this counts calls and wraps at 3 back to 0; other modes leave the count unchanged.
    /// </summary>
    public void ShowAd()
    {
        if (AdManager.displayStatus == 3)
        {
            count++;
            if (count == 3)
            {
                count = 0;
            }
        }
    }
}
