// Stand-in for Unity's physics: box colliders of their object's lossyScale, the character
// controller, rigidbodies and the messages of the physics step.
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

		public CollisionFlags Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			return collisionFlags = CollisionFlags.None;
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
		internal static void Step() { }
	}
}
