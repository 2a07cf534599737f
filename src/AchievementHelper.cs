/*
 * Routes gameplay events to achievement and leaderboard handling. The public Submit methods
 * forward scores to LeaderboardSubmissionHelper.AddScoreToSubmit, using either fixed leaderboard
 * indexes or indexes the caller supplies. Each private achievement method first looks for an
 * object tagged CHALLENGE_MODE_IS_ACTIVE and returns at once if one exists, so these achievements
 * are earned only outside challenge mode. Otherwise it passes an achievement ID to
 * SetSteamAchievement and sends a display title to the local achievement manager found in Start.
 * The private methods have no caller in this class; Unity's SendMessage can reach private methods
 * by name.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

using PlayFab;

public class AchievementHelper : MonoBehaviour
{
    /// <summary>
    /// This is the receiver for EarnAchievementWithTitle messages. Start overwrites any inspector
    /// value, and when no tagged object exists the field stays null, so every achievement method
    /// skips the message.
    /// </summary>
    public GameObject localAchievementManagerObject;

    void Start()
    {
        // The lookup runs only once, at Start, so a manager created later is not picked up.
        // FindWithTag returns null when no active object carries the tag.
        localAchievementManagerObject = GameObject.FindWithTag("LOCAL_ACHIEVEMENT_MANAGER");
    }

    public void ResetAchievements()
    {
    }

    /// <summary>
    /// Expects at least three entries: leaderboard index, score and total points; fewer throws
    /// ArgumentOutOfRangeException. For example, [12, 450, 3000] queues 450 on leaderboard 12 and
    /// 3000 on leaderboard 29. SendMessage carries at most one argument, so a single list keeps the
    /// method reachable that way.
    /// </summary>
    public void SubmitScoreToChallengeLeaderboard(List<int> steamLeaderboardIndex__score__totalPoints)
    {
        LeaderboardSubmissionHelper.AddScoreToSubmit(steamLeaderboardIndex__score__totalPoints[0], steamLeaderboardIndex__score__totalPoints[1]);
        // The total always goes to the fixed index 29, whatever index the first entry names.
        LeaderboardSubmissionHelper.AddScoreToSubmit(29, steamLeaderboardIndex__score__totalPoints[2]);
    }

    public void SubmitScoreToStandardLeaderboard(int score)
    {
        // Uses the fixed index 0; only the score comes from the caller.
        LeaderboardSubmissionHelper.AddScoreToSubmit(0, score);
    }

    public void SubmitScoreToMonthlyLeaderboard(int score)
    {
        // Uses the fixed index 7; only the score comes from the caller.
        LeaderboardSubmissionHelper.AddScoreToSubmit(7, score);
    }

    public void SubmitSpeedrunScore(List<int> values)
    {
        // Entry 0 is the leaderboard index and entry 1 is the score. Extra entries are ignored,
        // and fewer than two throws.
        LeaderboardSubmissionHelper.AddScoreToSubmit(values[0], values[1]);
    }

    // Helper functions

    void SetSteamAchievement(string achID)
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
    }

    void Submit10RoomChallenge(float seconds)
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
    }

    void Submit20RoomChallenge(float seconds)
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;

    }

    void Submit30RoomChallenge(float seconds)
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
    }

    void Submit40RoomChallenge(float seconds)
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
    }

    void Submit50RoomChallenge(float seconds)
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
    }

    void Submit60RoomChallenge(float seconds)
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
    }

    // Regular achievement methods

    void Reached10Rooms()
    {
        // The tag is looked up on every call rather than cached, so the check reflects whether a
        // tagged object exists right now.
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        // Unity's Object-to-bool conversion is true only for a non-null, not-destroyed object, so
        // the mere presence of the tagged object marks challenge mode.
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        // Only the room-10 method logs; the other achievement methods earn silently.
        Debug.Log("Setting ReachRoom10 achievement");

        // The achievement ID here and the display title sent below are independent literals, for
        // example ReachRoom10 versus "Room 10", so each has to be edited on its own.
        SetSteamAchievement("ReachRoom10");

        // The implicit bool check guards against a null or destroyed manager, and the ID step
        // above still runs when no manager exists.
        if (localAchievementManagerObject)
        {
            // SendMessage calls EarnAchievementWithTitle on every component of the manager object,
            // passing the title as its one argument. With the default options, Unity logs an error
            // if no component has that method.
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Room 10");
        }
    }

    void Reached20Rooms()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("ReachRoom20");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Room 20");
        }
    }

    void Reached30Rooms()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("ReachRoom30");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Room 30");
        }
    }

    void Reached40Rooms()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("ReachRoom40");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Room 40");
        }
    }

    void Reached50Rooms()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("ReachRoom50");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Room 50");
        }
    }

    void Reached60Rooms()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        // Each room milestone is its own method, so reaching room 60 does not trigger the lower
        // milestones from here.
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("ReachRoom60");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Room 60");
        }
    }

    /// <summary>
    /// Follows the same guard-then-earn sequence as the room methods; here the ID GrenadeSuicide
    /// pairs with the title "Death by Grenades".
    /// </summary>
    void KilledByGrenade()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("GrenadeSuicide");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Death by Grenades");
        }
    }

    void KilledByRocketLauncher()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("RocketLauncherSuicide");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Death by Rocket Launcher");
        }
    }

    /// <summary>
    /// The ID and title differ in wording: EmeraldDaggerBackstab is shown as "Stealthy Backstab",
    /// so searching for one string will not find the other.
    /// </summary>
    void EmeraldDaggerBackstab()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("EmeraldDaggerBackstab");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Stealthy Backstab");
        }
    }

    void HydraSlain()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("HydraSlayer");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Hydra Slayer");
        }
    }

    /// <summary>
    /// The ID JazzaSlayer pairs with the unrelated title "Nightmare Begone".
    /// </summary>
    void JazzaSlain()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("JazzaSlayer");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Nightmare Begone");
        }
    }

    void TallowmereRescued()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("RescueTallowmere");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Rescue Lady Tallowmere");
        }
    }

    void FlagFetched()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("FlagFetcher");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Flag Fetcher");
        }
    }

    void FlagRunner()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("FlagRunner");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Flag Runner");
        }
    }

    void MmmTasty()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("MmmTasty");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Mmm, Tasty");
        }
    }

    void HealPlease()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("HealPlease");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Heal Please");
        }
    }

    /// <summary>
    /// The weaponry, outfit, headgear and shield groups each come in Legendary, Mythical and
    /// Otherworldly tiers. Every tier is a separate method with its own ID and none calls another,
    /// so earning a higher tier does not grant the lower ones here.
    /// </summary>
    void LegendaryWeaponry()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("LegendaryWeaponry");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Legendary Weaponry");
        }
    }

    void MythicalWeaponry()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("MythicalWeaponry");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Mythical Weaponry");
        }
    }

    void OtherworldlyWeaponry()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("OtherworldlyWeaponry");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Otherworldly Weaponry");
        }
    }

    void LegendaryOutfit()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("LegendaryOutfit");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Legendary Outfit");
        }
    }

    void MythicalOutfit()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("MythicalOutfit");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Mythical Outfit");
        }
    }

    void OtherworldlyOutfit()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("OtherworldlyOutfit");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Otherworldly Outfit");
        }
    }

    void LegendaryHeadgear()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("LegendaryHeadgear");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Legendary Headgear");
        }
    }

    void MythicalHeadgear()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("MythicalHeadgear");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Mythical Headgear");
        }
    }

    void OtherworldlyHeadgear()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("OtherworldlyHeadgear");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Otherworldly Headgear");
        }
    }

    /// <summary>
    /// Shield IDs end in Shield while their titles end in Shieldbearer.
    /// </summary>
    void LegendaryShield()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("LegendaryShield");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Legendary Shieldbearer");
        }
    }

    void MythicalShield()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("MythicalShield");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Mythical Shieldbearer");
        }
    }

    /// <summary>
    /// Like every achievement method here, this returns before using either the ID or the title
    /// when challenge mode is active.
    /// </summary>
    void OtherworldlyShield()
    {
        GameObject challengeModeObject = GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE");
        bool challengeModeIsActive = challengeModeObject;
        if (challengeModeIsActive) { return; }

        SetSteamAchievement("OtherworldlyShield");

        if (localAchievementManagerObject)
        {
            localAchievementManagerObject.SendMessage("EarnAchievementWithTitle", "Otherworldly Shieldbearer");
        }
    }
}
