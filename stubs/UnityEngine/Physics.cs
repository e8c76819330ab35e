// Stand-in for Unity's physics parts (plain, no physics engine): colliders, Rigidbody velocity,
// CharacterController on flat ground at y = 0, Collision; contacts are reported by Host
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                Debug.LogError("CharacterController.Move called on inactive controller");
                return;
            }
            // This Move returns nothing. Unity's Move returns CollisionFlags, which tell which
            // sides touched something.
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0f;
            if (isGrounded)
                p.y = 0f;
            transform.position = p;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Collision
    {
        internal Collider other;

        public GameObject gameObject
        {
            get { return other.gameObject; }
        }

        public Transform transform
        {
            get { return other.transform; }
        }
    }

    public struct RaycastHit
    {
    }

    public static class Physics
    {
        // No physics engine: nothing is ever hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
