using UnityEngine;

/// <summary>
/// A heavy body that hangs still until its plate is hit, then drops.
/// </summary>
public class TriggerBucket_heavyObj : MonoBehaviour {
	public JointMoveObj jointRotatePlate;
	public Controler controler;

	public void createHeavyObj (float mass, Controler controler, string name) {
		this.controler = controler;
		Rigidbody body = gameObject.AddComponent<Rigidbody> ();
		body.mass = mass;
		body.useGravity = false;
		body.isKinematic = true;
		body.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
	}

	void Update () {
		if (jointRotatePlate != null && jointRotatePlate.isContact && rigidbody.isKinematic) {
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
		}
	}
}
