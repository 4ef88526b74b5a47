using UnityEngine;

/// <summary>
/// The run's control buttons.
/// </summary>
public class GamingClickUI : MonoBehaviour {
	public void over () {
		gameObject.SetActiveRecursively (false);
	}

	public void reset () {
		gameObject.SetActiveRecursively (true);
	}
}
