/*
 * A homing acid projectile. After Init, for a random 2 to 3.5 seconds it steers toward a carrot
 * object that is pinned to the hero's position each frame; after that it spins and flies on to the
 * carrot's last position. The first collision handled while isIntact is true depends on whether
 * the target is the hero, a monster or a shield, and can deal damage, push the target back, start
 * a dripping effect and write a combat log entry. Every path through OnCollisionEnter2D ends in
 * FinishColliding, which hands off the trail, spawns the explosion and destroys the projectile.
 * Init must run first, since it sets timeCreated and the random per-shot values.
 */
using System;
using UnityEngine;

public class HydraVomit : MonoBehaviour
{
	/// <summary>
	/// Rolls the per-shot values: rotationSpeed between -40 and 40 degrees per second, chase time
	/// between 2 and 3.5 s, and speed between 3.5 and 4.5 units/s. Trail emission starts 0.15 s
	/// later through Invoke. FinishColliding's CancelInvoke drops that call if the shot hits first.
	/// </summary>
	public void Init(Hero newHero)
	{
		isIntact = true;
		hero = newHero;
		timeCreated = Time.time;
		rotationSpeed = UnityEngine.Random.Range(-40f, 40f);
		chaseDuration = UnityEngine.Random.Range(2f, 3.5f);
		speed = UnityEngine.Random.Range(3.5f, 4.5f);
		Invoke("EnableTrailParticles", 0.15f);
	}

