/*
 * Calls the Func helpers and the checkpoint and coin sorters directly, without loading a scene,
 * and compares what they give with values fixed in each test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FuncTests : GameTest {
	[Fact]
	public void RewardTablesFollowTheMapAndItsBand () {
		GameData.bigMapIndex = 0;
		GameData.smallMapIndex = 15;
		Assert.Equal (50, Func.getCoinCount ());
		Assert.Equal (240, Func.getCompleteLevel ());
		GameData.bigMapIndex = 2;
		GameData.smallMapIndex = 4;
		Assert.Equal (648, Func.getDieCoin ());
		Assert.Equal (1620, Func.getStarCoin ());
		GameData.bigMapIndex = 7;
		GameData.smallMapIndex = 12;
		Assert.Equal (3840, Func.getCompleteLevel ());
	}

	[Fact]
	public void MapIndexGroupsTheSmallMapsOfEachBigMap () {
		Assert.Equal (0, Func.getMapIndex (0, 15));
		Assert.Equal (2, Func.getMapIndex (0, 2));
		Assert.Equal (5, Func.getMapIndex (1, 5));
		Assert.Equal (7, Func.getMapIndex (2, 13));
		Assert.Equal (10, Func.getMapIndex (3, 4));
	}

	[Fact]
	public void SinCosTableKnowsItsAnglesAndLeavesOthersAlone () {
		// Both start at 9 so the call at 33 degrees, an angle the table lacks, can be seen to
		// change nothing: cos keeps the -1 from the 180 call.
		float sin = 9, cos = 9;
		Func.getSinCos (ref sin, ref cos, 335);
		Assert.Equal (-0.42261f, sin);
		Assert.Equal (0.9063f, cos);
		Func.getSinCos (ref sin, ref cos, 180);
		Assert.Equal (-1f, cos);
		Func.getSinCos (ref sin, ref cos, 33);
		Assert.Equal (-1f, cos);
		Assert.Equal (0, Func.getBitMask (0));
		Assert.Equal (7, Func.getBitMask (3));
	}

	[Fact]
	public void CurvesGoThereAndBack () {
		// The curve is expected at 3 at time 1, at 5 at time 2.05 and back at 1 by time 10.
		AnimationCurve curve = Func.getCurve (2, 1, 5);
		Assert.Equal (3f, curve.Evaluate (1));
		Assert.Equal (5f, curve.Evaluate (2.05f));
		Assert.Equal (1f, curve.Evaluate (10));
		// Sampling the direction curve from 0 to 240 is expected to give 240 values, with sample
		// 120 at 120.
		float[] samples = Func.parseCurve (Func.getDirCurve (1, 0, 240));
		Assert.Equal (240, samples.Length);
		Assert.Equal (120f, samples[120], 3);
		Assert.Equal (2.5f, Func.parseStr ("2.5"));
	}

	[Fact]
	public void LimitVelCapsEachAxisAndBackwardSpeed () {
		// Expected results cap y and z at 15 either way and leave x alone; a backward z of -10
		// comes back as -5, while -4 is kept.
		Assert.Equal (new Vector3 (1, -15, 15), Func.limitVel (new Vector3 (1, -20, 30)));
		Assert.Equal (new Vector3 (0, 0, -5), Func.limitVel (new Vector3 (0, 0, -10)));
		Assert.Equal (new Vector3 (0, 3, -4), Func.limitVel (new Vector3 (0, 3, -4)));
	}

	[Fact]
	public void PhysicMaterialCombineModesAndLayers () {
		PhysicMaterial material = new PhysicMaterial ();
		Func.setPhyMaterial (material, new Func.PhyMaterial (0.3f, 0.6f, 1, 5));
		Assert.Equal (PhysicMaterialCombine.Minimum, material.bounceCombine);
		Assert.Equal (PhysicMaterialCombine.Average, material.frictionCombine);
		Assert.Equal (0.6f, material.staticFriction);
		GameObject obj = GameScene.part ("a", null, Vector3.zero, Vector3.one);
		GameScene.part ("b", obj.transform, Vector3.zero, Vector3.one);
		Func.setLayer (obj, "moveObj");
		// The root and its child must both end up on moveObj, layer 10 in LayerMask's table.
		Assert.All (obj.GetComponentsInChildren<Transform> (), t => Assert.Equal (LayerMask.NameToLayer ("moveObj"), t.gameObject.layer));
		// The point straight below (3, 2, 7) is expected at y 0, the top of the ground GameTest
		// places at y -0.5.
		Assert.Equal (new Vector3 (3, 0, 7), Func.getRaycastPoint (new Vector3 (3, 2, 7)));
	}

	[Fact]
	public void CheckPointsAndCoinsAreOrderedByZ () {
		CT_CheckPoint checkPoint = new GameObject ().AddComponent<CT_CheckPoint> ();
		Transform far = new GameObject ().transform, near = new GameObject ().transform;
		far.position = new Vector3 (0, 0, 40);
		near.position = new Vector3 (0, 0, 10);
		checkPoint.checkPointList.Add (far);
		checkPoint.checkPointList.Add (near);
		checkPoint.sortCheckPoint ();
		// After sortCheckPoint the nearer checkpoint has index 0, and a transform not in the list
		// gives -1.
		Assert.Equal (0, checkPoint.compareCheckPoint (near));
		Assert.Equal (1, checkPoint.compareCheckPoint (far));
		Assert.Equal (-1, checkPoint.compareCheckPoint (level));

		CT_Coin coins = new GameObject ().AddComponent<CT_Coin> ();
		GameObject late = GameScene.coin (null, new Vector3 (0, 0, 30)), early = GameScene.coin (null, new Vector3 (0, 0, 5));
		coins.coinList.Add (late.transform);
		coins.coinList.Add (early.transform);
		coins.sortCoin ();
		// sortCoin is expected to number each Coin by z order and leave pickUpCoin with one false
		// per coin.
		Assert.Equal (0, early.GetComponentInChildren<Coin> ().index);
		Assert.Equal (1, late.GetComponentInChildren<Coin> ().index);
		Assert.Equal (new List<bool> { false, false }, GamingStorageData.pickUpCoin);
	}
}
