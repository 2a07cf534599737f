/*
 * Serializable wrapper listing achievement records; the list starts empty, ready for adds.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SavedLocalAchievements {

	public List<SavedLocalAchievement> earnedAchievements = new List<SavedLocalAchievement>();
}
