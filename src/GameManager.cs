/*
 * Runs a level scene. Awake reads GlobalValues.selectedLevel to switch on the matching vehicle,
 * camera, level objects, control set and parking marker. Update turns the current arrow toward its
 * destination and pauses on Escape. Excator and FrontEndLoader call LevelCompleted through the
 * static instance, which grades stars from GlobalValues.timer, saves progress to levelStatus,
 * freezes time and audio and opens the win panel. Ads follow AdManager.displayStatus, and a
 * rewarded video can add time to the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using APPTUTTi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Per-level containers: LevelCompleted treats a level below 2 as finished only once its
	/// container here has no children left.
	/// </summary>
	public Transform[] levels;
	public Transform totalLevels;
    public Transform vehicles;
	public Transform cam;
	/// <summary>
	/// Set in each Awake, so it points to the GameManager of the scene loaded last.
	/// </summary>
	public static GameManager instance;
	public GameObject levelComplete;
	public GameObject armLevel5;
	public GameObject level5truck;
	public GameObject activePlayer;
	public GameObject[] parkhere;
	public GameObject[] controls;

	GameObject activeCam;
	float tpsHigherLimit;
	float tpsLowerLimit;
	public GameObject level3Truck;
	public GameObject level3Pointer;
	public GameObject level4;
	public GameObject pausePanel;
	public GameObject level2ColliderSet;
	public Transform[] lookArArrow;
	Transform currentArrow;
	Transform currentDestination;
	public GameObject instruction;
	public Transform stars;
	public GameObject map;
	public GameObject lev3CarObj1, lev3CarObj2;
    public GameObject nextButton;
    public GameObject rewardButton;

    //ＵＩ提示
    public GameObject tipsBack;
    public GameObject onRewardClick;
    public GameObject onRewardFail;
    public GameObject onRewardSuccess;
    private static bool isShow = false;
    /// <summary>
    /// Static, so it keeps counting across scene reloads; ShowAd uses it to space out interstitials
    /// in mode 3.
    /// </summary>
    private static int count = 0;

	void Awake(){
		// The map is hidden for levels 0 and 1 and otherwise left as the scene has it.
		if(GlobalValues.selectedLevel ==0 || GlobalValues.selectedLevel == 1)
		map.SetActive(false);
		
		tpsHigherLimit = 10;
		instance = this;
		GlobalValues.gameWin = false;
		// Child i of vehicles and of cam belongs to level i, so cam needs at least as many
		// children as vehicles; only this branch sets activePlayer. For levels 0 and 1 the loop
		// runs over totalLevels instead and also switches on its matching child.
		if (GlobalValues.selectedLevel >= 2) {
			for (int i = 0; i < vehicles.childCount; i++) {
				if (GlobalValues.selectedLevel == i) {
                    vehicles.GetChild(i).gameObject.SetActive(true);
					cam.GetChild (i).gameObject.SetActive (true);
					activePlayer = vehicles.GetChild (i).gameObject;
					activeCam = cam.GetChild (i).gameObject;
				} else {
                    vehicles.GetChild(i).gameObject.SetActive(false);
					cam.GetChild (i).gameObject.SetActive (false);
				}
			}
		} else {
			for (int i = 0; i < totalLevels.childCount; i++) {
				if (GlobalValues.selectedLevel == i) {
					totalLevels.GetChild (i).gameObject.SetActive (true);
                    vehicles.GetChild(i).gameObject.SetActive(true);
                    cam.GetChild (i).gameObject.SetActive (true);
					activeCam = cam.GetChild (i).gameObject;
				} else {
					totalLevels.GetChild (i).gameObject.SetActive (false);
                    vehicles.GetChild(i).gameObject.SetActive(false);
                    cam.GetChild (i).gameObject.SetActive (false);
				}
			}
		}

		// Levels 1 and 4 use control set 0 together with the level4 object. Level 2 uses both
		// sets, its truck and its pointer, and shows two cars after one second. Every other level
		// hides both sets.
		if (GlobalValues.selectedLevel == 1 || GlobalValues.selectedLevel == 2 || GlobalValues.selectedLevel == 4) {
			if (GlobalValues.selectedLevel == 1 || GlobalValues.selectedLevel == 4) {

				controls [0].SetActive (true);

				controls [1].SetActive (false);
				level4.SetActive (true);
				// Level 1 schedules addCollider here and level 4 schedules it after the timeScale
				// reset below, so each of them schedules it once.
				if (GlobalValues.selectedLevel == 1) 
					Invoke ("addCollider", 2f);
			}
			if (GlobalValues.selectedLevel == 2) {

				controls [0].SetActive (true);

				controls [1].SetActive (true);
				level3Truck.SetActive (true);
				level3Pointer.SetActive (true);
				Invoke ("Lev3wait", 1.0f);
			}
		} else {
			controls [0].SetActive (false);

			controls [1].SetActive (false);
		}
		// Each branch shows at most one parking marker and picks the arrow that Update turns
		// toward it. Level 3 uses marker 2 with arrow 0, level 5 marker 0 with arrow 1, level 6
		// marker 1 with arrow 2, level 7 marker 2 with arrow 3, and levels 8 and 9 marker 3 with
		// arrows 4 and 5. Other levels hide all markers and leave currentArrow null.
		if (GlobalValues.selectedLevel == 3) {
			parkhere [1].SetActive (false);
			parkhere [2].SetActive (true);
			parkhere [0].SetActive (false);
            parkhere[3].SetActive(false);
            currentDestination = parkhere [2].transform;
			currentArrow = lookArArrow [0];
		} 
		else if (GlobalValues.selectedLevel == 6) {
            Debug.LogError("seven");
			parkhere [0].SetActive (false);
			parkhere [1].SetActive (true);
			parkhere [2].SetActive (false);
            parkhere[3].SetActive(false);
            tpsHigherLimit = 15;
			currentDestination = parkhere [1].transform;
			currentArrow = lookArArrow [2];
		}
		else if (GlobalValues.selectedLevel == 5) {
			level5truck.SetActive (false);
			parkhere [1].SetActive (false);
			parkhere [0].SetActive (true);
            parkhere[2].SetActive(false);
            parkhere[3].SetActive(false);
            currentDestination = parkhere [0].transform;
			currentArrow = lookArArrow [1];
		}
        else if (GlobalValues.selectedLevel == 7)
        {
            parkhere[1].SetActive(false);
            parkhere[0].SetActive(false);
            parkhere[2].SetActive(true);
            parkhere[3].SetActive(false);
            currentDestination = parkhere[2].transform;
            currentArrow = lookArArrow[3];
        }
        else if (GlobalValues.selectedLevel == 8)
        {
            parkhere[1].SetActive(false);
            parkhere[0].SetActive(false);
            parkhere[2].SetActive(false);
            parkhere[3].SetActive(true);
            currentDestination = parkhere[3].transform;
            currentArrow = lookArArrow[4];
        }
        else if (GlobalValues.selectedLevel == 9)
        {
            parkhere[1].SetActive(false);
            parkhere[0].SetActive(false);
            parkhere[2].SetActive(false);
            parkhere[3].SetActive(true);
            currentDestination = parkhere[3].transform;
            currentArrow = lookArArrow[5];
        }
        else {
			parkhere [0].SetActive (false);
			parkhere [1].SetActive (false);
            parkhere[2].SetActive(false);
            parkhere[3].SetActive(false);
        }
		// Time.timeScale is global and survives scene loads, so a level entered from the frozen
		// win or pause state would otherwise stay frozen.
		Time.timeScale = 1.0f;
		if (GlobalValues.selectedLevel == 4) 
			Invoke ("addCollider", 2f);
        // Clearing this on every level load allows one revive per attempt; ReviveButton hides
        // itself once the flag is set.
        ReviveButton.isRevive = false;
    }

	void Start () {
		// The instruction list has ten entries, so selectedLevel must be between 0 and 9 here.
		instruction.transform.GetChild (0).GetComponent<Text> ().text = GlobalValues.instrutions [GlobalValues.selectedLevel];
		Invoke("InstructionOff",4f);
        // Modes 2 and 3 replace the next button with the reward button. Modes 3 and above queue an
        // interstitial one second in, and mode 4 also shows a banner.
        if (AdManager.displayStatus == 2 || AdManager.displayStatus == 3)
        {
            rewardButton.SetActive(true);
            nextButton.SetActive(false);
        }
        if (AdManager.displayStatus >= 3)
            StartCoroutine(ShowAd(1.0f));
        if (AdManager.displayStatus == 4)
        {
            SuperSDK.Instance.ShowBanner();
        }
    }

    /// <summary>
    /// In mode 3 only every third call shows an interstitial, for example on the third level start
    /// in a run, and count then goes back to 0; in higher modes every call shows one.
    /// </summary>
    IEnumerator ShowAd(float time)
    {
        yield return new WaitForSecondsRealtime(time);
        if (AdManager.displayStatus == 3)
        {
            count++;
            if (count == 3)
            {
                SuperSDK.Instance.ShowInterstitial();
                count = 0;
            }
        }
        else
        {
            SuperSDK.Instance.ShowInterstitial();
        }

    }

    public void InstructionOff()
	{
		// ignoretimescale lets the shrink animation run while the game is paused.
		iTween.ScaleTo (instruction, iTween.Hash ("scale", Vector3.zero, "time", 0.4f, "ignoretimescale", true, "easetype", "linear"));
	
	}
	// Update is called once per frame
	void Update () {
		if (currentArrow != null) {
			currentArrow.LookAt (currentDestination);
		}
		if (Input.GetKeyDown (KeyCode.Escape))
			Pause ();
	}

    #region ADD time view video
    /// <summary>
    /// Shows a tip and then plays a rewarded video. Its first callback reports a full view and its
    /// second a failed one, and only a full view adds time.
    /// </summary>
    public void RewardTime()
    {
        onRewardFail.SetActive(false);
        onRewardSuccess.SetActive(false);
        //ＵＩ提示
        StartCoroutine(ChangeTips(onRewardClick, "观看完整视频加时20秒"));

        SuperSDK.Instance.ShowVideo(()=>
        {
            FzVideoADResult(true);
        }, ()=> 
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
            StartCoroutine(ChangeTips(onRewardSuccess, "已成功加时20秒"));
            // Example: 8 seconds left becomes 28, which is now enough for three stars.
            GlobalValues.timer += 20;
        }
        else
        {
            onRewardClick.SetActive(false);
            onRewardSuccess.SetActive(false);
            StartCoroutine(ChangeTips(onRewardFail, "未观看完整视频无法加时"));
        }
    }

    IEnumerator ChangeTips(GameObject obj, string text)
    {
        // obj must carry a Text component; the tip and its backing panel hide again after one
        // second.
        obj.GetComponent<Text>().text = text;
        tipsBack.SetActive(true);
        obj.SetActive(true);
        // Waits in real time, as ReviveButton does, since the win and pause screens set timeScale to 0.
        yield return new WaitForSecondsRealtime(1.0f);
        tipsBack.SetActive(false);
        obj.SetActive(false);
    }
    #endregion

    public void addCollider()
	{
		// Adds a trigger BoxCollider and halves each side of the size Unity gives it, so 2×4×2
		// becomes 1×2×1.
		armLevel5.AddComponent<BoxCollider> ().isTrigger = true;
		armLevel5.GetComponent<BoxCollider> ().size = new Vector3(armLevel5.GetComponent<BoxCollider> ().size.x / 2f, armLevel5.GetComponent<BoxCollider> ().size.y / 2f, armLevel5.GetComponent<BoxCollider> ().size.z / 2f);
	
	}

    //Update the unlock level shared prefrences
    public void LevelCompleted(int leveNumber)
	{
		// Levels below 2 finish only once their container has no children left, and until then the
		// call does nothing for them. Progress is saved by writing "0" into the levelStatus entry
		// after the current level, the value the first entry has by default; level 1, for example,
		// writes entry 2.
		if (leveNumber < 2 &&levels[leveNumber].childCount==0)
		{
            
            Debug.LogError("LevelOne Completed");
			iTween.ScaleTo(levelComplete, iTween.Hash("scale", Vector3.one, "time", 0.4f, "ignoretimescale", true, "easetype", "linear"));
			var str = GlobalValues.levelStatus.Split(new char[] { ',' });
			str[GlobalValues.selectedLevel + 1]="0";
			GlobalValues.levelStatus = string.Join(",", str);
			GlobalValues.gameWin = true;
			// Stars from time left: above 20 gives three, from 10 to 20 two, below 10 one.
			if(GlobalValues.timer>20)
			{
				stars.GetChild(0).gameObject.SetActive(true);
				stars.GetChild(1).gameObject.SetActive(true);
				stars.GetChild(2).gameObject.SetActive(true);
			}

			if(GlobalValues.timer<=20 && GlobalValues.timer>=10)
			{
				stars.GetChild(0).gameObject.SetActive(true);
				stars.GetChild(1).gameObject.SetActive(true);
				stars.GetChild(2).gameObject.SetActive(false);
			}

			if(GlobalValues.timer<10)
			{
				stars.GetChild(0).gameObject.SetActive(true);
				stars.GetChild(1).gameObject.SetActive(false);
				stars.GetChild(2).gameObject.SetActive(false);
			}

			// Time and audio stop after grading, and the panel animation ignores timeScale, so the
			// panel still opens.
			Time.timeScale = 0.0f;
			AudioListener.pause = true;
            SuperSDK.Instance.ShowInterstitial();
		}
        // Level 9 is detected by selectedLevel rather than leveNumber. It uses lower star limits
        // of 15 and 5 seconds and writes no levelStatus entry, and the else below keeps it out of
        // the general branch.
        if(GlobalValues.selectedLevel==9)
        {
            Time.timeScale = 0.0f;
            GlobalValues.gameWin = true;
            // Example: 12 seconds left earns three stars here but only two on other levels.
            if (GlobalValues.timer > 15)
            {
                stars.GetChild(0).gameObject.SetActive(true);
                stars.GetChild(1).gameObject.SetActive(true);
                stars.GetChild(2).gameObject.SetActive(true);
            }

            if (GlobalValues.timer <= 15 && GlobalValues.timer >= 5)
            {
                stars.GetChild(0).gameObject.SetActive(true);
                stars.GetChild(1).gameObject.SetActive(true);
                stars.GetChild(2).gameObject.SetActive(false);
            }

            if (GlobalValues.timer < 5)
            {
                stars.GetChild(0).gameObject.SetActive(true);
                stars.GetChild(1).gameObject.SetActive(false);
                stars.GetChild(2).gameObject.SetActive(false);
            }
            iTween.ScaleTo(levelComplete, iTween.Hash("scale", Vector3.one, "time", 0.4f, "ignoretimescale", true, "easetype", "linear"));
            AudioListener.pause = true;
            SuperSDK.Instance.ShowInterstitial();
        }
        else if(leveNumber>=2){
			Debug.LogWarning("LevelOne Completed");
			if(GlobalValues.timer>20)
			{
				stars.GetChild(0).gameObject.SetActive(true);
				stars.GetChild(1).gameObject.SetActive(true);
				stars.GetChild(2).gameObject.SetActive(true);
			}

			if(GlobalValues.timer<=20 && GlobalValues.timer>=10)
			{
				stars.GetChild(0).gameObject.SetActive(true);
				stars.GetChild(1).gameObject.SetActive(true);
				stars.GetChild(2).gameObject.SetActive(false);
			}

			if(GlobalValues.timer<10)
			{
				stars.GetChild(0).gameObject.SetActive(true);
				stars.GetChild(1).gameObject.SetActive(false);
				stars.GetChild(2).gameObject.SetActive(false);
			}
			iTween.ScaleTo(levelComplete, iTween.Hash("scale", Vector3.one, "time", 0.4f, "ignoretimescale", true, "easetype", "linear"));
			var str = GlobalValues.levelStatus.Split(new char[] { ',' });
			str[GlobalValues.selectedLevel + 1]="0";
			GlobalValues.levelStatus = string.Join(",", str);
			GlobalValues.gameWin = true;
			AudioListener.pause = true;
            Time.timeScale = 0.0f;
            SuperSDK.Instance.ShowInterstitial();

        }

	}

    //Restart Level event call is handle via this 
    public void RePlay()
	{
        // Loads the scene by name, so a scene called Missions must be in the build.
        SceneManager.LoadScene("Missions");
    }

    //Resume Level Event call is handle via this 
    public void Resume()
	{
		// Undoes Pause: time and audio run again and the panel shrinks away.
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		iTween.ScaleTo(pausePanel, iTween.Hash("scale", Vector3.zero, "time", 0.4f, "ignoretimescale", true, "easetype", "linear"));
    }

    //Pause Level event call is handle via this 
    public void Pause()
	{
        // Shows an interstitial, then freezes time and audio and grows the pause panel; Escape in
        // Update also calls this.
        SuperSDK.Instance.ShowInterstitial();
		AudioListener.pause = true;
        Time.timeScale = 0.0f;
        iTween.ScaleTo(pausePanel, iTween.Hash("scale", Vector3.one, "time", 0.4f, "ignoretimescale", true, "easetype", "linear"));
	}

    IEnumerator PauseAd(float time)
    {
        yield return new WaitForSecondsRealtime(time);
        SuperSDK.Instance.ShowInterstitial();
    }

    void Lev3wait()
	{
		// Runs one second after Awake on level 2, so the two cars appear only after the level has
		// started.
		lev3CarObj1.SetActive (true);
		lev3CarObj2.SetActive (true);
	}
}
