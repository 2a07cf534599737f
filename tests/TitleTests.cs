/*
 * Starts the title scene alone through the test engine loop and checks its first run: the version
 * text, a one-time PlayerPrefs wipe marked by an initialised key, and the hand-over to the dungeon
 * scene. A second start must keep the prefs it finds.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    static TitleLogo StartTitle()
    {
        EngineLoop.RegisterScene(TitleScene.Name, TitleScene.Build);
        Application.LoadLevel(TitleScene.Name);
        EngineLoop.RunFrame();
        return GameObject.Find("TitleLogo").GetComponent<TitleLogo>();
    }

    [Fact]
    public void TitleShowsTheVersionWipesPrefsOnceAndHandsOverToTheDungeon()
    {
        PlayerPrefs.SetString("FromAnOlderBuild", "x");
        TitleLogo logo = StartTitle();

        Assert.Equal("Version 194", logo.version.text);
        Assert.False(PlayerPrefs.HasKey("FromAnOlderBuild"));
        Assert.Equal(1, PlayerPrefs.GetInt("Alpha194Initialised"));

        // Only the title scene is registered, so the loop runs until MissingScene names the scene
        // the title tries to load, capped at 2000 frames.
        for (int i = 0; i < 2000 && EngineLoop.MissingScene == null; i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.Equal("Dungeon-Day14", EngineLoop.MissingScene);
        Assert.True(PlayerPrefs.HasKey("TitleLoadingTimerDuration"));

        // A second start keeps the prefs it finds.
        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
        PlayerPrefs.SetString("KeptPref", "y");
        StartTitle();
        Assert.Equal("y", PlayerPrefs.GetString("KeptPref"));
    }
}
