/*
 * Holds a mission completion flag that init clears to false.
 */
using UnityEngine;

public class CT_Mission : MonoBehaviour {
	public bool isComplete;

	public void init () {
		isComplete = false;
	}
}
