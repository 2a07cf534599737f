/*
 * Tests that challenge progress is written to the data folder when the hero dies, and is read back
 * when the game starts again. They also check that a cheated run and an unreadable save file carry
 * no progress over. Each test builds the dungeon, changes the challenge manager's state, then
 * calls Restart. Restart resets the engine but keeps the same data folder, so only what the first
 * run wrote to disk can reach the second build.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ChallengeTests : GameTest
{
    // The game started again: a clean engine on the same data folder, the dungeon scene rebuilt.
    Hero Restart()
    {
        EngineLoop.Reset();
        // The paths are set again after the reset so the rebuilt scene reads the same save file
        // the first run wrote.
        Application.persistentDataPath = dataFolder;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        return DungeonScene.Build();
    }

    [Fact]
    public void StartedChallengesBestRoomIsSavedOnDeathAndKeptAcrossARestart()
    {
        Hero hero = DungeonScene.Build();
        ScoreTests.BuildDeathScreen(hero);
        ChallengeManager manager = ChallengeManager.Get();
        Assert.Equal(24, manager.challenges.Count);
        Assert.Equal("Axe Challenge", manager.challenges[11].title);

        manager.SetCurrentChallenge(manager.challenges[11]);
        Assert.NotNull(GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE"));
        Assert.False(hero.CanSubmitAchievements());
        manager.currentChallenge.highestRoomReached = 7; // as the room reached sets it
        hero.health = 0;
        Frames(2); // the death screen saves the challenge

        Restart();
        manager = ChallengeManager.Get();
        // The only progress is 7 rooms in one challenge, so the total points equal that room
        // count, and no challenge is current after the restart.
        Assert.Equal(7, manager.challenges[11].highestRoomReached);
        Assert.Equal(7, manager.GetTotalPoints());
        Assert.Equal(ChallengeType.None, manager.currentChallenge.type);
    }

    [Fact]
    public void NothingIsSavedWithCheatsAndAnUnreadableFileStartsAfresh()
    {
        Hero hero = DungeonScene.Build();
        ChallengeManager.Get().challenges[0].highestRoomReached = 4;
        // This first save is made before the cheat lines show, so 4 is on disk; the second save at
        // 9 is made with them active and the test expects it to be dropped.
        ChallengeManager.Get().SaveToDisk(hero);
        hero.ui.devConsole.cheatLines.gameObject.SetActive(true);
        ChallengeManager.Get().challenges[0].highestRoomReached = 9;
        ChallengeManager.Get().SaveToDisk(hero);

        Restart();
        Assert.Equal(4, ChallengeManager.Get().challenges[0].highestRoomReached);

        // Single() also asserts that exactly one file matches Challenges.*; its contents are
        // replaced with text that can't be read as a save.
        File.WriteAllText(Directory.GetFiles(dataFolder, "Challenges.*").Single(), "not a save");
        Restart();
        // After the unreadable file, the manager starts with all 24 challenges at zero progress
        // instead of failing.
        Assert.Equal(0, ChallengeManager.Get().GetTotalPoints());
        Assert.Equal(24, ChallengeManager.Get().challenges.Count);
    }
}
