using UnityEngine;

public class UIAnimations : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // Starts a loop: Shrink goes to 0.7 and calls Grow, which goes back to 1 and calls
        // Shrink, each in 0.7 seconds and unaffected by timescale.
        Shrink();

    }

    public void Grow()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.7f, "easetype", "linear", "ignoretimescale", true, "oncomplete", "Shrink", "oncompletetarget", this.gameObject));
    }


    public void Shrink()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0.7f, 0.7f, 0.7f), "time", 0.7f, "easetype", "linear", "ignoretimescale", true, "oncomplete", "Grow", "oncompletetarget", this.gameObject));
    }



}
