/*
 * Reports an end-of-run score to leaderboards. When a Steam manager exists, it sends the score to
 * Steam through SendMessage calls on the achievement helper. When the player is signed into Game
 * Center, it reports through Social.ReportScore. Challenge runs send challenge data to Steam but
 * skip Game Center here; SubmitChallengeScoreToIosLeaderboard reports those separately. Game
 * Center callbacks land in ProcessResponse, which destroys this object, so each instance serves
 * one report.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighScoreSubmitter : MonoBehaviour {

	public void SubmitScore ( Hero hero ) {

		// Steam
		if ( hero.ui.steamManager != null ) {
			Debug.Log( "Submitter is sending message to achievement helper" );

			if ( GameObject.FindWithTag( "CHALLENGE_MODE_IS_ACTIVE" ) != null ) {
				// The receiver reads this list by position: leaderboard index, then highest room,
				// then total points.
				List<int> parameters = new List<int>();
				parameters.Add( ChallengeManager.Get().currentChallenge.steamLeaderboardIndex );
				parameters.Add( ChallengeManager.Get().currentChallenge.highestRoomReached );
				parameters.Add( ChallengeManager.Get().GetTotalPoints() );
				hero.ui.achievementHelper.SendMessage( "SubmitScoreToChallengeLeaderboard", parameters );
			} else {
				// The score is rooms created plus rooms from the previous game minus 2, so 12
				// created and 3 previous give 13.
				hero.ui.achievementHelper.SendMessage( "SubmitScoreToStandardLeaderboard", hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame - 2 );
				hero.ui.achievementHelper.SendMessage( "SubmitScoreToMonthlyLeaderboard", hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame - 2 );
			}
		}

		// iOS
		if ( Game.IsSignedIntoGameCenter ) {
			if ( GameObject.FindWithTag( "CHALLENGE_MODE_IS_ACTIVE" ) != null ) {
				return;
			}


			// Only runs with no kittens sacrificed are reported to Game Center.
			if ( hero.kittensSacrificed == 0 ) {
				string leaderboardID = "RoomsCleared_KittensSacrificed0_Punishments0";
				Social.CreateLeaderboard().id = leaderboardID;
				Debug.Log ("Submitting high score...");
				Social.ReportScore( hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame - 2, leaderboardID, ProcessResponse );
			}
		}
	}

	public void SubmitChallengeScoreToIosLeaderboard () {
		ChallengeManager challengeManager = ChallengeManager.Get();
		if ( challengeManager.currentChallenge.type != ChallengeType.None ) {
			string leaderboardID = challengeManager.currentChallenge.iosLeaderboardID;
			Social.CreateLeaderboard().id = leaderboardID;
			Debug.Log ("Submitting Challenge score...");
			Social.ReportScore( challengeManager.currentChallenge.highestRoomReached, leaderboardID, ProcessResponse );
		}
	}

	public void ProcessResponse ( bool success ) {
		if ( success )
			Debug.Log( "High score submitted okay." );
		else
			Debug.LogWarning( "High score was not submitted." );
		
		Destroy( gameObject );
	}
}
