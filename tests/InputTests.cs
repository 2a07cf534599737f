/*
 * Checks how keyboard keys and InControl gamepads become game actions through HeroInput, and that
 * key bindings persist in the test's data folder. Press and Release each change one key and then
 * run a frame, so down and up states are read in the frame after the change. Restart rebuilds the
 * scene against the same folder, which lets a test read back what an earlier hero saved. Each test
 * that attaches a gamepad detaches it in a finally block, so the device can't reach later tests.
 */
using System.IO;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InputTests : GameTest
{
    static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        EngineLoop.RunFrame();
    }

    static void Release(KeyCode key)
    {
        Input.SetKey(key, false);
        EngineLoop.RunFrame();
    }

    static void Tap(KeyCode key)
    {
        Press(key);
        Release(key);
    }

    static Hero Restart(string dataFolder)
    {
        // The engine is reset, but the data folder is kept, so the new hero loads bindings saved
        // by the previous one.
        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
        return DungeonScene.Build();
    }

    [Fact]
    public void DefaultKeysMapToTheirActions()
    {
        Hero hero = DungeonScene.Build();
        var defaults = new (KeyCode, MimAction)[] {
            (KeyCode.W, MimAction.MoveUp), (KeyCode.Space, MimAction.Jump), (KeyCode.LeftArrow, MimAction.Attack),
            (KeyCode.E, MimAction.Interact), (KeyCode.RightArrow, MimAction.ShieldBlock), (KeyCode.I, MimAction.ShowInventory),
            (KeyCode.Tab, MimAction.CombatLog), (KeyCode.Return, MimAction.Confirm), (KeyCode.Escape, MimAction.GoBack),
            (KeyCode.LeftShift, MimAction.ShowWeaponWheel) };
        // For each pair, a press must give both "down" and "held", and a release must give "up"
        // and not "held".
        foreach (var (key, action) in defaults)
        {
            Press(key);
            Assert.True(HeroInput.GetActionDown(action, hero), action.ToString());
            Assert.True(HeroInput.GetAction(action, hero), action.ToString());
            // W alone is excused because MoveUp need not count toward AnyActionDown.
            Assert.True(HeroInput.AnyActionDown(hero) || action == MimAction.MoveUp);
            Release(key);
            Assert.True(HeroInput.GetActionUp(action, hero), action.ToString());
            Assert.False(HeroInput.GetAction(action, hero), action.ToString());
        }
        // Q has no default binding, so no action reads as down.
        Press(KeyCode.Q);
        Assert.False(HeroInput.AnyActionDown(hero));
    }

    [Fact]
    public void AGamepadIsSelectedByItselfAndItsButtonsMapThroughTheInvertFlags()
    {
        Hero hero = DungeonScene.Build();
        new GameObject("AutomaticDeviceSelectionManager").AddComponent<AutomaticDeviceSelectionManager>();
        InputDevice pad = new InputDevice("PlayStation 4 Controller");
        InputManager.AttachDevice(pad);
        try
        {
            // A single Action1 press both selects the PlayStation pad on its own and reads as Jump
            // and Confirm but not Attack, all within one frame.
            pad.Action1.SetValue(1f);
            Frames(1);
            Assert.Same(pad, hero.inputDevice);
            Assert.Equal(LocalCoopSetupInputType.PlayStation, hero.GetPlayerInputType());
            Assert.True(HeroInput.GetActionDown(MimAction.Jump, hero));
            Assert.True(HeroInput.GetActionDown(MimAction.Confirm, hero));
            Assert.False(HeroInput.GetActionDown(MimAction.Attack, hero));

            hero.input.invertDPadYAxis = true;
            pad.DPadUp.SetValue(1f);
            Frames(1);
            // With the flag set, DPadUp reads as MoveDown.
            Assert.True(HeroInput.GetActionDown(MimAction.MoveDown, hero));
            Assert.False(HeroInput.GetActionDown(MimAction.MoveUp, hero));
            hero.input.invertDPadYAxis = false;
            // Clearing the flag changes the reading within the same frame, with no new frame run.
            Assert.True(HeroInput.GetActionDown(MimAction.MoveUp, hero));
        }
        finally
        {
            InputManager.DetachDevice(pad);
        }
    }

    [Fact]
    public void TheReassignerGivesTheHeroThePadWhoseButtonWasPressedAndSpaceGivesBackTheKeyboard()
    {
        // Automatic selection is off, so the pad can reach the hero only through the reassigner.
        PlayerPrefs.SetInt("AutomaticallySelectControllerIfDetected", (int)AutomaticDeviceSelectionType.No);
        Hero hero = DungeonScene.Build();
        new GameObject("AutomaticDeviceSelectionManager").AddComponent<AutomaticDeviceSelectionManager>();
        InputDeviceReassigner reassigner = DungeonScene.Part<InputDeviceReassigner>(hero.ui.gameObject, "InputDeviceReassigner", false);
        reassigner.text = DungeonScene.Part<Text>(reassigner.gameObject, "Text");
        reassigner.hero = hero;
        hero.ui.inputDeviceReassigner = reassigner;
        InputDevice pad = new InputDevice("Gamepad");
        InputManager.AttachDevice(pad);
        try
        {
            reassigner.gameObject.SetActive(true);
            // An Action2 press on the generic pad hands that pad to the hero, reports the Xbox
            // type and closes the reassigner.
            pad.Action2.SetValue(1f);
            Frames(1);
            Assert.Same(pad, hero.inputDevice);
            Assert.Equal(LocalCoopSetupInputType.Xbox, hero.GetPlayerInputType());
            Assert.False(reassigner.gameObject.activeSelf);

            reassigner.gameObject.SetActive(true);
            // Space returns the hero to the keyboard and closes the reassigner again.
            Press(KeyCode.Space);
            Assert.Equal(LocalCoopSetupInputType.Keyboard, hero.GetPlayerInputType());
            Assert.False(reassigner.gameObject.activeSelf);
        }
        finally
        {
            InputManager.DetachDevice(pad);
        }
    }

    // The edit-controls screen of the scene, closed: the Jump entry and the reset entry.
    static EditControls AddEditControls(Hero hero)
    {
        GameObject go = DungeonScene.Child(hero.ui.gameObject, "EditControls", false);
        go.AddComponent<GUIText>();
        EditControls editControls = DungeonScene.Fill(go.AddComponent<EditControls>());
        // Jump is created first and ResetToDefaults second, so index 0 is Jump. ShowControls opens
        // the screen, which pauses the game with timeScale 0.
        foreach (KeyBind keyBind in new[] { KeyBind.Jump, KeyBind.ResetToDefaults })
        {
            GameObject entry = DungeonScene.Child(go, keyBind.ToString());
            entry.AddComponent<GUIText>();
            KeybindOption option = DungeonScene.Fill(entry.AddComponent<KeybindOption>());
            option.keyBind = keyBind;
            option.mimAction = keyBind == KeyBind.Jump ? MimAction.Jump : MimAction.None;
            option.editControls = editControls;
            editControls.keybindOptions.Add(option);
        }
        hero.ui.editControls = editControls;
        editControls.ShowControls(hero);
        return editControls;
    }

    [Fact]
    public void ARebindOfJumpIsKeptAcrossARestartAndResetRestoresTheDefault()
    {
        Hero hero = DungeonScene.Build();
        EditControls editControls = AddEditControls(hero);
        Assert.Equal(0f, Time.timeScale);
        // Return starts listening for Jump's new key. Tapping J binds it and shows "J" on the
        // entry.
        Tap(KeyCode.Return);
        Assert.True(editControls.waitingForInput);
        Tap(KeyCode.J);
        Assert.False(editControls.waitingForInput);
        Assert.Equal("J", editControls.keybindOptions[0].GetComponent<GUIText>().text);
        // Escape closes the screen and restores timeScale to 1.
        Tap(KeyCode.Escape);
        Assert.False(editControls.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(hero.ui.massiveGui.IsVisible);

        hero = Restart(dataFolder);
        // After the restart, J fires Jump and Space no longer does.
        Press(KeyCode.J);
        Assert.True(HeroInput.GetActionDown(MimAction.Jump, hero));
        Release(KeyCode.J);
        Press(KeyCode.Space);
        Assert.False(HeroInput.GetActionDown(MimAction.Jump, hero));
        Release(KeyCode.Space);

        AddEditControls(hero);
        // S moves to the reset entry, and Return puts Jump back on Space.
        Tap(KeyCode.S);
        Tap(KeyCode.Return);
        Assert.Equal(KeyCode.Space, hero.input.jump.keyboardKeyCode);
        Tap(KeyCode.Escape);
        Assert.Equal(KeyCode.Space, Restart(dataFolder).input.jump.keyboardKeyCode);
    }

    [Fact]
    public void AnUnreadableControlsFileGivesTheDefaultKeys()
    {
        HeroInput.SaveInputToFile(DungeonScene.Build());
        // The saved controls file is overwritten with text that is not a save, so loading must
        // fall back to the defaults: Space, LeftShift and the keyboard.
        File.WriteAllText(Directory.GetFiles(dataFolder, "HeroInput_Player1.*")[0], "not a save");
        Hero hero = Restart(dataFolder);
        Assert.Equal(KeyCode.Space, hero.input.jump.keyboardKeyCode);
        Assert.Equal(KeyCode.LeftShift, hero.input.showWeaponWheel.keyboardKeyCode);
        Assert.Equal(LocalCoopSetupInputType.Keyboard, hero.GetPlayerInputType());
    }
}
