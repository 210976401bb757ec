using UnityEngine;

public class UIAnimations : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // Starts a loop: play1 shrinks to 0.7 and calls play, which grows back to 1 and calls
        // play1, each in 0.7 seconds and unaffected by timescale.
        play1();

    }

    public void play()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.7f, "easetype", "linear", "ignoretimescale", true, "oncomplete", "play1", "oncompletetarget", this.gameObject));
    }


    public void play1()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0.7f, 0.7f, 0.7f), "time", 0.7f, "easetype", "linear", "ignoretimescale", true, "oncomplete", "play", "oncompletetarget", this.gameObject));
    }



}
