// Stand-in for the engine's renderers and render assets (UnityEngine.Renderer, SpriteRenderer,
// Sprite, Texture, Material, Font): they hold their values and draw nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        // Nothing culls here: a renderer is seen while it is enabled on an active object.
        public bool isVisible
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }

        // The local box of what is drawn, scaled by the transform and moved to its position.
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBounds();
                Vector3 p = transform.position;
                Vector3 s = transform.lossyScale;
                Vector3 c = local.center;
                Vector3 e = local.extents;
                return new Bounds(new Vector3(p.x + c.x * s.x, p.y + c.y * s.y, p.z + c.z * s.z),
                    new Vector3(Mathf.Abs(e.x * s.x) * 2f, Mathf.Abs(e.y * s.y) * 2f, Mathf.Abs(e.z * s.z) * 2f));
            }
        }

        internal virtual Bounds LocalBounds()
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        internal override Bounds LocalBounds()
        {
            return sprite != null ? sprite.bounds : base.LocalBounds();
        }
    }

    public class Sprite : Object
    {
        public Sprite()
        {
        }

        // Box in the sprite's local space (units), as the engine computes it from rect and pivot.
        public Sprite(Vector3 center, Vector3 size)
        {
            bounds = new Bounds(center, size);
        }

        public Bounds bounds { get; private set; }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
    }

    public class Font : Object
    {
    }
}
