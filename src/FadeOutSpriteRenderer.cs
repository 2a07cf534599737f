using UnityEngine;

/// <summary>
/// Added to an object to fade its SpriteRenderer out over duration seconds. When the fade ends the
/// object is switched off with its alpha restored, and this component removes itself.
/// </summary>
public class FadeOutSpriteRenderer : MonoBehaviour
{
    public float duration = 1f;
    public SpriteRenderer spriteRenderer;
    public float origAlpha;
    public SmoothStepHelper ssh;

    public void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        origAlpha = spriteRenderer.color.a;
        ssh = SmoothStepHelper.CreateWithDuration(duration);
    }

    public void Update()
    {
        Color color = spriteRenderer.color;
        color.a = Mathf.SmoothStep(origAlpha, 0f, ssh.GetPercentage());
        spriteRenderer.color = color;
        if (ssh.IsDone())
        {
            color.a = origAlpha;
            spriteRenderer.color = color;
            gameObject.SetActive(false);
            Destroy(this);
        }
    }
}
