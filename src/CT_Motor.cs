/*
 * init links the bike back to this controller and stores the sum of its three bodies' masses.
 * reset restores a brake coefficient of 1 and calls stop, which zeroes the linear velocity of all
 * three bodies.
 */
using UnityEngine;

public class CT_Motor : MonoBehaviour {
	public Motor myMotor;
	public MotorBiker motorBiker;

	public void init () {
		myMotor.ct_motor = this;
		myMotor.motorAllMass = myMotor.motorRigidbody.mass + myMotor.frontForkRigidbody.mass + myMotor.motorSupportRigidbody.mass;
	}

	public void reset () {
		myMotor.brakeCoefficient = 1;
		stop ();
	}

	/// <summary>The bodies stop moving.</summary>
	public void stop () {
		foreach (Rigidbody body in new Rigidbody[] { myMotor.motorRigidbody, myMotor.frontForkRigidbody, myMotor.motorSupportRigidbody }) {
			body.velocity = Vector3.zero;
		}
	}
}
