/*
 * result sets isResult, shows the result and common bar screens, and puts the result buttons into
 * their account list state. resultSetUnDisplayUI hides the run's HUD and buttons and resets the
 * teaching hint. reset clears the flag and hides the result buttons.
 */
using UnityEngine;

public class CT_Result : MonoBehaviour {
	public Controler controler;
	public bool isResult;

	public void result () {
		isResult = true;
		controler.resultDisplayUI.display ();
		controler.commonClickUI.display ();
		controler.resultClickUI.resultState = ResultClickUI.STATE.accountListShow;
	}

	/// <summary>The run's screens give way to the results.</summary>
	public void resultSetUnDisplayUI () {
		controler.gamingDisplayUI.gameObject.SetActiveRecursively (false);
		controler.gamingClickUI.gameObject.SetActiveRecursively (false);
		controler.teachUI.reset ();
	}

	public void reset () {
		isResult = false;
		controler.resultClickUI.resultState = ResultClickUI.STATE.hide;
	}
}
