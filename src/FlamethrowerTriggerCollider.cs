/*
 * Damages whatever enters the flamethrower's trigger, once per entry. Damage is the sum of hero,
 * weapon and gear values passed through GetAdjustedDamage and doubled while the shrine double
 * damage effect is active. A hit counts as a crit when the final value is exactly twice the raw
 * sum. A monster is hit only if it can take fire damage. A boss body is handled only if it has
 * onFire, which is re-armed even when the boss cannot take fire damage.
 */
using UnityEngine;

public class FlamethrowerTriggerCollider : MonoBehaviour
{
	public void OnTriggerEnter2D(Collider2D coll)
	{
		this.ApplyFire(coll);
	}

	private void ApplyFire(Collider2D coll)
	{
		if (this.hero == null)
		{
			// Falls back to the weapon's hero when Init did not set this.
			this.hero = this.flamethrower.hero;
		}
		if (this.hero != null)
		{
			int num = this.hero.baseDamage + this.flamethrower.baseDamage + this.hero.passives.gear_flamethrowerDamage + this.hero.passives.gear_baseDamage;
			int adjustedDamage = this.hero.GetAdjustedDamage(num);
			if (ShrineEffectsManager.Global.doubleDamageEffectIsActive)
			{
				adjustedDamage *= 2;
			}
			// Example: a raw sum of 10, adjusted to 10 and then doubled by the shrine, gives 20
			// and counts as a crit.
			bool flag = adjustedDamage == num * 2;
			string tag = coll.gameObject.tag;
			if (tag != null)
			{
				if (tag == "Monster")
				{
					Monster component = coll.gameObject.GetComponent<Monster>();
					if (component.CanTakeFireDamage())
					{
						// Recording the hit time presumably feeds CanTakeFireDamage, which gates
						// repeat fire hits.
						component.timeLastHitByFire = Time.time;
						this.hero.stats.damageDealt += adjustedDamage;
						component.DealDamage(adjustedDamage, DamageImpactType.Ranged, base.gameObject, flag, this.hero);
						if (this.flamethrower.coldEffect.activeSelf)
						{
							component.ActivateIcicles();
						}
						this.hero.passives.GiveHealthOnHit();
						FloatingText.CreateFloatingText((component.floatingTextSpawnPoint != null) ? component.floatingTextSpawnPoint.transform.position : component.transform.position, FloatingText.FormatDamageForText(adjustedDamage), Color.white, (int)(flag ? ((float)FloatingText.DamageDealtFontSize * 1.25f) : FloatingText.DamageDealtFontSize), this.hero);
						component.ApplyFireDot(adjustedDamage, this.hero);
					}
					return;
				}
				if (tag == "BossBody")
				{
					BossBody component2 = coll.gameObject.GetComponent<BossBody>();
					if (component2.onFire != null)
					{
						if (component2.boss.CanTakeFireDamage())
						{
							component2.boss.timeLastHitByFire = Time.time;
							// The boss hit position is the midpoint between this collider and the
							// boss body.
							Vector3 position = (base.transform.position + coll.gameObject.transform.position) / 2f;
							this.hero.stats.damageDealt += adjustedDamage;
							component2.DealDamageAndStuff(adjustedDamage, position, true, flag);
							this.hero.passives.GiveHealthOnHit();
						}
						// The burn's damage and FlameOn are updated on every entry, even when the
						// direct hit was refused.
						component2.onFire.damage = adjustedDamage;
						component2.onFire.FlameOn(this.hero);
					}
				}
			}
		}
	}

	public Hero hero;

	public Flamethrower flamethrower;
}
