/*
 * A collider on the motor layer entering drops moveObj: its kinematic body gets gravity once, and
 * later entries find useGravity already set.
 */
using UnityEngine;

public class MoveObjTrigger : BaseTrigger {
	public MoveObj moveObj;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("motor")) trigger ();
	}

	/// <summary>The block falls.</summary>
	public override void trigger () {
		if (!moveObj.rigidbody.useGravity) {
			moveObj.rigidbody.isKinematic = false;
			moveObj.rigidbody.useGravity = true;
		}
	}
}
