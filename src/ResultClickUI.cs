/*
 * Records which stage of the results screen shows; it starts hidden.
 */
using UnityEngine;

public class ResultClickUI : MonoBehaviour {
	public enum STATE { hide, accountListShow, lastUIShow }

	public STATE resultState = STATE.hide;
}
