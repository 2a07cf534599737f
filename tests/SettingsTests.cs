/*
 * Checks that a new SettingsManager reads back what SaveSettings wrote and falls back to defaults
 * when the file cannot be read; Restart resets the engine and makes a fresh manager on the same
 * data folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    SettingsManager Restart()
    {
        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
        return new GameObject("SettingsManager").AddComponent<SettingsManager>();
    }

    [Fact]
    public void SavedSettingsAreReadBackByANewSettingsManager()
    {
        SettingsManager settings = Restart();
        Assert.True(settings.savedSettings.allowBlood);

        settings.savedSettings.allowBlood = false;
        settings.savedSettings.language = Language.Russian;
        settings.savedSettings.mobileStaticMovementPositionX = 0f;
        settings.SaveSettings();

        SavedSettings read = Restart().savedSettings;
        Assert.False(read.allowBlood);
        Assert.Equal(Language.Russian, read.language);
        Assert.Equal(0.18f, read.mobileStaticMovementPositionX); // an unset position gets its default
    }

    [Fact]
    public void UnreadableSettingsFileGivesDefaults()
    {
        SettingsManager settings = Restart();
        settings.savedSettings.allowBlood = false;
        settings.SaveSettings();
        // Assert.Single also checks that exactly one settings file was written.
        string file = Assert.Single(Directory.GetFiles(dataFolder, "SavedSettings.*"));
        File.WriteAllText(file, "not a settings file");

        SavedSettings read = Restart().savedSettings;
        Assert.True(read.allowBlood);
        // languageHasBeenSet is false as well, so every field came from the defaults, not only
        // allowBlood.
        Assert.False(read.languageHasBeenSet);
    }
}
