/*
 * Groups the high scores recorded for one kittensSacrificed count.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class HighScoreList
{
	public HighScoreList()
	{
	}

	public int kittensSacrificed;
	public List<HighScore> highScores = new List<HighScore>();
}
