using UnityEngine;
using System.Collections.Generic;

public class SavedChallengesBuilder : MonoBehaviour {

	public static SavedChallengesBuilder Global; // THIS PATTERN MAKES THE SAVED CHALLENGES BUILDER ONLY EXIST ON THE COMPLETION SCREEN SCENE (BECAUSE ONLY THERE IS IT A COMPONENT IN THE INSPECTOR)!!!

	public SavedChallenges savedChallenges;

	void Awake() {
		Global = GetComponent<SavedChallengesBuilder>();
	}



	#region SavedChallenges
	void CreateNewSavedChallenges() {
		savedChallenges = new SavedChallenges();
		Debug.Log("Created new SavedChallenges.");
	} // End of CreateNewSavedChallenges().

	void AddSavedChallenge(List<object> objects) {
		SavedChallenge savedChallenge = new SavedChallenge();
		savedChallenge.challengeType = (ChallengeType) objects[0];
		savedChallenge.timeAchieved = (double) objects[1];
		savedChallenge.highestRoomReached = (int) objects[2];
		savedChallenges.savedChallenges.Add(savedChallenge);
		Debug.Log("Added saved challenge of type " + savedChallenge.challengeType);
	} // End of AddSavedChallenge().
	#endregion
}
