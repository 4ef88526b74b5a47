using UnityEngine;

/// <summary>
/// The bike with its rider: placed at the run's start, and broken up when the run fails.
/// </summary>
public class MotorBiker : MonoBehaviour {
	public Controler controler;

	public void create () {
		gameObject.SetActiveRecursively (true);
		transform.position = GamingStorageData.checkPointStartPosition;
		controler.ct_motor.stop ();
	}

	public void reset () {
		gameObject.SetActiveRecursively (true);
	}

	/// <summary>Ends the run: the bike stops and the die screen shows.</summary>
	public void breakUp () {
		if (GameData.isFail || GameData.isOver) {
			return;
		}
		GameData.isFail = true;
		controler.ct_motor.stop ();
		controler.dieClickUI.display ();
	}

	/// <summary>Index 0 blows the front tyre, 1 hits the rider; both end the run.</summary>
	public void explosion (int index) {
		if (index == 0) {
			controler.ct_motor.myMotor.frontWheel.gameObject.active = false;
		}
		breakUp ();
	}
}
