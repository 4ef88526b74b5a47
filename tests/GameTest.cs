/*
 * Gives every game test a known start; the tests run one at a time because the game and PlayerLoop
 * keep their state in static fields. A test shapes the level built here, then play registers it as
 * the current map's asset and loads a scene from it. Helpers then reach the built objects through
 * the controller and fake contacts and mouse taps with messages and Input settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts clean: the engine stand-in's world, the game's static state, and the console log.
/// A test makes a level, registers it, loads the scene and runs the first frame.
/// </summary>
public abstract class GameTest {
	protected StringWriter log = new StringWriter ();
	protected Controler controler;
	protected Transform level;
	// The game's static state as the program starts.
	static Dictionary<FieldInfo, object> initial;

	protected GameTest () {
		PlayerLoop.Reset ();
		// Taken on the first construction, before any test has run; const and readonly fields are
		// left out, as are types in a namespace and open generic types, whose static fields cannot
		// be read.
		if (initial == null) {
			initial = new Dictionary<FieldInfo, object> ();
			foreach (Type type in typeof(Controler).Assembly.GetTypes ()) {
				if (type.Namespace != null || type.IsGenericTypeDefinition) continue;
				foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!field.IsLiteral && !field.IsInitOnly) initial[field] = field.GetValue (null);
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in initial) {
			object value = field.Value;
			// Bool lists and arrays are copied so a test that changes one in place leaves the
			// snapshot as it was.
			if (value is List<bool>) value = new List<bool> ((List<bool>)value);
			if (value is Array) value = ((Array)value).Clone ();
			field.Key.SetValue (null, value);
		}
		// Debug.Log output lands in log, since it writes to the console.
		Console.SetOut (log);
		level = new GameObject ("level").transform;
		GameScene.part ("ground", level, new Vector3 (0, -0.5f, 100), new Vector3 (12, 1, 240));
		GameScene.start (level, Vector3.zero);
		new GameObject ("end").transform.parent = level;
		level.Find ("end").position = new Vector3 (0, 0, 200);
	}

	protected GameObject at (string name, float z) {
		GameObject obj = GameScene.part (name, level, new Vector3 (0, 0.5f, z), Vector3.one);
		return obj;
	}

	protected void play () {
		// Registering takes level out of PlayerLoop's world, so tests reach the scene built from
		// it through scene.level.
		Resources.Register (BuildScenes.levelPath (GameData.bigMapIndex, GameData.smallMapIndex), level.gameObject);
		controler = GameScene.load ();
		PlayerLoop.Frame ();
	}

	/// <summary>Runs through the countdown until the player starts.</summary>
	protected void playStarted () {
		play ();
		PlayerLoop.Run (3.6f);
		Assert.True (controler.ct_game.isStart);
	}

	protected Motor motor { get { return controler.ct_motor.myMotor; } }
	protected Collider bike { get { return motor.motorRigidbody.GetComponent<Collider> (); } }

	protected GameObject find (string name) {
		return Array.Find (controler.ct_game.scene.level.GetComponentsInChildren<Transform> (), t => t.name == name).gameObject;
	}

	protected T built<T> () where T : Component {
		return controler.ct_game.scene.level.GetComponentInChildren<T> ();
	}

	protected void moveBike (float z) {
		controler.ct_motor.motorBiker.transform.position = new Vector3 (0, 0, z);
	}

	protected void enter (GameObject zone, string message = "OnTriggerEnter") {
		zone.SendMessage (message, bike);
	}

	protected void hit (GameObject target, GameObject by = null, string message = "OnCollisionEnter") {
		target.SendMessage (message, new Collision (by ?? bike.gameObject));
	}

	/// <summary>A press and release over the texture, a frame each.</summary>
	protected void tap (GUITexture texture) {
		// Screen fraction times screen size, plus the inset corner and one pixel, puts the pointer
		// just inside the texture.
		Input.mousePosition = new Vector3 (texture.transform.position.x * Screen.width + texture.pixelInset.x + 1, texture.transform.position.y * Screen.height + texture.pixelInset.y + 1, 0);
		Input.mouseDown = Input.mouseHeld = true;
		PlayerLoop.Frame ();
		// Input.clear after each frame drops mouseDown and mouseUp but not mouseHeld, so the
		// second frame sees a release with the button up.
		Input.mouseUp = true;
		Input.mouseHeld = false;
		PlayerLoop.Frame ();
	}

	protected bool playing (Audio.STATE_AUDIO_NAME sound) {
		return controler.myAudio.sources[(int)sound].isPlaying;
	}
}
