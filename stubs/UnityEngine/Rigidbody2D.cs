// Stand-in for the engine's UnityEngine.Rigidbody2D and its enums, written from the public API.
// Moved by its velocity on the fixed step (Physics2D.Step); no gravity or collision response.
namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public enum CollisionDetectionMode2D { Discrete = 0, Continuous = 1 }

    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }        // degrees per second
        public float mass { get; set; } = 1f;
        public float gravityScale { get; set; } = 1f;
        public float angularDrag { get; set; } = 0.05f;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyConstraints2D constraints { get; set; }
        public Vector2 centerOfMass { get; set; }
        public float inertia { get; set; } = 1f;             // the engine derives it from the shapes; 1 until set

        Vector2 force;
        float torque;
        bool hasMoveTarget;
        Vector2 moveTarget;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        // Applied on the next fixed step, in place of that step's velocity move.
        public void MovePosition(Vector2 position) { moveTarget = position; hasMoveTarget = true; }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        // Force acts over the next step; an impulse changes the velocity at once. Kinematic bodies ignore forces.
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (isKinematic || mass <= 0f) return;
            if (mode == ForceMode2D.Impulse) velocity += force / mass;
            else this.force += force;
        }

        public void AddForceAtPosition(Vector2 force, Vector2 position)
        {
            AddForce(force);
            Vector2 r = position - (Vector2)transform.TransformPoint(centerOfMass);
            AddTorque(r.x * force.y - r.y * force.x);
        }

        public void AddTorque(float torque) { if (!isKinematic) this.torque += torque; }

        // A sleeping body stops, as the engine's solver does.
        public void Sleep() { velocity = Vector2.zero; angularVelocity = 0f; force = Vector2.zero; torque = 0f; }

        internal void Step(float dt)
        {
            if (mass > 0f) velocity += force / mass * dt;
            if (inertia > 0f) angularVelocity += torque / inertia * dt * Mathf.Rad2Deg;
            force = Vector2.zero;
            torque = 0f;
            Vector2 p = position;
            Vector2 target = hasMoveTarget ? moveTarget : p + velocity * dt;
            hasMoveTarget = false;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) target.x = p.x;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) target.y = p.y;
            if (target.x != p.x || target.y != p.y) position = target;
            if ((constraints & RigidbodyConstraints2D.FreezeRotation) == 0 && angularVelocity != 0f)
                transform.rotation = Quaternion.Euler(0f, 0f, angularVelocity * dt) * transform.rotation;
        }
    }
}
