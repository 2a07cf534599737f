/*
 * Builds a HighScoreList piece by piece and exposes the last awakened instance through the static
 * Global.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HighScoreListBuilder : MonoBehaviour
{
	public HighScoreListBuilder()
	{
	}

	private void Awake()
	{
		// Each Awake overwrites Global, so with several instances the last one to wake wins.
		HighScoreListBuilder.Global = base.GetComponent<HighScoreListBuilder>();
	}

	private void CreateNewHighScoreList()
	{
		this.highScoreList = new HighScoreList();
		Debug.Log("Created new HighScoreList.");
	}

	private void SetKittensSacrificed(int newKittensSacrificed)
	{
		this.highScoreList.kittensSacrificed = newKittensSacrificed;
		Debug.Log("Set high score list kittens sacrificed to " + newKittensSacrificed);
	}

	/// <summary>
	/// Expects eleven boxed values in field order, from enemiesSlain through dateTime. A wrong type
	/// makes the cast throw and fewer entries make the indexer throw. CreateNewHighScoreList must
	/// already have run, or highScoreList is null.
	/// </summary>
	private void AddHighScore(List<object> objects)
	{
		HighScore highScore = new HighScore();
		highScore.enemiesSlain = (int)objects[0];
		highScore.soulsAcquired = (int)objects[1];
		highScore.roomsCleared = (int)objects[2];
		highScore.secondsPlayed = (int)objects[3];
		highScore.kittensSacrificed = (int)objects[4];
		highScore.eventsCompleted = (int)objects[5];
		highScore.weaponsObtained = (int)objects[6];
		highScore.punishmentsActivated = (int)objects[7];
		highScore.coinsLeftover = (int)objects[8];
		highScore.tallowmereVersion = (int)objects[9];
		highScore.dateTime = (DateTime)objects[10];
		this.highScoreList.highScores.Add(highScore);
		Debug.Log("Added high score.");
	}

	public static HighScoreListBuilder Global;
	public HighScoreList highScoreList;
}
