/*
 * Stores one run's results and keeps a top-ten table in PlayerPrefs for each kittensSacrificed
 * count. Each record is one comma-separated key=value string under a key built from the rank and
 * the sacrifice count, so every count has its own table. SaveToPrefs reads the stored table with
 * GetFromPrefs, then rewrites it in order with this run inserted and saves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HighScore
{
	public HighScore()
	{
	}

	public int enemiesSlain;
	public int soulsAcquired;
	public int roomsCleared;
	public int secondsPlayed;
	public int kittensSacrificed;
	public int eventsCompleted;
	public int weaponsObtained;
	public int punishmentsActivated;
	public int coinsLeftover;
	public int tallowmereVersion;
	public DateTime dateTime;

	public void WriteToPrefs(int rank)
	{
		// Writes exactly ten fields, the count GetFromPrefs demands. weaponsObtained is not among
		// them, so it reads back as 0.
		string prefsValue = string.Concat(new object[]
		{
			"EnemiesSlain=",
			this.enemiesSlain,
			",SoulsAcquired=",
			this.soulsAcquired,
			",RoomsCleared=",
			this.roomsCleared,
			",SecondsPlayed=",
			this.secondsPlayed,
			",KittensSacrificed=",
			this.kittensSacrificed,
			",EventsCompleted=",
			this.eventsCompleted,
			",PunishmentsActivated=",
			this.punishmentsActivated,
			",CoinsLeftover=",
			this.coinsLeftover,
			",TallowmereVersion=",
			this.tallowmereVersion,
			",DateTime=",
			this.dateTime.ToString()
		});
		// Key example: rank 3 with 2 kittens sacrificed is HighScore_Rank3_KittensSacrificed2.
		PlayerPrefs.SetString(string.Concat(new object[]
		{
			"HighScore_Rank",
			rank,
			"_KittensSacrificed",
			this.kittensSacrificed
		}), prefsValue);
	}

	public int SaveToPrefs()
	{
		int newRank = 0;
		List<HighScore> highScores = new List<HighScore>();
		// Missing or rejected ranks from 1 to 10 are skipped, so gaps close up when the table is
		// rewritten.
		for (int i = 1; i < 11; i++)
		{
			HighScore fromPrefs = HighScore.GetFromPrefs(i, this.kittensSacrificed);
			if (fromPrefs != null)
			{
				highScores.Add(fromPrefs);
			}
		}
		bool wasInserted = false;
		int rank = 1;
		if (highScores.Count > 0)
		{
			foreach (HighScore highScore in highScores)
			{
				// A run ranks higher by clearing more rooms, or the same rooms in fewer seconds,
				// and on a full tie it goes after the stored one. Example: stored rooms are 5 and
				// 3 and this run cleared 4, so it is written at rank 2 and the 3-room record moves
				// to rank 3.
				if (!wasInserted && (this.roomsCleared > highScore.roomsCleared || (this.roomsCleared == highScore.roomsCleared && this.secondsPlayed < highScore.secondsPlayed)))
				{
					this.WriteToPrefs(rank);
					newRank = rank;
					wasInserted = true;
					rank++;
				}
				highScore.WriteToPrefs(rank);
				rank++;
			}
		}
		// Beating nothing appends this run at count + 1. Ranks past 10, reached here or by the old
		// tenth record after an insert, are never read by the loop above.
		if (!wasInserted)
		{
			this.WriteToPrefs(rank);
			newRank = rank;
		}
		PlayerPrefsManager.SavePlayerPrefs();
		return newRank;
	}

	public static HighScore GetFromPrefs(int rank, int kittensSacrificed)
	{
		HighScore highScore = new HighScore();
		bool isValid = false;
		string key = string.Concat(new object[]
		{
			"HighScore_Rank",
			rank,
			"_KittensSacrificed",
			kittensSacrificed
		});
		if (PlayerPrefs.HasKey(key))
		{
			string prefsValue = PlayerPrefs.GetString(key);
			if (prefsValue.Length > 0)
			{
				string[] entries = prefsValue.Split(new char[] { ',' });
				// Only a string that splits into exactly ten comma fields is accepted; a missing,
				// empty or differently split value returns null.
				if (entries.Length == 10)
				{
					foreach (string entry in entries)
					{
						if (entry.Length != 0)
						{
							// Fields without exactly one '=' or with an unknown name are ignored.
							// A failed number parse leaves that field 0, and a failed date parse
							// leaves DateTime's default.
							string[] keyAndValue = entry.Split(new char[] { '=' });
							if (keyAndValue.Length == 2)
							{
								if (keyAndValue[0] == "EnemiesSlain")
								{
									highScore.enemiesSlain = 0;
									int.TryParse(keyAndValue[1], out highScore.enemiesSlain);
								}
								else if (keyAndValue[0] == "SoulsAcquired")
								{
									highScore.soulsAcquired = 0;
									int.TryParse(keyAndValue[1], out highScore.soulsAcquired);
								}
								else if (keyAndValue[0] == "RoomsCleared")
								{
									highScore.roomsCleared = 0;
									int.TryParse(keyAndValue[1], out highScore.roomsCleared);
								}
								else if (keyAndValue[0] == "SecondsPlayed")
								{
									highScore.secondsPlayed = 0;
									int.TryParse(keyAndValue[1], out highScore.secondsPlayed);
								}
								else if (keyAndValue[0] == "KittensSacrificed")
								{
									highScore.kittensSacrificed = 0;
									int.TryParse(keyAndValue[1], out highScore.kittensSacrificed);
								}
								else if (keyAndValue[0] == "EventsCompleted")
								{
									highScore.eventsCompleted = 0;
									int.TryParse(keyAndValue[1], out highScore.eventsCompleted);
								}
								else if (keyAndValue[0] == "PunishmentsActivated")
								{
									highScore.punishmentsActivated = 0;
									int.TryParse(keyAndValue[1], out highScore.punishmentsActivated);
								}
								else if (keyAndValue[0] == "CoinsLeftover")
								{
									highScore.coinsLeftover = 0;
									int.TryParse(keyAndValue[1], out highScore.coinsLeftover);
								}
								else if (keyAndValue[0] == "TallowmereVersion")
								{
									highScore.tallowmereVersion = 0;
									int.TryParse(keyAndValue[1], out highScore.tallowmereVersion);
								}
								else if (keyAndValue[0] == "DateTime")
								{
									DateTime.TryParse(keyAndValue[1], out highScore.dateTime);
								}
							}
						}
					}
					isValid = true;
				}
			}
		}
		if (!isValid)
		{
			return null;
		}
		return highScore;
	}
}
