/*
 * Checks Versionia's conversation against the VersionChecker on a dungeon hero. With no fetched
 * version it has one line, with the same version it adds a line saying the version is current, and
 * with a newer one it names both numbers and gains an exclamation mark.
 */
using UnityEngine;
using Xunit;

public class VersionTests : GameTest
{
    [Fact]
    public void VersioniaTellsWhetherANewerVersionIsOut()
    {
        Hero hero = DungeonScene.Build();
        VersionChecker checker = hero.levelCreator.versionChecker;
        Assert.Equal(-1, checker.latestVersion); // nothing is fetched

        GameObject go = new GameObject("Versionia");
        go.SetActive(false);
        Versionia versionia = go.AddComponent<Versionia>();
        versionia.conversation = DungeonScene.Part<Conversation>(go, "Conversation Versionia");
        versionia.talkingPoint = DungeonScene.Part<TalkingPoint>(go, "TalkingPoint");
        go.SetActive(true);
        Conversation conversation = versionia.conversation;
        Assert.Equal("I wish this dungeon had better internet.", Assert.Single(conversation.sentences).words);

        // PrepareConversation reads latestVersion on each call, so setting 195 before the second
        // call below yields the newer-version line.
        checker.latestVersion = checker.thisVersion;
        versionia.PrepareConversation();
        Assert.Equal("According to my feed, you have the latest version.", conversation.sentences[1].words);
        Assert.Null(conversation.exclamationMark);

        // A newer version: she says so, and an exclamation mark shows it matters.
        DungeonScene.Prefab("Prefabs/ExclamationMark").AddComponent<ExclamationMark>();
        checker.latestVersion = 195;
        versionia.PrepareConversation();
        Assert.Equal("You're using version 194.  Version 195 has been released.", conversation.sentences[2].words);
        Assert.Equal(4, conversation.sentences.Count);
        Assert.NotNull(conversation.exclamationMark);
    }
}
