/*
 * Shows a one-shot message that fades out and then hides itself. Start picks the localized text
 * once: either a multi-line warning or the "loaded" notice. Each OnEnable restores full opacity
 * and schedules BeginFadingOut after delayBeforeFadingOut. That call starts a
 * SmoothStepHelperRealTime timer over fadeDuration, and from then on Update lowers alpha until the
 * timer is done and the object deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class SavedGameLoadedText : MonoBehaviour
{
    public SmoothStepHelperRealTime ssh;
    public float delayBeforeFadingOut;
    public float fadeDuration;
    public bool isFading;
    public Text text;

    /// <summary>
    /// When true, Start fills in the warning and returns early, so the "loaded" string is never
    /// shown.
    /// </summary>
    public bool loadSteamWarningText;


	// Use this for initialization
	void Start () {

	    if (loadSteamWarningText)
	    {
	        var builder = new System.Text.StringBuilder();
            builder.Append(LanguageManager.GetString("Warning_NotConnectedToSteam"));
            builder.Append("\n");
            builder.Append(LanguageManager.GetString("Warning_AchievementsWillNotBeSaved"));
            // The double line break leaves a blank line between the first two warning lines and
            // the last two.
            builder.Append("\n\n");
            builder.Append(LanguageManager.GetString("Warning_TryRestartingSteam"));
            builder.Append("\n");
            builder.Append(LanguageManager.GetString("Warning_VerifyingIntegrity"));
            text.text = builder.ToString();
	        return;
	    }

        text.text = LanguageManager.GetString("SavedGame_Loaded");
	}

    public void OnEnable()
    {
        isFading = false;
        var col = text.color;
        col.a = 1f;
        text.color = col;
        // The call is made by method name, so renaming BeginFadingOut silently stops the fade from
        // starting.
        Invoke("BeginFadingOut", delayBeforeFadingOut);
    }

    public void BeginFadingOut()
    {
        ssh = SmoothStepHelperRealTime.CreateWithDuration(fadeDuration);
        isFading = true;
    }

    public void Update()
    {
        if (isFading)
        {
            var col = text.color;
            // Mathf.SmoothStep eases the alpha from 1 to 0. For example, at a percentage of 0.25
            // the eased value is 0.15625, giving an alpha of 0.84375; at 0.5 the alpha is 0.5.
            col.a = Mathf.SmoothStep(1f, 0f, ssh.GetPercentage());
            text.color = col;

            if (ssh.IsDone())
            {
                // Deactivating ends the Update calls, and the next enable goes through OnEnable
                // again, restarting the whole cycle.
                gameObject.SetActive(false);
            }
        }
    }
}
