/*
 * Keeps the run's HUD text in step with GamingStorageData. The checkpoint total is fixed once per
 * level, the time and coins are rewritten on init, on each coin and at the finish, and the
 * checkpoint text changes on each checkpoint reached.
 */
using UnityEngine;

/// <summary>
/// The HUD of a run: its time, coins and checkpoints.
/// </summary>
public class GamingDisplayUI : MonoBehaviour {
	public Controler controler;
	public GUIText timeText;
	public GUIText coinText;
	public GUIText checkPointText;
	public GUIText extraTimeText;
	public int checkPointTotal;

	public void initUIOnce () {
		// The finish counts as the last checkpoint.
		checkPointTotal = controler.ct_checkPoint.checkPointList.Count + 1;
		// A fresh start has a max index of -1, which shows 0. For example, one checkpoint shows
		// "0/2" until it is reached.
		checkPointText.text = (GamingStorageData.checkPointMaxIndex + 1) + "/" + checkPointTotal;
	}

	public void initUI () {
		// Shows the time since the run's start; a Time.time of 12.5 with a start at 10 shows
		// "2.50".
		timeText.text = (Time.time - GamingStorageData.startTime).ToString ("0.00");
		coinText.text = GamingStorageData.getCoinCount + "/" + GamingStorageData.pickUpCoin.Count;
	}

	public void pickUpCoin (int index, bool isSound) {
		// The text is rebuilt from the stored totals, the picked coins over all recorded coins, so
		// 2 of 3 shows "2/3".
		coinText.text = GamingStorageData.getCoinCount + "/" + GamingStorageData.pickUpCoin.Count;
	}

	public void reachCheckPoint (int count, bool isSound) {
		checkPointText.text = count + "/" + checkPointTotal;
		if (isSound) {
			controler.myAudio.playSound (Audio.STATE_AUDIO_NAME.UI_CHECK_POINT);
		}
	}

	/// <summary>Shows the time a resume adds.</summary>
	public void extraAddTime () {
		extraTimeText.gameObject.active = true;
		extraTimeText.text = "+" + AdjustData.retryExtraTime;
	}

	public void over () {
		timeText.text = GamingStorageData.overTime.ToString ("0.00");
	}

	public void reset () {
		gameObject.SetActiveRecursively (true);
		extraTimeText.gameObject.active = false;
	}
}
