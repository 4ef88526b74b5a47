/*
 * Holds the level list's state: stopped, scrolling or dragging; it starts stopped.
 */
using UnityEngine;

public class ChooseLevelList : MonoBehaviour {
	public enum STATE { stop, scrolling, dragging }

	public STATE myState = STATE.stop;
}
