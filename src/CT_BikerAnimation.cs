using UnityEngine;

public class CT_BikerAnimation : MonoBehaviour {
	// The rider no longer leans with the tilt once the run is over.
	public bool isGravityOver;

	public void reset () {
		isGravityOver = false;
	}

	public void gravityOver () {
		isGravityOver = true;
	}
}
