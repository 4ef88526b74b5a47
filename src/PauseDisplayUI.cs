/*
 * On reset, hides the pause screen with all its children.
 */
using UnityEngine;

public class PauseDisplayUI : MonoBehaviour {
	public void reset () {
		gameObject.SetActiveRecursively (false);
	}
}
