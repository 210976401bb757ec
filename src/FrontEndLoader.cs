/*
 * Counts drops the way Excator does, but in whole-number steps: each counted object grows the fill
 * by 1 and the bar by 0.3. A fill of 3 completes the level two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrontEndLoader : MonoBehaviour {

	public Transform fill;
	public Image fillBar;
	// Use this for initialization
	void Start () {
		if(GlobalValues.selectedLevel == 2 || GlobalValues.selectedLevel == 4)
			fillBar.transform.parent.gameObject.SetActive(true);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.transform.GetChild (1).gameObject.activeSelf) {
            float scaleValue = fill.transform.localScale.x;
            // From scale 0 the drops give 1, 2 and 3 with the bar at 0.3, 0.6 and then 1; a fourth
            // drop would give 4, which is above 3 and is ignored. The exact comparison with 3
            // holds only while the steps stay whole numbers.
            scaleValue++;
            Debug.LogWarning(scaleValue);
            if (scaleValue <=3) {
				fill.localScale = new Vector3 (scaleValue, scaleValue, scaleValue);
				other.transform.GetChild (0).gameObject.SetActive (false);
				other.transform.GetChild (1).gameObject.SetActive (false);
				Debug.LogWarning ("DropNow");
				fillBar.fillAmount = fillBar.fillAmount+0.3f;
				if (scaleValue == 3) {
					fillBar.fillAmount = 1.0f;
					Debug.LogWarning ("Winner of level 5");
					Invoke ("WInCheck", 2f);
				}
			}
		} else {
			Debug.LogWarning( other.gameObject.name);
		}
	}

	public void WInCheck()
	{
		GameManager.instance.LevelCompleted (GlobalValues.selectedLevel);
	}
}
