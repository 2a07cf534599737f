/*
 * Awake fills one list with the built-in English titles, then lays the times from the save file
 * over it; EarnAchievementWithTitle stamps a title once and rewrites the file. A time of 1 or more
 * counts as earned in every check here, and the default zero as not earned. Times are seconds
 * since the Unix epoch in UTC, and GetDateTimeFromUnixTimestamp turns them back into local time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Offline achievements, kept on the object tagged LOCAL_ACHIEVEMENT_MANAGER (one survives scene
/// loads). Each LocalAchievement is titled with the English title that AchievementHelper sends and
/// that LanguageManager localises. EarnAchievementWithTitle (a message from AchievementHelper)
/// stamps the Unix time it was earned and writes the earned list through SaveLoad, which Awake
/// reads back through FileLoader. A title not in the list is added when it is earned
/// or loaded.
/// </summary>
public class LocalAchievementManager : MonoBehaviour
{
    /// <summary>
    /// Cached by Get on first lookup; Awake does not set it.
    /// </summary>
    public static LocalAchievementManager global;

    public List<LocalAchievement> achievements = new List<LocalAchievement>();

    static readonly string[] englishTitles = new string[]
    {
        "Room 10", "Room 20", "Room 30", "Room 40", "Room 50", "Room 60",
        "Death by Grenades", "Death by Rocket Launcher", "Stealthy Backstab",
        "Hydra Slayer", "Nightmare Begone", "Rescue Lady Tallowmere", "Flag Fetcher", "Flag Runner",
        "Legendary Weaponry", "Legendary Shieldbearer", "Legendary Headgear", "Legendary Outfit",
        "Mythical Weaponry", "Mythical Shieldbearer", "Mythical Headgear", "Mythical Outfit",
        "Otherworldly Weaponry", "Otherworldly Shieldbearer", "Otherworldly Headgear", "Otherworldly Outfit",
        "Heal Please", "Mmm, Tasty"
    };

    static readonly DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Looks the manager up by tag only while the cache is empty; returns null if no tagged object
    /// exists or it has no manager.
    /// </summary>
    public static LocalAchievementManager Get()
    {
        if (global == null)
        {
            GameObject globalObject = GameObject.FindWithTag("LOCAL_ACHIEVEMENT_MANAGER");
            global = (globalObject != null) ? globalObject.GetComponent<LocalAchievementManager>() : null;
        }
        return global;
    }

    public void Awake()
    {
        // A copy that wakes while another tagged object exists destroys its whole object, leaving
        // the earlier one.
        if (GameObject.FindGameObjectsWithTag("LOCAL_ACHIEVEMENT_MANAGER").Length > 1)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        // Built-in titles come first, in the order of englishTitles; saved titles not among them
        // are appended after.
        achievements = new List<LocalAchievement>();
        foreach (string title in englishTitles)
        {
            AddAchievement(title);
        }

        SavedLocalAchievements savedLocalAchievements = FileLoader.GetSavedLocalAchievements();
        foreach (SavedLocalAchievement saved in savedLocalAchievements.earnedAchievements)
        {
            LocalAchievement achievement = GetAchievementWithTitle(saved.title);
            if (achievement == null)
            {
                achievement = AddAchievement(saved.title);
            }
            // A loaded time overwrites the default zero, so an earned entry in the file marks the
            // achievement earned again.
            achievement.timeAchieved = saved.timeAchieved;
        }
    }

    LocalAchievement AddAchievement(string englishTitle)
    {
        LocalAchievement achievement = new LocalAchievement();
        achievement.title = englishTitle;
        // Index 1 of the localised strings is used as the description.
        achievement.description = LanguageManager.GetLocalisedAchievementStringsFromEnglishTitle(englishTitle)[1];
        achievements.Add(achievement);
        return achievement;
    }

    LocalAchievement GetAchievementWithTitle(string englishTitle)
    {
        foreach (LocalAchievement achievement in achievements)
        {
            // Exact, case-sensitive match on the English title; the first match wins.
            if (achievement.title == englishTitle)
            {
                return achievement;
            }
        }
        return null;
    }

    public void EarnAchievementWithTitle(string title)
    {
        LocalAchievement achievement = GetAchievementWithTitle(title);
        if (achievement == null)
        {
            achievement = AddAchievement(title);
        }
        // An achievement earned before keeps its first time and triggers no save.
        if (achievement.timeAchieved >= 1)
        {
            return;
        }
        // DateTime.Now is converted to UTC before the epoch is subtracted, so the stamp does not
        // depend on the time zone.
        achievement.timeAchieved = GetUnixTimestampFromDateTime(DateTime.Now);
        Debug.Log("Local achievement earned: " + title);
        SaveToDisk();
    }

    public void SaveToDisk()
    {
        SavedLocalAchievements savedLocalAchievements = new SavedLocalAchievements();
        foreach (LocalAchievement achievement in achievements)
        {
            // Only earned entries go to the file, and the whole earned list is rewritten on each
            // save.
            if (achievement.timeAchieved >= 1)
            {
                SavedLocalAchievement saved = new SavedLocalAchievement();
                saved.title = achievement.title;
                saved.timeAchieved = achievement.timeAchieved;
                savedLocalAchievements.earnedAchievements.Add(saved);
            }
        }

        string filePath = FileLoader.localAchievementsPath;
        if (SaveLoad.SaveFile(filePath, savedLocalAchievements))
        {
            Debug.Log("SavedLocalAchievements written to: " + filePath);
        }
        else
        {
            Debug.LogWarning("Failed to write SavedLocalAchievements");
        }
    }

    public int GetNumberOfAchievementsEarned()
    {
        int i = 0;
        foreach (LocalAchievement achievement in achievements)
        {
            if (achievement.timeAchieved >= 1)
            {
                ++i;
            }
        }
        return i;
    }

    /// <summary>
    /// Returns fractional seconds; one minute after the epoch gives 60.
    /// </summary>
    public static double GetUnixTimestampFromDateTime(DateTime dt)
    {
        return (dt.ToUniversalTime() - unixEpoch).TotalSeconds;
    }

    /// <summary>
    /// Inverse of GetUnixTimestampFromDateTime, returned in local time; 0 gives the epoch itself.
    /// </summary>
    public static DateTime GetDateTimeFromUnixTimestamp(double ts)
    {
        return unixEpoch.AddSeconds(ts).ToLocalTime();
    }
}
