/*
 * Checks the obstacles the scene builds from named parts: each test places parts with at, starts a
 * run, then drives them by moving the bike, sending contact messages and running frames, and
 * checks the bodies, effects, sounds and GameData counters they change. Results of all are indexed
 * in the order the parts were added.
 */
using UnityEngine;
using Xunit;

public class ObstacleTests : GameTest {
	T[] all<T> () where T : Component {
		return controler.ct_game.scene.level.GetComponentsInChildren<T> ();
	}

	[Fact]
	public void BombFiresOnceBlowingATyreOrFlingingABlock () {
		at ("bomb", 20);
		at ("bomb", 30);
		at ("bomb", 40);
		GameObject block = at ("cf-xza", 41);
		playStarted ();
		Bomb[] bombs = all<Bomb> ();
		// The first bomb is hit by the rider's root rather than the bike: the run fails but the
		// front wheel stays.
		hit (bombs[0].gameObject, controler.ct_biker.myBiker.root.gameObject);
		Assert.True (GameData.isFail);
		Assert.True (motor.frontWheel.gameObject.active);
		Assert.True (controler.dieClickUI.continuePic.gameObject.active);
		// Hit by the bike, the second bomb blows the front wheel, plays its explosion, hides
		// itself and plays its sound.
		hit (bombs[1].gameObject);
		Assert.False (motor.frontWheel.gameObject.active);
		Assert.True (bombs[1].particle.isPlaying);
		Assert.False (bombs[1].renderer.enabled);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_BOMB));
		PlayerLoop.Run (1.1f);
		Assert.False (bombs[1].particle.isPlaying);
		// block is looked up again, as at returned the part in the registered level, not the one
		// the scene built.
		block = find ("cf-xza");
		hit (bombs[2].gameObject, block);
		// A block hitting the third bomb is flung up and forward; a second hit leaves the zeroed
		// block still, so the bomb fires once.
		Assert.InRange (block.rigidbody.velocity.y, 6, 8);
		Assert.InRange (block.rigidbody.velocity.z, 2, 5);
		block.rigidbody.velocity = Vector3.zero;
		hit (bombs[2].gameObject, block);
		Assert.Equal (Vector3.zero, block.rigidbody.velocity);
	}

	[Fact]
	public void CrashPlateBreaksAfterAThirdOfASecondShowingBothEffects () {
		at ("crashplate", 20);
		playStarted ();
		CrashPlate plate = built<CrashPlate> ();
		hit (plate.gameObject);
		// 14 frames, 0.28 s, leave the plate standing; 2 more, 0.32 s in all, break it, so the
		// break falls near a third of a second.
		PlayerLoop.Run (0.28f);
		Assert.True (plate.gameObject.active);
		PlayerLoop.Run (0.04f);
		Assert.False (plate.gameObject.active);
		Assert.True (plate.particle.isPlaying);
		Assert.True (plate.particleYancheng.isPlaying);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_CRASH_PLATE));
	}

	[Fact]
	public void BouncingPushesAWheelOnThePadAlongItsAngleOncePerFifthOfASecond () {
		GameObject pad = at ("bounce|10|30", 20);
		AnimationClip clip = new AnimationClip ();
		clip.length = 0.1f;
		pad.AddComponent<Animation> ().AddClip (clip, Bouncing.BOUNCE);
		playStarted ();
		pad = find ("bounce|10|30");
		// With the bike at z 30, 10 past the pad at 20, a hit gives no push.
		moveBike (30);
		hit (pad);
		PlayerLoop.Frame ();
		Assert.Equal (Vector3.zero, motor.motorRigidbody.velocity);
		moveBike (21);
		// Two hits at once push only once: the velocity gains step times cos 30° on y and step
		// times 0.5, which is sin 30°, on z, and the front fork 0.7 on z.
		hit (pad);
		hit (pad);
		PlayerLoop.Run (0.06f);
		float step = 14 / 80f;
		Assert.Equal (Mathf.Cos (30 * Mathf.Deg2Rad) * step, motor.motorRigidbody.velocity.y, 4);
		Assert.Equal (0.5f * step, motor.motorRigidbody.velocity.z, 4);
		Assert.Equal (0.7f, motor.frontForkRigidbody.velocity.z, 4);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_BOUNCE));
		PlayerLoop.Run (0.2f);
		// After 0.2 s a new hit pushes again, adding another 0.5 times step, so z reaches step.
		hit (pad);
		PlayerLoop.Run (0.06f);
		Assert.Equal (step, motor.motorRigidbody.velocity.z, 4);
	}

	[Fact]
	public void FanSpinsNearAndPushesLessWithDistance () {
		at ("fan", 30);
		playStarted ();
		Fan fan = built<Fan> ();
		Assert.Equal (48, fan.force);
		PlayerLoop.Frame ();
		// With the bike still at the start the fan is idle; at z 15 it spins, is counted and
		// sounds.
		Assert.Equal (0, GameData.fanCount);
		moveBike (15);
		PlayerLoop.Frame ();
		Assert.NotEqual (0, fan.transform.eulerAngles.z);
		Assert.Equal (1, GameData.fanCount);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_FAN));
		GameObject zone = built<FanTrigger> ().gameObject;
		Assert.Equal (24, zone.transform.position.z, 3);
		enter (zone, "OnTriggerStay");
		// At z 15 the push is 48 − 15 = 33, the fan's force less the bike's distance to it at z
		// 30, over 80 and times the 0.02 s frame; at z 25 it is 48 − 5 = 43.
		Assert.Equal (-33 / 80f * 0.02f, motor.motorRigidbody.velocity.z, 5);
		motor.motorRigidbody.velocity = Vector3.zero;
		moveBike (25);
		enter (zone, "OnTriggerStay");
		Assert.Equal (-43 / 80f * 0.02f, motor.motorRigidbody.velocity.z, 5);
		moveBike (60);
		PlayerLoop.Frame ();
		Assert.Equal (0, GameData.fanCount);
		Assert.False (playing (Audio.STATE_AUDIO_NAME.UI_FAN));
	}

	[Fact]
	public void LiftStartsFromTheFrontWheelAndReleasesItsSoundOnce () {
		at ("lift2|25", 30);
		at ("lift3|-2.5", 50);
		at ("lift3|-2.5", 90);
		playStarted ();
		Lift[] lifts = all<Lift> ();
		moveBike (28);
		// At z 28, 2 short of the lift, a hit does not start it; at 30 it does.
		hit (lifts[0].gameObject);
		Assert.False (lifts[0].isStart);
		moveBike (30);
		hit (lifts[0].gameObject);
		Assert.True (lifts[0].isStart);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_LIFT));
		PlayerLoop.Run (5);
		// After 5 s the first lift is near z 42.5, and the lift count and its sound are released.
		Assert.Equal (30 + 12.5f, lifts[0].transform.position.z, 1);
		Assert.Equal (0, GameData.liftCount);
		Assert.False (playing (Audio.STATE_AUDIO_NAME.UI_LIFT));
		moveBike (50);
		hit (lifts[1].gameObject);
		Assert.Equal (1, GameData.liftCount);
		Assert.Equal (0.5f, lifts[1].transform.position.y, 3);
		while (lifts[1].liftAnimation.isPlaying) {
			PlayerLoop.Frame ();
			Assert.InRange (lifts[1].transform.position.y, -2.01f, 0.51f);
		}
		moveBike (70);
		PlayerLoop.Frame ();
		Assert.Equal (0, GameData.liftCount);
		Assert.False (playing (Audio.STATE_AUDIO_NAME.UI_LIFT));
		moveBike (90);
		hit (lifts[2].gameObject);
		PlayerLoop.Frame ();
		// Breaking up the bike freezes the third lift: its height holds for the next second and
		// the count drops to 0.
		controler.ct_motor.motorBiker.breakUp ();
		PlayerLoop.Frame ();
		float stopped = lifts[2].transform.position.y;
		PlayerLoop.Run (1);
		Assert.Equal (stopped, lifts[2].transform.position.y);
		Assert.Equal (0, GameData.liftCount);
	}

	[Fact]
	public void MoveObjIsReleasedByContactTriggerStayOrAMovingBlock () {
		at ("cf-xza|7", 20);
		at ("stayobj", 30);
		at ("movetrigger|30|-1|-1|-5|-1", 40);
		at ("firebucket", 60);
		playStarted ();
		MoveObj[] blocks = all<MoveObj> ();
		Assert.Equal (7, blocks[0].rigidbody.mass);
		// blocks[1] has not been released yet, so its contact leaves the fire bucket kinematic;
		// blocks[0], released by the bike, does release it at the end.
		hit (blocks[3].gameObject, blocks[1].gameObject);
		Assert.True (blocks[3].rigidbody.isKinematic);
		hit (blocks[0].gameObject);
		Assert.True (blocks[0].rigidbody.useGravity && !blocks[0].rigidbody.isKinematic);
		hit (blocks[1].gameObject);
		// The stay block ignores a first contact and an immediate stay; a stay after another 0.52
		// s releases it.
		hit (blocks[1].gameObject, null, "OnCollisionStay");
		Assert.True (blocks[1].rigidbody.isKinematic);
		PlayerLoop.Run (0.52f);
		hit (blocks[1].gameObject, null, "OnCollisionStay");
		Assert.False (blocks[1].rigidbody.isKinematic);
		Assert.Equal (30, blocks[2].rigidbody.mass);
		Assert.Equal (35, blocks[2].moveObjTrigger.transform.position.z);
		Assert.Equal (200, blocks[2].moveObjTrigger.transform.localScale.y);
		enter (blocks[2].moveObjTrigger.gameObject);
		Assert.False (blocks[2].rigidbody.isKinematic);
		Assert.Equal (65, blocks[3].rigidbody.mass);
		Assert.NotNull (blocks[3].GetComponentInChildren<ParticleSystem> ());
		hit (blocks[3].gameObject, blocks[0].gameObject);
		Assert.False (blocks[3].rigidbody.isKinematic);
	}

	[Fact]
	public void JointPlatesSwingWhenHitOrRockNearTheRider () {
		at ("swingplate|-1|2", 20);
		at ("rockplate|10|5|40", 60);
		at ("rockplate|10|5", 62);
		playStarted ();
		JointMoveObj[] plates = all<JointMoveObj> ();
		Assert.Equal (10, plates[0].mass);
		Assert.Equal (2, plates[0].anchorMass);
		hit (plates[0].gameObject);
		Assert.True (plates[0].isContact);
		Assert.False (plates[0].rigidbody.isKinematic);
		hit (plates[1].gameObject);
		Assert.True (plates[1].rigidbody.isKinematic);
		PlayerLoop.Frame ();
		Assert.Equal (0, plates[1].transform.eulerAngles.x);
		// With the bike at z 30, 600 frames of 0.02 s let the near rocking plate swing; angles of
		// 180 or more count as 0, so only those below feed the peak, expected at 40 to 41°.
		moveBike (30);
		float highest = 0;
		for (int i = 0; i < 600; i++) {
			PlayerLoop.Frame ();
			highest = Mathf.Max (highest, plates[1].transform.eulerAngles.x < 180 ? plates[1].transform.eulerAngles.x : 0);
		}
		Assert.InRange (highest, 40, 41);
		Assert.True (plates[1].transform.eulerAngles.x < 40 || plates[1].transform.eulerAngles.x > 300);
		Assert.Equal (0, plates[2].transform.eulerAngles.x);
	}

	[Fact]
	public void TriggerBucketDropsItsHeavyBodyOnceThePlateIsHit () {
		GameObject bucket = at ("triggerbucket", 20);
		GameScene.part ("cf-ttd", bucket.transform, new Vector3 (0, 1, 20), Vector3.one);
		GameScene.part ("cf-sna", bucket.transform, new Vector3 (0, 5, 22), Vector3.one);
		playStarted ();
		TriggerBucket_heavyObj heavy = built<TriggerBucket_heavyObj> ();
		// The heavy body weighs 300000 and is kinematic until the joint plate is hit; within 0.1 s
		// after that it is free and below y 5.
		Assert.Equal (100 * 3000, heavy.rigidbody.mass);
		PlayerLoop.Frame ();
		Assert.True (heavy.rigidbody.isKinematic);
		hit (heavy.jointRotatePlate.gameObject);
		PlayerLoop.Run (0.1f);
		Assert.False (heavy.rigidbody.isKinematic);
		Assert.True (heavy.transform.position.y < 5);
	}

	[Fact]
	public void RotateBucketRollsWithinItsRadiusWithItsSound () {
		at ("rollbucket|2|1", 50);
		at ("cf-gtab|2|1", 52);
		playStarted ();
		RotateBucket[] buckets = all<RotateBucket> ();
		// The rolling bucket waits kinematic; moving the bike to z 40 frees it and sets it
		// spinning with its sound.
		Assert.True (buckets[0].rigid.isKinematic);
		moveBike (40);
		PlayerLoop.Frame ();
		Assert.False (buckets[0].rigid.isKinematic);
		Assert.NotEqual (Vector3.zero, buckets[0].rigid.angularVelocity);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_ROLL_TIE));
		Assert.True (buckets[1].rigid.isKinematic);
		// The second bucket turns only after a hit and about 0.36 s, and rollCount then counts
		// both.
		hit (buckets[1].gameObject);
		PlayerLoop.Run (0.36f);
		Assert.True (buckets[1].isRotate);
		Assert.Equal (2, GameData.rollCount);
		Assert.True (playing (Audio.STATE_AUDIO_NAME.UI_ROLL_MU));
		moveBike (100);
		PlayerLoop.Frame ();
		Assert.Equal (0, GameData.rollCount);
		Assert.True (buckets[0].rigid.isKinematic);
		Assert.False (playing (Audio.STATE_AUDIO_NAME.UI_ROLL_MU));
	}

	[Fact]
	public void BridgeWakesNearTheBikeJointedAndSleepsAfter () {
		GameObject bridge = at ("bridge|4", 60);
		foreach (string plank in new string[] { "1", "2", "-1", "-2" }) {
			float side = plank.StartsWith ("-") ? -1 : 1;
			GameScene.part (plank, bridge.transform, new Vector3 (0, 0.5f, 60 + side * float.Parse (plank.TrimStart ('-'))), Vector3.one);
		}
		playStarted ();
		Transform built = find ("bridge|4").transform;
		Rigidbody left = built.Find ("1").rigidbody, right = built.Find ("-1").rigidbody, outer = built.Find ("2").rigidbody;
		Assert.Equal (20, right.mass);
		Assert.Equal (0.1f, built.Find ("-2").rigidbody.mass, 3);
		Assert.Equal (60, built.Find ("middle").position.z);
		Assert.True (left.isKinematic);
		// At z 33 plank 1 wakes while plank 2 stays kinematic; by z 89 plank 1 is kinematic again.
		moveBike (33);
		PlayerLoop.Frame ();
		Assert.False (left.isKinematic);
		Assert.True (outer.isKinematic);
		Assert.Equal (right, built.Find ("-2").GetComponent<ConfigurableJoint> ().connectedBody);
		Assert.Equal (ConfigurableJointMotion.Free, built.Find ("-2").GetComponent<ConfigurableJoint> ().angularXMotion);
		Assert.Equal (built.Find ("middle").rigidbody, left.GetComponent<ConfigurableJoint> ().connectedBody);
		moveBike (89);
		PlayerLoop.Frame ();
		Assert.True (left.isKinematic);
	}

	[Fact]
	public void PipeSwapsItsModelWhileTheBikeIsInside () {
		at ("pipe", 30);
		playStarted ();
		Concretepipe pipe = built<Concretepipe> ();
		GameObject zone = built<ConcretepipeTrigger> ().gameObject;
		// The pipe's zone is expected with a z scale of 0.65; entering it swaps the pipe's
		// renderer for hideObj, and leaving swaps back.
		Assert.Equal (0.65f, zone.transform.localScale.z, 3);
		enter (zone);
		Assert.False (pipe.renderer.enabled);
		Assert.True (pipe.hideObj.active);
		enter (zone, "OnTriggerExit");
		Assert.True (pipe.renderer.enabled);
		Assert.False (pipe.hideObj.active);
	}

	[Fact]
	public void WindSnowTurnsOnAndOffByDirectionInStepWithItsPartner () {
		new GameObject ("snow").transform.parent = level;
		GameScene.part ("wind", at ("windsnow|3", 30).transform, new Vector3 (0, 0, 30), Vector3.one).AddComponent<ParticleSystem> ();
		at ("windsnow|3", 60);
		playStarted ();
		WindSnowTrigger[] zones = all<WindSnowTrigger> ();
		SnowParticle snow = controler.ct_game.scene.snow.GetComponent<SnowParticle> ();
		Assert.True (snow.isStart);
		moveBike (31);
		enter (zones[0].gameObject, "OnTriggerExit");
		Assert.True (zones[0].particle.GetComponent<ParticleSystem> ().isPlaying);
		Assert.False (snow.isStart);
		PlayerLoop.Frame ();
		// The wind adds 3 × 100 / 80 × 0.02 = 0.075 to z in one frame.
		Assert.Equal (3 * 100 / 80f * 0.02f, motor.motorRigidbody.velocity.z, 4);
		Assert.Equal (controler.ct_biker.myBiker.root.position + new Vector3 (0, 5, -6), zones[1].particle.transform.position);
		moveBike (61);
		// Leaving the second zone at z 61 ends the wind and brings the snow back, after which a
		// frame adds no push; leaving it again with a z velocity of -1 stops the snow.
		enter (zones[1].gameObject, "OnTriggerExit");
		Assert.False (zones[0].particle.active);
		Assert.True (snow.isStart);
		motor.motorRigidbody.velocity = Vector3.zero;
		PlayerLoop.Frame ();
		Assert.Equal (0, motor.motorRigidbody.velocity.z);
		motor.motorRigidbody.velocity = new Vector3 (0, 0, -1);
		enter (zones[1].gameObject, "OnTriggerExit");
		Assert.False (snow.isStart);
	}
}
