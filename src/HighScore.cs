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
		string str = string.Concat(new object[]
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
		PlayerPrefs.SetString(string.Concat(new object[]
		{
			"HighScore_Rank",
			rank,
			"_KittensSacrificed",
			this.kittensSacrificed
		}), str);
	}

	public int SaveToPrefs()
	{
		int result = 0;
		List<HighScore> list = new List<HighScore>();
		for (int i = 1; i < 11; i++)
		{
			HighScore fromPrefs = HighScore.GetFromPrefs(i, this.kittensSacrificed);
			if (fromPrefs != null)
			{
				list.Add(fromPrefs);
			}
		}
		bool flag = false;
		int num = 1;
		if (list.Count > 0)
		{
			foreach (HighScore highScore in list)
			{
				if (!flag && (this.roomsCleared > highScore.roomsCleared || (this.roomsCleared == highScore.roomsCleared && this.secondsPlayed < highScore.secondsPlayed)))
				{
					this.WriteToPrefs(num);
					result = num;
					flag = true;
					num++;
				}
				highScore.WriteToPrefs(num);
				num++;
			}
		}
		if (!flag)
		{
			this.WriteToPrefs(num);
			result = num;
		}
		PlayerPrefsManager.SavePlayerPrefs();
		return result;
	}

	public static HighScore GetFromPrefs(int rank, int kittensSacrificed)
	{
		HighScore highScore = new HighScore();
		bool result = false;
		string key = string.Concat(new object[]
		{
			"HighScore_Rank",
			rank,
			"_KittensSacrificed",
			kittensSacrificed
		});
		if (PlayerPrefs.HasKey(key))
		{
			string @string = PlayerPrefs.GetString(key);
			if (@string.Length > 0)
			{
				string[] array = @string.Split(new char[] { ',' });
				if (array.Length == 10)
				{
					foreach (string text in array)
					{
						if (text.Length != 0)
						{
							string[] array3 = text.Split(new char[] { '=' });
							if (array3.Length == 2)
							{
								if (array3[0] == "EnemiesSlain")
								{
									highScore.enemiesSlain = 0;
									int.TryParse(array3[1], out highScore.enemiesSlain);
								}
								else if (array3[0] == "SoulsAcquired")
								{
									highScore.soulsAcquired = 0;
									int.TryParse(array3[1], out highScore.soulsAcquired);
								}
								else if (array3[0] == "RoomsCleared")
								{
									highScore.roomsCleared = 0;
									int.TryParse(array3[1], out highScore.roomsCleared);
								}
								else if (array3[0] == "SecondsPlayed")
								{
									highScore.secondsPlayed = 0;
									int.TryParse(array3[1], out highScore.secondsPlayed);
								}
								else if (array3[0] == "KittensSacrificed")
								{
									highScore.kittensSacrificed = 0;
									int.TryParse(array3[1], out highScore.kittensSacrificed);
								}
								else if (array3[0] == "EventsCompleted")
								{
									highScore.eventsCompleted = 0;
									int.TryParse(array3[1], out highScore.eventsCompleted);
								}
								else if (array3[0] == "PunishmentsActivated")
								{
									highScore.punishmentsActivated = 0;
									int.TryParse(array3[1], out highScore.punishmentsActivated);
								}
								else if (array3[0] == "CoinsLeftover")
								{
									highScore.coinsLeftover = 0;
									int.TryParse(array3[1], out highScore.coinsLeftover);
								}
								else if (array3[0] == "TallowmereVersion")
								{
									highScore.tallowmereVersion = 0;
									int.TryParse(array3[1], out highScore.tallowmereVersion);
								}
								else if (array3[0] == "DateTime")
								{
									DateTime.TryParse(array3[1], out highScore.dateTime);
								}
							}
						}
					}
					result = true;
				}
			}
		}
		if (!result)
		{
			return null;
		}
		return highScore;
	}
}
