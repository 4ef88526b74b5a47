/*
 * When something on the "motor" layer enters, CT_Game records this checkpoint by its transform,
 * and then the attached traffic light turns.
 */
using UnityEngine;

public class CheckPointTrigger : BaseTrigger {
	public Transform checkPointTransform;
	public GameObject displayObj;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("motor")) trigger ();
	}

	public override void trigger () {
		ct_game.reachCheckPoint (checkPointTransform);
		displayObj.GetComponent<TrafficLght> ().turn ();
	}
}
