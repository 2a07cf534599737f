/*
 * Keeps a static handle to itself and holds a SavedLocalAchievements object that its private
 * methods create and then append earned achievements to.
 */
using System.Collections.Generic;
using UnityEngine;

// A component helper class that helps build SavedLocalAchievements objects that can be saved to a file.
public class SavedLocalAchievementsBuilder : MonoBehaviour {
    public static SavedLocalAchievementsBuilder Global;

    public SavedLocalAchievements savedLocalAchievements;

    private void Awake()
    {
        // Each instance that wakes overwrites Global, so the last one to run Awake wins.
        Global = GetComponent<SavedLocalAchievementsBuilder>();
    }

    private void CreateNewSavedLocalAchievements()
    {
        savedLocalAchievements = new SavedLocalAchievements();
        Debug.Log("Created new SavedLocalAchievements.");
    }

    /// <summary>
    /// Expects objects[0] to be a string title and objects[1] a boxed double; other types throw
    /// InvalidCastException. CreateNewSavedLocalAchievements must have run first.
    /// </summary>
    private void AddEarnedAchievement(List<System.Object> objects)
    {
        SavedLocalAchievement savedAchievement = new SavedLocalAchievement();
        savedAchievement.title = (string) objects[0];
        savedAchievement.timeAchieved = (double) objects[1];
        savedLocalAchievements.earnedAchievements.Add(savedAchievement);
        Debug.Log("Added earned achievement " + savedAchievement.title);
    }
}
