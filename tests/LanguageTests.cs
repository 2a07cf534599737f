/*
 * Tests how LanguageManager looks up strings, keeps a detected language, falls back to English and
 * picks Russian plural forms. The constructor copies the shipped English file and a small Russian
 * test file into a StreamingAssets folder under dataFolder. Restart resets the engine loop and
 * points persistent data, streaming assets and the reported system language at that setup. It then
 * creates a SettingsManager and a LanguageManager. Because persistentDataPath stays on dataFolder,
 * settings saved before one Restart are read back by the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LanguageTests : GameTest
{
    readonly string streamingAssets;

    public LanguageTests()
    {
        // The shipped English file and a second, small one (test data), where LanguageManager looks.
        streamingAssets = Path.Combine(dataFolder, "StreamingAssets");
        // CreateDirectory returns the folder's info, and its full path is where both language
        // files are copied.
        string files = Directory.CreateDirectory(Path.Combine(streamingAssets, "LanguageFiles")).FullName;
        File.Copy(Path.Combine(Application.streamingAssetsPath, "LanguageFiles", "English.ini"), Path.Combine(files, "English.ini"));
        // Russian.ini comes from the Data folder next to the test binaries, not from the game's
        // assets.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "Russian.ini"), Path.Combine(files, "Russian.ini"));
    }

    LanguageManager Restart(SystemLanguage systemLanguage)
    {
        EngineLoop.Reset();
        // The Application values are set after Reset and before either manager is created.
        Application.persistentDataPath = dataFolder;
        Application.streamingAssetsPath = streamingAssets;
        Application.systemLanguage = systemLanguage;
        new GameObject("SettingsManager").AddComponent<SettingsManager>();
        return new GameObject("LanguageManager").AddComponent<LanguageManager>();
    }

    [Fact]
    public void StringsComeFromTheChosenLanguageThenEnglishElseQuestionMarks()
    {
        Restart(SystemLanguage.Russian);

        // Found in the Russian file, placeholder kept as is.
        Assert.Equal("Версия %NUMBER%", LanguageManager.GetString("TitleScreen_VersionNumber"));
        Assert.Equal("монета", LanguageManager.GetString("Russian_Coin_Singular")); // only the second file has it
        Assert.Equal("Language", LanguageManager.GetString("Language_Language")); // left empty there
        // Only English has this string, so English fills in.
        Assert.Equal("I wish this dungeon had better internet.", LanguageManager.GetString("Versionia_IWishThisDungeon"));
        // A key found in neither file gives "???".
        Assert.Equal("???", LanguageManager.GetString("NoSuchString"));
    }

    [Fact]
    public void DetectedLanguageIsKeptAndAMissingLanguageFileFallsBackToEnglish()
    {
        Restart(SystemLanguage.Russian);
        // The first start detects Russian and saves it, so a second start that reports English
        // still keeps Russian.
        Assert.Equal(Language.Russian, Restart(SystemLanguage.English).currentLanguage);

        SettingsManager.Global.savedSettings.language = Language.French; // no French file here
        SettingsManager.Global.SaveSettings();
        // A saved language with no file falls back to English, even though the system reports
        // Russian.
        LanguageManager languages = Restart(SystemLanguage.Russian);
        Assert.Equal(Language.English, languages.currentLanguage);
        Assert.Equal("Version %NUMBER%", LanguageManager.GetString("TitleScreen_VersionNumber"));
    }

    [Fact]
    public void RussianCoinWordFollowsTheNumber()
    {
        Restart(SystemLanguage.Russian);
        // The words follow the Russian plural rule: a number ending in 1 (not 11) takes монета,
        // one ending in 2 to 4 (not 12 to 14) takes монеты, and any other takes монет, as 11, 12
        // and 111 show.
        int[] coins = { 1, 3, 5, 11, 12, 21, 22, 111 };
        string[] words = { "монета", "монеты", "монет", "монет", "монет", "монета", "монеты", "монет" };
        Assert.Equal(words, coins.Select(LanguageManager.GetRussianCoinStringFromCoins));
    }

    [Fact]
    public void MenuListsTheLanguageFilesAndChoosingOneSwitchesToIt()
    {
        // Set before the build so the menu lists the files in the test folder.
        Application.streamingAssetsPath = streamingAssets;
        MassiveGui gui = DungeonScene.Build().ui.massiveGui;
        // The names are sorted, so the order of the listing is not checked.
        string[] names = gui.languagesCat.items.Select(i => i.textOrig).OrderBy(n => n).ToArray();
        Assert.Equal(new[] { "English", "Russian (Русский)" }, names);

        gui.gameObject.SetActive(true);
        PrefsOptionsTests.Choose(gui, gui.languagesCat.items.First(i => i.languageToUse == Language.Russian));
        Assert.Equal(Language.Russian, SettingsManager.Global.savedSettings.language);
        Assert.Equal("Версия %NUMBER%", LanguageManager.GetString("TitleScreen_VersionNumber"));
        Assert.Equal("Dungeon-Day14", EngineLoop.MissingScene); // the dungeon restarts
    }
}
