/*
 * Shared state for a combatant: health, damage, per-source hit timestamps and effect references.
 * It builds a combat-log name that uses a Russian accusative string when available. It gates fire
 * damage with a cooldown and shows or shatters icicle sprites. ActivateIcicles sets the flag that
 * ShatterIcicles requires.
 */
using UnityEngine;
using System.Collections.Generic;

public class Creature : MonoBehaviour
{
    // Accusative это Винительный падеж (Замена слова КОГО\ЧТО)
    [Header("Russian Accusative")]
    public string russianAccusativeStringID;

    [Header("Gender")]
    public Gender gender;
    public Hero hero;
    public bool isAlive;
    public GameObject floatingTextSpawnPoint;
    public int health;
    public int maxHealth;
    public int baseDamage;
    public List<SpriteRenderer> icicles = new List<SpriteRenderer>();
    /// <summary>
    /// These timestamps hold Time.time values and are compared against the current time to space
    /// repeated hits.
    /// </summary>
    public float timeLastHitBySpikes;
    public float timeLastHitByFire;
    public float timeLastHitByPinwheel;
    public float timeLastHitByHydraWater;
    public CreatureOnFire onFire;
    public bool isFlinching;
    public LevelUpVial drinkingVial;
    public CreatureHealthBar healthBar;
    public bool iciclesAreActive;

    public bool HasRussianAccuastiveStringID
    {
        get
        {
            if (!string.IsNullOrEmpty(russianAccusativeStringID))
            {
                return true;
            }

            return false;
        }
    }

    public string LocalisedNameForCombatLog
    {
        get
        {
            // Falls back to the object's name when the language is not Russian or no accusative ID
            // is set.
            if (LanguageManager.Global.currentLanguage == Language.Russian
                && HasRussianAccuastiveStringID)
            {
                return LanguageManager.GetString(russianAccusativeStringID);
            }


            return gameObject.name;
        }
    }

    public bool CanTakeFireDamage()
    {
        // There is a 0.6 s cooldown. A hit at 10.0 s allows the next fire hit at 10.6 s, and only
        // while alive.
        if (isAlive &&
            (Time.time - timeLastHitByFire) >= 0.6f)
        {
            return true;
        }

        return false;
    }

    public void ActivateIcicles()
    {
        foreach (SpriteRenderer icicle in icicles)
        {
            if (icicle != null)
            {
                icicle.gameObject.SetActive(true);
            }
        }
        iciclesAreActive = true;
    }

    public void ShatterIcicles()
    {
        if (iciclesAreActive)
        {
            // The hero is looked up lazily the first time icicles shatter.
            if (hero == null) { hero = Hero.GetHero(); }

            MyUI ui = hero.ui;

            foreach (SpriteRenderer icicle in icicles)
            {
                if (icicle == null) { continue; }
                // One shared UI particle system is moved to each non-null icicle in turn and emits
                // 5 particles there.
                ui.icicleShattering.transform.position = icicle.transform.position;
                ui.icicleShattering.Emit(5);
            }
        }
    }
}
