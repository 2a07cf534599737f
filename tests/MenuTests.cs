/*
 * Drives the pause menu with simulated keys. Tap presses and releases a key over two single
 * frames. Choose taps S until the wanted item is selected, then taps Return. The test opens the
 * menu with Escape, moves the selection, goes down two categories to toggle scorch marks and backs
 * out with Escape until the menu closes and time runs again.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static void Tap(KeyCode key)
    {
        Input.SetKey(key, true);
        EngineLoop.RunFrame();
        Input.SetKey(key, false);
        EngineLoop.RunFrame();
    }

    // Moves the selection down until it is on the wanted item, then confirms it.
    static void Choose(MassiveGui gui, Func<MassiveGuiPanelItem, bool> wanted)
    {
        // The cap of 20 taps ends the loop if nothing matches; Return is then pressed on whatever
        // is selected.
        for (int i = 0; i < 20 && !wanted(gui.currentCategory.selectedItem); i++)
        {
            Tap(KeyCode.S);
        }
        Tap(KeyCode.Return);
    }

    [Fact]
    public void PauseMenuOpensRunsTheChosenItemAndGoesBackToClose()
    {
        Hero hero = DungeonScene.Build();
        hero.ui.playerColumnManager = DungeonScene.Part<PlayerColumnManager>(hero.ui.gameObject, "PlayerColumnManager", false);
        MassiveGui gui = hero.ui.massiveGui;
        // Scorch marks start on, so the toggle can be seen turning them off.
        PlayerPrefs.SetInt("AllowScorchMarks", 1);

        Tap(KeyCode.Escape);
        // Thirty frames let the menu finish opening before its visibility and timeScale are
        // checked.
        Frames(30);
        Assert.True(gui.IsVisible);
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(gui.mainCat, gui.currentCategory);
        Assert.Same(gui.mainCat.items[0], gui.currentCategory.selectedItem);
        Tap(KeyCode.S);
        Assert.Same(gui.mainCat.items[1], gui.currentCategory.selectedItem);
        Assert.Equal(gui.mainCat.items[1].detailText, gui.rightPanel.text.text);
        // Two taps of W from item 1 land on the last item, so the selection wraps past the top.
        Tap(KeyCode.W);
        Tap(KeyCode.W);
        Assert.Same(gui.mainCat.items[gui.mainCat.items.Count - 1], gui.currentCategory.selectedItem);

        Choose(gui, item => item == gui.mainCat.items[0]);
        MassiveGuiCategory options = gui.mainCat.items[0].categoryToActivate;
        Assert.Same(options, gui.currentCategory);
        // Selects the options entry whose submenu holds the scorch-marks toggle.
        Choose(gui, item => item.categoryToActivate != null && item.categoryToActivate.items.Exists(i => i.action == MassiveGuiPanelItemAction.ToggleScorchMarks));
        Assert.Equal(gui.mainCat.breadcrumbName + " → " + options.breadcrumbName + " → " + gui.currentCategory.breadcrumbName, gui.breadcrumbTrail.text.text);
        Choose(gui, item => item.action == MassiveGuiPanelItemAction.ToggleScorchMarks);
        Assert.Equal(0, PlayerPrefs.GetInt("AllowScorchMarks"));
        Assert.True(gui.alert.gameObject.activeSelf);

        // Each Escape goes up one category: the first returns to options, the next to main, and
        // the third closes the menu.
        Tap(KeyCode.Escape);
        Assert.Same(options, gui.currentCategory);
        Tap(KeyCode.Escape);
        Tap(KeyCode.Escape);
        Frames(30);
        Assert.False(gui.IsVisible);
        Assert.Equal(1f, Time.timeScale);
    }
}
