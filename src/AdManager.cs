/*
 * Keeps one persistent ad controller across scenes and initialises SuperSDK on Start. The SDK's
 * init callback stores the reported ad mode in displayStatus and a matching cooldown in
 * showInterval. GameManager and ReviveButton read displayStatus to decide on banners,
 * interstitials and reward buttons. Coming back to the app after at least ten seconds in the
 * background shows an interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using APPTUTTi;
using System;

public class AdManager : MonoBehaviour {
	public static AdManager Instance=null;
	public static float showInterval;
	public static int loadMainCount=0;
	public static int selcetLevelCount=0;
	public static bool isReturn = false;
	/// <summary>
	/// 广告状态
	/// </summary>
	public static int displayStatus = 3;
	public int interVal;
	public int BannerVal;
	public int RewardeVal;
	public static bool canShow = true;
	private DateTime pauseTime;
	private static bool isShow=false;

    #region 购信回调
    private static Action<string> av;
    #endregion
    private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		// The first instance to wake is kept, and any later copy, such as one in a reloaded scene,
		// destroys itself.
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		SuperSDK.Instance.Init(FzInitResult, (string errorMsg) =>
		{
			Debug.Log(errorMsg);
		});
	}

	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			pauseTime = DateTime.Now;
			isShow = true;
		}
		else
		{
			// Example: a resume 12 seconds after the pause shows one interstitial, and isShow then
			// blocks another until the next pause; a resume after 8 seconds shows none.
			TimeSpan tp = (DateTime.Now - pauseTime);
			Debug.Log("时间间隔："+tp.TotalSeconds+"秒");
			if (tp.TotalSeconds >= 10 && isShow)
			{
				SuperSDK.Instance.ShowInterstitial();
				isShow = false;
			}
		}
		//这个函数参数pause表示游戏是否是暂定状态，true为暂停或挂起，false为回复或取消挂起
		//OnApplicationPause触发时游戏是暂停状态的话pause为true
		//OnApplicationPause触发时游戏是非暂停状态的话pause为false
		Debug.Log("pause:"+ pause);
	}

	private void ShowAd()
	{
		SuperSDK.Instance.ShowInterstitial();
		isShow = false;
	}

	private void FzInitResult(int ggType, bool isSupportMoreGames)
	{
		displayStatus = ggType;
		Debug.Log("<ADManager> displayStatus=" + displayStatus + ", moreGames=" + isSupportMoreGames);
		// Modes 1, 2 and 3 give 60, 30 and 10 seconds; any other mode leaves showInterval at its
		// last value, which is 0 if it was never set.
		switch (displayStatus)
		{
			case 1:
				showInterval = 60;
				break;
			case 2:
				showInterval = 30;
				break;
			case 3:
				showInterval = 10;
				break;
		}
	}

    #region
    private void FzVideoADResult(string state)
	{
		StartCoroutine(ChangeState());
	}

	/// <summary>
	/// Clears canShow for showInterval seconds of real time, so the wait still ends while
	/// Time.timeScale is 0.
	/// </summary>
	IEnumerator ChangeState()
	{
		canShow = false;
		Debug.Log("开始计时");
		yield return new WaitForSecondsRealtime(showInterval);
		Debug.Log("计时结束，总时间:" + showInterval+"s");
		canShow = true;
	}
    #endregion 
}
