using UnityEngine;

/// <summary>
/// One line of the combat log. Weapons that hit the same victim again add to damageDealt and
/// rewrite the line instead of adding a new one, matching on weaponName and victimName.
/// </summary>
public class CombatLogEvent
{
    public string description;
    public float time;
    public Texture texture1;
    public Texture texture2;
    public Texture texture3;
    public string weaponName;
    public string victimName;
    public int damageDealt;
}
