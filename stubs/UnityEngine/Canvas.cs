// Stand-in for the engine's UI layout components (UnityEngine.Canvas, CanvasGroup, RectTransform):
// they hold their values and draw nothing.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        // Width and height: sizeDelta plus the anchors' share of the parent rectangle (the screen at the top).
        internal Vector2 size
        {
            get
            {
                Transform parentTransform = transform.parent;
                RectTransform parentRect = parentTransform != null ? parentTransform.GetComponent<RectTransform>() : null;
                Vector2 parentSize = parentRect != null ? parentRect.size : new Vector2(Screen.width, Screen.height);
                return new Vector2(sizeDelta.x + (anchorMax.x - anchorMin.x) * parentSize.x,
                    sizeDelta.y + (anchorMax.y - anchorMin.y) * parentSize.y);
            }
        }
    }
}
