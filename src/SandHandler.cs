/*
 * Lowers this sand pile by 0.7 in y when an object enters, then shows that object's first two
 * children and plays its first child's particles.
 */
using UnityEngine;

public class SandHandler : MonoBehaviour {

	void OnTriggerEnter (Collider other)
	{

        Debug.LogError("Ho arahi ha  " + gameObject.name+"  and    "+other.gameObject.name);

		float yScale=transform.localScale.y;

		// The first child is left active afterwards, so the same object shrinks the pile only
		// once.
		if(!other.transform.GetChild(0).gameObject.activeSelf)
			yScale-=0.7f;
		gameObject.transform.localScale=new Vector3(transform.localScale.x,yScale,transform.localScale.z);
        other.transform.GetChild(0).gameObject.SetActive(true);
        other.transform.GetChild(1).gameObject.SetActive(true);
        other.transform.GetChild(0).GetComponent<ParticleSystem>().Play();

    }
}
