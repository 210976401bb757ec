using UnityEngine;

public class ParkHere : MonoBehaviour {

    /// <summary>
    /// OnTriggerStay fires every physics step; the first step in the zone schedules the win check two
    /// seconds later, and leaving the zone cancels it.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
		Debug.LogError ("Parked......."+other.gameObject.name);
		if (other.gameObject.tag=="Player" && !IsInvoking ("WInCheck"))
        {
            Debug.LogError("Parked");
			Invoke ("WInCheck", 2f);
        }
    }    

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag=="Player")
			CancelInvoke ("WInCheck");
	}

	public void WInCheck()
	{
		GameManager.instance.LevelCompleted (GlobalValues.selectedLevel);
	}
}
