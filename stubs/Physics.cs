// Stand-in for Unity's physics: box colliders of their object's lossyScale, the character
// controller, rigidbodies and the messages of the physics step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Sides = 1, CollidedSides = 1, Above = 2, CollidedAbove = 2, Below = 4, CollidedBelow = 4 }

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Collider : Component
	{
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent(typeof(Rigidbody)) is Rigidbody body) return body;
				return null;
			}
		}
	}

	public class CharacterController : Collider
	{
		public CollisionFlags collisionFlags { get; private set; }
		public bool isGrounded => (collisionFlags & CollisionFlags.Below) != 0;

		/// <summary>
		/// Moves, then pushes out of each overlapping solid along the axis of least overlap; that
		/// direction gives the flags, and each solid hit is sent to this object.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			CollisionFlags flags = CollisionFlags.None;
			foreach (Collider solid in Physics.Colliders().Where(c => !c.isTrigger && c != this))
			{
				Vector3 overlap = Physics.Overlap(this, solid);
				if (!Physics.Touch(overlap)) continue;
				Vector3 away = transform.position - solid.transform.position, normal;
				if (overlap.y <= overlap.x && overlap.y <= overlap.z) normal = new Vector3(0, away.y < 0 ? -1 : 1, 0);
				else if (overlap.x <= overlap.z) normal = new Vector3(away.x < 0 ? -1 : 1, 0, 0);
				else normal = new Vector3(0, 0, away.z < 0 ? -1 : 1);
				transform.position = transform.position + normal * Math.Min(overlap.x, Math.Min(overlap.y, overlap.z));
				flags |= normal.y > 0 ? CollisionFlags.Below : normal.y < 0 ? CollisionFlags.Above : CollisionFlags.Sides;
				ControllerColliderHit hit = new ControllerColliderHit { collider = solid, normal = normal, moveDirection = motion.normalized };
				SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
			}
			return collisionFlags = flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public RigidbodyInterpolation interpolation;
		public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 normal, moveDirection;
	}

	static class Physics
	{
		// Pairs that touched in the last step, each in both orders.
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> Colliders() => Host.Active<Collider>();

		// How far two boxes overlap on each axis; they touch when all three are positive.
		internal static Vector3 Overlap(Collider a, Collider b)
		{
			Vector3 distance = a.transform.position - b.transform.position, sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			return new Vector3((Math.Abs(sa.x) + Math.Abs(sb.x)) / 2 - Math.Abs(distance.x),
				(Math.Abs(sa.y) + Math.Abs(sb.y)) / 2 - Math.Abs(distance.y),
				(Math.Abs(sa.z) + Math.Abs(sb.z)) / 2 - Math.Abs(distance.z));
		}

		internal static bool Touch(Vector3 overlap) => Math.Min(overlap.x, Math.Min(overlap.y, overlap.z)) > 1e-4f;

		static Vector3 Velocity(Collider c) => c.attachedRigidbody ? c.attachedRigidbody.velocity : Vector3.zero;

		static void Send(Collider to, string message, object value) => to.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);

		/// <summary>
		/// Moves the rigidbodies, then sends trigger and collision messages for each pair of
		/// touching colliders of which one has a rigidbody or is a character controller.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Host.Active<Rigidbody>())
				if (!body.isKinematic) body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!(a is CharacterController || b is CharacterController || a.attachedRigidbody || b.attachedRigidbody) || !Touch(Overlap(a, b))) continue;
					now.Add((a, b));
					now.Add((b, a));
					bool entering = !touching.Contains((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						if (entering) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
						Send(a, "OnTriggerStay", b);
						Send(b, "OnTriggerStay", a);
					}
					else if (entering)
					{
						Send(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = Velocity(b) - Velocity(a) });
						Send(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = Velocity(a) - Velocity(b) });
					}
				}
			foreach ((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair)))
				if (a && (a.isTrigger || b.isTrigger)) Send(a, "OnTriggerExit", b);
			touching = now;
		}
	}
}
