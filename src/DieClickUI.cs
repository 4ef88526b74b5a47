using UnityEngine;

/// <summary>
/// The die screen: it shows when a run fails and offers to continue from the last checkpoint.
/// </summary>
public class DieClickUI : BaseUILogic {
	public Controler controler;
	public GUITexture continuePic;
	public ClickButton continueButton;
	public bool isLimit;

	public override void findTransform () {
		continueButton = continuePic.gameObject.AddComponent<ClickButton> ();
		commonCubeButtonAnimationSet (continueButton);
		commonClickButtonDelegateSet (continueButton);
	}

	public void display () {
		continuePic.gameObject.active = true;
	}

	public override void commonTapButton (BaseButton obj) {
		if (obj == continueButton) {
			continueGame ();
		}
	}

	/// <summary>Resumes from the last checkpoint reached.</summary>
	public void continueGame () {
		GamingStorageData.isStartPlay = false;
		GameData.checkPointIndex = GamingStorageData.checkPointMaxIndex + 1;
		controler.ct_game.reset ();
		controler.ct_game.init ();
	}

	public void reset () {
		isLimit = false;
		continuePic.gameObject.active = false;
	}
}
