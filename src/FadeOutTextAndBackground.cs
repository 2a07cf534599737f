using UnityEngine;

/// <summary>
/// Fades out an instruction text and the background textures under it, then switches the text
/// object off with its colours restored for the next time it is shown. ApplyToGameObject starts
/// it on a text object; caller is the object that asked for it.
/// </summary>
public class FadeOutTextAndBackground : MonoBehaviour
{
    const float duration = 1f;

    public GameObject caller;
    public GUIText text;
    public GUITexture[] backgrounds;
    public float textAlpha;
    public float[] backgroundAlphas;
    public SmoothStepHelper ssh;

    public static void ApplyToGameObject(GameObject textGameObject, GameObject caller)
    {
        FadeOutTextAndBackground fade = textGameObject.GetComponent<FadeOutTextAndBackground>();
        if (fade == null)
        {
            fade = textGameObject.AddComponent<FadeOutTextAndBackground>();
        }
        fade.caller = caller;
        fade.Begin();
    }

    public void Begin()
    {
        if (ssh != null && enabled && !ssh.IsDone())
        {
            return;
        }
        text = GetComponent<GUIText>();
        textAlpha = text.color.a;
        backgrounds = GetComponentsInChildren<GUITexture>();
        backgroundAlphas = new float[backgrounds.Length];
        for (int i = 0; i < backgrounds.Length; i++)
        {
            backgroundAlphas[i] = backgrounds[i].color.a;
        }
        ssh = SmoothStepHelper.CreateWithDuration(duration);
        enabled = true;
    }

    public void Update()
    {
        if (text == null)
        {
            enabled = false;
            return;
        }
        float percentage = ssh.GetPercentage();
        SetAlphas(Mathf.SmoothStep(1f, 0f, percentage));
        if (ssh.IsDone())
        {
            SetAlphas(1f);
            enabled = false;
            gameObject.SetActive(false);
        }
    }

    void SetAlphas(float factor)
    {
        Color color = text.color;
        color.a = textAlpha * factor;
        text.color = color;
        for (int i = 0; i < backgrounds.Length; i++)
        {
            Color backgroundColor = backgrounds[i].color;
            backgroundColor.a = backgroundAlphas[i] * factor;
            backgrounds[i].color = backgroundColor;
        }
    }
}
