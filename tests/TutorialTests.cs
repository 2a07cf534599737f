/*
 * Builds a Tutorial object by hand on a dungeon hero and checks the keyboard path. After the delay
 * the canvas shows eight instructions, and the first step advances only once both A and D are
 * pressed. Fading out disables everything. A second start after an engine reset finds the tutorial
 * already done and shows nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    static Tutorial StartTutorial(Hero hero)
    {
        // A YouHaveDied part is created only when ui lacks one, so a hero that already has one
        // keeps it.
        if (hero.ui.youHaveDied == null)
        {
            hero.ui.youHaveDied = DungeonScene.Part<YouHaveDied>(hero.ui.gameObject, "YouHaveDied", false);
        }
        GameObject go = new GameObject("Tutorial");
        // Kept inactive until ui and the canvas parts are assigned, so the component starts with
        // them in place.
        go.SetActive(false);
        Tutorial tutorial = go.AddComponent<Tutorial>();
        tutorial.ui = hero.ui;
        tutorial.canvasContainer = DungeonScene.Child(go, "Canvas");
        tutorial.hiddenText = DungeonScene.Part<Text>(tutorial.canvasContainer, "HiddenText");
        tutorial.visibleText = DungeonScene.Part<Text>(tutorial.canvasContainer, "VisibleText");
        tutorial.canvasGroup = tutorial.canvasContainer.AddComponent<CanvasGroup>();
        go.SetActive(true);
        return tutorial;
    }

    static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        EngineLoop.RunFrame();
        Input.SetKey(key, false);
        EngineLoop.RunFrame();
    }

    [Fact]
    public void KeyboardInstructionsAdvanceAndTheFinishedTutorialIsKept()
    {
        Hero hero = DungeonScene.Build();
        Tutorial tutorial = StartTutorial(hero);
        Frames(160); // it begins after 2.5 s

        Assert.True(tutorial.canvasContainer.activeSelf);
        Assert.Contains("<color=#00deff>A</color>", tutorial.visibleText.text);
        Assert.Contains("<color=#00deff>D</color>", tutorial.visibleText.text);
        // Keyboard and mouse, one player: move, jump, block, attack, switch, inventory, wheel, done.
        Assert.Equal(8, tutorial.instructions.Count);
        string attack = LanguageManager.GetString("Tutorial_ToAttackOrUseItemPressAttackOrLeftClick");
        // Only the part before the first '%' is compared, as the instruction differs from the raw
        // string after that point.
        Assert.StartsWith(attack.Substring(0, attack.IndexOf('%')), tutorial.instructions[3]);

        Press(KeyCode.A);
        // A alone does not advance: position stays 0 until D is pressed too, and the hidden text
        // then holds the next instruction.
        Assert.Equal(0, tutorial.position);
        Press(KeyCode.D);
        Assert.Equal(1, tutorial.position);
        Assert.Equal(tutorial.instructions[1], tutorial.hiddenText.text);

        tutorial.BeginFadingOut();
        Frames(70);
        Assert.False(tutorial.enabled);
        Assert.False(tutorial.canvasContainer.activeSelf);

        // Kept across a restart: the next tutorial does not begin.
        EngineLoop.Reset();
        // Restoring persistentDataPath after the reset points the new run at the same data folder,
        // where the finished tutorial was kept.
        Application.persistentDataPath = dataFolder;
        tutorial = StartTutorial(DungeonScene.Build());
        Frames(160);
        Assert.False(tutorial.enabled);
        Assert.Empty(tutorial.instructions);
    }
}
