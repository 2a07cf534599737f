/*
 * Serializable record pairing an achievement title with when it was achieved.
 */
using UnityEngine;

[System.Serializable]
public class SavedLocalAchievement {

	public string title;
    public double timeAchieved; // Seconds
}
