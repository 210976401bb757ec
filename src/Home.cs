/*
 * Runs the main menu. Start sets the music and sound button sprites from GlobalValues and may show
 * an interstitial. isSetting records whether the settings panel is open, so Escape closes the
 * panel instead of exiting. The other buttons hand off to SuperSDK or open the store page.
 */
using APPTUTTi;
using UnityEngine;
using UnityEngine.UI;

public class Home : MonoBehaviour
{
    public Image musicImage, soundImage;
    public GameObject settingPanel;
    private bool isSetting = false;

    //广告展示相关
    private static bool isShow = false;
    void Start()
    {
        if (GlobalValues.music)
            musicImage.sprite = Resources.Load("mon", typeof(Sprite)) as Sprite;
        else
            musicImage.sprite = Resources.Load("moff", typeof(Sprite)) as Sprite;
        if (GlobalValues.sound)
            soundImage.sprite = Resources.Load("soundon", typeof(Sprite)) as Sprite;
        else
            soundImage.sprite = Resources.Load("soundoff", typeof(Sprite)) as Sprite;
        ShowAd();
    }

    private void ShowAd()
    {
        if(isShow)
        SuperSDK.Instance.ShowInterstitial();
        isShow = true;
    }

    void Update()
    {
        // With settings closed, Escape shows an interstitial and exits through the SDK; with
        // settings open it only closes the panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isSetting)
            {
                SuperSDK.Instance.ShowInterstitial();
                SuperSDK.Instance.Exit();
                return;
            }
            else
            {
                isSetting = false;
                settingPanel.SetActive(false);
            }
        }
    }

    public void Music()
    {
        // Flips the flag, swaps the sprite and switches the AudioSource on the object named Music,
        // which GameObject.Find returns only while that object is active in the scene.
        if (GlobalValues.music)
        {
            GlobalValues.music = false;
            musicImage.sprite = Resources.Load("moff", typeof(Sprite)) as Sprite;
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = GlobalValues.music;
        }
        else
        {
            GlobalValues.music = true;
            musicImage.sprite = Resources.Load("mon", typeof(Sprite)) as Sprite;
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = GlobalValues.music;
        }
    }

    public void Sound()
    {
        // Works like Music, but for sound effects on the object named Sound.
        if (GlobalValues.sound)
        {
            GlobalValues.sound = false;
            soundImage.sprite = Resources.Load("soundOff", typeof(Sprite)) as Sprite;
            GameObject.Find("Sound").GetComponent<AudioSource>().enabled = GlobalValues.sound;
        }
        else
        {
            GlobalValues.sound = true;
            soundImage.sprite = Resources.Load("soundOn", typeof(Sprite)) as Sprite;
            GameObject.Find("Sound").GetComponent<AudioSource>().enabled = GlobalValues.sound;
        }
    }

    public void Setting()
    {
        SuperSDK.Instance.ShowInterstitial();
        // Marks the panel as open so the next Escape closes it rather than leaving the app.
        isSetting = true;
        Debug.Log("Setting");
        settingPanel.SetActive(true);
    }

    public void Cross()
    {
        isSetting = false;
        settingPanel.SetActive(false);
        ShowAd();
    }

    public void MoreGames()
    {
        SuperSDK.Instance.MoreGames();
    }



    public void rateUs()
    {
        // Opens the game's store page through the platform's URL handler.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.torbelia.Excavator.crane.constructionsimulator");
    }

    private void Loadads()
    {
    }

    public void PrivacyPolicy()
    {
        SuperSDK.Instance.PrivacyPolicy();
    }
}
