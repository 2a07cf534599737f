using UnityEngine;

/// <summary>
/// One sprite of a SpriteHitFlasher and the colour it returns to after a flash.
/// </summary>
[System.Serializable]
public class SpriteData
{
    public SpriteRenderer spriteRenderer;
    public Color origColor;
}
