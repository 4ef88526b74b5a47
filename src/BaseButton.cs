using UnityEngine;

/// <summary>
/// Reads the pointer over its GUITexture and reports a touch, a drag, a leave and a tap to its logic.
/// </summary>
public class BaseButton : MonoBehaviour {
	public BaseUILogic logic;
	public string pressAnimationStr = "press";
	public string unPressAnimationStr = "unPress";
	public bool isPress;

	void Update () {
		if (logic == null) {
			return;
		}
		bool isOver = guiTexture.HitTest (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			if (isOver) {
				isPress = true;
				logic.commonTouchButton (this);
			}
		} else if (isPress && Input.GetMouseButtonUp (0)) {
			// A release over the button is a tap.
			isPress = false;
			logic.commonLeaveButton (this);
			if (isOver) {
				logic.commonTapButton (this);
			}
		} else if (isPress && Input.GetMouseButton (0)) {
			if (isOver) {
				logic.commonDragButton (this);
			} else {
				isPress = false;
				logic.commonLeaveButton (this);
			}
		}
	}
}
