using UnityEngine;

/// <summary>
/// The results: the run's time and the coins it earned.
/// </summary>
public class ResultDisplayUI : MonoBehaviour {
	public GUIText timeText;
	public GUIText coinText;

	public void display () {
		gameObject.SetActiveRecursively (true);
		timeText.text = GamingStorageData.overTime.ToString ("0.00");
		coinText.text = "+" + GamingStorageData.earnCoinCount;
	}

	public void reset () {
		gameObject.SetActiveRecursively (false);
	}
}
