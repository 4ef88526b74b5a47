/*
 * Static bridge from the game to the Android activity. platFormInit fetches the current
 * UnityPlayer activity once, and later calls go through currentActivity.Call, returning early or a
 * default when no activity is held, as in debug builds. Static flags carry state across frames and
 * classes: hasWaitFakeLoadingOver gates onAndroidCreate, isLockMapSend limits one send, and
 * isShowADReward is read by CommonClickUI to pay a video reward.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
	private const float FAKE_LOADING_TIME = 5f;
	public static AndroidJavaClass jc;
	public static AndroidJavaObject currentActivity;
	
	public static bool isFirstScreenShow;
	public static bool isScreenShow;
	public static bool isLockMapSend;
	public static float lanuchWaitTime;
	public static bool hasWaitFakeLoadingOver;
	public static bool isShowADReward;

	public static void platFormInit () {
		lanuchWaitTime = 0f;	
		
		// Debug builds never talk to Java, so every other call takes its null-activity path.
		if (Debug.isDebugBuild) {
			currentActivity = null;
			return;
		}
		
		// A repeated init keeps the existing activity and does not start billing again, and
		// lanuchWaitTime stays at the 0 it was just reset to.
		if (currentActivity != null) {
			return;
		}
		
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		if (jc != null) {
			currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			startBilling();	
		}

		if (currentActivity != null) {
			// The wait is 5 seconds minus the time the activity reports as left, in milliseconds.
			// 3200 left gives 1.8, and 7000 left gives -2, which is clamped to 0 below.
			lanuchWaitTime = FAKE_LOADING_TIME - currentActivity.Call<float>("internalGetLeftTime") / 1000.0f;
		} else {
			lanuchWaitTime = 0f;
		}

		if (lanuchWaitTime < 0f) {
			lanuchWaitTime = 0f;
		}
	}

	public void onAndroidCreate (string message) {
		// Acts only after hideFakeLoading has run and jc exists. It then re-fetches the activity,
		// restarts billing and hides the loading view again.
		if (hasWaitFakeLoadingOver && jc != null) {
			currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			startBilling();	
			hideFakeLoading();
		}		
	}

	public static void joySend () {
		if (currentActivity == null) {return ;}
		
		currentActivity.Call("internalJoy");
	}

	public static void firstScreenShowView () {
		if (currentActivity == null || isFirstScreenShow) {return;}
	}

	public static void overScreenShowView () {
		if (currentActivity == null) {return ;}
	}

	public static bool gameOverScreenShowSmallView () {
		if (currentActivity == null) {return false;}
		
		return false;
	}

	public static bool checkScreenViewIsShowing () {
		if (currentActivity == null) {return false;}
		
		return false;
	}

	public static void closeScreenView () {
		if (currentActivity == null) {return ;}
	}

	public static void showFeatureView (int index) {
		if (currentActivity == null) {return ;}
	}

	public static void hideFeatureView () {
		if (currentActivity == null) {return ;}
	}

	public static void showMoreGame () {
		xiangjiaoad.showRewardVideo();
	}

	public static void rate () {
		if (currentActivity == null) {return ;}
		
		currentActivity.Call("internalDirectToMarket");
	}

	public static void startBilling () {
		if (currentActivity == null) {return ;}
		 
		currentActivity.Call("startBilling");	
	}
	
	public static void endBilling () {
		if (currentActivity == null) {return ;}
		
 		currentActivity.Call("disposeIAP");
	}

	public static void callBilling (int index) {
		if (currentActivity == null) {return ;}

 		currentActivity.Call("purchase", index);
	}

	public static void useGravityFlurrySend(string s) {
		if (currentActivity == null) {return ;}
		
		currentActivity.Call("useGravityFlurrySend", s);
	}

	public static void purchaseFlurrySend(string s) {
		if (currentActivity == null) {return ;}
		
		currentActivity.Call("purchaseFlurrySend", s);
	}

	public static void buyCarFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("buyCarFlurrySend", s);
	}

	public static void startGameFlurrySend(string s) {
		if (currentActivity == null) {return ;}
		
		currentActivity.Call("startGameFlurrySend", s);
	}

	public static void endGameFlurrySend(string s) {
		if (currentActivity == null) {return ;}
		
		currentActivity.Call("endGameFlurrySend", s);
	}

	public static void dailyBounsFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("dailyBounsFlurrySend", s);
	}

	public static void limitFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("limitFlurrySend", s);
	}

	public static void continueLevelFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("continueLevelFlurrySend", s);
	}

	public static void endLevelFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("endLevelFlurrySend", s);
	}

	public static void rateUsFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("rateUsFlurrySend", s);
	}

	public static void creditFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("creditFlurrySend", s);
	}

	public static void clickStoreFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("clickStoreFlurrySend", s);
	}

	public static void soundFlurrySend(string s) {
		if (currentActivity == null) {return ;}

		currentActivity.Call("soundFlurrySend", s);
	}

	public static void lockMapFlurrySend(string s) {
		// Sent at most once per run, since the flag is set before the call and nothing here clears
		// it.
		if (currentActivity == null || isLockMapSend) {return ;}
		isLockMapSend = true;
		currentActivity.Call("lockMapFlurrySend", s);
	}

	public static bool isCanShowBonus () {
		if (currentActivity != null) {
			return currentActivity.Call<bool>("internalCanShowBonus");
		}
		return false;
	}

	public static int getDailyBonusDay () {
		if (currentActivity != null) {
			int day = currentActivity.Call<int>("internalGetDailyBonusDay");
			// Turns the activity's day into a zero-based index, so day 1 gives 0. With no
			// activity, 0 is returned as well.
			return day - 1;
		}
		return 0;
	}

	public static void hideFakeLoading () {
		if (currentActivity != null) {
			currentActivity.Call("internalHideFakeLoading");
		}

		// Set even when no activity exists, which lets onAndroidCreate proceed later.
		hasWaitFakeLoadingOver = true;
	}

	public static bool IsLowSDK () {
		// With no activity the game counts as a low SDK, which makes CommonClickUI hide its ad
		// widgets.
		return currentActivity == null || currentActivity.Call<bool>("IsLowSDK");
	}

	public static bool IsUnityAdsReady () {
		return currentActivity != null && currentActivity.Call<bool>("IsUnityAdsReady");
	}

	public static void ShowRewardVideoUnityAds () {
		// The reward flag is raised only when the video is shown; without a network connection
		// nothing happens.
		if (xiangjiaoad.isNetworkConnected()) {
			xiangjiaoad.showRewardVideo();
			isShowADReward = true;
		}
	}

	public void UnityAdsCallBack () {
		isShowADReward = true;
	}
}
