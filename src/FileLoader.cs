/*
 * Loads each kind of saved data and always returns an object, never null. Most loaders first look
 * for the newer file whose name carries SaveLoad.FileExtension and read it through
 * SaveLoad.LoadFile. Failing that, they look for the older UnityScript-format file, ask the object
 * tagged SavedJSMessageHandler to parse it, and then take the parsed result from the matching
 * builder's static Global. When neither file exists, or DataLocation.DataClass is passed, a new
 * default object is returned instead.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

[System.Serializable]
public class FileLoader
{
	/// <summary>
	/// With DataLocation.DataClass the disk is skipped and a fresh SavedChallenges comes back; any
	/// other location reads from GameSaver.GetSavePath().
	/// </summary>
	public static SavedChallenges GetSavedChallenges(DataLocation dataLocation)
	{
		SavedChallenges challenges = null;

		if (dataLocation != DataLocation.DataClass)
		{
			string path = GameSaver.GetSavePath() + "/Challenges.tallowmere";
			string csPath = GameSaver.GetSavePath() + "/Challenges." + SaveLoad.FileExtension + ".tallowmere";

			// The C# file wins when both exist, so the UnityScript file is only a fallback.
			if (System.IO.File.Exists(csPath))
			{
				Debug.Log("C# SavedChallenges file exists @ " + csPath + ". Attempting to load...");
				challenges = (SavedChallenges)SaveLoad.LoadFile(csPath, SavedFileType.SavedChallenges);
			}

			else if (System.IO.File.Exists(path))
			{
				Debug.Log("UnityScript SavedChallenges file exists @ " + path + ". Attempting to load...");
				
				// SendMessage runs the handler synchronously, which is why the builder's Global
				// can be read on the very next line.
				GameObject.FindWithTag("SavedJSMessageHandler").SendMessage("GetSavedChallenges", path);
				
				challenges = SavedChallengesBuilder.Global.savedChallenges;
			}
		}
		
		// Covers no file found, DataClass, and a load that yielded null, so callers need no null
		// check.
		if (challenges == null)
		{
			challenges = new SavedChallenges();
		}
		
		return challenges;
	}
	
	// Where GetSavedLocalAchievements reads the C# file, so LocalAchievementManager writes it there.
	public static string localAchievementsPath;

	/// <summary>
	/// Takes no DataLocation, so it always looks on disk, and it records the C# path in
	/// localAchievementsPath even when no file exists yet.
	/// </summary>
	public static SavedLocalAchievements GetSavedLocalAchievements()
	{
		SavedLocalAchievements localAchievements = null;
		
		string csPath = GameSaver.GetSavePath() + "/LocalAchievements." + SaveLoad.FileExtension + ".tallowmere";
		localAchievementsPath = csPath;
		string path = GameSaver.GetSavePath() + "/LocalAchievements.tallowmere";
		
		if (System.IO.File.Exists(csPath))
		{
			Debug.Log("C# SavedLocalAchievements file exists @ " + csPath + ". Attempting to load...");
			localAchievements = (SavedLocalAchievements)SaveLoad.LoadFile(csPath, SavedFileType.SavedLocalAchievements);
		}

		else if (System.IO.File.Exists(path))
		{
			Debug.Log("UnityScript SavedLocalAchievements file exists @ " + path + ". Attempting to load...");
			
			GameObject.FindWithTag("SavedJSMessageHandler").SendMessage("GetSavedLocalAchievements", path);
			
			localAchievements = SavedLocalAchievementsBuilder.Global.savedLocalAchievements;
		}
		
		if (localAchievements == null)
		{
			localAchievements = new SavedLocalAchievements();
		}
		
		return localAchievements;
	}
	
	public static SavedGame GetSavedGame(int players, DataLocation dataLocation)
	{
		Debug.Log("Attempting to get saved game...");
		
		SavedGame savedGame = null;
		
		if (dataLocation != DataLocation.DataClass)
		{
			// Example: players = 1 gives SavedGame_1Player and players = 2 gives
			// SavedGame_2Players; the name then ends in either .tallowmere or
			// .<FileExtension>.tallowmere.
			string extraString = GameSaver.GetSavePath() + "/SavedGame_" +  players + (players == 1 ? "Player" : "Players");
			
			string path = extraString + ".tallowmere";
			string csPath = extraString + "." + SaveLoad.FileExtension + ".tallowmere";

			if (System.IO.File.Exists(csPath))
			{
				Debug.Log("C# SavedGame file exists @ " + csPath);
				savedGame = (SavedGame)SaveLoad.LoadFile(csPath, SavedFileType.SavedGame);
			}
			
			else if (System.IO.File.Exists(path))
			{
				Debug.Log("UnityScript SavedGame file exists @ " + path);
				
				// The handler receives a single argument, so the player count as text and the path
				// are packed into one list, count first.
				List<string> passedInfo = new List<string>();
				passedInfo.Add(players.ToString());
				passedInfo.Add(path);
				
				GameObject.FindWithTag("SavedJSMessageHandler").SendMessage("GetSavedGame", passedInfo);
				savedGame = SavedGameBuilder.Global.savedGame;
			}
			
			else
			{
				Debug.Log("No SavedGame file found.");
			}
		}
		
		if (savedGame == null)
		{
			savedGame = new SavedGame();
		}
		
		return savedGame;
	}
	
	/// <summary>
	/// Unlike the other loaders this reads from Application.persistentDataPath rather than
	/// GameSaver.GetSavePath(), is keyed by the hero's player number (e.g. HeroInput_Player2), and
	/// has no DataClass switch.
	/// </summary>
	public static HeroInput GetHeroInput(Hero hero)
	{
		HeroInput heroInput = null;
		
		string csPath = Application.persistentDataPath + "/HeroInput_Player" + hero.player.number + "." + SaveLoad.FileExtension + ".tallowmere";
		string path = Application.persistentDataPath + "/HeroInput_Player" + hero.player.number + ".tallowmere";
		
		if (System.IO.File.Exists(csPath))
		{
			Debug.Log("C# HeroInput file exists @ " + csPath + ". Attempting to load...");
			heroInput = (HeroInput)SaveLoad.LoadFile(csPath, SavedFileType.HeroInput);
		}
		
		else if (System.IO.File.Exists(path))
		{
			Debug.Log("UnityScript HeroInput file exists @ " + path + ". Attempting to load...");
			
			GameObject.FindWithTag("SavedJSMessageHandler").SendMessage("GetHeroInput", path);
			heroInput = HeroInputBuilder.Global.heroInput;
		}
		
		if (heroInput == null)
		{
			heroInput = new HeroInput();
		}
		
		return heroInput;
	}

	public static HighScoreList GetHighScoreList(int kittensSacrificed, DataLocation dataLocation)
	{
		HighScoreList highScoreList = null;
		
		if (dataLocation != DataLocation.DataClass)
		{
			// Each kittensSacrificed value has its own list: 3 maps to
			// HighScoreList_KittensSacrificed_3.
			string path = GameSaver.GetSavePath() + "/HighScoreList_KittensSacrificed_" + kittensSacrificed.ToString() + ".tallowmere";
			string csPath = GameSaver.GetSavePath() + "/HighScoreList_KittensSacrificed_" + kittensSacrificed.ToString() + "." + SaveLoad.FileExtension + ".tallowmere";

			if (System.IO.File.Exists(csPath))
			{
				Debug.Log("C# HighScoreList file exists @ " + csPath);
				highScoreList = (HighScoreList)SaveLoad.LoadFile(csPath, SavedFileType.HighScoreList);
			}

			else if (System.IO.File.Exists(path))
			{
				Debug.Log("UnityScript HighScoreList file exists @ " + path);
				
				GameObject.FindWithTag("SavedJSMessageHandler").SendMessage("GetHighScoreList", path);
				
				highScoreList = HighScoreListBuilder.Global.highScoreList;
			}
		}
		
		if (highScoreList == null)
		{
			highScoreList = new HighScoreList();
		}
		
		return highScoreList;
	}
	
	public static SavedSettings GetSavedSettings(DataLocation dataLocation)
	{
		SavedSettings savedSettings = null;
		
		if (dataLocation != DataLocation.DataClass)
		{
			// Settings exist only in the C# format, with no UnityScript fallback, so a missing
			// file yields defaults.
			string csPath = GameSaver.GetSavePath() + "/SavedSettings." + SaveLoad.FileExtension + ".tallowmere";

			if (System.IO.File.Exists(csPath))
			{
				Debug.Log("C# SavedSettings file exists @ " + csPath + ". Attempting to load...");
				savedSettings = (SavedSettings)SaveLoad.LoadFile(csPath, SavedFileType.SavedSettings);
			}
		}
		
		if (savedSettings == null)
		{
			savedSettings = new SavedSettings();
		}
		
		return savedSettings;
	}
}
