/*
 * Holds a hero's tallies, such as jumps, coins, damage, blocks and items, as plain public counters
 * that other code increments.
 */
using UnityEngine;

public class HeroStats : MonoBehaviour
{
	public HeroStats()
	{
	}

	public Hero hero;
	public int jumps;
	public int coinsEarned;
	public int coinsSpent;
	public int enemiesSlain;
	public int treasureChestsOpened;
	public int damageTaken;
	public int damageDealt;
	public int attacksPerformed;
	public int healthRecovered;
	public int shieldBlocks;
	public int itemsGainedFromChests;
	public int itemsPurchased;
	public int itemsSold;
	public int soulsEarned;
}
