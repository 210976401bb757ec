/*
 * Caches this object's Terrain in Start and logs an error whenever a Player-tagged collider enters
 * its trigger.
 */
using UnityEngine;

public class ManageTerrain : MonoBehaviour {

	private Terrain terr;

	// Use this for initialization
	void Start () {
		terr = GetComponent<Terrain> ();
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			
			Debug.LogError ("other nareje");

		}

	}
}
