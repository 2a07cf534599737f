using UnityEngine;

/// <summary>
/// Full-screen blood splash shown when the hero is hurt: Enable shows it and it fades away, then
/// switches itself off. Nothing is shown while blood is turned off in the settings.
/// </summary>
public class BloodOverlay : MonoBehaviour
{
    public GUITexture overlay;
    public float startAlpha = 0.5f;
    public float duration = 1.5f;
    public SmoothStepHelper ssh;

    public void Enable()
    {
        if (!SettingsManager.Global.savedSettings.allowBlood)
        {
            return;
        }
        if (overlay == null)
        {
            overlay = GetComponent<GUITexture>();
        }
        ssh = SmoothStepHelper.CreateWithDuration(duration);
        SetAlpha(startAlpha);
        gameObject.SetActive(true);
        enabled = true;
    }

    public void Update()
    {
        if (overlay == null)
        {
            return;
        }
        SetAlpha(Mathf.SmoothStep(startAlpha, 0f, ssh.GetPercentage()));
        if (ssh.IsDone())
        {
            gameObject.SetActive(false);
        }
    }

    void SetAlpha(float alpha)
    {
        Color color = overlay.color;
        color.a = alpha;
        overlay.color = color;
    }
}
