/*
 * Drives a creature's burning effect. FlameOn eases particle emission from 0 to 120 over 0.25 s,
 * and FlameOff eases it back down over 0.5 s. While emission is above zero, each Update tries to
 * burn the creature's Monster through its fire cooldown. Each burn logs a localised combat line,
 * credits the hero's stats and deals damage. Once the ramp-up ends, FlameOff is scheduled 3–5 s
 * later. Once the ramp-down ends, the object is destroyed 0.7 s later.
 */
using UnityEngine;
using System.Text; //StringBuilder
using System.Collections.Generic; //list

public class CreatureOnFire : MonoBehaviour
{
    public SmoothStepHelper ssh;
    public ParticleSystem ps;
	public bool flamesOn;
	public Creature creature;
    public int damage;
    public Hero hero;

    public void FlameOn (Hero newHero)
    {
        // Only the first hero is kept, so reigniting never changes who is credited.
        if (hero == null)
        {
            hero = newHero;
        }

        // Cancels any pending FlameOff or destroy, so reigniting an existing fire restarts its
        // lifetime.
        CancelInvoke();
        ssh = SmoothStepHelper.CreateWithDuration(0.25f);
        flamesOn = true;
        // Re-enables Update in case a finished ramp-down had turned it off.
        enabled = true;
    }

    public void FlameOff ()
    {
        ssh = SmoothStepHelper.CreateWithDuration(0.5f);
        flamesOn = false;
        enabled = true;
    }

    public void Update ()
    {
		if (flamesOn)
		{
        	// Emission is eased and rounded. At half the duration, SmoothStep gives 60 particles.
        	ps.emissionRate = Mathf.RoundToInt(Mathf.SmoothStep(0, 120, ssh.GetPercentage()));
		}
		else
		{
			ps.emissionRate = Mathf.RoundToInt(Mathf.SmoothStep(120, 0, ssh.GetPercentage()));
        }

		// Damage also ticks during the fade-out and stops only once emission rounds down to 0.
		if (ps.emissionRate > 0 && creature != null)
		{
            Monster monster = creature.GetComponent<Monster>();
            
            if (monster != null && monster.CanTakeFireDamage())
            {
                string monsterName = CombatLog.FormatStringWithColorTag(monster.gameObject.name, EntityTypeHelper.GetEntityTypeFromMonsterType(monster.monsterType));

                StringBuilder combatLogLine = new StringBuilder();

                if (LanguageManager.Global.currentLanguage == Language.Russian)
                {
                    // Gender.Null uses the male form. Any other gender appends no template,
                    // leaving an empty line before the replacements.
                    if (monster.gender == Gender.Male || monster.gender == Gender.Null)
                    {
                        combatLogLine.Append(LanguageManager.GetString("Russian_Combat_MonsterNameWasBurntForXDamage_Male"));
                    }
                    else if (monster.gender == Gender.Female)
                    {
                        combatLogLine.Append(LanguageManager.GetString("Russian_Combat_MonsterNameWasBurntForXDamage_Female"));
                    }
                }
                else // english or anything else
                {
                    combatLogLine.Append(LanguageManager.GetString("Combat_MonsterNameWasBurntForXDamage"));
                }

                // Fills the template's placeholders with the colour-tagged monster name and the
                // damage number.
                combatLogLine.Replace("%MONSTER_NAME%", monsterName);
                combatLogLine.Replace("%NUMBER%", damage.ToString());

                hero.ui.combatLog.AddEntryWithTextures(combatLogLine.ToString(),
                        hero.ui.combatLog.creatureFlameTexture);
                hero.stats.damageDealt += this.damage;
                monster.DealDamage(damage, DamageImpactType.Ranged, this.gameObject,  false, hero);       
                hero.passives.GiveHealthOnHit();
                FloatingText.CreateFloatingText(monster.floatingTextSpawnPoint != null ? monster.floatingTextSpawnPoint.transform.position : monster.transform.position, FloatingText.FormatDamageForText(damage), Color.white, FloatingText.DamageDealtFontSize, hero);
                // Stamping the hit time engages the 0.6 s cooldown checked by CanTakeFireDamage.
                monster.timeLastHitByFire = Time.time;
            }
        }

        if (Time.time >= ssh.endTime)
        {
            if (flamesOn)
            {
                // The IsInvoking check keeps FlameOff from being rescheduled on every frame after
                // the ramp-up ends.
                if (!IsInvoking("FlameOff"))
                    InvokeFlameOff();
                return;
            }
            else
            {
				Invoke("DestroyGameObject", 0.7f);
                // Disabling stops Update, so the destroy is scheduled only once.
                enabled = false;
            }
        }
    }

    public void DestroyGameObject()
    {
        creature.onFire = null;
        // -2 makes the next ignition's cooldown check pass at once, since Time.time + 2 is at
        // least 0.6.
        creature.timeLastHitByFire = -2;
        Destroy(this.gameObject);
    }

    public void InvokeFlameOff()
    {
        CancelInvoke();
        // A fire lasts a random 3 to 5 seconds at full strength before it fades.
        Invoke("FlameOff", Random.Range(3f, 5f));
    }

	public void InvokeDestroy()
	{
		Invoke("DestroyGameObject", 0.7f);
	}
}
