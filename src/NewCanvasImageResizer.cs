/*
 * Each frame, sets the RectTransform's width to the summed pixel-adjusted widths of the listed
 * graphics plus padding.x on each side; widths 40 and 60 with padding.x 8 give 116.
 */
using InControl;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewCanvasImageResizer : MonoBehaviour
{
    public RectTransform rectTransform;
    public List<MaskableGraphic> innerGraphics;
    public Vector2 padding;

    void UpdateSizes()
    {
        float w = 0;
        float h = 0;
        foreach (var innerGraphic in innerGraphics)
        {
            var r = innerGraphic.GetPixelAdjustedRect();
            w += r.width;
            h += r.height;
        }

        // Only the x of sizeDelta is rewritten, so the height stays whatever it already was.
        Vector2 delta = rectTransform.sizeDelta;
        delta.x = w + (padding.x * 2);
        rectTransform.sizeDelta = delta;
    }

    void Update()
    {
        UpdateSizes();
    }
}
