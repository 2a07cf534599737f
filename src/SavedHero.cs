/*
 * Serializable state of one hero. It holds plain counters and resources, a SavedPassives block,
 * and one list per item kind. SavedGameBuilder treats the last element of each list as the current
 * item for its setters.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SavedHero {
    public int baseDamage;
    public int smallKeys;
    public int health;
    public int maxHealth;
    public int kittensSacrificed;
    public int eventsCompleted;
    public int coins;
    public int souls;
    public int maxSouls;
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
    public int soulGroupsTurnedIn;
    public int soulGroups;

    /// <summary>
    /// Created here so that the passive setters and the item Add calls work right after
    /// CreateNewSavedHero with no extra setup. Hats and shields are kept in separate lists.
    /// </summary>
    public SavedPassives savedPassives = new SavedPassives();
    public List<SavedConsumable> savedConsumables = new List<SavedConsumable>();
    public List<SavedWeapon> savedWeapons = new List<SavedWeapon>();
    public List<SavedShield> savedShields = new List<SavedShield>();
    public List<SavedHat> savedHats = new List<SavedHat>();
    public List<SavedOutfit> savedOutfits = new List<SavedOutfit>();
}
