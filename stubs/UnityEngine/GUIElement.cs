// Stand-in for the engine's legacy GUI elements (UnityEngine.GUIElement, GUIText, GUITexture,
// TextAnchor, TextAlignment): they draw nothing; GetScreenRect gives the pixel rectangle the engine
// would draw in, with screen y growing upward and transform.position in 0..1 viewport units.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
    }

    public enum TextAlignment
    {
        Left, Center, Right
    }

    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect()
        {
            return new Rect(0f, 0f, 0f, 0f);
        }
    }

    public class GUIText : GUIElement
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public Material material { get; set; }
        public int fontSize { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
        public Vector2 pixelOffset { get; set; }
        public TextAnchor anchor { get; set; } = TextAnchor.UpperLeft;
        public TextAlignment alignment { get; set; } = TextAlignment.Left;

        // Measured with every character 0.6 of the font size wide and every line lineSpacing font
        // sizes high (a font size of 0 means the font's own size, taken as 16), placed by anchor.
        public override Rect GetScreenRect()
        {
            string[] lines = (text ?? "").Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Mathf.Max(longest, line.Length);
            }
            float size = fontSize > 0 ? fontSize : 16f;
            float width = longest * size * 0.6f;
            float height = lines.Length * size * lineSpacing;
            int a = (int)anchor;
            Vector3 p = transform.position;
            float x = p.x * Screen.width + pixelOffset.x - width * 0.5f * (a % 3);
            float y = p.y * Screen.height + pixelOffset.y - height * 0.5f * (2 - a / 3);
            return new Rect(x, y, width, height);
        }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = Color.white;
        public Rect pixelInset { get; set; }

        // The transform's scale is a share of the screen centred on its position; pixelInset adds pixels.
        public override Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            Vector3 s = transform.lossyScale;
            float w = Screen.width;
            float h = Screen.height;
            Rect inset = pixelInset;
            return new Rect(p.x * w - s.x * w * 0.5f + inset.x, p.y * h - s.y * h * 0.5f + inset.y,
                s.x * w + inset.width, s.y * h + inset.height);
        }
    }
}
