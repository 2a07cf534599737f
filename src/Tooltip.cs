/*
 * Builds and places a tooltip made of a title, several paragraphs, a background and four border
 * strips. Create splits the text, replaces the paragraph objects, stacks them under the title, and
 * sizes the background and borders around them. Update then keeps the box centred above the
 * hovered object's collider. UpdateTooltipText is the entry point for other code: it fills the
 * shared tagged tooltip and rebuilds it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tooltip : MonoBehaviour
{
    /// <summary>
    /// The hovered object. Its parent must carry the BoxCollider2D used for placement, and while
    /// this is null the tooltip is not moved.
    /// </summary>
    public GameObject parent;
    
    public GUIText title;
    /// <summary>
    /// All paragraphs in one string, separated by the '¸' character.
    /// </summary>
    public string text;
    /// <summary>
    /// One GUIText per paragraph. Create rebuilds the list each time it runs.
    /// </summary>
    public List<GUIText> paragraphs = new List<GUIText>();
    public GUITexture background;
    public GUITexture borderTop;
    public GUITexture borderBottom;
    public GUITexture borderLeft;
    public GUITexture borderRight;

    public GameObject paragraphPrefab;

    public void Start()
    {
        Create();
    }

    public void Update()
    {
        if (parent != null)
        {
            Transform parentsParent = parent.transform.parent;
            BoxCollider2D box = parentsParent.gameObject.GetComponent<BoxCollider2D>();

            // Top-centre of the collider in world space: offset plus half its height upward,
            // converted to screen pixels.
            Vector3 position = Camera.main.WorldToScreenPoint(parentsParent.TransformPoint(((Vector2)box.offset + new Vector2(0, box.size.y * 0.5f))));

            // GUI elements are positioned in 0..1 viewport units, so the pixel target is divided
            // by the screen size below.
            float width = (background.pixelInset.width * 0.5f);

            float height = background.pixelInset.height;

            Vector3 transPos = this.transform.position;
            transPos.x = (position.x - width) / (float)Screen.width;
            // The background height is negative, so subtracting it moves the box up. For example,
            // a height of -71 puts the transform 81 pixels above the collider's top, and the box
            // hangs down to 10 pixels above it.
            transPos.y = (position.y - height + 10) / (float)Screen.height;

            this.transform.position = transPos;
        }
    }

    /// <summary>
    /// Measures the title and paragraphs, then lays everything out from the transform's origin
    /// downward. All offsets are in pixels, and y grows more negative down the box.
    /// </summary>
    public void Create()
    {
        Vector2 offset = Vector2.zero;

        int border = 3;
        int padding = 10;

        int width = 0;
        int height = 0;

        // The title's height starts the total, and its width is the starting width.
        Rect rect = title.GetScreenRect();
        height += (int)rect.height;
        width = (int)rect.width;

        GUIText last = null;

        // For example, "A¸B" becomes two paragraphs, and text with no '¸' gives one.
        string[] splitParagraphs = text.Split('¸');
        
        // Old paragraphs are hidden and handed to DestroyGameObject before the list is emptied, so
        // a rebuild does not leave them drawn.
        foreach (GUIText par in paragraphs)
        {
            par.gameObject.AddComponent<DestroyGameObject>();
            par.enabled = false;
        }
        paragraphs.Clear();

        //Instantiate all text items
        foreach (string paragraph in splitParagraphs)
        {
            GameObject tempGO = Instantiate(paragraphPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            tempGO.transform.parent = transform;
            // All paragraphs share one local z of 402 under the tooltip.
            tempGO.transform.localPosition = new Vector3(0, 0, 402);
            tempGO.GetComponent<GUIText>().text = paragraph;

            paragraphs.Add(tempGO.GetComponent<GUIText>());
        }

        //Construct each text item with positions
        foreach(GUIText par in paragraphs)
        {
            if (par != null)
            {
                // The first paragraph sits one border below the title, and each later one sits one
                // border below the previous. For example, with a title 20 high, paragraphs 14 high
                // and border 3, they sit at -23 and -40.
                if (last == null)
                {
                    rect = title.GetScreenRect();

                    offset = par.pixelOffset;
                    offset.y = -(rect.height) - border;
                    par.pixelOffset = offset;
                }
                else
                {
                    rect = last.GetScreenRect();

                    offset = par.pixelOffset;
                    offset.y = last.pixelOffset.y - rect.height - border;
                    par.pixelOffset = offset;
                }

                Rect tempRect = par.GetScreenRect();

                // Every paragraph adds its height plus a border. The width tracks the widest line.
                height += (int)(tempRect.height + border);

                if (tempRect.width > width)
                {
                    width = (int)tempRect.width;
                }

                last = par;
            }
        }

        // Drops the border after the last paragraph. With the numbers above, the total height is
        // 20 + 17 + 17 - 3 = 51.
        height -= border;

        //Reposition background
        Rect copy = background.pixelInset;
        copy.y = 0;
        copy.x = 0;
        // The negative height makes the background grow downward from the origin. With the numbers
        // above it becomes -71, and the width becomes the widest line plus 20.
        copy.height = -height - (padding * 2);
        copy.width = width + (padding * 2);
        background.pixelInset = copy;

        //Reposition title
        offset = title.pixelOffset;
        // The title moves 10 pixels in from the top-left corner.
        offset.y = -padding;
        offset.x = padding;
        title.pixelOffset = offset;

        //Reposition paragraphs
        foreach (GUIText par in paragraphs)
        {
            if (par != null)
            {
                offset = par.pixelOffset;
                // Paragraphs shift down by the same padding, so -23 and -40 become -33 and -50.
                offset.y -= padding;
                offset.x = padding;
                par.pixelOffset = offset;
            }
        }

        //Resize background borders

        int borderThickness = 3;

        Rect copyx = borderTop.pixelInset;
        // Top and bottom strips are 3 pixels wider than the background to cover the corners.
        copyx.width = background.pixelInset.width + borderThickness;
        borderTop.pixelInset = copyx;

        Rect copyx2 = borderBottom.pixelInset;
        copyx2.width = background.pixelInset.width + borderThickness;
        borderBottom.pixelInset = copyx2;

        Rect copyx3 = borderLeft.pixelInset;
        // Side strips copy the background's negative height so they run down the full box.
        copyx3.height = background.pixelInset.height;
        borderLeft.pixelInset = copyx3;

        Rect copyx4 = borderRight.pixelInset;
        copyx4.height = background.pixelInset.height;
        borderRight.pixelInset = copyx4;

        Rect copyxx = borderTop.pixelInset;
        copyxx.y = -borderThickness;
        copyxx.x = 0;
        borderTop.pixelInset = copyxx;

        Rect copyx5 = borderLeft.pixelInset;
        copyx5.y = 0;
        copyx5.x = -borderThickness;
        borderLeft.pixelInset = copyx5;

        Rect copyx6 = borderRight.pixelInset;
        copyx6.y = 0;
        copyx6.x = background.pixelInset.width;
        borderRight.pixelInset = copyx6;

        Rect copyx7 = borderBottom.pixelInset;
        // Bottom strip sits 1 pixel above the background's lower edge.
        copyx7.y = background.pixelInset.height - 1;
        copyx7.x = 0;
        borderBottom.pixelInset = copyx7;
    }

    /// <summary>
    /// Finds the single Tooltip-tagged object, swaps in the new title, text and target, and
    /// rebuilds its layout at once.
    /// </summary>
    public static void UpdateTooltipText(string title, string sentences, GameObject newParent)
    {
        Tooltip tooltip = GameObject.FindGameObjectWithTag("Tooltip").GetComponent<Tooltip>();
        tooltip.title.text = title;
        tooltip.text = sentences;
        tooltip.parent = newParent;

        tooltip.Create();
    }
}
