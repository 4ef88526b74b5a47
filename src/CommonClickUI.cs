/*
 * Drives the shared coin and star header: it shows the saved counts, wires the add-coin and ad
 * buttons, opens the store prefab and grants the video reward. Every touch passes through
 * checkCanTouch, which reads the state of whichever screen sign names, and touches are blocked
 * while isPurchase is set. Update polls Platform each frame to show whether an ad is ready and to
 * pay the reward once the video flag is raised.
 */
using UnityEngine;

public class CommonClickUI : BaseUILogic {
	public GUIText coinText;
	public GUIText starText;
	public GUITexture addCoinPic;
	public GUITexture adPic;
	public GUITexture adCoin;
	public GUIText adText1;
	public GUIText adText2;
	public Texture  adAvailable;
	public Texture  adUnAvailable;
	public ClickButton addCoinButton;
	public ClickButton adButton;

	public Controler controler;
	public MainUI mainUi;
	public LoadingUI loadingUi;
	public ChooseLevelDisplay chooseLevelDisplay;
	public GarageDisplayUI garageDisplayUi;
	public Audio myAudio;

	public int sign; // 辨别事件来自哪一层
	/// <summary>
	/// Set when the store opens; while it is true, the touch, tap and leave handlers all return at
	/// once.
	/// </summary>
	public bool isPurchase;
	public GameObject storeObj;
	public StoreUI storeUi;
	public GameObject ADRewardObj;

	public void display () {
		display(FileData.coinCount, FileData.starCount);
	}

	public void display (int coinCount, int starCount) {
		coinText.text = coinCount + string.Empty;
		starText.text = starCount + string.Empty;
	}

	public override void findTransform() {
		addCoinButton = addCoinPic.gameObject.AddComponent<ClickButton>();
		addCoinButton.sign = 40;
		commonCubeButtonAnimationSet(addCoinButton);
		commonClickButtonDelegateSet(addCoinButton);

		// Creates storeUi here so that commonTapButton can show it when addCoinButton is tapped.
		getStoreUI();

		adButton = adPic.gameObject.AddComponent<ClickButton>();
		adButton.sign = 47;
		commonCubeButtonAnimationSet(adButton);
		commonClickButtonDelegateSet(adButton);
	}

	public void getStoreUI () {
		// Loads the prefab only once, and later calls do nothing while storeObj is set. The copy
		// starts hidden and keeps a back-reference to this header.
		if (storeObj == null) {
			storeObj = Func.resourceLoad("GUI/Common/StoreUI");
			storeObj = Instantiate(storeObj) as GameObject;
			storeUi = storeObj.GetComponent<StoreUI>();
			storeUi.init();
			storeUi.commonClickUi = this;
			storeObj.SetActiveRecursively(false);
		}
	}

	void Update () {
		// Scene index 1 or a low SDK hides every ad widget. Otherwise the ad picture swaps
		// textures as ad readiness changes, checked every frame.
		if (Application.loadedLevel == 1 || Platform.IsLowSDK()) {
			adPic.gameObject.SetActiveRecursively(false);
			adText1.gameObject.SetActiveRecursively(false);
			adText2.gameObject.SetActiveRecursively(false);
			adCoin.gameObject.SetActiveRecursively(false);
		} else if (Platform.IsUnityAdsReady()) {
			adPic.texture = adAvailable;
		} else {
			adPic.texture = adUnAvailable;
		}

		if (Platform.isShowADReward) {
			ADRewardObj.SetActiveRecursively(true);
			// The reward waits for any touch or Escape. The flag is cleared before the 280 coins
			// are added, so one video pays only once.
			if (Input.touchCount > 0 || Input.GetKeyDown(KeyCode.Escape)) {
				Platform.isShowADReward = false;

				FileData.coinCount += 280;
				FileData.saveCoin();
				display();
			}
		} else {
			ADRewardObj.active = false;
		}
	}

	public override bool commonTouchButton (BaseButton obj) {
		if (!checkCanTouch() || isPurchase) {
			return true;
		}

		if (!obj.animation.IsPlaying(obj.pressAnimationStr)) {
			obj.animation.Play(obj.pressAnimationStr);
		}

		// Audio comes from the first screen reference that is set, in this order. If none of the
		// first four is set, chooseLevelDisplay must be.
		if (controler != null) {
			myAudio = controler.myAudio;
		} else if (mainUi != null) {
			myAudio = mainUi.myAudio;
		} else if (loadingUi != null) {
			myAudio = loadingUi.mainUi.myAudio;
		} else if (garageDisplayUi != null) {
			myAudio = garageDisplayUi.mainUI.myAudio;
		} else {
			myAudio = chooseLevelDisplay.mainUI.myAudio;
		}

		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);

		return true;
	}
	
	public override void commonTapButton (BaseButton obj) {
		if (!checkCanTouch() || isPurchase) {
			return;
		}

		if (obj == addCoinButton) {
			isPurchase = true;
			storeUi.gameObject.active = true;
			storeUi.displayStoreUi();
			Platform.clickStoreFlurrySend("click store from up add!");
		} else if (obj == adButton && Platform.IsUnityAdsReady()) {
			Platform.ShowRewardVideoUnityAds();
		}
	}
	
	public override void commonLeaveButton (BaseButton obj) {
		if (!checkCanTouch() || isPurchase) {
			return;
		}

		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton (BaseButton obj) {}

	// return true if can touch
	public bool checkCanTouch () {
		// Each sign value ties the header to one screen. 41 allows touch only while the result
		// list or last UI is shown, 43 blocks it during bounds, setting, exit or tips, 44 allows
		// it only once the level list has stopped, and 42 allows it while dieClickUI is not
		// limited. 45, 46 and any other value allow it.
		if (sign == 41) {
			if (controler.resultClickUI.resultState == ResultClickUI.STATE.accountListShow || 
				controler.resultClickUI.resultState == ResultClickUI.STATE.lastUIShow) {
				return true;
			} else {
				return false;	
			}
		} else if (sign == 43) {
			if (mainUi.state == MainUI.STATE.bounds ||
				mainUi.state == MainUI.STATE.setting ||
				mainUi.state == MainUI.STATE.exit ||
				mainUi.state == MainUI.STATE.tips) {
				return false;
			}
			return true;
		} else if (sign == 44) {
			if (chooseLevelDisplay.chooseLevelList.myState == ChooseLevelList.STATE.stop) {
				return true;
			} else {
				return false;
			}
		} else if (sign == 45) {
			return true;
		} else if (sign == 46) {
			return true;
		} else if (sign == 42) {
			if (controler.dieClickUI.isLimit)  {
				return false;
			}
			else {
				return true;
			}
		}

		return true;
	}

	public void setSign (int sign) {
		this.sign = sign;
	}
}
