// Stand-in for the Unity engine, not Unity's code: colliders, rigidbodies and materials, plain.
// Nothing detects collisions and nothing falls: the host sends OnTriggerEnter/Stay/Exit and
// OnCollisionEnter with SendMessage, as the physics engine would.
namespace UnityEngine
{
	public class Collider : Component
	{
		public PhysicMaterial material;

		// The Rigidbody on this object or on a parent.
		public Rigidbody attachedRigidbody
		{
			get {
				for (Transform t = transform; t; t = t.parent) {
					if (t.GetComponent<Rigidbody>()) {
						return t.GetComponent<Rigidbody>();
					}
				}
				return null;
			}
		}

		public Bounds bounds => new Bounds { center = transform.position };
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class WheelCollider : Collider
	{
		public float steerAngle;
	}

	public enum ForceMode { Force, Acceleration }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		// One physics step of the force: by force / mass, or by force itself for Acceleration.
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) =>
			velocity += (mode == ForceMode.Acceleration ? force : force / mass) * Time.fixedDeltaTime;

		public Vector3 GetPointVelocity(Vector3 worldPoint) => velocity;
	}

	public enum PhysicMaterialCombine { Average, Minimum }

	public class PhysicMaterial : Object
	{
		public float dynamicFriction, staticFriction, dynamicFriction2, staticFriction2, bounciness;
		public Vector3 frictionDirection2;
		public PhysicMaterialCombine frictionCombine, bounceCombine;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; } = new Vector3(0, -9.81f, 0);
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
