/*
 * Tests the developer console. It opens on back-quote when the scene carries the force tag and
 * takes typed characters. A known command runs on Return and marks the run as cheated. An unknown
 * command stays in the input without marking anything. Keys are fed as single taps, each a frame
 * down and a frame up.
 */
using UnityEngine;
using Xunit;

public class DevConsoleTests : GameTest
{
    static void Tap(KeyCode key)
    {
        Input.SetKey(key, true);
        EngineLoop.RunFrame();
        Input.SetKey(key, false);
        EngineLoop.RunFrame();
    }

    static void Type(string text)
    {
        foreach (char c in text)
        {
            // Only space, digits and lowercase letters are mapped, by offset from Alpha0 and A.
            Tap(c == ' ' ? KeyCode.Space : char.IsDigit(c) ? KeyCode.Alpha0 + (c - '0') : KeyCode.A + (c - 'a'));
        }
    }

    // The console is on where the scene carries the force tag; its typeable keys are set in the scene.
    static DevConsole OpenConsole()
    {
        new GameObject("ForceDevConsole").tag = "FORCE_DEV_CONSOLE_ENABLED";
        Hero hero = DungeonScene.Build();
        DevConsole console = hero.ui.devConsole;
        // The console only takes keys listed here, so space, 0 to 9 and A to Z are added.
        console.inputKeyCodes.Add(KeyCode.Space);
        for (KeyCode k = KeyCode.Alpha0; k <= KeyCode.Alpha9; k++) console.inputKeyCodes.Add(k);
        for (KeyCode k = KeyCode.A; k <= KeyCode.Z; k++) console.inputKeyCodes.Add(k);
        Tap(KeyCode.BackQuote);
        // Twenty frames let the console finish opening.
        Frames(20);
        Assert.True(console.IsOpen());
        return console;
    }

    [Fact]
    public void ATypedCommandTakesEffectAndMarksTheRunAsCheated()
    {
        DevConsole console = OpenConsole();
        Assert.False(console.cheatLines.activeSelf);

        Type("timescale 2");
        Assert.Equal("timescale 2", console.input.text);
        Tap(KeyCode.Return);

        // The command takes effect at once, the cheat lines appear and the input is cleared.
        Assert.Equal(2f, Time.timeScale);
        Assert.True(console.cheatLines.activeSelf);
        Assert.Equal("", console.input.text);
    }

    [Fact]
    public void AnUnknownCommandIsRefusedAndDoesNotMarkTheRun()
    {
        DevConsole console = OpenConsole();
        Type("fly");
        Tap(KeyCode.Return);

        // A refused command stays in the input and the cheat lines stay hidden; Escape then closes
        // the console.
        Assert.Equal("fly", console.input.text);
        Assert.False(console.cheatLines.activeSelf);
        Tap(KeyCode.Escape);
        Frames(20);
        Assert.False(console.IsOpen());
    }
}
