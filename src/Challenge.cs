/*
 * Serializable record for one challenge: display title, description, colour, leaderboard
 * identifiers and the best result. NewChallenge builds it from already localized text.
 * ReapplyLanguageStrings uses the stored string IDs to resolve the text again after a language
 * change.
 */
using UnityEngine;

[System.Serializable]
public class Challenge 
{
    public string title;
    public string description;
    public ChallengeType type;
    public string titleHexColor;
    public double timeAchieved;
    public int highestRoomReached;
    public int steamLeaderboardIndex;
    public string iosLeaderboardID;

    //These are needed to call LanguageManager.GetString(string) again
    public string titleStringID;
    public string descriptionStringID;

    /// <summary>
    /// The %CHALLENGE% token in the title is replaced at construction. The description is stored
    /// exactly as given.
    /// </summary>
    public static Challenge NewChallenge(string newTitle, string newDescription, ChallengeType newType, string newTitleHexColor, 
        int newSteamLeaderboardIndex, string newIosLeaderboardID, string titleStringID, string descriptionStringID)
    {        
        return new Challenge 
        { 
            title = newTitle.Replace("%CHALLENGE%", StringManager.Challenge),
            description = newDescription,
            type = newType,
            titleHexColor = newTitleHexColor,
            steamLeaderboardIndex = newSteamLeaderboardIndex,
            iosLeaderboardID = newIosLeaderboardID,
            titleStringID = titleStringID,
            descriptionStringID = descriptionStringID
        };
     }

    public void ReapplyLanguageStrings()
    { 
        title = LanguageManager.GetString(titleStringID);
        // Repeats the token substitution NewChallenge performs, because the freshly fetched title
        // replaces the old one.
        title = title.Replace("%CHALLENGE%", StringManager.Challenge);
        description = LanguageManager.GetString(descriptionStringID);
    }
}
