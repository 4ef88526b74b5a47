using UnityEngine;

/// <summary>
/// A light that waits on its "xia" object and turns to its "shang" object.
/// </summary>
public class TrafficLght : MonoBehaviour {
	public GameObject downObj;
	public GameObject upObj;

	public void init () {
		downObj.active = true;
		upObj.active = false;
	}

	public void turn () {
		downObj.active = false;
		upObj.active = true;
	}
}
