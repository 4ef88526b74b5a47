using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The state of one attempt at a level, and the checkpoint record that a resume starts from.
/// </summary>
public class GamingStorageData {
	public static bool isStartPlay = true;
	public static float startTime;
	public static float checkPointReachTime;
	public static int checkPointMaxIndex = -1;
	public static Vector3 checkPointStartPosition;
	public static int getCoinCount;
	public static List<bool> pickUpCoin = new List<bool> ();
	public static List<bool> checkPointPickUpCoin = new List<bool> ();
	public static float overTime;
	public static int earnCoinCount;

	public static void init (float baseTime) {
		startTime = baseTime;
		GameData.isFail = false;
		GameData.isOver = false;
		GameData.isInSea = false;
		GameData.rollCount = 0;
		GameData.liftCount = 0;
		GameData.fanCount = 0;
		if (isStartPlay) {
			pickUpCoin.Clear ();
			checkPointPickUpCoin.Clear ();
			getCoinCount = 0;
			checkPointMaxIndex = -1;
			checkPointReachTime = 0;
		} else {
			pickUpCoin = new List<bool> (checkPointPickUpCoin);
			getCoinCount = pickUpCoin.FindAll (picked => picked).Count;
		}
	}

	public static void checkPointRefresh (int index, Vector3 position) {
		checkPointMaxIndex = index;
		checkPointReachTime = Time.time - startTime;
		checkPointStartPosition = position;
		checkPointPickUpCoin = new List<bool> (pickUpCoin);
	}

	/// <summary>
	/// Tallies a finished run: the coins for finishing plus those picked up are added and saved.
	/// </summary>
	public static void countMessage () {
		overTime = Time.time - startTime;
		earnCoinCount = Func.getCompleteLevel () + getCoinCount;
		FileData.coinCount += earnCoinCount;
		FileData.saveCoin ();
	}
}
