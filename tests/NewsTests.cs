/*
 * Checks the tips menu: the panel label counts unread tips, and reading one tip writes a
 * PlayerPrefs key that still counts it as read after the engine restarts and the dungeon is built
 * again.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class NewsTests : GameTest
{
    [Fact]
    public void TipsAreListedInTheMenuAndAViewedTipIsKeptAsRead()
    {
        Hero hero = DungeonScene.Build();
        MassiveGui gui = hero.ui.massiveGui;
        MassiveGuiCategory news = gui.newsCat;
        Assert.Equal(36, news.items.Count);
        Assert.Equal("Dungeon", news.items[0].textOrig);
        Assert.Contains("Every dungeon is different.", news.items[0].detailText);
        Assert.Same(news, gui.newsPanelItem.categoryToActivate);
        Assert.Equal("TIPS AND TRICKS... (36 new)", gui.newsPanelItem.textOrig);

        news.SetSelectedItem(news.items[1]);
        Assert.True(PlayerPrefs.HasKey("NewsUpdate_WaypointTip.226"));
        Assert.Equal("TIPS AND TRICKS... (35 new)", gui.newsPanelItem.textOrig);

        // Both paths are set again after the reset, so the rebuilt dungeon reads the same prefs
        // folder and streaming assets as before.
        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Assert.Equal("TIPS AND TRICKS... (35 new)", DungeonScene.Build().ui.massiveGui.newsPanelItem.textOrig);
    }
}
