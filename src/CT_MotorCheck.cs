/*
 * Holds a check flag for the bike that reset clears to false.
 */
using UnityEngine;

public class CT_MotorCheck : MonoBehaviour {
	public bool isCheck;

	public void reset () {
		isCheck = false;
	}
}
