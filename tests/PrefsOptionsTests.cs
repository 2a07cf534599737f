/*
 * Checks that option choices land in PlayerPrefs and are read back where they are used. The
 * options covered are the target frame rate, the XInput toggle, the game options menu (decal
 * limit, auto-equip, comparison attribute, scorch marks), the V-Sync terminal and pad vibration.
 * Restart resets the engine and points it back at the same data folder, so values written before
 * it are read from disk. Press and Choose drive the menu as a player would.
 */
using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

public class PrefsOptionsTests : GameTest
{
    void Restart()
    {
        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
    }

    [Fact]
    public void TargetFpsIsKeptAndAppliedAtTheNextStart()
    {
        new GameObject("FpsManager").AddComponent<FpsManager>();
        // GetInt is given a default of 0, so the -1 it returns shows that FpsManager stored that
        // value itself.
        Assert.Equal(-1, PlayerPrefs.GetInt("TargetFPS", 0)); // the platform's rate on a desktop

        FpsManager.SetTargetFps(30);
        Restart();
        // The frame rate is cleared to -1 first, so the 30 seen next can only come from the saved
        // pref.
        Application.targetFrameRate = -1;
        new GameObject("FpsManager").AddComponent<FpsManager>();
        Assert.Equal(30, Application.targetFrameRate);

        // An Android device starts at 60 without V-Sync.
        Restart();
        // Prefs are wiped so no saved rate can override the Android default; an object tagged
        // IS_ANDROID marks the Android case.
        PlayerPrefs.DeleteAll();
        new GameObject("Android").tag = "IS_ANDROID";
        // V-Sync is switched on first, so the check below shows FpsManager turning it off.
        QualitySettings.vSyncCount = 1;
        new GameObject("FpsManager").AddComponent<FpsManager>();
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.vSyncCount);

