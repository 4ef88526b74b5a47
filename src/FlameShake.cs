/*
 * Holds a shake time that reset sets back to zero.
 */
using UnityEngine;

public class FlameShake : MonoBehaviour {
	public float shakeTime;

	public void reset () {
		shakeTime = 0;
	}
}
