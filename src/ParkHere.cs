using UnityEngine;

public class ParkHere : MonoBehaviour {

    /// <summary>
    /// OnTriggerStay fires every physics step, so each step in the zone schedules another win check
    /// two seconds later.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
		Debug.LogError ("Parked......."+other.gameObject.name);
		if (other.gameObject.tag=="Player")
        {
            Debug.LogError("Parked");
			Invoke ("WInCheck", 2f);
        }
    }    

	public void WInCheck()
	{
		GameManager.instance.LevelCompleted (GlobalValues.selectedLevel);
	}
}
