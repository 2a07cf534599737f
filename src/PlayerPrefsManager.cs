/*
 * Keeps the most recently awakened instance in the static Global, and SavePlayerPrefs flushes
 * Unity's player preferences to disk.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour
{
    public static PlayerPrefsManager Global;

    [Header("Player Prefs")]
    public float realTimeLastSaved;

    [Header("GUI")]
    public GUITexture diskIcon;

    public GUITexture background;

    public GUIText text;

    private void Awake()
    {
        Global = this;
    }

    public static void SavePlayerPrefs()
    {
        PlayerPrefs.Save();
    }
}
