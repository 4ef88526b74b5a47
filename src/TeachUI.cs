using UnityEngine;

/// <summary>
/// The teaching hint for one control.
/// </summary>
public class TeachUI : MonoBehaviour {
	public GUIText hintText;

	public void display (string hint) {
		hintText.gameObject.active = true;
		hintText.text = hint;
	}

	public void reset () {
		hintText.gameObject.active = false;
	}
}
