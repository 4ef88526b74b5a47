/*
 * Checks how a failed run offers a continue and resumes: from the last checkpoint passed, or from
 * the start without one, with a time penalty that grows per continue, and with coins picked up
 * after that checkpoint handed back.
 */
using UnityEngine;
using Xunit;

public class FailTests : GameTest {
	/// <summary>
	/// Matches the exact z the coin was made at and returns the Coin on its gold child, or null
	/// when none matches.
	/// </summary>
	Coin coinAt (float z) {
		foreach (Transform coin in controler.ct_coin.coinList) {
			if (coin.position.z == z) return coin.Find ("gold").GetComponent<Coin> ();
		}
		return null;
	}

	[Fact]
	public void ContinueResumesFromTheLastCheckPointWithThePenalty () {
		GameScene.coin (level, new Vector3 (0, 0.5f, 10));
		GameScene.coin (level, new Vector3 (0, 0.5f, 40));
		at ("checkpoint", 30);
		at ("sea", 50);
		playStarted ();
		enter (coinAt (10).gameObject);
		PlayerLoop.Run (2);
		enter (built<CheckPointTrigger> ().gameObject);
		float reached = GamingStorageData.checkPointReachTime;
		enter (coinAt (40).gameObject);
		Assert.False (controler.dieClickUI.continuePic.gameObject.active);
		enter (find ("sea"));
		Assert.True (GameData.isInSea);
		Assert.True (GameData.isFail);
		Assert.True (controler.dieClickUI.continuePic.gameObject.active);
		PlayerLoop.Frame ();
		Assert.Equal (2, GamingStorageData.getCoinCount);

		tap (controler.dieClickUI.continuePic);
		Assert.False (GameData.isFail);
		Assert.Equal (1, GameData.checkPointIndex);
		Assert.Equal (30, motor.motorRigidbody.transform.position.z);
		Assert.True (controler.ct_game.isStart);
		// Each continue sets the start time 5 s further back from the checkpoint time: minus 5
		// here, minus 10 after the second continue below.
		Assert.Equal (Time.time - reached - 5, GamingStorageData.startTime, 3);
		Assert.Equal ("+5", controler.gamingDisplayUI.extraTimeText.text);
		// Only the coin at z 10, taken before the checkpoint at 30, stays counted; the one at z 40
		// is shown again.
		Assert.Equal (1, GamingStorageData.getCoinCount);
		Assert.False (coinAt (10).gold.active);
		Assert.True (coinAt (40).gold.active);
		Assert.False (controler.dieClickUI.continuePic.gameObject.active);
		PlayerLoop.Run (3.6f);
		Assert.True (controler.ct_getReady.count == 0 && controler.ct_game.isStart);

		enter (find ("sea"));
		tap (controler.dieClickUI.continuePic);
		Assert.Equal (Time.time - reached - 10, GamingStorageData.startTime, 3);
	}

	[Fact]
	public void WithoutACheckPointContinueStartsAtTheStart () {
		level.Find ("start").position = new Vector3 (0, 0, 2);
		playStarted ();
		moveBike (20);
		controler.ct_motor.motorBiker.explosion (1);
		controler.dieClickUI.continueGame ();
		Assert.Equal (0, GameData.checkPointIndex);
		// With no checkpoint passed, the bike goes back to the start, moved to z 2, not to z 20
		// where it died.
		Assert.Equal (2, motor.motorRigidbody.transform.position.z);
	}

	[Fact]
	public void ATouchedCoinHidesWhenTheRunFails () {
		GameScene.coin (level, new Vector3 (0, 0.5f, 10));
		playStarted ();
		enter (coinAt (10).gameObject);
		controler.ct_motor.motorBiker.breakUp ();
		PlayerLoop.Frame ();
		Assert.False (coinAt (10).gold.active);
		Assert.False (coinAt (10).particle.isPlaying);
		Assert.False (GamingStorageData.checkPointPickUpCoin[0]);
	}
}
