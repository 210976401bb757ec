/*
 * Drives the level-select grid. Start splits the comma-separated level status string, where "0"
 * means unlocked, and sets each level button's lock overlay (child 1) and video-unlock marker
 * (child 2); video unlocks apply only when AdManager.displayStatus is 2 or 3. Start then shows an
 * interstitial. onClick reads the pressed button's name as the level index. A visible video marker
 * starts a rewarded video whose result reaches FzVideoADResult through clickObj; otherwise an
 * unlocked level is stored in GlobalValues.selectedLevel and the Missions scene loads. ChangeTips
 * shows each outcome message briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{

    /// <summary>
    /// One entry per level, indexed the same as this object's children; "0" is unlocked and
    /// anything else is locked.
    /// </summary>
    private string[] lvlStatus;

    public GameObject loading;

    /// <summary>
    /// Button whose video unlock is pending; FzVideoADResult reads its name and children when the
    /// video ends.
    /// </summary>
    private GameObject clickObj;

    public GameObject tipsBack;
    public GameObject onRewardClick;
    public GameObject onRewardFail;
    public GameObject onRewardSuccess;

    void Start()
    {

        lvlStatus = GlobalValues.levelStatus.Split(',');


        //解锁设定
        for(int i=0;i< lvlStatus.Length; i++)
        {
            // For "0,0,1,1": level 1 is unlocked, odd and not last, so its video marker hides.
            // Level 2 is the first locked even level, so level 1's lock and marker show again.
            // Level 3 is locked and odd, so its marker shows.
            if(lvlStatus[i]=="0")///如果为0，则解锁
            {

                transform.GetChild(i).GetChild(1).gameObject.SetActive(false);


                if (AdManager.displayStatus==2 || AdManager.displayStatus==3)
                {
                    //如果不是最后一关且是单数，则隐藏视频按钮
                    if(i!=lvlStatus.Length-1 && i%2!=0)
                    {
                        transform.GetChild(i).GetChild(2).gameObject.SetActive(false);
                    }
                    
                }


            }
            else//反之是1，则是没解锁
            {
                
                transform.GetChild(i).GetChild(1).gameObject.SetActive(true);

                if (AdManager.displayStatus == 2 || AdManager.displayStatus == 3)
                {
                    //如果是奇数，则显示视频
                    if (i%2!=0)
                    {
                        transform.GetChild(i).GetChild(2).gameObject.SetActive(true);

                    }
                    else if(!isGet)
                    {
                        //如果是偶数，则显示前一个关卡的解锁按钮


                        transform.GetChild(i - 1).GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(i - 1).GetChild(2).gameObject.SetActive(true);

                        isGet = true;

                    }



                }


            }



        }


        ShowAd();



    }


    private void ShowAd()
    {

        APPTUTTi.SuperSDK.Instance.ShowInterstitial();
    }




    static int count;

    static bool isShow;

    /// <summary>
    /// Set in Start once the first locked even level has re-shown its predecessor's lock and video
    /// marker, so later locked even levels leave their predecessors alone.
    /// </summary>
    bool isGet;


    public void onClick()
    {
        GameObject go = EventSystem.current.currentSelectedGameObject;

        // Button names must be the level index written as digits; Convert.ToInt32 throws on
        // anything else.
        int lvlTemp = System.Convert.ToInt32(go.transform.name);


        Debug.Log(go.transform.childCount);

     
        Debug.Log(lvlStatus[lvlTemp]);

        
        
        //如果是看视频解锁的按钮
        if (go.transform.childCount >= 3 && go.transform.GetChild(2).gameObject.activeInHierarchy)
        {
            //视频解锁

            onRewardFail.SetActive(false);
            onRewardSuccess.SetActive(false);

            // The prompt text is set before ChangeTips shows it for one second.
            onRewardClick.GetComponent<Text>().text = "观看完整视频解锁关卡";
            StartCoroutine(ChangeTips(onRewardClick));

            APPTUTTi.SuperSDK.Instance.ShowVideo(() => {
                FzVideoADResult(true);
            }, () => {
                FzVideoADResult(false);
            });


            clickObj = go;


            return;
        }



        // Locked levels without a visible video marker ignore the click.
        if (lvlStatus[lvlTemp] == "0")
        {
            GlobalValues.selectedLevel = lvlTemp;
            loading.SetActive(true);
            SceneManager.LoadScene("Missions");
        }


    }


    /// <summary>
    /// On success the level is marked "0" in the status array and saved to GlobalValues.levelStatus.
    /// </summary>
    private void FzVideoADResult(bool isComplete)
    {

        if(isComplete)
        {
            onRewardClick.SetActive(false);
            onRewardFail.SetActive(false);

            StartCoroutine(ChangeTips(onRewardSuccess));

            int lvlTemp = System.Convert.ToInt32(clickObj.transform.name);

            lvlStatus[lvlTemp] = "0";
            // Rejoining with commas keeps the format Start splits, so re-entering this scene shows
            // the level unlocked.
            GlobalValues.levelStatus = string.Join(",", lvlStatus);

            // Hides the lock overlay and video marker at once, without rerunning Start.
            clickObj.transform.GetChild(1).gameObject.SetActive(false);
            clickObj.transform.GetChild(2).gameObject.SetActive(false);



        }else
        {
            onRewardClick.SetActive(false);
            onRewardSuccess.SetActive(false);
            StartCoroutine(ChangeTips(onRewardFail));

        }

    }



    /// <summary>
    /// Shows the tip panel and one message for one real-time second, then hides both, so a zero
    /// timeScale left by a won level does not keep them up.
    /// </summary>
    IEnumerator ChangeTips(GameObject obj)
    {


        tipsBack.SetActive(true);

        obj.SetActive(true);

        yield return new WaitForSecondsRealtime(1);

        tipsBack.SetActive(false);

        obj.SetActive(false);



    }
    


}
