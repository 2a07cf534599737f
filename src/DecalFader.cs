/*
 * Eases the sprite's alpha from its Awake value to zero on game time, then destroys the whole
 * object; the timer starts in Awake, when the component is added.
 */
using UnityEngine;

/// <summary>
/// Added by Decal.FadeOut: fades the decal's sprite to nothing, then destroys the decal.
/// </summary>
public class DecalFader : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public float origAlpha;
    public SmoothStepHelper ssh;
    public float duration = 1f;

    public void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            origAlpha = spriteRenderer.color.a;
        }
        ssh = SmoothStepHelper.CreateWithDuration(duration);
    }

    public void Update()
    {
        if (spriteRenderer != null)
        {
            Color color = spriteRenderer.color;
            color.a = Mathf.SmoothStep(origAlpha, 0f, ssh.GetPercentage());
            spriteRenderer.color = color;
        }
        // Runs even with no SpriteRenderer, so the object is still destroyed after duration.
        if (ssh.IsDone())
        {
            Destroy(gameObject);
        }
    }
}
