/*
 * Offers a one-time revive on the level-failed panel in return for a fully watched rewarded video.
 * Start hides the button in ad modes 2 and below, or once a revive has already happened in this
 * level. A full view restores the timer to Timer.currentLevelTime, hides the panel by scaling it
 * to zero and starts time and audio again.
 */
using APPTUTTi;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReviveButton : MonoBehaviour
{
    public GameObject levelFailed;
    public GameObject onRewardClick;
    public GameObject onRewardFail;
    public GameObject onRewardSuccess;
    public GameObject tipsBack;
    /// <summary>
    /// GameManager.Awake clears this on every level load, so each attempt allows one revive.
    /// </summary>
    public static bool isRevive = false;

    void Start()
    {
        if (AdManager.displayStatus <= 2||isRevive)
        {
            gameObject.SetActive(false);
        }
    }
    public void Revive()
    {
        onRewardFail.SetActive(false);
        onRewardSuccess.SetActive(false);
        //ＵＩ提示
        StartCoroutine(ChangeTips(onRewardClick, "观看完整视频免费复活" ));

        // The first callback means the video was watched in full and the second that it was not;
        // only the first revives.
        SuperSDK.Instance.ShowVideo(() =>
        {
            FzVideoADResult(true);
        }, () =>
        {
            FzVideoADResult(false);
        });
    }

    private void FzVideoADResult(bool isComplete)
    {
        if (isComplete)
        {
            onRewardClick.SetActive(false);
            onRewardFail.SetActive(false);
            StartCoroutine(ChangeTips(onRewardSuccess, "已成功免费复活"));
            isRevive = true;
            GlobalValues.timer = Timer.currentLevelTime;
            // Scaling to zero hides the failed panel without deactivating it.
            levelFailed.transform.localScale = Vector3.zero;
            AudioListener.pause = false;
            Time.timeScale = 1.0f;
        }
        else
        {
            onRewardClick.SetActive(false);
            onRewardSuccess.SetActive(false);
            StartCoroutine(ChangeTips(onRewardFail, "未观看完整视频无法复活"));
        }
    }

    IEnumerator ChangeTips(GameObject obj, string text)
    {
        obj.GetComponent<Text>().text = text;
        tipsBack.SetActive(true);
        obj.SetActive(true);
        // A real-time wait keeps the tip timing independent of Time.timeScale.
        yield return new WaitForSecondsRealtime(1.0f);
        tipsBack.SetActive(false);
        obj.SetActive(false);
    }
}
