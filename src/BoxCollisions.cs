/*
 * Receives trigger-enter events on its object and takes no action.
 */
using UnityEngine;

public class BoxCollisions : MonoBehaviour {

	private void OnTriggerEnter(Collider other)
	{
	}
}
