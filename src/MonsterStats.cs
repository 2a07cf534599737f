/*
 * Holds a monster's health and damage, each defaulting to 1. Set builds a new instance, SetStats
 * overwrites this one, and CreateCopy returns a separate instance with the same two values.
 */
using UnityEngine;

[System.Serializable]
public class MonsterStats
{
    public static MonsterStats Set(int newHealth, int newDamage)
    {
        return new MonsterStats() { health = newHealth, damage = newDamage };
    }

    public void SetStats(int newHealth, int newDamage)
    {
        health = newHealth;
        damage = newDamage;
    }

    public MonsterStats CreateCopy() { return new MonsterStats() { health = this.health, damage = this.damage }; }

    public int health = 1;
    public int damage = 1;
}
