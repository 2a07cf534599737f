// Stand-in for the engine's UnityEngine.Physics2D: geometric queries over the enabled 2D colliders of
// active objects, and the fixed step that moves bodies and sends trigger/collision messages.
// Every shape is its world axis-aligned box (Collider2D.bounds); there is no gravity or collision response.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics2D
    {
        const int DefaultRaycastLayers = ~4;     // every layer but "Ignore Raycast"

        public static bool queriesHitTriggers { get; set; } = true;

        // An unordered pair of colliders, compared by reference.
        struct Pair : IEquatable<Pair>
        {
            public Collider2D a, b;
            public Pair(Collider2D a, Collider2D b) { this.a = a; this.b = b; }
            public bool Equals(Pair o) { return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b) || ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a); }
            public override bool Equals(object o) { return o is Pair p && Equals(p); }
            public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
        }

        static readonly HashSet<Pair> ignored = new HashSet<Pair>();
        static Dictionary<Pair, bool> touching = new Dictionary<Pair, bool>();   // value: is a trigger contact

        // Forgets contacts and ignored pairs (the driver's reset).
        internal static void Reset() { ignored.Clear(); touching.Clear(); queriesHitTriggers = true; }

        // A collider takes part when enabled on an active object and its body (if any) is simulated.
        static bool Live(Collider2D c)
        {
            if (c == null || !c.enabled || !c.gameObject.activeInHierarchy) return false;
            Rigidbody2D rb = c.attachedRigidbody;
            return rb == null || rb.simulated;
        }

        static List<Collider2D> Colliders(int layerMask, bool withTriggers)
        {
            var list = new List<Collider2D>();
            foreach (Component c in EngineLoop.LiveComponents.ToList())
            {
                Collider2D col = c as Collider2D;
                if (Live(col) && (layerMask & (1 << col.gameObject.layer)) != 0 && (withTriggers || !col.isTrigger)) list.Add(col);
            }
            return list;
        }

        static List<Collider2D> Overlap(int layerMask, Func<Bounds, bool> test)
        {
            return Colliders(layerMask, queriesHitTriggers).Where(c => test(c.bounds)).ToList();
        }

        static int Fill<T>(List<T> found, T[] results)
        {
            int n = Math.Min(found.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = found[i];
            return n;
        }

        static bool Circle(Bounds b, Vector2 p, float r)
        {
            float dx = p.x - Mathf.Clamp(p.x, b.min.x, b.max.x), dy = p.y - Mathf.Clamp(p.y, b.min.y, b.max.y);
            return dx * dx + dy * dy <= r * r;
        }

        static bool Area(Bounds b, Vector2 lo, Vector2 hi)
        {
            return b.min.x <= hi.x && b.max.x >= lo.x && b.min.y <= hi.y && b.max.y >= lo.y;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            // Gives the first match in component order, while the engine picks the collider with
            // the lowest z and sorts its All and NonAlloc results by z as well.
            return Overlap(layerMask, b => Circle(b, point, radius)).FirstOrDefault();
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return Overlap(layerMask, b => Circle(b, point, radius)).ToArray();
        }

        public static int OverlapCircleNonAlloc(Vector2 point, float radius, Collider2D[] results, int layerMask = DefaultRaycastLayers)
        {
            return Fill(Overlap(layerMask, b => Circle(b, point, radius)), results);
        }

        public static int OverlapAreaNonAlloc(Vector2 pointA, Vector2 pointB, Collider2D[] results, int layerMask = DefaultRaycastLayers)
        {
            Vector2 lo = new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
            Vector2 hi = new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
            return Fill(Overlap(layerMask, b => Area(b, lo, hi)), results);
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            return Overlap(layerMask, b => Area(b, point, point)).FirstOrDefault();
        }

        public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results, int layerMask = DefaultRaycastLayers)
        {
            return Fill(Overlap(layerMask, b => Area(b, point, point)), results);
        }

        // Sweeps a circle (radius 0: a ray) from origin; hits nearest first, a collider holding the origin at distance 0.
        static List<RaycastHit2D> Cast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            direction = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Colliders(layerMask, queriesHitTriggers))
            {
                Bounds b = c.bounds;
                float t0 = 0f, t1 = distance;
                if (!Slab(origin.x, direction.x, b.min.x - radius, b.max.x + radius, ref t0, ref t1)
                    || !Slab(origin.y, direction.y, b.min.y - radius, b.max.y + radius, ref t0, ref t1)) continue;
                Vector2 at = origin + direction * t0;
                hits.Add(new RaycastHit2D(c, new Vector2(Mathf.Clamp(at.x, b.min.x, b.max.x), Mathf.Clamp(at.y, b.min.y, b.max.y)), t0));
            }
            return hits.OrderBy(h => h.distance).ToList();
        }

        static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1E-09f) return o >= min && o <= max;
            float a = (min - o) / d, b = (max - o) / d;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Cast(origin, 0f, direction, distance, layerMask).FirstOrDefault();
        }

        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Fill(Cast(origin, 0f, direction, distance, layerMask), results);
        }

        public static int CircleCastNonAlloc(Vector2 origin, float radius, Vector2 direction, RaycastHit2D[] results, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Fill(Cast(origin, radius, direction, distance, layerMask), results);
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            return Cast(start, 0f, end - start, Vector2.Distance(start, end), layerMask).FirstOrDefault();
        }

        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            return Cast(start, 0f, end - start, Vector2.Distance(start, end), layerMask).ToArray();
        }

        public static int LinecastNonAlloc(Vector2 start, Vector2 end, RaycastHit2D[] results, int layerMask = DefaultRaycastLayers)
        {
            return Fill(Cast(start, 0f, end - start, Vector2.Distance(start, end), layerMask), results);
        }

        // The pair stops touching (and gets no messages) until un-ignored.
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (ignore) ignored.Add(new Pair(collider1, collider2));
            else ignored.Remove(new Pair(collider1, collider2));
        }

        // One fixed step: move the bodies, then send Enter/Stay/Exit for pairs that start, keep and stop overlapping.
        // As in the engine, a trigger contact needs a body on either side and a collision a non-kinematic body.
        internal static void Step(float dt)
        {
            foreach (Component c in EngineLoop.LiveComponents.ToList())
            {
                Rigidbody2D rb = c as Rigidbody2D;
                if (rb != null && rb.simulated && rb.gameObject.activeInHierarchy) rb.Step(dt);
            }
            // Colliders on every layer are paired here, with no layer collision matrix, which in
            // the engine can keep chosen layers from touching.
            List<Collider2D> cols = Colliders(~0, true);
            Rigidbody2D[] bodies = cols.Select(c => c.attachedRigidbody).ToArray();
            Bounds[] boxes = cols.Select(c => c.bounds).ToArray();
            var now = new Dictionary<Pair, bool>();
            var order = new List<Pair>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Rigidbody2D ra = bodies[i], rb = bodies[j];
                    if (ReferenceEquals(ra, rb)) continue;
                    bool trigger = cols[i].isTrigger || cols[j].isTrigger;
                    if (!trigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
                    Pair p = new Pair(cols[i], cols[j]);
                    if (!Area(boxes[i], boxes[j].min, boxes[j].max) || ignored.Contains(p)) continue;
                    now[p] = trigger;
                    order.Add(p);
                }
            Dictionary<Pair, bool> before = touching;
            touching = now;
            foreach (Pair p in order) Send(p, now[p], before.ContainsKey(p) ? "Stay" : "Enter");
            foreach (var kv in before) if (!now.ContainsKey(kv.Key)) Send(kv.Key, kv.Value, "Exit");
        }

        static void Send(Pair p, bool trigger, string phase)
        {
            if (p.a == null || p.b == null) return;    // a destroyed side hears nothing more
            Bounds a = p.a.bounds, b = p.b.bounds;
            // The single contact point is the centre of the overlap of the two boxes, while the
            // engine reports contact points worked out from the real shapes.
            Vector2 contact = new Vector2(Math.Max(a.min.x, b.min.x) + Math.Min(a.max.x, b.max.x), Math.Max(a.min.y, b.min.y) + Math.Min(a.max.y, b.max.y)) * 0.5f;
            string name = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            Notify(p.a, trigger ? p.b : (object)new Collision2D(p.a, p.b, contact), name);
            Notify(p.b, trigger ? p.a : (object)new Collision2D(p.b, p.a, contact), name);
        }

        // To the collider's object, and to its body's object when that is another one.
        static void Notify(Collider2D self, object arg, string name)
        {
            GameObject go = self.gameObject;
            go.SendMessage(name, arg, SendMessageOptions.DontRequireReceiver);
            Rigidbody2D rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != go) rb.gameObject.SendMessage(name, arg, SendMessageOptions.DontRequireReceiver);
        }
    }
}
