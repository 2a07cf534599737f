/*
 * Holds one boolean per punishment type plus a master switch, and exposes one query method per
 * flag that returns false whenever the switch is off. TogglePunishment copies a Punishment's
 * isEnabled into the flag chosen by its type, records that state in PlayerPrefs, optionally saves,
 * and recounts activeCount from the owning Punisher's list.
 */
using UnityEngine;

[System.Serializable]
public class Punishments
{
    /// <summary>
    /// Owner whose punishments list is recounted on each toggle; it must be assigned before
    /// TogglePunishment runs, or the foreach over its list throws.
    /// </summary>
    public Punisher punisher;
    /// <summary>
    /// Master gate read by every query method; Punisher.Init sets it true after the saved flags are
    /// restored.
    /// </summary>
    public bool areEnabled;
    public bool enemiesAttackTwiceAsFast;
    public bool enemiesDealDoubleDamage;
    public bool healthRegenIsNulled;
    public bool itemRaritiesForcedToBasic;
    public bool noAntiStunPotions;
    public bool noHealingPotions;
    public bool noCoinsFromSlainEnemies;
    public bool noHealingFromLadyTallowmere;
    public bool noHealthGlobesFromSlainEnemies;
    public bool noHeartsFromSlainEnemies;
    public bool noMerchants;
    public bool noTreasureChests;
    public bool resistancesAreNulled;
    public bool roomsContainDoubleEnemies;
    public bool noRedLevelUpVials;
    public bool noGreenLevelUpVials;
    public bool noPurpleLevelUpVials;
    /// <summary>
    /// Number of enabled entries in punisher.punishments. It is recounted from scratch on each
    /// toggle rather than adjusted by one, so repeated calls with an unchanged state leave it
    /// correct.
    /// </summary>
    public int activeCount;
    /// <summary>
    /// When true, TogglePunishment still sets the PlayerPrefs key but skips
    /// PlayerPrefsManager.SavePlayerPrefs; Punisher.Init raises it while restoring.
    /// </summary>
    public bool dontSavePrefs;

    /// <summary>
    /// Copies punishment.isEnabled into the flag for punishment.type, and the caller sets isEnabled
    /// beforehand. A type with no case leaves every flag unchanged, but it is still written to
    /// PlayerPrefs and counted.
    /// </summary>
    public void TogglePunishment(Punishment punishment)
    {
        switch (punishment.type)
        {
            case PunishmentType.EnemiesAttackTwiceAsFast:
                enemiesAttackTwiceAsFast = punishment.isEnabled;
                break;

            case PunishmentType.EnemiesDealDoubleDamage:
                enemiesDealDoubleDamage = punishment.isEnabled;
                break;

            case PunishmentType.HealthRegenNulled:
                healthRegenIsNulled = punishment.isEnabled;
                break;
            
            case PunishmentType.ItemRaritiesForcedToBasic:
                itemRaritiesForcedToBasic = punishment.isEnabled;
                break;

            case PunishmentType.NoAntiStunPotions:
                noAntiStunPotions = punishment.isEnabled;
                break;

            case PunishmentType.NoHealingPotions:
                noHealingPotions = punishment.isEnabled;
                break;

            case PunishmentType.NoCoinsFromSlainEnemies:
                noCoinsFromSlainEnemies = punishment.isEnabled;
                break;

            case PunishmentType.NoHealingFromLady:
                noHealingFromLadyTallowmere = punishment.isEnabled;
                break;

            case PunishmentType.NoHealthGlobesFromSlainEnemies:
                noHealthGlobesFromSlainEnemies = punishment.isEnabled;
                break;

            case PunishmentType.NoHeartsFromSlainEnemies:
                noHeartsFromSlainEnemies = punishment.isEnabled;
                break;

            case PunishmentType.NoMerchants:
                noMerchants = punishment.isEnabled;
                break;

            case PunishmentType.NoTreasureChests:
                noTreasureChests = punishment.isEnabled;
                break;

            case PunishmentType.ResistancesAreNulled:
                resistancesAreNulled = punishment.isEnabled;
                break;

            case PunishmentType.RoomsContainDoubleEnemies:
                roomsContainDoubleEnemies = punishment.isEnabled;
                break;

            case PunishmentType.NoRedVials:
                noRedLevelUpVials = punishment.isEnabled;
                break;

            case PunishmentType.NoGreenVials:
                noGreenLevelUpVials = punishment.isEnabled;
                break;

            case PunishmentType.NoPurpleVials:
                noPurpleLevelUpVials = punishment.isEnabled;
                break;
        }

        // Stored as 1 or 0 under prefName, which matches the exactly-1 test Punisher.Init uses
        // when restoring.
        PlayerPrefs.SetInt(punishment.prefName, punishment.isEnabled ? 1 : 0);
        
        if (!dontSavePrefs)
            PlayerPrefsManager.SavePlayerPrefs();

        // Counts isEnabled on the list entries, not the flags above. For example, three enabled
        // entries give 3 even if one has a type that no case matches.
        activeCount = 0;
        foreach (Punishment pm in punisher.punishments)
            if (pm.isEnabled)
                activeCount++;
    }
    /// <summary>
    /// Each query returns its flag only while areEnabled is true. For example, with noMerchants
    /// true but areEnabled false, NoMerchants() returns false, and the same holds for every method
    /// below.
    /// </summary>
    public bool EnemiesAttackTwiceAsFast() { if (areEnabled) { return enemiesAttackTwiceAsFast; } return false; }
    public bool EnemiesDealDoubleDamage() { if (areEnabled) { return enemiesDealDoubleDamage; } return false; }
    public bool HealthRegenIsNulled() { if (areEnabled) { return healthRegenIsNulled; } return false; }
    public bool ItemRaritiesForcedToBasic() { if (areEnabled) { return itemRaritiesForcedToBasic; } return false; }
    public bool NoAntiStunPotions() { if (areEnabled) { return noAntiStunPotions; } return false; }
    public bool NoHealingPotions() { if (areEnabled) { return noHealingPotions; } return false; }
    public bool NoCoinsFromSlainEnemies() { if (areEnabled) { return noCoinsFromSlainEnemies; } return false; }
    public bool NoHealingFromLadyTallowmere() { if (areEnabled) { return noHealingFromLadyTallowmere; } return false; }
    public bool NoHealthGlobesFromSlainEnemies() { if (areEnabled) { return noHealthGlobesFromSlainEnemies; } return false; }
    public bool NoHeartsFromSlainEnemies() { if (areEnabled) { return noHeartsFromSlainEnemies; } return false; }
    public bool NoMerchants() { if (areEnabled) { return noMerchants; } return false; }
    public bool NoTreasureChests() { if (areEnabled) { return noTreasureChests; } return false; }
    public bool ResistancesAreNulled() { if (areEnabled) { return resistancesAreNulled; } return false; }
    public bool RoomsContainDoubleEnemies() { if (areEnabled) { return roomsContainDoubleEnemies; } return false; }
    public bool NoRedLevelUpVials() { if (areEnabled) { return noRedLevelUpVials; } return false; }
    public bool NoGreenLevelUpVials() { if (areEnabled) { return noGreenLevelUpVials; } return false; }
    public bool NoPurpleLevelUpVials() { if (areEnabled) { return noPurpleLevelUpVials; } return false; }
}
