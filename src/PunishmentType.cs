/// <summary>
/// Kind of a punishment (Punishment.type), numbered in the order Punishments.TogglePunishment
/// handles them.
/// </summary>
public enum PunishmentType
{
    EnemiesAttackTwiceAsFast = 0,
    EnemiesDealDoubleDamage = 1,
    HealthRegenNulled = 2,
    ItemRaritiesForcedToBasic = 3,
    NoAntiStunPotions = 4,
    NoHealingPotions = 5,
    NoCoinsFromSlainEnemies = 6,
    NoHealingFromLady = 7,
    NoHealthGlobesFromSlainEnemies = 8,
    NoHeartsFromSlainEnemies = 9,
    NoMerchants = 10,
    NoTreasureChests = 11,
    ResistancesAreNulled = 12,
    RoomsContainDoubleEnemies = 13,
    NoRedVials = 14,
    NoGreenVials = 15,
    NoPurpleVials = 16
}
