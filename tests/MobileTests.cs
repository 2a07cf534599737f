/*
 * Tests the mobile touch controls on a 1600x900 screen. BuildMobileHero sets the resolution and
 * attaches a disabled tutorial. AddTouchControls assembles the button area, its closed position
 * editor and the movement area by hand, links their references both ways, registers them on the
 * hero, activates them and runs one frame. Touch sends a single touch at a point given as
 * fractions of the screen and runs one frame, so each checked step is one frame. The second test
 * restarts the engine to show that the button group's height is read back from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MobileTests : GameTest
{
    const int Width = 1600, Height = 900;

    // The touch controls of the mobile scene: the button area with its position editor (closed),
    // and the movement area on the left half.
    static MobileButtonArea AddTouchControls(Hero hero)
    {
        // Created inactive so every reference is set before the components are activated at the
        // end.
        GameObject go = DungeonScene.Child(hero.ui.gameObject, "MobileButtonArea", false);
        MobileButtonArea area = go.AddComponent<MobileButtonArea>();
        area.hero = hero;
        area.panel = DungeonScene.Part<RectTransform>(go, "Panel").gameObject;
        area.interactPanel = DungeonScene.Part<RectTransform>(go, "InteractPanel");
        area.interactImage = DungeonScene.Part<Image>(area.interactPanel.gameObject, "InteractImage");
        MobileButtonPositionEditor editor = DungeonScene.Part<MobileButtonPositionEditor>(go, "PositionEditor", false);
        area.mobileButtonPositionEditor = editor;
        editor.hero = hero;
        editor.mobileButtonArea = area;
        RectTransform interact = DungeonScene.Part<RectTransform>(editor.gameObject, "Interact");
        // The interact button is anchored 85% across and 66.6% up.
        interact.anchorMin = interact.anchorMax = new Vector2(0.85f, 0.666f);
        editor.interactContainer = DungeonScene.Child(interact.gameObject, "Container");
        editor.interactCircle = DungeonScene.Part<Image>(interact.gameObject, "Circle");
        editor.groupContainer = DungeonScene.Part<RectTransform>(editor.gameObject, "Group").gameObject;
        editor.groupCircle = DungeonScene.Part<Image>(editor.groupContainer, "Circle");
        editor.staticMovementCircle = DungeonScene.Part<Image>(DungeonScene.Part<RectTransform>(editor.gameObject, "Static").gameObject, "Circle");
        editor.pauseUnpauseRectTransform = DungeonScene.Part<RectTransform>(editor.gameObject, "PauseUnpause");
        editor.pauseUnpauseRectTransform.anchoredPosition = new Vector2(0f, -50f);
        editor.applyRectTransform = DungeonScene.Part<RectTransform>(editor.gameObject, "Apply");
        editor.applyRectTransform.anchoredPosition = new Vector2(0f, -100f);
        DungeonScene.Fill(editor);
        DungeonScene.Fill(area);

        MobileMovementArea movement = DungeonScene.Part<MobileMovementArea>(go, "MovementArea");
        movement.box = movement.gameObject.AddComponent<BoxCollider2D>();
        movement.hero = hero;
        movement.mobileButtonArea = area;
        movement.thumbRollThreshold = 0.02f;
        area.movementArea = DungeonScene.Fill(movement);
        hero.mobileButtonArea = area;
        hero.mobileMovementArea = movement;
        go.SetActive(true);
        // One frame lets the new components run before any touch arrives.
        EngineLoop.RunFrame();
        return area;
    }

    static void Touch(float x, float y, TouchPhase phase)
    {
        // Fractions scale to pixels: (0.95, 0.2) becomes (1520, 180).
        Input.SetTouches(new Touch { position = new Vector2(x * Width, y * Height), phase = phase });
        EngineLoop.RunFrame();
    }

    static Hero BuildMobileHero()
    {
        Screen.SetResolution(Width, Height, true);
        Hero hero = DungeonScene.Build();
        Tutorial tutorial = DungeonScene.Part<Tutorial>(hero.ui.gameObject, "Tutorial", false);
        tutorial.enabled = false;
        hero.ui.tutorial = tutorial;
        return hero;
    }

    [Fact]
    public void TouchRegionsGiveJumpAttackAndMovement()
    {
        Hero hero = BuildMobileHero();
        MobileButtonArea area = AddTouchControls(hero);

        // The right edge low on the screen is jump: the Began frame counts as action-down, and a
        // Stationary frame keeps jump held but no longer down.
        Touch(0.95f, 0.2f, TouchPhase.Began);
        Assert.True(HeroInput.GetActionDown(MimAction.Jump, hero));
        Assert.False(HeroInput.GetActionDown(MimAction.Attack, hero));
        Touch(0.95f, 0.2f, TouchPhase.Stationary);
        Assert.True(area.jump);
        Assert.False(HeroInput.GetActionDown(MimAction.Jump, hero));

        // Further left on the right side is attack, and the jump is released.
        Touch(0.7f, 0.2f, TouchPhase.Began);
        Assert.True(area.attackDown);
        Assert.False(area.jump);

        // The left half is movement: a drag of 5% of the width to the right moves right.
        Touch(0.2f, 0.3f, TouchPhase.Began);
        Touch(0.25f, 0.3f, TouchPhase.Moved);
        Assert.True(HeroInput.GetAction(MimAction.MoveRight, hero));
        Assert.False(HeroInput.GetAction(MimAction.MoveLeft, hero));
    }

    [Fact]
    public void RepositionedButtonsAreKeptInPlayerPrefs()
    {
        Hero hero = BuildMobileHero();
        MobileButtonArea area = AddTouchControls(hero);
        MobileButtonPositionEditor editor = area.mobileButtonPositionEditor;
        // The group is anchored at its current height, so the first touch below begins on it.
        editor.groupContainer.GetComponent<RectTransform>().anchorMin = new Vector2(0.85f, area.buttonGroupVerticalPercentage);
        editor.gameObject.SetActive(true);
        // Opening the editor pauses time.
        Assert.Equal(0f, Time.timeScale);

        // Drag the button group down (not below its floor), then press Apply.
        Touch(0.85f, area.buttonGroupVerticalPercentage, TouchPhase.Began);
        // Dragging to 0.05 stops at the group's floor of 0.19.
        Touch(0.86f, 0.05f, TouchPhase.Moved);
        Assert.Equal(0.19f, area.buttonGroupVerticalPercentage, 3);
        Touch(0.86f, 0.25f, TouchPhase.Moved);
        // A tap 75 pixels below the top presses Apply, which closes the editor, resumes time and
        // saves the last height of 0.25.
        Touch(0.5f, (Height - 75f) / Height, TouchPhase.Began);
        Assert.False(editor.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("MobileButtonGroupVerticalPercentage"), 3);

        // After a restart the jump region ends at the new height.
        Input.SetTouches();
        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
        hero = BuildMobileHero();
        area = AddTouchControls(hero);
        Assert.Equal(0.25f, area.buttonGroupVerticalPercentage, 3);
        // At 0.3, above the new height of 0.25, a touch gives no jump; at 0.2 it does.
        Touch(0.95f, 0.3f, TouchPhase.Began);
        Assert.False(area.jumpDown);
        Touch(0.95f, 0.2f, TouchPhase.Began);
        Assert.True(area.jumpDown);
    }
}