	/// <summary>
	/// Deactivating the projectile destroys it instead of leaving it inactive.
	/// </summary>
	public void OnDisable()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public void Update()
	{
		// Speed over the last frame, worked out from the change in position: moving 0.08 units in
		// 0.02 s gives 4 units/s. previousPosition is refreshed right after, so each frame
		// compares against the previous frame.
		fakeVelocity = (transform.position - previousPosition) / Time.deltaTime;
		previousPosition = transform.position;
		// During the chase the carrot follows the hero, so MoveTowards homes in on them. After the
		// chase the carrot stays where the hero last was, and the shot heads to that fixed point.
		if (Time.time < timeCreated + chaseDuration)
		{
			carrot.transform.position = hero.transform.position;
		}
		else
		{
			// Spin only starts after the chase: z rotation grows by rotationSpeed × deltaTime,
			// e.g. 30°/s at 0.02 s adds 0.6° per frame.
			transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z + rotationSpeed * Time.deltaTime);
		}
		// MoveTowards never overshoots; at speed 4 and deltaTime 0.02 it moves at most 0.08 units
		// toward the carrot.
		transform.position = Vector3.MoveTowards(transform.position, carrot.transform.position, speed * Time.deltaTime);
		// The particles spin at the same rate as the body, and they do so during the chase too.
		particles.transform.localRotation = Quaternion.Euler(particles.transform.localEulerAngles.x, particles.transform.localEulerAngles.y, particles.transform.localEulerAngles.z + rotationSpeed * Time.deltaTime);
	}

	private void CreateCombatLogEntryForBlockingVomitWithShield()
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		// The localized text's colour placeholders are swapped for rich-text tags: the shield
		// colour for A and the Hydra colour for B.
		stringBuilder.Append(LanguageManager.GetString("Hydra_YourShieldBlockedHydraVomit"));
		stringBuilder.Replace("%COLOR_A%", "<color=" + Shield.fontColor + ">");
		stringBuilder.Replace("%COLOR_B%", "<color=" + Hydra.fontColor + ">");
		stringBuilder.Replace("%COLOR_OFF%", "</color>");
		hero.ui.combatLog.AddEntryWithTextures(stringBuilder.ToString(), hero.ui.combatLog.shieldTexture, null, null);
	}

	public void OnCollisionEnter2D(Collision2D coll)
	{
		// isIntact is cleared by FinishColliding, so further contacts reported before the deferred
		// Destroy takes effect are ignored.
		if (isIntact)
		{
			if (hero == null)
			{
				// Falls back to a lookup when Init never set hero, so the hero-based effects below
				// still have a target.
				hero = Hero.GetHero();
			}
			Vector2 vector = Vector2.zero;
			// Dispatch by tag. Hero, Monster and Shield get their own handling; any other tag, or
			// a null tag, just explodes.
			string tag = coll.gameObject.tag;
			if (tag != null)
			{
				if (!(tag == "Hero"))
				{
					if (!(tag == "Monster"))
					{
						if (!(tag == "Shield"))
						{
							this.FinishColliding();
							return;
						}
					}
					else
					{
						Monster component = coll.gameObject.GetComponent<Monster>();
						// Only monsters visible on screen are hurt and knocked back. An off-screen
						// monster still makes the shot explode.
						if (component.spriteRenderer.isVisible)
						{
							// Damage and the damage number apply only while health is above zero,
							// but dripping and knockback still apply at zero health.
							if (component.health > 0)
							{
								FloatingText.CreateFloatingText((component.floatingTextSpawnPoint == null) ? component.transform.position : component.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(damage), Color.white, FloatingText.DamageDealtFontSize, hero);
								component.DealDamage(damage, DamageImpactType.Explosion, gameObject, false, null);
							}
							// Reuses a dripping effect already on the monster. Otherwise it clones
							// the hero's template, parents it to the monster's sprite and copies
							// the template's local offset.
							Component componentInChildren = component.transform.GetComponentInChildren<HeroDrippingHydraVomit>();
							HeroDrippingHydraVomit heroDrippingHydraVomit = null;
							if (componentInChildren != null)
							{
								heroDrippingHydraVomit = componentInChildren.GetComponent<HeroDrippingHydraVomit>();
							}
							else
							{
								heroDrippingHydraVomit = UnityEngine.Object.Instantiate<GameObject>(hero.drippingHydraVomit.gameObject, Vector3.zero, Quaternion.identity).GetComponent<HeroDrippingHydraVomit>();
								heroDrippingHydraVomit.transform.parent = component.spriteRenderer.transform;
								heroDrippingHydraVomit.transform.localPosition = hero.drippingHydraVomit.transform.localPosition;
							}
							heroDrippingHydraVomit.StartDripping();
							// Pushes the target away from the shot: if the shot is at or right of
							// the monster (x ≥ monster x), x is -300, otherwise +300, with 140
							// upward. The force is applied at the shot's position.
							vector = new Vector2((transform.position.x >= component.transform.position.x) ? -300 : 300, 140f);
							component.GetComponent<Rigidbody2D>().AddForceAtPosition(vector, transform.position);
						}
						this.FinishColliding();
						return;
					}
				}
				else
				{
					// Overwrites hero with the Hero actually hit, so every effect below and
					// FinishColliding use that hero.
					hero = coll.gameObject.GetComponent<Hero>();
					vector = new Vector2((transform.position.x >= hero.transform.position.x) ? -300 : 300, 140f);
					// On a successful block the knockback is halved to (±150, 70), the screen
					// shakes, the block is counted and logged, and no damage is dealt.
					if (hero.CanBlockExplosion(transform.position))
					{
						vector *= 0.5f;
						hero.ShakeScreen();
						HeroStats stats = hero.stats;
						stats.shieldBlocks++;
						hero.shield.Vibrate();
						this.CreateCombatLogEntryForBlockingVomitWithShield();
					}
					else
					{
						if (!hero.isWaypointing)
						{
							// Dripping is skipped while the hero is waypointing.
							hero.drippingHydraVomit.StartDripping();
						}
						if (hero.CanTakeDamage())
						{
							// num is what DealDamage returns, and that value (not the damage
							// field) is shown and logged.
							int num = hero.DealDamage(damage, ElementType.Acid);
							// The blood splat is placed midway between the hero and the shot.
							hero.ui.prefabMaster.CreateBloodSplat((hero.transform.position + transform.position) / 2f);
							hero.ui.EmitBloodSplashAtPosition(hero.transform.position);
							FloatingText.CreateFloatingText((!(hero.floatingTextSpawnPoint != null)) ? hero.transform.position : hero.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(num), Color.white, FloatingText.HeroTookDamageFontSize, hero);
							System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
							stringBuilder.Append(LanguageManager.GetString("Hydra_HydraVomitSingedYouForXDamage"));
							stringBuilder.Replace("%COLOR_ON%", "<color=" + Hydra.fontColor + ">");
							stringBuilder.Replace("%COLOR_OFF%", "</color>");
							stringBuilder.Replace("%NUMBER%", num.ToString());
							hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(stringBuilder.ToString()), hero.ui.combatLog.hydraTexture, null, null);
						}
					}
					// Knockback applies whether the hit was blocked or not.
					hero.GetComponent<Rigidbody2D>().AddForceAtPosition(vector, transform.position);
					this.FinishColliding();
					return;
				}
				// A direct hit on a shield-tagged object counts as a block: half knockback (±150,
				// 70) on the hero, and "Blocked" appears at the first contact point.
				vector = new Vector2((transform.position.x >= hero.transform.position.x) ? -150 : 150, 70f);
				hero.GetComponent<Rigidbody2D>().AddForceAtPosition(vector, transform.position);
				hero.ShakeScreen();
				HeroStats stats2 = hero.stats;
				stats2.shieldBlocks++;
				hero.shield.Vibrate();
				FloatingText.CreateFloatingText(coll.contacts[0].point, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
				this.FinishColliding();
				// Logged after FinishColliding; hero is still usable because Destroy is deferred
				// to the end of the frame.
				this.CreateCombatLogEntryForBlockingVomitWithShield();
				return;
			}
			this.FinishColliding();
		}
	}

	public void EnableTrailParticles()
	{
		this.trailingParticles.enableEmission = true;
	}

	public void FinishColliding()
	{
		this.isIntact = false;
		CancelInvoke();
		this.trailingParticles.GetComponent<HydraVomitTrail>().Detatch(this.hero);
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.explosionPrefab, base.transform.position, Quaternion.identity);
		gameObject.GetComponent<HydraVomitExplosion>().Init(this.hero);
		this.hero.levelCreator.AddToCurrentLevel(gameObject);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Moving target point for MoveTowards; it must be assigned, since Update reads it every frame.
	/// </summary>
	public GameObject carrot;

	public bool isIntact;

	/// <summary>
	/// Time.time at Init; the chase ends at timeCreated + chaseDuration.
	/// </summary>
	public float timeCreated;

	public Hero hero;

	public ParticleSystem trailingParticles;

	public float chaseDuration;

	public GameObject explosionPrefab;

	public float rotationSpeed;

	public ParticleSystem particles;

	public Vector3 fakeVelocity;

	public Vector3 previousPosition;

	public float speed;

	/// <summary>
	/// Raw damage, used for monster hits and passed to the hero's DealDamage.
	/// </summary>
	public int damage;
}
