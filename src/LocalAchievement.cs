/*
 * Serializable record of one achievement: its title, description, sprite and the time it was
 * achieved.
 */
using UnityEngine;

[System.Serializable]
public class LocalAchievement {
	public string title;
	public string description;
	public Sprite sprite;
	public double timeAchieved;
}
