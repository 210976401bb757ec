/*
 * Hides the flash image two seconds after Start and loads the Home scene after four.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

    public GameObject flashImage;
	// Use this for initialization
	void Start () {
        Invoke("ChangeImage", 2f);
        Invoke("SplashManager", 4f);

	}

    void ChangeImage()
    {
        flashImage.SetActive(false);
    }

    public void SplashManager()
    {
        SceneManager.LoadScene("Home");
    }

}
