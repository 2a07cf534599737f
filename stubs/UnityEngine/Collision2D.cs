// Stand-in for the engine's UnityEngine.Collision2D, ContactPoint2D and RaycastHit2D (values the 2D physics hands out).
namespace UnityEngine
{
    public class Collision2D
    {
        internal Collision2D(Collider2D self, Collider2D other, Vector2 contact)
        {
            collider = other;
            otherCollider = self;
            rigidbody = other.attachedRigidbody;
            // The engine reports every contact with its normal, separation and more; here each
            // collision holds one contact, and that contact carries only a point.
            contacts = new[] { new ContactPoint2D { point = contact } };
        }

        public Collider2D collider { get; private set; }
        public Collider2D otherCollider { get; private set; }
        public Rigidbody2D rigidbody { get; private set; }
        public ContactPoint2D[] contacts { get; private set; }
        // The other body's object when it has one, else the other collider's.
        public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
        public Transform transform { get { return gameObject.transform; } }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    public struct RaycastHit2D
    {
        internal RaycastHit2D(Collider2D collider, Vector2 point, float distance) { this.collider = collider; this.point = point; this.distance = distance; }

        public Collider2D collider { get; private set; }
        public Vector2 point { get; private set; }
        /// <summary>
        /// The engine's RaycastHit2D exposes distance publicly, along with normal and fraction;
        /// here distance is internal and those others are absent.
        /// </summary>
        internal float distance;
        public Transform transform
        {
            get
            {
                if (collider == null) return null;
                Rigidbody2D rb = collider.attachedRigidbody;
                return rb != null ? rb.transform : collider.transform;
            }
        }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }
}
