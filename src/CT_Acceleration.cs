/*
 * Holds an acceleration value that reset sets back to zero.
 */
using UnityEngine;

public class CT_Acceleration : MonoBehaviour {
	public float acceleration;

	public void reset () {
		acceleration = 0;
	}
}
