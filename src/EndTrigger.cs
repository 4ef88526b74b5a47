/*
 * Finishes the run when something on the "motor" layer enters while isUse is set; trigger destroys
 * the trigger first.
 */
using UnityEngine;

public class EndTrigger : BaseTrigger {
	void OnTriggerEnter (Collider other) {
		if (isUse && other.gameObject.layer == LayerMask.NameToLayer ("motor")) trigger ();
	}

	// The run finishes once.
	public override void trigger () {
		destroyTrigger ();
		ct_game.gameEnd ();
	}
}
