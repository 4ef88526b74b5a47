using UnityEngine;

public class FanTrigger : MonoBehaviour {
	public Fan fan;

	// The fan pushes while the bike stays inside.
	void OnTriggerStay (Collider other) {
		if (other.gameObject.layer == LayerMask.NameToLayer ("motor")) {
			fan.addForce ();
		}
	}
}
