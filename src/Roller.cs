using UnityEngine;

public class Roller : MonoBehaviour {

	public Transform[] roler;
	public Transform targetAngle;
	public GameObject flare;

	void OnCollisionEnter(Collision other){
		if (other.gameObject.tag == "Stone") {
			GameObject fla = Instantiate (flare);
			fla.transform.position = other.transform.position;
			Destroy (other.gameObject);
			// One second after each crushed stone the level is checked; LevelCompleted wins it only
			// once no stone remains.
			Invoke ("CheckIfComplete", 1f);
			
		}
	}

	public void CheckIfComplete(){
		GameManager.instance.LevelCompleted (GlobalValues.selectedLevel);
	}
	// Update is called once per frame
	void Update () {
		for(int i =0;i<roler.Length;i++){
			// Each roller copies only the target's X angle, zeroing Y and Z.
			roler [i].localEulerAngles = new Vector3 (targetAngle.localEulerAngles.x, 0f, 0f);
		}
	}
}
