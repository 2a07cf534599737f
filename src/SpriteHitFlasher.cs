/*
 * FlashSprites tints every listed sprite with flashColor, keeping each sprite's saved alpha, and a
 * delayed RestoreOrigColors puts the saved colours back after flashDuration. Each hit cancels the
 * pending restore first, so the flash lasts flashDuration after the last hit.
 */
using UnityEngine;

/// <summary>
/// Flashes the listed sprites when their owner is hit, then gives them back the colours kept by
/// SetOrigColors (taken on Awake, and again whenever a caller changes the sprites' colours).
/// </summary>
public class SpriteHitFlasher : MonoBehaviour
{
    public SpriteData[] spriteDatas;
    static readonly Color flashColor = new Color(1f, 0.25f, 0.25f, 1f);
    const float flashDuration = 0.1f;

    public void Awake()
    {
        SetOrigColors();
    }

    public void SetOrigColors()
    {
        if (spriteDatas == null)
        {
            return;
        }
        for (int i = 0; i < spriteDatas.Length; i++)
        {
            SpriteData spriteData = spriteDatas[i];
            if (spriteData != null && spriteData.spriteRenderer != null)
            {
                // Entries with no renderer are skipped and keep their old origColor.
                spriteData.origColor = spriteData.spriteRenderer.color;
            }
        }
    }

    public void FlashSprites()
    {
        if (spriteDatas == null)
        {
            return;
        }
        for (int i = 0; i < spriteDatas.Length; i++)
        {
            SpriteData spriteData = spriteDatas[i];
            if (spriteData != null && spriteData.spriteRenderer != null)
            {
                Color color = flashColor;
                // Keeping the saved alpha means a faded sprite stays faded while it flashes.
                color.a = spriteData.origColor.a;
                spriteData.spriteRenderer.color = color;
            }
        }
        // Without cancelling, an earlier restore could end a later flash early.
        CancelInvoke("RestoreOrigColors");
        Invoke("RestoreOrigColors", flashDuration);
    }

    public void RestoreOrigColors()
    {
        for (int i = 0; i < spriteDatas.Length; i++)
        {
            SpriteData spriteData = spriteDatas[i];
            if (spriteData != null && spriteData.spriteRenderer != null)
            {
                spriteData.spriteRenderer.color = spriteData.origColor;
            }
        }
    }
}
