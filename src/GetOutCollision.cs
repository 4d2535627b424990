/*
 * Reports trigger contact through the "getOutCollision" message, passing its own GameObject: false
 * when another collider enters and true when it leaves.
 */
using UnityEngine;

public class GetOutCollision : MonoBehaviour {

	private void OnTriggerEnter (Collider other) {
		Messenger<bool, GameObject>.Broadcast ("getOutCollision", false, this.gameObject);
	}

	private void OnTriggerExit (Collider other) {
		Messenger<bool, GameObject>.Broadcast ("getOutCollision", true, this.gameObject);
	}
}
