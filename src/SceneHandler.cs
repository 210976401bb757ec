/*
 * Start unpauses audio and applies the music and sound toggles from GlobalValues to the Music
 * object and every Sound-tagged AudioSource. Update plays the click sound whenever a new non-null
 * UI object is selected, and Escape in build index 2 loads index 1. The public methods load scenes
 * by name or open store pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SceneHandler : MonoBehaviour
{

    public GameObject temp;

    // Use this for initialization
    void Start()
    {

        // Timer sets AudioListener.pause when a level is failed, so audio is unpaused again when
        // this Start runs.
        AudioListener.pause = false;
        if (GameObject.Find("Music"))
        {
            GameObject.Find("Music").GetComponent<AudioSource>().enabled = GlobalValues.music;
        }
        GameObject[] soundObject = GameObject.FindGameObjectsWithTag("Sound");
        for (int i = 0; i < soundObject.Length; i++)
        {

            Debug.Log(soundObject[i]);

            soundObject[i].GetComponent<AudioSource>().enabled = GlobalValues.sound;
        }
    }

    public void ChangeScene(string name)
    {
        SceneManager.LoadScene(name);
    }



    //评分APP
    public void RateUs()
    {
        Application.OpenURL(
            "https://play.google.com/store/apps/details?id=" + Application.identifier);

    }

    //点击跳转More Fun
    public void MoreFun()
    {
        Application.OpenURL(
            "https://play.google.com/store/apps/developer?id=Torbelia");

    }


    // Update is called once per frame
    void Update()
    {

        // temp changes only while sound is on, so with sound off this check passes every frame
        // without playing anything.
        if (EventSystem.current.currentSelectedGameObject != temp && EventSystem.current.currentSelectedGameObject != null)
        {
            if (GlobalValues.sound)
            {
                temp = EventSystem.current.currentSelectedGameObject;

                GameObject.Find("Sound").GetComponent<AudioSource>().Play();
            }


        }


        if (Input.GetKeyDown(KeyCode.Escape))//改为ESC退出
        {

            if (SceneManager.GetActiveScene().buildIndex == 2)// 如果是主界面
            {

                SceneManager.LoadScene(1);
            }
        }

    }


    void Loadads()
    {
    }



}
