/*
 * Holds whether the game is running or paused; it starts as running.
 */
using UnityEngine;

public class CT_Pause : MonoBehaviour {
	public enum STATE { run, pause }

	public STATE myState = STATE.run;
}
