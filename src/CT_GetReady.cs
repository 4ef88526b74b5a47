using UnityEngine;

/// <summary>
/// The countdown on the start light before the player starts.
/// </summary>
public class CT_GetReady : MonoBehaviour {
	public Controler controler;
	public StartLight startLight;
	public bool isReady = false;
	public int count;

	public void startReady () {
		count = 3;
		controler.myAudio.playSound (Audio.STATE_AUDIO_NAME.UI_READY);
		Invoke ("countDown", 1);
	}

	// One step a second: the light waits on "xia" and turns to "shang" when the count ends.
	void countDown () {
		count--;
		if (count > 0) {
			controler.myAudio.playSound (Audio.STATE_AUDIO_NAME.UI_READY);
			Invoke ("countDown", 1);
			return;
		}
		startLight.turn ();
		controler.myAudio.playSound (Audio.STATE_AUDIO_NAME.UI_GO);
		isReady = true;
	}

	/// <summary>
	/// Ends the get-ready phase at once; CT_Game has set isGetReady already, so the player starts here.
	/// </summary>
	public void endReady () {
		count = 0;
		startLight.turn ();
		isReady = true;
		controler.ct_game.playerStart ();
	}

	public void reset () {
		isReady = false;
		count = 0;
	}
}