        // The saved show-FPS choice turns the counter on at the start.
        PlayerPrefs.SetInt("ShowFPS", 1);
        // The manager is made inactive so its counter can be assigned before activation runs its
        // start-up code, which reads ShowFPS.
        GameObject manager = new GameObject("FpsManager");
        manager.SetActive(false);
        manager.AddComponent<FpsManager>().fpsCounter = new GameObject("FpsCounter").AddComponent<FpsCounter>();
        manager.SetActive(true);
        Assert.True(FpsManager.CounterIsEnabled);
    }

    [Fact]
    public void XInputToggleFlipsItsPrefWhichTheSpawnerOnlyDefaults()
    {
        // With no pref stored, the first call sets 1 and the next sets 0, so each call flips the
        // value.
        DevHelper.ToggleXInputPlayerPref();
        Assert.Equal(1, PlayerPrefs.GetInt("EnableXInput"));
        DevHelper.ToggleXInputPlayerPref();
        Assert.Equal(0, PlayerPrefs.GetInt("EnableXInput"));

        // The spawner is activated only after its prefab is set; it leaves the stored 0 alone, so
        // it writes the pref only when none exists.
        GameObject go = new GameObject("InControlManagerSpawner");
        go.SetActive(false);
        go.AddComponent<InControlManagerSpawner>().prefab = new GameObject("InControl");
        go.SetActive(true);
        Assert.Equal(0, PlayerPrefs.GetInt("EnableXInput"));
    }

    /// <summary>
    /// The key is held for exactly one frame and released for one, so code that looks for a
    /// key-down sees a single press.
    /// </summary>
    internal static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Frames(1);
        Input.SetKey(key, false);
        Frames(1);
    }

    /// <summary>
    /// Makes the item's parent category current, selects the item and presses the key; the item
    /// must sit directly under a MassiveGuiCategory.
    /// </summary>
    internal static void Choose(MassiveGui gui, MassiveGuiPanelItem item, KeyCode key = KeyCode.Return)
    {
        gui.currentCategory = item.transform.parent.GetComponent<MassiveGuiCategory>();
        gui.currentCategory.selectedItem = item;
        Press(key);
    }

    /// <summary>
    /// Returns the first panel item, active or not, with the given action; a type of 0 matches any
    /// attribute type. First throws when no item matches.
    /// </summary>
    static MassiveGuiPanelItem Item(MassiveGui gui, MassiveGuiPanelItemAction action, EquipmentAttributeType type = 0)
    {
        return gui.GetComponentsInChildren<MassiveGuiPanelItem>(true).First(i => i.action == action && (type == 0 || i.autoEquip_EquipmentAttributeType == type));
    }

    [Fact]
    public void GameOptionsMenuKeepsEachChoiceWhereItsReaderLooks()
    {
        Hero hero = DungeonScene.Build();
        MassiveGui gui = hero.ui.massiveGui;
        gui.gameObject.SetActive(true); // open, as SlideUp leaves it

        // Each notch is 50 decals: 8 notches give 400, and Left Arrow lowers the setting to 7
        // notches, which is 350.
        Assert.Equal(400, hero.levelCreator.decalLimit); // 8 notches on a desktop
        Choose(gui, gui.decalLimitPanelItem, KeyCode.LeftArrow);
        Assert.Equal(7, PlayerPrefs.GetInt("DecalLimitNotches"));
        Assert.Equal(350, hero.levelCreator.decalLimit);
        // Four presses right from 7 would reach 11, but the setting stops at 10 notches, which is
        // 500.
        for (int i = 0; i < 4; i++)
        {
            Choose(gui, gui.decalLimitPanelItem, KeyCode.RightArrow);
        }
        Assert.Equal(500, hero.levelCreator.decalLimit); // at most 10 notches
        Choose(gui, gui.decalLimitPanelItem); // confirm wraps round to none
        Assert.Equal(0, hero.levelCreator.decalLimit);

        Assert.True(Hero.AutoEquipBetterLoot());
        Choose(gui, Item(gui, MassiveGuiPanelItemAction.ToggleAutoEquipOnOrOff));
        // Turning auto-equip off stores -1, not 0.
        Assert.Equal(-1, PlayerPrefs.GetInt("AutoEquipBetterLoot"));
        Assert.False(Hero.AutoEquipBetterLoot());

        // Once CritChance is chosen for comparison, a looted item's comparison value is its
        // CritChance amount, 7.
        Choose(gui, Item(gui, MassiveGuiPanelItemAction.SelectAttributeForItemComparison, EquipmentAttributeType.CritChance));
        EquipmentAttributes attributes = new GameObject("Loot").AddComponent<EquipmentAttributes>();
        attributes.rarity = 3;
        attributes.attributes.Add(new EquipmentAttribute { attributeType = EquipmentAttributeType.CritChance, amount = 7 });
        Assert.Equal(7, attributes.GetValueOfChosenItemComparisonEquipmentAttributeType());

        // Scorch marks start allowed, stored as 1, and the toggle switches them off.
        Assert.Equal(1, PlayerPrefs.GetInt("AllowScorchMarks"));
        Choose(gui, Item(gui, MassiveGuiPanelItemAction.ToggleScorchMarks));

        // All kept on disk.
        Restart();
        Assert.Equal(0, PlayerPrefs.GetInt("AllowScorchMarks"));
        Assert.Equal((int)EquipmentAttributeType.CritChance, PlayerPrefs.GetInt("ChosenItemComparisonAttributeType"));
        // The decal limit was left wrapped to none, so 0 notches is what stays on disk.
        Assert.Equal(0, PlayerPrefs.GetInt("DecalLimitNotches"));
    }

    [Fact]
    public void VsyncTerminalTogglesVsyncWhenTheHeroInteractsAndSaysWhatItWillDo()
    {
        Hero hero = DungeonScene.Build();
        GameObject terminal = new GameObject("VsyncTerminal");
        terminal.tag = "VsyncTerminal";
        terminal.layer = 23;
        // The terminal's trigger must overlap the hero for the prompt to appear; 40 frames let the
        // hero register it.
        terminal.AddComponent<BoxCollider2D>().isTrigger = true;
        terminal.AddComponent<VsyncTerminal>();
        Frames(40);
        // The prompt names what interacting will do: enable while V-Sync is off, disable once it
        // is on.
        Assert.EndsWith("Enable VSync", hero.ui.interactionText.GetComponent<GUIText>().text);

        Press(KeyCode.E);
        Assert.Equal(1, PlayerPrefs.GetInt("EnableVsync"));
        Assert.Equal(1, QualitySettings.vSyncCount);
        Assert.EndsWith("Disable VSync", hero.ui.interactionText.GetComponent<GUIText>().text);

        Press(KeyCode.E);
        // A second press turns V-Sync back off in both the pref and QualitySettings.
        Assert.Equal(0, PlayerPrefs.GetInt("EnableVsync"));
        Assert.Equal(0, QualitySettings.vSyncCount);
    }

    [Fact]
    public void VibrationIsAddedOnlyForAPadWhoseHeroAllowsIt()
    {
        Hero hero = DungeonScene.Build();
        hero.vibrator.AddVibration(0.4f, 0.1f);
        Assert.Empty(hero.vibrator.vibrations); // the keyboard does not vibrate

        // Giving the hero a pad device lets a vibration be added.
        hero.inputDevice = new InputDevice("Pad");
        hero.vibrator.AddVibration(0.4f, 0.1f);
        Assert.Single(hero.vibrator.vibrations);

        // Disallowing vibration for hero 0 blocks new vibrations, while the one already added
        // stays in the list.
        PlayerPrefs.SetInt("Hero0_AllowVibration", 0);
        hero.vibrator.AddVibration(0.4f, 0.1f);
        Assert.Single(hero.vibrator.vibrations);
    }
}
