/*
 * Defines a serializable save container that gathers saved games, challenges, local achievements,
 * raw player-prefs bytes, high score lists and settings. It also declares an empty WiiUDataManager
 * component.
 */
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class WiiUDataClass
{
	//Avoid using properties here so that the XML serializer can actually write the values.
	//Last saved game data
	public SavedGame[] savedGames = new SavedGame[4];
	public SavedChallenges savedChallenges = new SavedChallenges();
	public SavedLocalAchievements savedLocalAchievements = new SavedLocalAchievements();
	public byte[] playerPrefsRawData;
	public HighScoreList[] highScoreLists = new HighScoreList[10];
	public SavedSettings savedSettings = new SavedSettings();
}

public class WiiUDataManager : MonoBehaviour {

}
