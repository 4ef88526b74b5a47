using UnityEngine;

public class ChooseLevelList : MonoBehaviour {
	public enum STATE { scrolling, dragging }

	public STATE myState = STATE.scrolling;
}
