using UnityEngine;

/// <summary>
/// One AudioSource a sound; the sounds play only while FileData.sounds is on.
/// </summary>
public class Audio : MonoBehaviour {
	public enum STATE_AUDIO_NAME {
		UI_BOMB, UI_BOUNCE, UI_CRASH_PLATE, UI_FAN, UI_FIRE_WORK, UI_LIFT, UI_PICKUP, UI_ROLL_MU,
		UI_ROLL_TIE, UI_CHEER_UP, UI_READY, UI_GO, UI_CHECK_POINT, GUI_BUTTON
	}

	public AudioSource[] sources;

	void Awake () {
		sources = new AudioSource[System.Enum.GetValues (typeof(STATE_AUDIO_NAME)).Length];
		for (int i = 0; i < sources.Length; i++) {
			sources[i] = gameObject.AddComponent<AudioSource> ();
		}
		// The fan, lift and rolling barrels sound for as long as they run.
		sources[(int)STATE_AUDIO_NAME.UI_FAN].loop = true;
		sources[(int)STATE_AUDIO_NAME.UI_LIFT].loop = true;
		sources[(int)STATE_AUDIO_NAME.UI_ROLL_MU].loop = true;
		sources[(int)STATE_AUDIO_NAME.UI_ROLL_TIE].loop = true;
	}

	public void playSound (STATE_AUDIO_NAME name) {
		if (FileData.sounds) {
			sources[(int)name].Play ();
		}
	}

	public void stopSound (STATE_AUDIO_NAME name) {
		sources[(int)name].Stop ();
	}

	public void stopAllSound () {
		foreach (AudioSource source in sources) {
			source.Stop ();
		}
	}

	public void reset () {
		stopAllSound ();
	}

	/// <summary>At the finish the running sounds stop.</summary>
	public void over () {
		foreach (AudioSource source in sources) {
			if (source.loop) {
				source.Stop ();
			}
		}
	}
}
