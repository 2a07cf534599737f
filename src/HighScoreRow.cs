/*
 * Holds the text fields that show one high score row's columns, plus that row's number, with no
 * logic of its own.
 */
using UnityEngine;

public class HighScoreRow : MonoBehaviour
{
	public HighScoreRow()
	{
	}

	public int rowNumber;
	public GUIText roomsCleared;
	public GUIText timePlayed;
	public GUIText soulsAcquired;
	public GUIText enemiesSlain;
	public GUIText eventsCompleted;
	public GUIText punishmentsActivated;
	public GUIText coinsLeftover;
	public GUIText dateAchieved;
}
