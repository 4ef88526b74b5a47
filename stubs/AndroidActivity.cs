// Stand-in for the Android side (device, Play store billing, analytics, market, splash): every call
// is logged with its arguments. No splash time is left, the SDK is not low, an ad is ready, there is
// no daily bonus today (day 1); a purchase starts and is never paid: nothing comes back.
using UnityEngine;

public class AndroidActivity : AndroidJavaObject {
	public override void Call (string methodName, params object[] args) {
		Debug.Log ("Android: " + methodName + "(" + string.Join (", ", args) + ")");
	}

	public override T Call<T> (string methodName, params object[] args) {
		Call (methodName, args);
		object answer = null;
		switch (methodName) {
		case "internalGetLeftTime": answer = 0f; break;
		case "IsLowSDK": answer = false; break;
		case "IsUnityAdsReady": answer = true; break;
		case "internalCanShowBonus": answer = false; break;
		case "internalGetDailyBonusDay": answer = 1; break;
		}
		return answer is T ? (T)answer : default(T);
	}
}
