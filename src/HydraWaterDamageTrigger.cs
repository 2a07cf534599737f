/*
 * A damage zone. OnTriggerEnter2D and OnTriggerStay2D both call ApplyDamage, which hurts heroes
 * and living monsters at most once per 0.8 seconds each. The cooldown is kept on each target's own
 * timeLastHitByHydraWater, so several zones share it. Every hit spawns an explosion at the target
 * and a floating damage number. A hero hit also starts dripping and adds a combat log entry.
 */
using System;
using UnityEngine;

public class HydraWaterDamageTrigger : MonoBehaviour
{
	public void OnTriggerEnter2D(Collider2D coll)
	{
		this.ApplyDamage(coll);
	}

	public void OnTriggerStay2D(Collider2D coll)
	{
		// Stay fires every physics step while overlapping, so only the 0.8 s cooldown below limits
		// how often damage lands.
		this.ApplyDamage(coll);
	}

	public void ApplyDamage(Collider2D coll)
	{
		GameObject gameObject = null;
		string tag = coll.gameObject.tag;
		if (tag != null)
		{
			if (!(tag == "Hero"))
			{
				if (tag == "Monster")
				{
					Monster component = coll.GetComponent<Monster>();
					// Cooldown check: last hit at 10.0 s means calls at 10.5 s do nothing and one
					// at 10.8 s hits.
					if (component.isAlive && Time.time - component.timeLastHitByHydraWater >= 0.8f)
					{
						component.DealDamage(this.damage, DamageImpactType.Explosion, base.gameObject, false, null);
						if (this.hero == null)
						{
							// Fetched lazily because a monster hit still needs a hero for the
							// floating text and the level.
							this.hero = Hero.GetHero();
						}
						FloatingText.CreateFloatingText(component.transform.position, FloatingText.FormatDamageForText(this.damage), Color.white, FloatingText.DamageDealtFontSize, this.hero);
						// The timestamp is written only after damage, so a blocked call leaves the
						// cooldown untouched.
						component.timeLastHitByHydraWater = Time.time;
						gameObject = UnityEngine.Object.Instantiate<GameObject>(this.explosionPrefab, coll.transform.position, Quaternion.identity);
						this.hero.levelCreator.AddToCurrentLevel(gameObject);
						gameObject.GetComponent<HydraVomitExplosion>().Init(this.hero);
					}
				}
			}
			else
			{
				// The hero field becomes whichever Hero touched the zone, and later monster hits
				// use that hero too.
				this.hero = coll.gameObject.GetComponent<Hero>();
				if (this.hero.isAlive && Time.time - this.hero.timeLastHitByHydraWater >= 0.8f)
				{
					// This local shadows the damage field and holds the amount DealDamage
					// returned; that amount is shown and logged.
					int damage = this.hero.DealDamage(this.damage, ElementType.Acid);
					FloatingText.CreateFloatingText(this.hero.transform.position, FloatingText.FormatDamageForText(damage), Color.white, FloatingText.HeroTookDamageFontSize, this.hero);
					this.hero.drippingHydraVomit.StartDripping();
					this.hero.timeLastHitByHydraWater = Time.time;
					gameObject = UnityEngine.Object.Instantiate<GameObject>(this.explosionPrefab, coll.transform.position, Quaternion.identity);
					this.hero.levelCreator.AddToCurrentLevel(gameObject);
					gameObject.GetComponent<HydraVomitExplosion>().Init(this.hero);
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
					stringBuilder.Append(LanguageManager.GetString("Combat_HydraCesspoolCorrodedYouForXDamage"));
					stringBuilder.Replace("%COLOR_ON%", "<color=" + Hydra.fontColor + ">");
					stringBuilder.Replace("%COLOR_OFF%", "</color>");
					stringBuilder.Replace("%COLOR_FF%", "</color>");
					stringBuilder.Replace("%NUMBER%", damage.ToString());
					this.hero.ui.combatLog.AddEntry(stringBuilder.ToString());
				}
			}
		}
	}

	public GameObject explosionPrefab;

	public int damage;

	public Hero hero;
}
