/*
 * Halts the bike when a collider on the motor layer enters.
 */
using UnityEngine;

public class StopMotorTrigger : BaseTrigger {
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("motor")) trigger ();
	}

	/// <summary>The bike halts and is held where it is.</summary>
	public override void trigger () {
		Motor motor = ct_game.controler.ct_motor.myMotor;
		ct_game.controler.ct_motor.stop ();
		// Kinematic bodies ignore forces, so the bike stays where stop left it; all three bodies
		// need this.
		motor.motorRigidbody.isKinematic = true;
		motor.frontForkRigidbody.isKinematic = true;
		motor.motorSupportRigidbody.isKinematic = true;
	}
}
