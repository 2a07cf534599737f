/*
 * Serializable wrapper that holds SavedChallenge records in a list, which starts out empty.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SavedChallenges {
	public List<SavedChallenge> savedChallenges = new List<SavedChallenge>();
}
