// Stand-in for the Unity engine (not the engine): physics as data. Bodies move by their velocity;
// nothing solves collisions: the host reports contacts with SendMessage.
using System;

namespace UnityEngine {
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component {
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyInterpolation interpolation;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float maxAngularVelocity = 7;
		public float angularDrag = 0.05f;

		static Vector3 change (Vector3 force, ForceMode mode, float mass) {
			float step = mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? 1 : Time.deltaTime;
			return force * step / (mode == ForceMode.Force || mode == ForceMode.Impulse ? mass : 1);
		}

		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) {
			if (!isKinematic) velocity += change (force, mode, mass);
		}

		public void AddForce (float x, float y, float z) {
			AddForce (new Vector3 (x, y, z));
		}

		/// <summary>
		/// Unlike Unity, which scales torque by the body's inertia tensor, this stub divides it by
		/// mass as it does a force, then trims it to maxAngularVelocity.
		/// </summary>
		public void AddTorque (Vector3 torque, ForceMode mode = ForceMode.Force) {
			if (isKinematic) return;
			angularVelocity += change (torque, mode, mass);
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity * (maxAngularVelocity / angularVelocity.magnitude);
		}

		/// <summary>One fixed step: gravity, then the move by velocity.</summary>
		internal void step (float dt) {
			if (isKinematic) return;
			// Unlike Unity, this step applies no drag and never rotates the body, so
			// angularVelocity, angularDrag and the rotation freezes do nothing here, and gravity
			// is fixed at -9.81 on y.
			if (useGravity) velocity += new Vector3 (0, -9.81f, 0) * dt;
			Vector3 move = velocity * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) move.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) move.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) move.z = 0;
			transform.position += move;
		}
	}

	public enum ConfigurableJointMotion { Locked, Limited, Free }

	public struct SoftJointLimit {
		public float limit, spring, damper, bounciness;
	}

	public struct JointSpring {
		public float spring, damper, targetPosition;
	}

	public struct JointLimits {
		public float min, max;
	}

	public class ConfigurableJoint : Component {
		public ConfigurableJointMotion xMotion, yMotion, zMotion, angularXMotion, angularYMotion, angularZMotion;
		public SoftJointLimit lowAngularXLimit, highAngularXLimit;
		public Rigidbody connectedBody;
	}

	public enum PhysicMaterialCombine { Average, Minimum, Multiply, Maximum }

	public class PhysicMaterial : Object {
		public float bounciness, dynamicFriction, dynamicFriction2, staticFriction, staticFriction2;
		public PhysicMaterialCombine bounceCombine, frictionCombine;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box: its centre and size scale with the object.</summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Vector3 min { get { return corner (-0.5f); } }
		public Vector3 max { get { return corner (0.5f); } }

		Vector3 corner (float side) {
			Vector3 s = transform.lossyScale;
			return transform.position + new Vector3 (s.x * (center.x + side * size.x), s.y * (center.y + side * size.y), s.z * (center.z + side * size.z));
		}
	}

	public class MeshCollider : Collider {}

	/// <summary>Built by the host with the other object of a contact.</summary>
	public class Collision {
		public GameObject gameObject;
		public Collision (GameObject other) { gameObject = other; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
	}

	public static class Physics {
		/// <summary>Finds the highest top face of an active BoxCollider, on a layer in the mask,
		/// below a downward ray.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit ();
			bool found = false;
			foreach (GameObject go in PlayerLoop.world.ToArray ()) {
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (BoxCollider box in go.components.FindAll (c => c is BoxCollider)) {
					Vector3 min = box.min, max = box.max;
					float d = origin.y - max.y;
					// Only the sign of direction.y counts, and triggers are skipped, while Unity's
					// Raycast hits triggers by default.
					if (direction.y >= 0 || box.isTrigger || origin.x < min.x || origin.x > max.x || origin.z < min.z || origin.z > max.z) continue;
					if (d < 0 || d > distance || (found && d >= hitInfo.distance)) continue;
					found = true;
					hitInfo = new RaycastHit { point = new Vector3 (origin.x, max.y, origin.z), distance = d };
				}
			}
			return found;
		}
	}
}
