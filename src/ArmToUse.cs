/// <summary>
/// The hero arm that holds a weapon (Weapon2.armToUse). Right is 0, so a weapon whose field was
/// never set is held in the right arm, as the melee and aimed weapons are.
/// </summary>
public enum ArmToUse
{
    Right = 0,
    Left = 1
}
