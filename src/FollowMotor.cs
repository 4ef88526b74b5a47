using UnityEngine;

/// <summary>
/// The camera: it follows the bike at an offset while the run goes on.
/// </summary>
public class FollowMotor : MonoBehaviour {
	public Controler controler;
	public Camera camera;
	public FlameShake flameShake;
	public Vector3 offset = new Vector3 (-12, 3, 0);
	public bool isFollow;

	void Update () {
		if (isFollow) {
			lerpStart ();
		}
	}

	public void lerpStart () {
		transform.position = controler.ct_motor.myMotor.motorRigidbody.transform.position + offset;
	}

	public void start () {
		isFollow = true;
	}

	public void reset () {
		isFollow = false;
	}

	/// <summary>At the finish the camera stays where it is.</summary>
	public void resultAnimation () {
		isFollow = false;
	}
}
