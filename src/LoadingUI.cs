using UnityEngine;

/// <summary>
/// The loading screen; the game starts with it, and so does the bridge to the Android side.
/// </summary>
public class LoadingUI : MonoBehaviour {
	public MainUI mainUi;
	public int desert;

	void Start () {
		Platform.platFormInit ();
	}

	public void unDisplayLoading () {
		gameObject.SetActiveRecursively (false);
	}
}
