/*
 * Counts loaded objects that enter its trigger, growing a fill object and a UI bar for each one.
 * It reports the selected level complete two seconds after the fill reaches 0.9.
 */
using UnityEngine;
using UnityEngine.UI;

public class Excator : MonoBehaviour {

	public Transform fill;
	public Image fillBar;
	// Use this for initialization
	void Start () {
		if (GlobalValues.selectedLevel == 2 || GlobalValues.selectedLevel == 4)
			fillBar.transform.parent.gameObject.SetActive (true);
	}

	void OnTriggerEnter(Collider other)
	{
		// Only an object whose second child is active counts, and its first two children are then
		// hidden so the same object cannot count twice.
		if (other.transform.GetChild (1).gameObject.activeSelf) 
		{
			float scaleValue = fill.transform.localScale.x;
			scaleValue += 0.3f;
			// Each drop adds 0.3, so from 0 the scales are 0.3, 0.6 and then about 0.9, which
			// fills the bar and schedules WInCheck; a step that would reach 1 or more is ignored.
			if (scaleValue < 1f) {
				fill.localScale = new Vector3 (scaleValue, scaleValue, scaleValue);
				other.transform.GetChild (0).gameObject.SetActive (false);
				other.transform.GetChild (1).gameObject.SetActive (false);
				Debug.LogError ("DropNow");
				fillBar.fillAmount = scaleValue;
				if (scaleValue >= 0.9f) {
					fillBar.fillAmount = 1;
					Invoke ("WInCheck", 2f);
				}
			}
		} else {
			Debug.LogError ( other.gameObject.name);
		}
	}

	public void WInCheck()
	{
		GameManager.instance.LevelCompleted (GlobalValues.selectedLevel);
	}
}
