// Stand-in for the Unity engine (not the engine, no renderer or mixer): animation, particles,
// rendering and sound as data.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationCurve {
		List<Vector2> keys = new List<Vector2> ();

		/// <summary>
		/// This returns the last index, not the new key's, and keeps keys at equal times; Unity
		/// returns the new key's index, or -1 for a time already keyed.
		/// </summary>
		public int AddKey (float time, float value) {
			keys.Add (new Vector2 (time, value));
			keys.Sort ((a, b) => a.x.CompareTo (b.x));
			return keys.Count - 1;
		}

		public float length { get { return keys.Count == 0 ? 0 : keys[keys.Count - 1].x; } }

		/// <summary>Linear between keys, clamped at both ends.</summary>
		public float Evaluate (float time) {
			if (keys.Count == 0) return 0;
			if (time <= keys[0].x) return keys[0].y;
			for (int i = 1; i < keys.Count; i++) {
				if (time <= keys[i].x) {
					Vector2 a = keys[i - 1], b = keys[i];
					return b.x == a.x ? b.y : a.y + (b.y - a.y) * (time - a.x) / (b.x - a.x);
				}
			}
			return keys[keys.Count - 1].y;
		}
	}

	public class AnimationClip : Object {
		public float length;
		internal Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve> ();

		/// <summary>Curves on Transform localPosition.x/y/z and localScale.x/y/z move the object.</summary>
		public void SetCurve (string relativePath, Type type, string propertyName, AnimationCurve curve) {
			// relativePath and type are ignored, unlike Unity, which binds a curve to that path
			// and component type.
			curves[propertyName] = curve;
			length = Math.Max (length, curve.length);
		}
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip> ();
		AnimationClip playing;
		float playTime;
		public WrapMode wrapMode;

		public void AddClip (AnimationClip clip, string newName) {
			clips[newName] = clip;
		}

		public bool Play (string animation) {
			if (!clips.ContainsKey (animation)) return false;
			playing = clips[animation];
			playTime = 0;
			apply ();
			return true;
		}

		public bool IsPlaying (string name) {
			return playing != null && clips.ContainsKey (name) && clips[name] == playing;
		}

		public bool isPlaying { get { return playing != null; } }

		public void Stop () {
			playing = null;
		}

		internal void advance (float dt) {
			if (playing == null) return;
			playTime += dt;
			if (wrapMode == WrapMode.Loop && playing.length > 0) playTime %= playing.length;
			apply ();
			if (wrapMode != WrapMode.Loop && playTime >= playing.length) playing = null;
		}

		void apply () {
			Vector3 p = transform.localPosition, s = transform.localScale;
			foreach (KeyValuePair<string, AnimationCurve> c in playing.curves) {
				float v = c.Value.Evaluate (playTime);
				switch (c.Key) {
				case "localPosition.x": p.x = v; break;
				case "localPosition.y": p.y = v; break;
				case "localPosition.z": p.z = v; break;
				case "localScale.x": s.x = v; break;
				case "localScale.y": s.y = v; break;
				case "localScale.z": s.z = v; break;
				}
			}
			transform.localPosition = p;
			transform.localScale = s;
		}

		internal override Component copy () {
			Animation a = (Animation)base.copy ();
			a.clips = new Dictionary<string, AnimationClip> (clips);
			return a;
		}
	}

	/// <summary>Plays when its object becomes active (playOnAwake) and stops when it goes inactive.</summary>
	public class ParticleSystem : Component {
		public bool loop = true;
		public bool playOnAwake = true;
		public float startSpeed = 5;
		public float startLifetime = 5;
		bool playing;
		bool wasActive;

		public bool isPlaying { get { return playing && gameObject.activeInHierarchy; } }

		public void Play () {
			playing = true;
		}

		public void Stop () {
			playing = false;
		}

		internal override void activityChanged () {
			bool now = gameObject.activeInHierarchy;
			if (now && !wasActive && playOnAwake) playing = true;
			if (!now) playing = false;
			wasActive = now;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Material : Object {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Texture : Object {}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		/// <summary>True when the screen point is inside the texture: its position is a fraction of
		/// the screen, the inset in pixels from there.</summary>
		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			Rect r = new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return gameObject.activeInHierarchy && r.Contains (screenPosition);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class Camera : Behaviour {}

	public class AudioSource : Behaviour {
		public bool loop;
		bool playing;
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false when a non-looping
		/// clip ends.
		/// </summary>
		public void Play () { playing = true; }
		public void Stop () { playing = false; }
	}
}
