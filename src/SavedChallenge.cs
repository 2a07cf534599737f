/*
 * Serializable record of one challenge result: type, time in seconds, highest room reached.
 */
using UnityEngine;

[System.Serializable]
public class SavedChallenge {
	public ChallengeType challengeType;
	public double timeAchieved; // Seconds
	public int highestRoomReached;
}
