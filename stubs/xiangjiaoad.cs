// Stand-in for the ad SDK: it reports a connection and logs that the reward video played.
using UnityEngine;

public class xiangjiaoad {
	public static bool isNetworkConnected () {
		return true;
	}

	public static void showRewardVideo () {
		Debug.Log ("Ad SDK: reward video played");
	}
}
