/*
 * Persistent singleton that owns the list of challenges, loads saved progress into it at startup
 * and writes that progress back. Awake destroys extra ChallengeManager-tagged objects and keeps
 * the survivor across scene loads. It then builds each Challenge with localized text, a category
 * colour and leaderboard IDs, and copies timeAchieved and highestRoomReached from the save,
 * matched by ChallengeType. Other code reaches the instance through Get, which caches it in the
 * static global. Totals derived from the list feed the breadcrumb label. SetCurrentChallenge
 * records the active challenge and leaves a tagged marker object in the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ChallengeManager : MonoBehaviour
{
    /// <summary>
    /// This class assigns it only in SetCurrentChallenge.
    /// </summary>
    public Challenge currentChallenge;
    /// <summary>
    /// Rebuilt in Awake with each ChallengeType added once, so a lookup by type matches at most one
    /// entry.
    /// </summary>
    public List<Challenge> challenges;
    /// <summary>
    /// Category colours, copied from EquipmentAttributes rarity colours in Awake.
    /// </summary>
    string generalHexColor;
    string weaponHexColor;
    string enemyHexColor;
    string trapHexColor;
    /// <summary>
    /// Cached instance returned by Get, filled lazily from the tagged object.
    /// </summary>
    public static ChallengeManager global;
    public bool transitioningIntoChallenge;

    /// <summary>
    /// Composes the challenges category label. For example, 3 completions out of 24 with 17 points
    /// gives "&lt;name&gt;  –  3 / 24 &lt;completed&gt;  –  17 &lt;points total&gt;", where the
    /// bracketed words come from the language table. The label is stored on the hero's GUI, not
    /// returned.
    /// </summary>
    public void UpdateBreadcrumbs(Hero hero)
    {
        var totalPoints = GetTotalPoints();
        var builder = new StringBuilder();
        builder.Append(LanguageManager.GetString("Character_SamuelKeeperOfChallenges"));
        builder.Append("  –  ");
        builder.Append(GetNumberOfChallengesCompleted().ToString());
        builder.Append(" / ");
        // The denominator is the list size, which is 24 once Awake has run.
        builder.Append(challenges.Count.ToString());
        builder.Append(" ");
        builder.Append(LanguageManager.GetString("Challenge_completed"));
        builder.Append("  –  ");
        builder.Append(totalPoints.ToString());
        builder.Append(" ");
        // The singular key is used only for exactly one point. Zero takes the plural key.
        if (totalPoints == 1)
        {
            builder.Append(LanguageManager.GetString("Challenge_point_total"));
        }
        else
        {
            builder.Append(LanguageManager.GetString("Challenge_points_total"));
        }


        hero.ui.massiveGui.challengesCat.breadcrumbName = builder.ToString();
    }

    /// <summary>
    /// Points are the sum of highestRoomReached over all challenges, e.g. 5 + 0 + 12 = 17. A
    /// challenge need not be completed to contribute.
    /// </summary>
    public int GetTotalPoints()
    {
        int totalPoints = 0;
        foreach (var ch in challenges)
        {
            totalPoints += ch.highestRoomReached;
        }
        return totalPoints;
    }

    /// <summary>
    /// Returns the cached instance, or on first use finds the object tagged ChallengeManager. When
    /// no such object exists it returns null and searches again on the next call.
    /// </summary>
    public static ChallengeManager Get()
    {
        if (global == null)
        {
            // FindWithTag only returns an active object.
            GameObject globalObject = GameObject.FindWithTag("ChallengeManager");
            // The component found becomes the cache. A missing object leaves it null.
            global = (globalObject != null) ? global = globalObject.GetComponent<ChallengeManager>() : null;
        }
        return global; 
    }

    /// <summary>
    /// Leaves an empty GameObject named and tagged CHALLENGE_MODE_IS_ACTIVE in the scene as a
    /// marker. Creation is skipped when an active object with that tag already exists.
    /// </summary>
    public static void CreateChallengeModeIsActiveObjectIfNotExists () 
    {
        if (GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE")==null)
        {
            GameObject newObj = new GameObject();
            newObj.name = "CHALLENGE_MODE_IS_ACTIVE";
            // Assigning a tag that is not defined in the project's tag list throws in Unity.
            newObj.tag = "CHALLENGE_MODE_IS_ACTIVE";
        }
    }

    /// <summary>
    /// The challenge is recorded first, any type-specific scene change follows, and the marker
    /// object is created last.
    /// </summary>
    public void SetCurrentChallenge(Challenge newChallenge)
    {
        currentChallenge = newChallenge;

        // For the shield challenge, the first NPC-tagged object that has a RhinoCat component is
        // destroyed. If none is found, nothing is removed.
        if (newChallenge.type == ChallengeType.ShieldChallenge)
        { 
            GameObject shieldNPC = null;
            // FindGameObjectsWithTag only returns active objects, so an inactive RhinoCat NPC is
            // not found here.
            foreach (GameObject npc in GameObject.FindGameObjectsWithTag("NPC"))
            { 
                if (npc.GetComponent<RhinoCat>()!=null)
                { 
                    shieldNPC = npc;
                    break;
                }
            }
            if (shieldNPC!=null)
            { 
                // Unity destroys the object at the end of the frame, so it still exists for the
                // rest of this call.
                GameObject.Destroy(shieldNPC);
            } 
        } 

        // Runs for every challenge type, not only the shield challenge.
        CreateChallengeModeIsActiveObjectIfNotExists();
    }


    /// <summary>
    /// Forwards to every Challenge so titles and descriptions follow the current language.
    /// ChallengeKeeper calls this each time it prepares its conversation.
    /// </summary>
    public void ReapplyLanguageStrings()
    {
        for (var i = 0; i < challenges.Count; ++i)
        {
            challenges[i].ReapplyLanguageStrings();
        }
    }

	/// <summary>
	/// Performs setup once per surviving instance: it builds the challenge list and then overlays
	/// saved progress.
	/// </summary>
	public void Awake ()
    {
        // When more than one ChallengeManager-tagged object exists, this instance destroys its
        // object and returns before any setup.
        if (GameObject.FindGameObjectsWithTag("ChallengeManager").Length > 1)
        {
            // Destroy only takes effect at frame end, so the return is what stops this duplicate
            // from building a list or calling DontDestroyOnLoad.
            Destroy(gameObject);
            return;
        }

        // Keeps the manager and its loaded progress alive across scene loads.
        DontDestroyOnLoad(gameObject);

        // A fresh list replaces anything serialized on the component.
        challenges = new List<Challenge>();

        // Each category gets its own rarity colour: traps, enemies, weapons and general rules.
        trapHexColor = EquipmentAttributes.rarityColor2;
        enemyHexColor = EquipmentAttributes.rarityColor3;
        weaponHexColor = EquipmentAttributes.rarityColor4;
        generalHexColor = EquipmentAttributes.rarityColor5;

        // Each entry gets its title and description already resolved in the current language, plus
        // the raw string IDs so ReapplyLanguageStrings can resolve them again. Leaderboard index
        // and iOS ID are stored unchanged. This first group holds the trap challenges.
        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_AcidTrap_Title"),
            newDescription: LanguageManager.GetString("Challenge_AcidTrap_Description"),
            newType: ChallengeType.AcidTrapChallenge,
            newTitleHexColor: trapHexColor,
            newSteamLeaderboardIndex: 27,
            newIosLeaderboardID: "Challenge_AcidTrapChallenge",
            titleStringID: "Challenge_AcidTrap_Title",
            descriptionStringID: "Challenge_AcidTrap_Description"));

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Spike_Title"),
            newDescription: LanguageManager.GetString("Challenge_Spike_Description"),
            newType: ChallengeType.SpikeChallenge,
            newTitleHexColor: trapHexColor,
            newSteamLeaderboardIndex: 28, 
            newIosLeaderboardID: "Challenge_SpikeChallenge",
            titleStringID: "Challenge_Spike_Title",
            descriptionStringID: "Challenge_Spike_Description"));

        // Enemy challenges, all coloured with enemyHexColor.
        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Archer_Title"),
            newDescription: LanguageManager.GetString("Challenge_Archer_Description"),
            newType: ChallengeType.ArcherChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 20, 
            newIosLeaderboardID: "Challenge_ArcherChallenge",
            titleStringID: "Challenge_Archer_Title",
            descriptionStringID: "Challenge_Archer_Description"));

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Bloat_Title"),
            newDescription: LanguageManager.GetString("Challenge_Bloat_Description"),
            newType: ChallengeType.BloatChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 32, 
            newIosLeaderboardID: "Challenge_BloatChallenge",
            titleStringID: "Challenge_Bloat_Title",
            descriptionStringID: "Challenge_Bloat_Description"));       

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Conductor_Title"),
            newDescription: LanguageManager.GetString("Challenge_Conductor_Description"),
            newType: ChallengeType.ConductorChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 21, 
            newIosLeaderboardID: "Challenge_ConductorChallenge",
            titleStringID: "Challenge_Conductor_Title",
            descriptionStringID: "Challenge_Conductor_Description"));     

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Feeler_Title"),
            newDescription: LanguageManager.GetString("Challenge_Feeler_Description"),
            newType: ChallengeType.FeelerChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 31, 
            newIosLeaderboardID: "Challenge_FeelerChallenge", 
            titleStringID: "Challenge_Feeler_Title",
            descriptionStringID: "Challenge_Feeler_Description"));     
       
        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_FireMage_Title"),
            newDescription: LanguageManager.GetString("Challenge_FireMage_Description"),
            newType: ChallengeType.FireMageChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 22, 
            newIosLeaderboardID: "Challenge_FireMageChallenge",
            titleStringID: "Challenge_FireMage_Title",
            descriptionStringID: "Challenge_FireMage_Description"));     

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_FlailKnight_Title"),
            newDescription: LanguageManager.GetString("Challenge_FlailKnight_Description"),
            newType: ChallengeType.FlailKnightChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 23, 
            newIosLeaderboardID: "Challenge_FlailKnightChallenge", 
            titleStringID: "Challenge_FlailKnight_Title",
            descriptionStringID: "Challenge_FlailKnight_Description"));     

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Leaper_Title"),
            newDescription: LanguageManager.GetString("Challenge_Leaper_Description"),
            newType: ChallengeType.LeaperChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 24,
            newIosLeaderboardID: "Challenge_LeaperChallenge",
            titleStringID: "Challenge_Leaper_Title", 
            descriptionStringID: "Challenge_Leaper_Description"));    

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Ogre_Title"),
            newDescription: LanguageManager.GetString("Challenge_Ogre_Description"),
            newType: ChallengeType.OgreChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 25, 
            newIosLeaderboardID: "Challenge_OgreChallenge",
            titleStringID: "Challenge_Ogre_Title",
            descriptionStringID: "Challenge_Ogre_Description"));        

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Zaerie_Title"),
            newDescription: LanguageManager.GetString("Challenge_Zaerie_Description"),
            newType: ChallengeType.ZaerieChallenge,
            newTitleHexColor: enemyHexColor, 
            newSteamLeaderboardIndex: 26, 
            newIosLeaderboardID: "Challenge_ZaerieChallenge",
            titleStringID: "Challenge_Zaerie_Title", 
            descriptionStringID: "Challenge_Zaerie_Description"));

        // Weapon challenges use weaponHexColor.
        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Axe_Title"),
            newDescription: LanguageManager.GetString("Challenge_Axe_Description"),
            newType: ChallengeType.AxeChallenge,
            newTitleHexColor: weaponHexColor, 
            newSteamLeaderboardIndex: 12, 
            newIosLeaderboardID: "Challenge_AxeChallenge",
            titleStringID: "Challenge_Axe_Title",            
            descriptionStringID: "Challenge_Axe_Description"));    

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_EmeraldDagger_Title"),
            newDescription: LanguageManager.GetString("Challenge_EmeraldDagger_Description"),
            newType: ChallengeType.EmeraldDaggerChallenge,
            newTitleHexColor: weaponHexColor,
            newSteamLeaderboardIndex: 13, 
            newIosLeaderboardID: "Challenge_EmeraldDaggerChallenge",
            titleStringID: "Challenge_EmeraldDagger_Title",
            descriptionStringID: "Challenge_EmeraldDagger_Description"));     

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Flamethrower_Title"),
            newDescription: LanguageManager.GetString("Challenge_Flamethrower_Description"),
            newType: ChallengeType.FlamethrowerChallenge,
            newTitleHexColor: weaponHexColor,
            newSteamLeaderboardIndex: 14, 
            newIosLeaderboardID: "Challenge_FlamethrowerChallenge",
            titleStringID: "Challenge_Flamethrower_Title",
            descriptionStringID: "Challenge_Flamethrower_Description"));     

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Grenade_Title"),
            newDescription: LanguageManager.GetString("Challenge_Grenade_Description"),
            newType: ChallengeType.GrenadeChallenge,
            newTitleHexColor: weaponHexColor,
            newSteamLeaderboardIndex: 15, 
            newIosLeaderboardID: "Challenge_GrenadeChallenge",
            titleStringID: "Challenge_Grenade_Title",
            descriptionStringID: "Challenge_Grenade_Description"));     

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_IceWand_Title"),
            newDescription: LanguageManager.GetString("Challenge_IceWand_Description"),
            newType: ChallengeType.IceWandChallenge,
            newTitleHexColor: weaponHexColor, 
            newSteamLeaderboardIndex: 16, 
            newIosLeaderboardID: "Challenge_IceWandChallenge",
            titleStringID: "Challenge_IceWand_Title",
            descriptionStringID: "Challenge_IceWand_Description"));   

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Katana_Title"),
            newDescription: LanguageManager.GetString("Challenge_Katana_Description"),
            newType: ChallengeType.KatanaChallenge,
            newTitleHexColor: weaponHexColor, 
            newSteamLeaderboardIndex: 17, 
            newIosLeaderboardID: "Challenge_KatanaChallenge",
            titleStringID: "Challenge_Katana_Title",
            descriptionStringID: "Challenge_Katana_Description"));     

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_RocketLauncher_Title"),
            newDescription: LanguageManager.GetString("Challenge_RocketLauncher_Description"),
            newType: ChallengeType.RocketLauncherChallenge,
            newTitleHexColor: weaponHexColor,
            newSteamLeaderboardIndex: 18,
            newIosLeaderboardID: "Challenge_RocketLauncherChallenge", 
            titleStringID: "Challenge_RocketLauncher_Title", 
            descriptionStringID: "Challenge_RocketLauncher_Description"));

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_SpikedClub_Title"),
            newDescription: LanguageManager.GetString("Challenge_SpikedClub_Description"),
            newType: ChallengeType.SpikedClubChallenge,
            newTitleHexColor: weaponHexColor, 
            newSteamLeaderboardIndex: 19,
            newIosLeaderboardID: "Challenge_SpikedClubChallenge", 
            titleStringID: "Challenge_SpikedClub_Title",
            descriptionStringID: "Challenge_SpikedClub_Description"));     

        // General rule challenges use generalHexColor.
        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_100Health_Title"),
            newDescription: LanguageManager.GetString("Challenge_100Health_Description"),
            newType: ChallengeType.OneHundredHealthChallenge,
            newTitleHexColor: generalHexColor,
            newSteamLeaderboardIndex: 8,
            newIosLeaderboardID: "Challenge_OneHundredHealthChallenge", 
            titleStringID: "Challenge_100Health_Title",
            descriptionStringID: "Challenge_100Health_Description")); 

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_DoubleSpeed_Title"),
            newDescription: LanguageManager.GetString("Challenge_DoubleSpeed_Description"),
            newType: ChallengeType.DoubleSpeedChallenge,
            newTitleHexColor: generalHexColor,
            newSteamLeaderboardIndex: 9,
            newIosLeaderboardID: "Challenge_DoubleSpeedChallenge",
            titleStringID: "Challenge_DoubleSpeed_Title",
            descriptionStringID: "Challenge_DoubleSpeed_Description"));     

        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Elite_Title"),
            newDescription: LanguageManager.GetString("Challenge_Elite_Description"),
            newType: ChallengeType.EliteChallenge,
            newTitleHexColor: generalHexColor,
            newSteamLeaderboardIndex: 10, 
            newIosLeaderboardID: "Challenge_EliteChallenge", 
            titleStringID: "Challenge_Elite_Title",
            descriptionStringID: "Challenge_Elite_Description"));     

         // ShieldChallenge is the type SetCurrentChallenge checks to remove the RhinoCat NPC.
         challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Shield_Title"),
            newDescription: LanguageManager.GetString("Challenge_Shield_Description"),
            newType: ChallengeType.ShieldChallenge,
            newTitleHexColor: generalHexColor,
            newSteamLeaderboardIndex: 30,
            newIosLeaderboardID: "Challenge_ShieldChallenge",
            titleStringID: "Challenge_Shield_Title",
            descriptionStringID: "Challenge_Shield_Description"));     

 
        challenges.Add(Challenge.NewChallenge(
            newTitle: LanguageManager.GetString("Challenge_Stunnable_Title"),
            newDescription: LanguageManager.GetString("Challenge_Stunnable_Description"),
            newType: ChallengeType.StunnableChallenge,
            newTitleHexColor: generalHexColor,
            newSteamLeaderboardIndex: 11,
            newIosLeaderboardID: "Challenge_StunnableChallenge",
            titleStringID: "Challenge_Stunnable_Title",
            descriptionStringID: "Challenge_Stunnable_Description"));     

        // Saved progress is read from the data class or from disk, depending on the platform flag.
        SavedChallenges savedChallenges = FileLoader.GetSavedChallenges(ThisPlatform.StoresDataInDataClass ? DataLocation.DataClass : DataLocation.Disk);
        // An empty save leaves every challenge at its defaults of zero time and zero rooms.
        if (savedChallenges.savedChallenges.Count > 0)
        {
            // Saved entries are matched by ChallengeType. A saved type with no matching challenge
            // is ignored, and the break stops at the first match.
            foreach (SavedChallenge savedChallenge in savedChallenges.savedChallenges)
            {
                foreach (Challenge ch in challenges)
                {
                    if (ch.type == savedChallenge.challengeType)
                    {
                        // Only these two values come from the save. Title, colour and IDs always
                        // come from the code above.
                        ch.timeAchieved = savedChallenge.timeAchieved;
                        ch.highestRoomReached = savedChallenge.highestRoomReached;
                        break;
                    }
                }
            }
        }
	}

    /// <summary>
    /// A challenge counts as completed when timeAchieved is greater than 1, so the default 0 does
    /// not count. For example, times of 0 and 87.5 give one completion.
    /// </summary>
    public int GetNumberOfChallengesCompleted()
    {
        int i = 0;
        foreach (Challenge ch in challenges)
        {
            if (ch.timeAchieved > 1)
            {
                ++i;
            }
        }
        return i;
    }

    /// <summary>
    /// Writes only challenges that have at least one room reached. Any others are left out and load
    /// back as zero.
    /// </summary>
    public void SaveToDisk(Hero hero)
    {
        // While the dev console's cheat-lines object is active, nothing is saved at all.
        if (hero.ui.devConsole.cheatLines.gameObject.activeSelf)
        {
            Debug.Log("Not saving challenges because cheats have been used.");
            return;
        }

        // A new container is built on every save, so the file reflects only the current in-memory
        // state.
        SavedChallenges savedChallenges = new SavedChallenges();

        foreach (Challenge ch in challenges)
        {
            // A challenge with a time set but highestRoomReached still 0 is not written.
            if (ch.highestRoomReached > 0)
            {
                SavedChallenge sc = new SavedChallenge();
                sc.challengeType = ch.type;
                sc.timeAchieved = ch.timeAchieved;
                sc.highestRoomReached = ch.highestRoomReached;
                savedChallenges.savedChallenges.Add(sc);
            }
        }

        // The file is named Challenges.<extension>.tallowmere and lives under the save directory.
        string filePath = GameSaver.GetSavePath() + "/Challenges." + SaveLoad.FileExtension + ".tallowmere";
        // SaveFile reports success as a bool. Failure only logs a warning, and the in-memory list
        // is kept.
        if (SaveLoad.SaveFile(filePath, savedChallenges))
        {
            Debug.Log("SavedChallenges written to: " + filePath);
            return;
        }
        else
        {
            Debug.LogWarning("Failed to write SavedChallenges");
        }
    }

}
