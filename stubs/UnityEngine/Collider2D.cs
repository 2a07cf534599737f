// Stand-in for the engine's 2D colliders (UnityEngine.Collider2D, BoxCollider2D, CircleCollider2D,
// PolygonCollider2D), written from the public API. Shapes are world axis-aligned boxes (see Physics2D).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public bool isTrigger { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }

        // The Rigidbody2D on this object or the nearest parent that has one.
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        // World box: transform position plus offset, scaled by lossyScale; rotation is ignored.
        public Bounds bounds
        {
            get
            {
                Vector3 p = transform.position, s = transform.lossyScale;
                Vector2 c, half;
                Shape(s, out c, out half);
                return new Bounds(new Vector3(p.x + (offset.x + c.x) * s.x, p.y + (offset.y + c.y) * s.y, p.z), (Vector3)(half * 2f));
            }
        }

        // The shape's local centre (before scaling) and its world half size under scale s.
        internal virtual void Shape(Vector3 s, out Vector2 center, out Vector2 half) { center = half = Vector2.zero; }

        public bool OverlapPoint(Vector2 point)
        {
            Bounds b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override void Shape(Vector3 s, out Vector2 center, out Vector2 half)
        {
            center = Vector2.zero;
            half = new Vector2(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y)) * 0.5f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        // The radius scales with the largest axis of the scale, as in the engine.
        internal override void Shape(Vector3 s, out Vector2 center, out Vector2 half)
        {
            float r = radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y));
            center = Vector2.zero;
            half = new Vector2(r, r);
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

        internal override void Shape(Vector3 s, out Vector2 center, out Vector2 half)
        {
            Vector2 min = points.Length > 0 ? points[0] : Vector2.zero, max = min;
            foreach (Vector2 p in points)
            {
                min = new Vector2(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y));
                max = new Vector2(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y));
            }
            center = (min + max) * 0.5f;
            half = new Vector2(System.Math.Abs((max.x - min.x) * s.x), System.Math.Abs((max.y - min.y) * s.y)) * 0.5f;
        }
    }
}
