/*
 * Checks that achievements named in messages to the AchievementHelper are recorded by the
 * LocalAchievementManager with the time they were earned, and that they are read back after
 * EngineLoop.Reset and a rebuilt scene. StartScene builds the managers and the helper, runs one
 * frame and returns the helper that tests send messages to. The other tests cover an unreadable
 * save file, challenge mode, a second manager, and a hero killed by his own grenade.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
    // The managers a scene holds: settings and language first, then the tagged achievement manager
    // and the helper that finds it on Start.
    GameObject StartScene()
    {
        // Both paths are set on each call, so the scene rebuilt after EngineLoop.Reset looks in
        // the same folders and reads the achievement file the first scene wrote under dataFolder.
        Application.persistentDataPath = dataFolder;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        new GameObject("SettingsManager").AddComponent<SettingsManager>();
        new GameObject("LanguageManager").AddComponent<LanguageManager>();
        GameObject managerObject = new GameObject("LocalAchievementManager");
        managerObject.SetActive(false);
        // Tagged before the component is added; the second test counts managers by this tag and
        // expects just one.
        managerObject.tag = "LOCAL_ACHIEVEMENT_MANAGER";
        managerObject.AddComponent<LocalAchievementManager>();
        managerObject.SetActive(true);
        GameObject helper = new GameObject("AchievementHelper");
        helper.AddComponent<AchievementHelper>();
        // One frame lets Start run, so the helper has found the manager before the caller sends it
        // any message.
        Frames(1);
        return helper;
    }

    static LocalAchievement Find(string title)
    {
        return LocalAchievementManager.Get().achievements.Find(a => a.title == title);
    }

    [Fact]
    public void HelperMessagesEarnLocalAchievementsThatAreKeptAcrossARestart()
    {
        GameObject helper = StartScene();
        Assert.Equal(0, LocalAchievementManager.Get().GetNumberOfAchievementsEarned());
        Assert.Equal(28, LocalAchievementManager.Get().achievements.Count); // every title the helper sends
        Assert.Equal("Reach room 10.", Find("Room 10").description);

        helper.SendMessage("Reached10Rooms");
        helper.SendMessage("HealPlease");
        // timeAchieved is 0 for an achievement not earned and at least 1 once earned, which is how
        // each check below tells the two apart.
        double earned = Find("Room 10").timeAchieved;
        Assert.True(earned >= 1);
        helper.SendMessage("Reached10Rooms"); // earned once: the time stays
        Assert.Equal(earned, Find("Room 10").timeAchieved);

        EngineLoop.Reset();
        StartScene();
        // Two: Room 10 and Heal Please, the only achievements sent before the restart.
        Assert.Equal(2, LocalAchievementManager.Get().GetNumberOfAchievementsEarned());
        Assert.Equal(earned, Find("Room 10").timeAchieved);
        Assert.True(Find("Heal Please").timeAchieved >= 1);
        Assert.Equal(0, Find("Room 20").timeAchieved);
    }

    [Fact]
    public void NothingIsEarnedInChallengeModeAndAnUnreadableFileStartsEmpty()
    {
        GameObject helper = StartScene();
        // Garbage is written over the save after a first scene has run; the rebuilt scene must
        // read it as no achievements at all.
        File.WriteAllText(FileLoader.localAchievementsPath, "not a save");
        EngineLoop.Reset();
        helper = StartScene();
        Assert.Equal(0, LocalAchievementManager.Get().GetNumberOfAchievementsEarned());

        // With the challenge-mode object present, HydraSlain leaves Hydra Slayer at timeAchieved
        // 0.
        ChallengeManager.CreateChallengeModeIsActiveObjectIfNotExists();
        helper.SendMessage("HydraSlain");
        Assert.Equal(0, Find("Hydra Slayer").timeAchieved);

        // A second manager (the next scene's copy) removes itself; the first stays.
        GameObject second = new GameObject("LocalAchievementManager");
        second.tag = "LOCAL_ACHIEVEMENT_MANAGER";
        second.AddComponent<LocalAchievementManager>();
        Frames(1);
        // Unity's overloaded == makes a destroyed object equal null, so this passes only once the
        // second manager has been destroyed during the frame.
        Assert.True(second == null);
        Assert.Single(GameObject.FindGameObjectsWithTag("LOCAL_ACHIEVEMENT_MANAGER"));
    }

    [Fact]
    public void AHeroSlainByHisOwnGrenadeEarnsItsLocalAchievement()
    {
        Hero hero = DungeonScene.Build();
        ScoreTests.BuildDeathScreen(hero);
        GameObject managerObject = new GameObject("LocalAchievementManager");
        managerObject.tag = "LOCAL_ACHIEVEMENT_MANAGER";
        managerObject.AddComponent<LocalAchievementManager>();
        hero.ui.achievementHelper.AddComponent<AchievementHelper>();
        hero.ui.achievementHelper.SetActive(true);
        Frames(1);
        Assert.True(hero.CanSubmitAchievements()); // locally: no Steam, Game Center not signed in

        // At health 1 a 10-point hit is fatal, and hitByGrenade marks it as his own grenade's,
        // which earns Death by Grenades.
        hero.health = 1;
        hero.hitByGrenade = true;
        hero.DealDamage(10, ElementType.Physical);
        Assert.True(Find("Death by Grenades").timeAchieved >= 1);
        // Exactly one, so the death earns no other local achievement here.
        Assert.Equal(1, LocalAchievementManager.Get().GetNumberOfAchievementsEarned());
    }
}
