// Stand-in for the Unity engine's player loop (not the engine): the host runs frames with it.
using System.Collections.Generic;

namespace UnityEngine {
	public static class PlayerLoop {
		internal class Pending {
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		internal static List<GameObject> world = new List<GameObject> ();
		internal static List<Pending> invokes = new List<Pending> ();

		internal static void leave (GameObject go) {
			foreach (Transform t in go.allChildren ()) world.Remove (t.gameObject);
		}

		static List<T> live<T> () where T : Component {
			List<T> list = new List<T> ();
			foreach (GameObject go in world.ToArray ()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is T && (!(c is Behaviour) || ((Behaviour)c).enabled)) list.Add ((T)c);
				}
			}
			return list;
		}

		static void each (string method) {
			foreach (MonoBehaviour b in live<MonoBehaviour> ()) {
				if (b.enabled && b.gameObject.activeInHierarchy) b.call (method, null);
			}
		}

		/// <summary>One frame: Start once, FixedUpdate and the bodies' step, Update, animations, then
		/// the Invokes that are due.</summary>
		public static void Frame (float deltaTime = 0.02f) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in live<MonoBehaviour> ()) {
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.call ("Start", null);
				}
			}
			// FixedUpdate runs exactly once per frame with the frame's deltaTime, whereas Unity
			// runs it zero or more times per frame on its own fixed timestep.
			each ("FixedUpdate");
			foreach (Rigidbody body in live<Rigidbody> ()) body.step (deltaTime);
			each ("Update");
			foreach (Animation a in live<Animation> ()) a.advance (deltaTime);
			foreach (Pending p in invokes.ToArray ()) {
				if (p.time > Time.time || !p.target.enabled || !p.target.gameObject.activeInHierarchy) continue;
				invokes.Remove (p);
				p.target.call (p.method, null);
			}
			Input.clear ();
		}

		public static void Run (float seconds, float deltaTime = 0.02f) {
			for (float t = 0; t < seconds - deltaTime / 2; t += deltaTime) Frame (deltaTime);
		}

		/// <summary>Clears the world, time, input, PlayerPrefs and the screen.</summary>
		public static void Reset () {
			world.Clear ();
			invokes.Clear ();
			Time.time = Time.deltaTime = 0;
			Input.clear ();
			Input.mouseHeld = false;
			PlayerPrefs.values.Clear ();
			Resources.assets.Clear ();
			Random.generator = new System.Random (1);
			Debug.isDebugBuild = false;
			Screen.width = 800;
			Screen.height = 480;
			Application.loadedLevel = 0;
		}
	}
}
