/*
 * Tells its pipe when something on the "motor" layer enters or leaves this trigger, so the pipe
 * can track whether the bike is inside.
 */
using UnityEngine;

public class ConcretepipeTrigger : MonoBehaviour {
	public Concretepipe pipe;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			pipe.motorIsIn ();
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			pipe.motorIsOut ();
		}
	}
}
