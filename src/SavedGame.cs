/*
 * Serializable snapshot of a run: progress counters, challenge type, the heroes, completed room
 * sequences, room numbers that level up enemy stats, and one MonsterStats block per enemy kind.
 * SavedGameBuilder fills it field by field: it appends to the lists and writes the monster blocks
 * in place.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class SavedGame {
	public int savedGameVersion; // Used for migrating old SavedGames for compatibility's sake.
	public int roomsCleared;
	public float timeElapsed;
	public ChallengeType challengeType;
	public int numberOfTimesEnemiesHaveLevelledUp;
	public List<SavedHero> savedHeroes = new List<SavedHero>();
	public List<string> roomSequencesCompleted = new List<string>();
	public List<int> roomNumbersToLevelUpEnemyStats = new List<int>(); // Takes the place of the void LevelUpEnemyStats() method that runs after room 3 and 6.

	/// <summary>
	/// Every MonsterStats starts non-null, so SavedGameBuilder.SetMonsterStats can call SetStats on
	/// one directly without creating it first.
	/// </summary>
	public MonsterStats archerStats = new MonsterStats();
	public MonsterStats conductorStats = new MonsterStats();
	public MonsterStats fireMageStats = new MonsterStats();
	public MonsterStats ogreStats = new MonsterStats();
	public MonsterStats zaerieStats = new MonsterStats();
	public MonsterStats leaperStats = new MonsterStats();
	public MonsterStats flailKnightStats = new MonsterStats();
	public MonsterStats feelerStats = new MonsterStats();
	public MonsterStats bloatStats = new MonsterStats();
	public MonsterStats hydraStats = new MonsterStats();
	public MonsterStats jazzaStats = new MonsterStats();
	public MonsterStats biggunsStats = new MonsterStats();
	public MonsterStats poisonTrapStats = new MonsterStats();
	public MonsterStats spikeTrapStats = new MonsterStats();
	public MonsterStats pinwheelStats = new MonsterStats();
}
