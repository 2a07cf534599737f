using UnityEngine;

/// <summary>
/// A glowing eye of an acid cloud trap. FadeOut dims it when the trap fires; it glows again
/// once the trap has rearmed (4.75 seconds in all, the trap's cooldown).
/// </summary>
public class PoisonTrapEye : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public float fadeDuration = 0.5f;
    public float hiddenDuration = 3.75f;
    public float origAlpha;
    public float fromAlpha;
    public float toAlpha;
    public SmoothStepHelper ssh;
    public bool isFading;

    public void Awake()
    {
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
        origAlpha = spriteRenderer.color.a;
    }

    public void FadeOut()
    {
        CancelInvoke();
        StartFade(0f);
        Invoke("FadeIn", fadeDuration + hiddenDuration);
    }

    public void FadeIn()
    {
        StartFade(origAlpha);
    }

    void StartFade(float newAlpha)
    {
        fromAlpha = spriteRenderer.color.a;
        toAlpha = newAlpha;
        ssh = SmoothStepHelper.CreateWithDuration(fadeDuration);
        isFading = true;
    }

    public void Update()
    {
        if (isFading)
        {
            Color color = spriteRenderer.color;
            color.a = Mathf.SmoothStep(fromAlpha, toAlpha, ssh.GetPercentage());
            spriteRenderer.color = color;
            if (ssh.IsDone())
            {
                isFading = false;
            }
        }
    }
}
