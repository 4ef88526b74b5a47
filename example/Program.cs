// The host's part: it loads the scene stand-in, registers a small level, runs frames, moves the bike
// along z, reports the bike's contacts with SendMessage as the physics engine would, and prints what
// the game does as it changes.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program {
	/// <summary>Prints each line once: the bar asks the Android side the same two questions each frame.</summary>
	class Once : System.IO.TextWriter {
		/// <summary>
		/// Captured when the writer is created, which happens before Console.SetOut replaces
		/// Console.Out, so this still points at the real console.
		/// </summary>
		System.IO.TextWriter output = Console.Out;
		HashSet<string> seen = new HashSet<string> ();
		public override System.Text.Encoding Encoding { get { return output.Encoding; } }
		public override void WriteLine (string line) {
			// TextWriter's formatted WriteLine overloads format the text and then call this
			// method, so every line passes here. A line already printed is dropped, and lines
			// carrying a changing time stamp always get through.
			if (seen.Add (line)) output.WriteLine (line);
		}
	}

	static void Main () {
		// Set before the scene loads, so anything written while loading is filtered too.
		Console.SetOut (new Once ());
		Controler controler = GameScene.load ();
		// The level is laid out along z: start at 0, coins at 15 and 30, a brake checkpoint at 50,
		// a coin at 70, a crash plate at 85, a pipe at 100 and the end at 120. The ground is
		// centred at z 100 and is 240 long, so it spans z -20 to 220.
		Transform level = new GameObject ("level").transform;
		GameScene.part ("ground", level, new Vector3 (0, -0.5f, 100), new Vector3 (12, 1, 240));
		GameScene.start (level, new Vector3 (0, 0, 0));
		GameScene.coin (level, new Vector3 (0, 0.5f, 30));
		GameScene.coin (level, new Vector3 (0, 0.5f, 15));
		// BuildScenes splits the name on '|', so the first token "checkpoint" makes this a
		// checkpoint, and because the name contains "brake" it also gets a brake teaching trigger.
		new GameObject ("checkpoint|brake").transform.parent = level;
		level.Find ("checkpoint|brake").position = new Vector3 (0, 0, 50);
		GameScene.coin (level, new Vector3 (0, 0.5f, 70));
		GameScene.part ("crashplate", level, new Vector3 (0, 0.5f, 85), new Vector3 (4, 1, 1));
		GameScene.part ("pipe", level, new Vector3 (0, 0, 100), new Vector3 (4, 4, 6));
		new GameObject ("end").transform.parent = level;
		level.Find ("end").position = new Vector3 (0, 0, 120);
		// Stored under "Scene/Level/level0_0", the path BuildScenes loads when both map indexes
		// are 0.
		Resources.Register (BuildScenes.levelPath (0, 0), level.gameObject);

		Motor motor = controler.ct_motor.myMotor;
		Transform bike = controler.ct_motor.motorBiker.transform;
		// Each entry pairs a label with a getter that is run again after every frame.
		List<KeyValuePair<string, Func<object>>> watch = new List<KeyValuePair<string, Func<object>>> {
			show ("countdown", () => controler.ct_getReady.count),
			show ("start light turned", () => controler.ct_getReady.startLight != null && controler.ct_getReady.startLight.upObj.active),
			show ("player started", () => controler.ct_game.isStart),
			show ("HUD coins", () => controler.gamingDisplayUI.coinText.text),
			show ("HUD checkpoints", () => controler.gamingDisplayUI.checkPointText.text),
			show ("teaching hint", () => controler.teachUI.hintText.gameObject.active ? controler.teachUI.hintText.text : "-"),
			show ("crash plate standing", () => Array.Exists (GameObject.FindObjectsOfType<CrashPlate> (), p => p.gameObject.active)),
			show ("inside the pipe (its cut model shown)", () => Array.Exists (GameObject.FindObjectsOfType<Concretepipe> (), p => p.isIn)),
			show ("finished", () => GameData.isOver),
			show ("fireworks playing", () => Array.FindAll (GameObject.FindObjectsOfType<OverParticle> (), o => o.myParticleSystem.isPlaying).Length),
			show ("cheer", () => controler.myAudio.sources[(int)Audio.STATE_AUDIO_NAME.UI_CHEER_UP].isPlaying),
			show ("results", () => controler.ct_result.isResult ? "time " + controler.resultDisplayUI.timeText.text + ", coins " + controler.resultDisplayUI.coinText.text : "-"),
			show ("bike held", () => motor.motorRigidbody.isKinematic),
			show ("saved coins", () => PlayerPrefs.GetInt ("coinCount", 0)),
			show ("bar coins, stars", () => controler.commonClickUI.coinText.text + ", " + controler.commonClickUI.starText.text),
		};
		// Holds the last printed text per label, so a label is printed on the first frame and then
		// only when its text changes.
		Dictionary<string, string> last = new Dictionary<string, string> ();
		// Holds the boxes the bike was inside after the previous frame; report uses it to tell
		// Enter, Stay and Exit apart.
		HashSet<Collider> touching = new HashSet<Collider> ();
		// 1000 frames of 0.02 s each give 20 s of game time.
		for (int frame = 0; frame < 1000; frame++) {
			// The bike moves only after the start and before a finish or failure, so it stands
			// still through the countdown and after the run ends.
			if (controler.ct_game.isStart && !GameData.isOver && !GameData.isFail) {
				// 12 × 0.02 = 0.24 units a frame, or 12 units a second. The end at z 120 is
				// reached after about 500 moving frames, roughly 10 s after the start.
				bike.position += new Vector3 (0, 0, 12 * 0.02f);
			}
			// The bike is moved before the frame runs, so the frame's scripts see the new
			// position; contacts are then reported for that same position.
			PlayerLoop.Frame (0.02f);
			report (motor.motorRigidbody.GetComponent<Collider> (), touching);
			foreach (KeyValuePair<string, Func<object>> item in watch) {
				string value = item.Value ().ToString ();
				if (!last.ContainsKey (item.Key) || last[item.Key] != value) {
					Console.WriteLine ("t={0:0.00} bike z={1:0.0}  {2}: {3}", Time.time, motor.motorRigidbody.transform.position.z, item.Key, value);
				}
				last[item.Key] = value;
			}
			// Runs on frames 99, 199 and so on, every 2 s of game time; the changing t keeps these
			// lines past the filter.
			if (frame % 100 == 99) Console.WriteLine ("t={0:0.00} HUD time: {1}", Time.time, controler.gamingDisplayUI.timeText.text);
		}
	}

	/// <summary>
	/// Lets the watch list read as label-getter pairs.
	/// </summary>
	static KeyValuePair<string, Func<object>> show (string label, Func<object> value) {
		return new KeyValuePair<string, Func<object>> (label, value);
	}

	/// <summary>Sends enter, stay and exit messages for each box the bike's body point is inside.</summary>
	static void report (Collider bike, HashSet<Collider> touching) {
		// Every box is tested against this single point, not against the collider's volume.
		Vector3 p = bike.transform.position;
		foreach (BoxCollider box in GameObject.FindObjectsOfType<BoxCollider> ()) {
			// Boxes on the bike's own layer or the "biker" layer are skipped, so the bike and
			// rider never report contacts with themselves.
			if (box.gameObject.layer == bike.gameObject.layer || box.gameObject.layer == LayerMask.NameToLayer ("biker")) continue;
			Vector3 min = box.min, max = box.max;
			// The box top is raised by 0.5, so a point up to half a unit above a box still counts
			// as touching it. For example, the ground's top is y 0, so the bike counts as on it
			// anywhere from y -1 to 0.5.
			bool inside = p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y + 0.5f && p.z >= min.z && p.z <= max.z;
			// Inside and already known gives Stay, inside and new gives Enter, outside but known
			// gives Exit, and outside and unknown sends nothing.
			string phase = inside ? (touching.Contains (box) ? "Stay" : "Enter") : (touching.Contains (box) ? "Exit" : null);
			if (phase == null) continue;
			if (inside) touching.Add (box); else touching.Remove (box);
			// Stay is sent but not printed, since it would repeat every frame.
			if (phase != "Stay") Console.WriteLine ("t={0:0.00} bike z={1:0.0}  contact {2}: {3}", Time.time, p.z, phase, box.name);
			// Trigger boxes get the bike's Collider and solid boxes get a Collision built from the
			// bike's object. This matches the arguments the OnTrigger and OnCollision messages
			// take.
			if (box.isTrigger) box.gameObject.SendMessage ("OnTrigger" + phase, bike);
			else box.gameObject.SendMessage ("OnCollision" + phase, new Collision (bike.gameObject));
		}
	}
}
