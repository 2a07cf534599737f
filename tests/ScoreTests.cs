/*
 * Checks the death screen and the high-score tables. After death the screen waits, then reveals
 * the run, ranks it into the table for its kitten count and shows the table; interacting starts a
 * quick restart. Rank feeds a made-up score through SaveScore and reads back the highlighted row.
 * Table prints a stored list as rooms/seconds/events. BuildDeathScreen wires the screen and a
 * single table row.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests : GameTest
{
    // The death screen, the punisher it counts from and the high-score table's first row, as the
    // UI holds them; the other rows are copied from the first.
    public static YouHaveDied BuildDeathScreen(Hero hero)
    {
        MyUI ui = hero.ui;
        ui.punisher = DungeonScene.Part<Punisher>(ui.gameObject, "Punisher", false);
        GameObject screen = DungeonScene.Child(ui.gameObject, "YouHaveDied", false);
        screen.tag = "YouHaveDied";
        ui.youHaveDied = DungeonScene.Fill(screen.AddComponent<YouHaveDied>());
        ui.youHaveDied.hero = hero;
        ui.redArrows.Add(DungeonScene.Part<SpriteRenderer>(ui.gameObject, "RedArrow"));
        HighScoresGUI table = ui.highScoresGUI;
        table.gameObject.AddComponent<AudioSource>();
        table.highScoreLists = new HighScoreList[10];
        // A value of -1 means no row is highlighted.
        table.rowToHighlight = -1;
        GameObject row = DungeonScene.Child(table.rowsContainer, "Row1");
        row.AddComponent<GUIText>();
        table.highScoreRows.Add(DungeonScene.Fill(row.AddComponent<HighScoreRow>()));
        return ui.youHaveDied;
    }

    // Ranks a run into the table through the death screen; the new run's rank, or -1.
    static int Rank(YouHaveDied died, int rooms, int seconds, int events = 0, int kittens = 0)
    {
        // Cleared first so that an unranked run returns -1 rather than the previous run's rank.
        died.hero.ui.highScoresGUI.rowToHighlight = -1;
        died.score = new HighScore { roomsCleared = rooms, secondsPlayed = seconds, eventsCompleted = events, kittensSacrificed = kittens, dateTime = DateTime.Now };
        died.SaveScore();
        return died.hero.ui.highScoresGUI.rowToHighlight;
    }

    static string Table(int kittens)
    {
        // A run with 5 rooms, 100 seconds and no events prints as 5/100/0; entries are joined by
        // spaces in table order.
        return string.Join(" ", FileLoader.GetHighScoreList(kittens, DataLocation.Disk).highScores.Select(s => s.roomsCleared + "/" + s.secondsPlayed + "/" + s.eventsCompleted));
    }

    /// <summary>
    /// Waits the given number of frames after the release, so the screen can move on before the
    /// next check.
    /// </summary>
    static void Press(KeyCode key, int frames)
    {
        Input.SetKey(key, true);
        Frames(1);
        Input.SetKey(key, false);
        Frames(frames);
    }

    [Fact]
    public void DeathScreenRevealsTheRunRanksItKeepsTheTableAndRestarts()
    {
        Hero hero = DungeonScene.Build();
        YouHaveDied died = BuildDeathScreen(hero);
        // Two earlier runs, of 5 and 2 rooms, are already in the table for 0 kittens.
        Rank(died, 5, 100);
        Rank(died, 2, 50);
        hero.levelCreator.state = LevelCreatorState.Idle;
        hero.levelCreator.roomsClearedInPreviousGame = 5; // 5 + no rooms built this run - 2 = 3
        hero.stats.enemiesSlain = 12;

        hero.health = 0;
        Frames(2);
        Assert.False(hero.isAlive);
        Assert.True(died.gameObject.activeSelf);
        Press(KeyCode.Space, 10); // too early: the screen waits 2 seconds
        Assert.Equal(-2, died.phase);
        Frames(120);
        // Once the wait has passed, a press moves the screen to phase 1 and shows the run's
        // totals.
        Press(KeyCode.Space, 80);
        Assert.Equal(1, died.phase);
        Assert.Equal("Enemies slain:  12", died.enemiesSlain.text);
        // The run's 3 rooms rank between 5 and 2; its seconds come from the score the screen
        // built.
        Assert.Equal("5/100/0 3/" + died.score.secondsPlayed + "/0 2/50/0", Table(0));

        Press(KeyCode.Space, 100);
        HighScoresGUI table = hero.ui.highScoresGUI;
        Assert.Equal(3, died.phase);
        Assert.True(table.gameObject.activeSelf);
        // The rows read 5, 3, 2 and a blank fourth, and row 1, the new run, is highlighted.
        Assert.Equal(new[] { "5", "3", "2", "" }, table.highScoreRows.Take(4).Select(r => r.roomsCleared.text));
        Assert.Equal(table.highlightColor, table.highScoreRows[1].roomsCleared.color);
        Press(KeyCode.D, 0); // the next kitten count's table: empty
        Assert.Equal(1, table.currentKittenNumber);
        Assert.Equal("", table.highScoreRows[0].roomsCleared.text);

        Press(KeyCode.E, 0); // Interact: quick restart
        // Quick restart keeps the kitten count at 0, starts building a level and disables the
        // death screen.
        Assert.Equal(0, GameObject.FindWithTag("QUICK_RESTART").GetComponent<QuickRestart>().kittensToKill);
        Assert.Equal(LevelCreatorState.CreatingLevel, hero.levelCreator.state);
        Assert.False(died.enabled);
    }

    [Fact]
    public void RankingBreaksTiesByTimeThenEventsKeepsElevenAndSkipsCheatsAndUnreadableFiles()
    {
        Hero hero = DungeonScene.Build();
        YouHaveDied died = BuildDeathScreen(hero);
        // Eight one-room runs of 10 to 17 seconds fill the lower part of the table.
        for (int i = 0; i < 8; i++)
        {
            Rank(died, 1, 10 + i);
        }
        // Both runs have 3 rooms and 100 seconds, so the one with 1 event ranks above the one with
        // 0.
        Rank(died, 3, 100, 1);
        Rank(died, 3, 100, 0);
        // With equal rooms, fewer seconds ranks higher, so 3/90 goes to the top; ranks count from
        // 1.
        Assert.Equal(1, Rank(died, 3, 90));
        Assert.Equal(3, Rank(died, 3, 100, 1)); // ties with an older run: below it
        Assert.Equal(-1, Rank(died, 1, 99));   // twelfth: dropped
        // The fourth 3-room run made a twelfth entry, so 1/17 was pushed out and eleven remain.
        Assert.Equal("3/90/0 3/100/1 3/100/1 3/100/0 1/10/0 1/11/0 1/12/0 1/13/0 1/14/0 1/15/0 1/16/0", Table(0));

        // Each kitten count has its own table; an unreadable one starts afresh.
        Rank(died, 9, 9, 0, 1);
        File.WriteAllText(Directory.GetFiles(dataFolder, "HighScoreList_KittensSacrificed_1.*").Single(), "not a save");
        // The 9-room run is lost with the overwritten file, so a 2-room run ranks first in the
        // fresh table.
        Assert.Equal(1, Rank(died, 2, 20, 0, 1));
        Assert.Equal("2/20/0", Table(1));

        // While the cheat lines are shown, a run is not ranked, and no entry reaches the kitten-2
        // table.
        hero.ui.devConsole.cheatLines.gameObject.SetActive(true);
        Assert.Equal(-1, Rank(died, 50, 1, 0, 2));
        Assert.Empty(FileLoader.GetHighScoreList(2, DataLocation.Disk).highScores);
    }
}
