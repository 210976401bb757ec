/*
 * Runs a level's countdown. Start picks the seconds for GlobalValues.selectedLevel 0 to 9, copies
 * them to the static currentLevelTime, shows them and starts CountDown after three seconds.
 * CountDown reschedules itself every second until GlobalValues.gameWin. At zero it shows an
 * interstitial, pauses audio, scales up levelFailed ignoring timescale and stops time.
 */
using UnityEngine;
using UnityEngine.UI;


public class Timer : MonoBehaviour
{

    public Text timerText;
    public GameObject levelFailed;

    public static int currentLevelTime;


    void Start()
    {


        // Other level indices keep whatever GlobalValues.timer already holds.
        switch (GlobalValues.selectedLevel)
        {
            case 0: GlobalValues.timer = 70;
                break;
            case 1: GlobalValues.timer = 160;
                break;
            case 2: GlobalValues.timer = 40;
                break;
            case 3: GlobalValues.timer = 65;
                break;
            case 4: GlobalValues.timer = 70;
                break;
            case 5: GlobalValues.timer = 50;
                break;
            case 6: GlobalValues.timer = 80;
                break;
            case 7: GlobalValues.timer = 75;
                break;
            case 8: GlobalValues.timer = 50;
                break;
            case 9: GlobalValues.timer = 35;
                break;

        }

        currentLevelTime = GlobalValues.timer;

        timerText.text = GlobalValues.timer.ToString();

        Invoke("CountDown", 3);

    }




    public void CountDown()
    {
        timerText.text = GlobalValues.timer.ToString();
        // The value is shown before the decrement: for level 2 the tick at 3 s shows 40, and the
        // tick showing 1 brings it to 0 and fails the level 42 s after Start.
        GlobalValues.timer--;

        if (!GlobalValues.gameWin)
        {
            Invoke("CountDown", 1f);
        }

        if (GlobalValues.timer <= 0)
        {

            APPTUTTi.SuperSDK.Instance.ShowInterstitial();

            AudioListener.pause = true;
            iTween.ScaleTo(levelFailed, iTween.Hash("scale", Vector3.one, "time", 0.4f, "ignoretimescale", true, "easetype", "linear"));

            Time.timeScale = 0;
        }
    }


    void Loadads()
    {
    }
}
