using UnityEngine;

/// <summary>
/// In-world terminal that turns V-Sync on or off. The choice is kept in the EnableVsync pref
/// (1 on, 0 off), which Hero reads for the terminal's interaction text.
/// </summary>
public class VsyncTerminal : MonoBehaviour
{
    public void ToggleVsync()
    {
        bool enableVsync = PlayerPrefs.GetInt("EnableVsync") != 1;
        PlayerPrefs.SetInt("EnableVsync", enableVsync ? 1 : 0);
        PlayerPrefsManager.SavePlayerPrefs();
        QualitySettings.vSyncCount = enableVsync ? 1 : 0;
    }
}
