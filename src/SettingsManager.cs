/*
 * The first instance becomes Global, loads SavedSettings from disk through FileLoader and repairs
 * near-zero movement positions. SaveSettings later writes the current object back through
 * SaveLoad.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public class SettingsManager : MonoBehaviour {
    public static SettingsManager Global;
    [Header("Saved Settings")]
    public SavedSettings savedSettings = new SavedSettings();

    private void Awake()
    {
        // destroy self if one already exists
        if (Global)
        {
            // A later instance removes its whole GameObject, so exactly one Global stays in place.
            Destroy(gameObject);
            return;
        }

        // detach from any parent
        transform.parent = null;

        Global = this;

        var dataLocation = DataLocation.Disk;

        savedSettings = FileLoader.GetSavedSettings(dataLocation);

        // Stored values below 0.01, such as a 0, are reset to the same defaults as the
        // SavedSettings initializers.
        if (savedSettings.mobileStaticMovementPositionX < 0.01f)
        {
            savedSettings.mobileStaticMovementPositionX = 0.18f;
        }
        if (savedSettings.mobileStaticMovementPositionY < 0.01f)
        {
            savedSettings.mobileStaticMovementPositionY = 0.25f;
        }
    }

    public void SaveSettings()
    {
        // Produces "<save path>/SavedSettings.csharp.tallowmere", which matches FileExtension.
        string filePath = GameSaver.GetSavePath() + "/SavedSettings." + SaveLoad.FileExtension + ".tallowmere";
        // On failure SaveLoad has already logged the reason; this only adds a short warning.
        bool saveSuccessful = SaveLoad.SaveFile(filePath, savedSettings);
        if (saveSuccessful)
        {
            Debug.Log("SavedSettings written to: " + filePath);
        }
        else
        {
            Debug.LogWarning("Failed to write SavedSettings.");
        }
    }
}
