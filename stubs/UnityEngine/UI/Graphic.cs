// Stand-in for the engine's UI graphics (UnityEngine.UI.Graphic, MaskableGraphic, Text, Image):
// they hold their values and draw nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;

        // The RectTransform's rectangle around its pivot (taken as the centre); empty without one.
        public Rect GetPixelAdjustedRect()
        {
            RectTransform rectTransform = GetComponent<RectTransform>();
            if (rectTransform == null)
            {
                return new Rect(0f, 0f, 0f, 0f);
            }
            Vector2 size = rectTransform.size;
            return new Rect(-size.x * 0.5f, -size.y * 0.5f, size.x, size.y);
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public float lineSpacing { get; set; } = 1f;
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }
}
