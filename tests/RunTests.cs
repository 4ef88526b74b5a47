/*
 * Tests a whole run against a built level, from the start countdown through checkpoints, coins,
 * teaching hints and the finish with its fireworks and result screen. Each test edits the level
 * before play () or playStarted () builds it, then advances time with PlayerLoop.Run or
 * PlayerLoop.Frame. Triggers are fired with enter (). Results are read back from the controler
 * parts, GamingStorageData, PlayerPrefs and the UI texts.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest {
	[Fact]
	public void FreshRunCountsDownThenStartsThePlayerAtTheStart () {
		level.Find ("start").position = new Vector3 (0, 0, 3);
		play ();
		Assert.Equal (new Vector3 (0, 0, 3), motor.motorRigidbody.transform.position);
		StartLight light = controler.ct_getReady.startLight;
		Assert.True (light.downObj.active);
		// After 3.4 seconds the countdown still shows 1 and the run has not begun, yet 0.2 seconds
		// later it has, so the start falls between 3.4 and 3.6 seconds.
		PlayerLoop.Run (3.4f);
		Assert.False (controler.ct_game.isStart);
		Assert.Equal (1, controler.ct_getReady.count);
		PlayerLoop.Run (0.2f);
		Assert.True (controler.ct_game.isStart);
		Assert.True (light.upObj.active);
		float started = GamingStorageData.startTime;
		Assert.Equal (Time.time, started, 1);
		PlayerLoop.Run (1);
		// The time text is the elapsed time since startTime in the "0.00" format, so after about
		// one second it reads close to "1.00".
		Assert.Equal ((Time.time - started).ToString ("0.00"), controler.gamingDisplayUI.timeText.text);
		Assert.Equal ("0/0", controler.gamingDisplayUI.coinText.text);
	}

	[Fact]
	public void StartLightIsTheStartObjectsLastChild () {
		play ();
		StartLight light = controler.ct_getReady.startLight;
		Assert.Equal ("light", light.name);
		Assert.Equal ("xia", light.downObj.name);
		Assert.Equal ("shang", light.upObj.name);
		Assert.False (light.upObj.active);
	}

	/// <summary>
	/// Of the three checkpoints, the test places two at z 30 and z 60, then enters the far one
	/// first.
	/// </summary>
	[Fact]
	public void OnlyAFurtherCheckPointCounts () {
		at ("checkpoint", 60);
		at ("checkpoint", 30);
		playStarted ();
		Assert.Equal ("0/3", controler.gamingDisplayUI.checkPointText.text);
		CheckPointTrigger[] triggers = controler.ct_game.scene.level.GetComponentsInChildren<CheckPointTrigger> ();
		CheckPointTrigger farTrigger = System.Array.Find (triggers, t => t.checkPointTransform.position.z == 60);
		enter (farTrigger.gameObject);
		// Reaching the z 60 checkpoint sets the max index to 1 and the text to "2/3", so the text
		// shows the index plus one.
		Assert.Equal (1, GamingStorageData.checkPointMaxIndex);
		Assert.Equal ("2/3", controler.gamingDisplayUI.checkPointText.text);
		Assert.True (farTrigger.displayObj.GetComponent<TrafficLght> ().upObj.active);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_CHECK_POINT));
		float reached = GamingStorageData.checkPointReachTime;
		PlayerLoop.Run (1);
		CheckPointTrigger nearTrigger = System.Array.Find (triggers, t => t.checkPointTransform.position.z == 30);
		enter (nearTrigger.gameObject);
		// Entering the nearer checkpoint, or the same one again, leaves the max index and the
		// first reach time unchanged.
		enter (farTrigger.gameObject);
		Assert.Equal (1, GamingStorageData.checkPointMaxIndex);
		Assert.Equal (reached, GamingStorageData.checkPointReachTime);
		Assert.Equal ("2/3", controler.gamingDisplayUI.checkPointText.text);
	}

	[Fact]
	public void ATouchedCoinCountsOnceAndIsCollectedNextFrame () {
		GameScene.coin (level, new Vector3 (0, 0.5f, 40));
		GameScene.coin (level, new Vector3 (0, 0.5f, 20));
		playStarted ();
		// The coin at z 40 gets index 1 while the one at z 20 keeps index 0.
		Coin coin = System.Array.Find (built<Transform> ().GetComponentsInChildren<Coin> (), c => c.transform.position.z == 40);
		Assert.Equal (1, coin.index);
		enter (coin.gameObject);
		// The second touch must not raise the count above 1.
		enter (coin.gameObject);
		Assert.Equal (1, GamingStorageData.getCoinCount);
		Assert.True (GamingStorageData.pickUpCoin[1]);
		Assert.False (GamingStorageData.pickUpCoin[0]);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_PICKUP));
		Assert.True (coin.gold.active);
		// The gold stays visible on the touching frame and hides only on the next frame, when the
		// particles start.
		PlayerLoop.Frame ();
		Assert.False (coin.gold.active);
		Assert.True (coin.particle.isPlaying);
		Assert.Equal ("1/2", controler.gamingDisplayUI.coinText.text);
	}

	[Fact]
	public void FinishTalliesFiresInPairsAndShowsTheResults () {
		GameScene.coin (level, new Vector3 (0, 0.5f, 20));
		playStarted ();
		enter (built<Coin> ().gameObject);
		PlayerLoop.Run (2);
		EndTrigger end = built<EndTrigger> ();
		enter (end.gameObject);
		Assert.True (GameData.isOver);
		// The expected 81 is one collected coin plus the 80 a finish adds, as UITests also shows
		// when 120 becomes 200.
		Assert.Equal (80 + 1, PlayerPrefs.GetInt ("coinCount"));
		Assert.Equal (2, GamingStorageData.overTime, 1);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_CHEER_UP));
		// Each entry is the count of launchers playing before the wait at the same index. They
		// light two at a time, up to 8, over 2.1 seconds in all.
		int[] fired = { 2, 2, 4, 6, 8 };
		float[] at = { 0.2f, 0.4f, 0.5f, 0.5f, 0.5f };
		for (int i = 0; i < fired.Length; i++) {
			Assert.Equal (fired[i], System.Array.FindAll (controler.ct_end.smallLanucher, l => l.GetComponent<OverParticle> ().myParticleSystem.isPlaying).Length);
			PlayerLoop.Run (at[i]);
		}
		// At 2.1 seconds after the finish there is still no result, and at 2.7 seconds there is.
		Assert.False (controler.ct_result.isResult);
		PlayerLoop.Run (0.6f);
		Assert.True (controler.ct_result.isResult);
		Assert.Equal ("+81", controler.resultDisplayUI.coinText.text);
		Assert.True (motor.motorRigidbody.isKinematic);
		// A second entry after the finish must leave the saved total at 81.
		enter (end.gameObject);
		Assert.Equal (81, FileData.coinCount);
	}

	[Fact]
	public void AFailedRunCannotFinishButF9ShowsTheResults () {
		playStarted ();
		// After breakUp, entering the end trigger must not end the game, but F9 still opens the
		// result screen.
		controler.ct_motor.motorBiker.breakUp ();
		enter (built<EndTrigger> ().gameObject);
		Assert.False (GameData.isOver);
		Input.keysDown.Add (KeyCode.F9);
		PlayerLoop.Frame ();
		Assert.True (controler.ct_result.isResult);
		Assert.False (controler.gamingDisplayUI.gameObject.active);
	}

	[Fact]
	public void FinishAreaStandsOnTheGroundTiltedToItsSlope () {
		level.Find ("ground").gameObject.active = false;
		// Two ground blocks sit side by side with their tops at y 1 and y 0.
		GameScene.part ("ground", level, new Vector3 (3, 0, 110), new Vector3 (4, 2, 60));
		GameScene.part ("ground", level, new Vector3 (-3, -1, 110), new Vector3 (4, 2, 60));
		level.Find ("end").position = new Vector3 (0, 0, 100);
		play ();
		PlayerLoop.Run (0.1f);
		CT_End end = controler.ct_end;
		// The finish line is tilted by atan (1 / 5.2), a rise of 1 across 5.2 units of width,
		// about 10.9 degrees, and the door takes the same tilt.
		Assert.Equal (Mathf.Atan (1 / 5.2f) * 57.29578f, end.lineClone.transform.localEulerAngles.z, 3);
		Assert.Equal (end.lineClone.transform.localEulerAngles.z, end.doorClone.transform.localEulerAngles.z, 3);
		// The door sits halfway between the two tops, at y 0.5, and each launcher stands on the
		// top of its own side.
		Assert.Equal (0.5f, end.doorClone.transform.position.y, 3);
		Assert.Equal (1, end.smallLanucher[0].transform.position.y);
		Assert.Equal (0, end.smallLanucher[1].transform.position.y);
		Assert.Equal (new Vector3 (-2.6f, 0, 117.5f), end.lanuchSide[9].transform.position);
		Assert.Equal (end.endTransform, end.smallLanucher[7].transform.parent);
		Assert.False (end.smallLanucher[0].GetComponent<OverParticle> ().spark.isPlaying);
	}

	[Fact]
	public void TeachingTriggersShowTheirHint () {
		// The pipe-separated names place one object of each kind at z 30.
		at ("checkpoint|brake|handle|titl|nitro", 30);
		playStarted ();
		foreach (string hint in new string[] { "brake", "handle", "titl", "nitro" }) {
			enter (find (hint + "_trigger"));
			Assert.Equal (hint, controler.teachUI.hintText.text);
		}
		Assert.True (controler.teachUI.hintText.gameObject.active);
		// reset () hides the hint text again.
		controler.teachUI.reset ();
		Assert.False (controler.teachUI.hintText.gameObject.active);
	}
}
