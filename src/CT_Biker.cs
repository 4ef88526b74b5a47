/*
 * Keeps the rider visible: both init and reset reactivate its object.
 */
using UnityEngine;

public class CT_Biker : MonoBehaviour {
	public MotorBiker motorBiker;
	public Biker myBiker;

	public void init () {
		myBiker.gameObject.active = true;
	}

	public void reset () {
		myBiker.gameObject.active = true;
	}
}
