/*
 * Bottle projectile held by the ogre and then thrown. Before it is thrown, LateUpdate pins it to
 * the ogre's spawn point each frame. After the throw it homes in on the hero with growing speed
 * while its physics velocity fades and its sprites spin. The first trigger contact with a hero or
 * shield settles a block or damage plus stun, pushes nearby rigidbodies, leaves a scorch mark, and
 * Explode replaces the bottle with an explosion effect.
 */
using System;
using System.Text;
using UnityEngine;

public class OgreBottle : MonoBehaviour
{
	public Hero hero;
	public bool hasExploded;
	public bool hasBeenThrown;
	public float speed;
	public GameObject explosionPrefab;
	public ParticleSystem trail;
	public Ogre ogre;
	public int damage;
	public GameObject spritesContainer;
	public float rotationSpeed;
	public SpriteRenderer mainSpriteRenderer;

	public void Init(Hero newHero)
	{
		hero = newHero;
		hasExploded = false;
		hasBeenThrown = false;
		speed = 0f;
		gameObject.SetActive(true);
	}

	public void LateUpdate()
	{
		if(hasBeenThrown)
		{
			// Speed starts at 0 from Init and grows by 6 units per second each second, so after 1
			// s the bottle homes at about 6 units/s on top of its thrown velocity.
			transform.position = Vector3.MoveTowards(transform.position, hero.transform.position, speed * Time.deltaTime);
			speed += 6f * Time.deltaTime;
			// Removes about 2 * deltaTime of the velocity each frame (about 3.3% at 60 fps), so
			// the initial throw force fades and homing takes over.
			GetComponent<Rigidbody2D>().velocity -= GetComponent<Rigidbody2D>().velocity * 2f * Time.deltaTime;
			spritesContainer.transform.Rotate(0f, 0f, rotationSpeed * Time.deltaTime);
		}
		else
		{
			// LateUpdate runs after every Update, so this pin overrides any movement the held
			// bottle picked up in the same frame.
			transform.rotation = Quaternion.identity;
			transform.position = ogre.bottleSpawnPoint.transform.position;
		}
	}

	string GetString_YourShieldBlockedOgreStunBottle()
	{
		// Fills the localized text's colour placeholders with rich-text colour tags for the shield
		// and the ogre.
		StringBuilder sb = new StringBuilder();
		sb.Append(LanguageManager.GetString("Combat_YourShieldBlockedOgreStunBottle"));
		sb.Replace("%SHIELD_COLOR%", "<color=" + Shield.fontColor + ">");
		sb.Replace("%OGRE_COLOR%", "<color=" + Ogre.fontColor + ">");
		sb.Replace("%COLOR_OFF%", "</color>");
		return sb.ToString();
	}

	public void ProcessTriggerCollision(Collider2D coll)
	{
		// Held bottles ignore triggers, and hasExploded makes the hit happen only once even if
		// several colliders touch in one frame.
		if(hasBeenThrown && !hasExploded)
		{
			if(coll.gameObject.CompareTag("Hero") || coll.gameObject.CompareTag("Shield"))
			{
				hasExploded = true;
				switch(coll.gameObject.tag)
				{
					case "Hero":
						// Retargets to the hero actually hit, so damage, log entries and effects
						// go to that player when there are several.
						hero = coll.gameObject.GetComponent<Hero>();
						if(hero.CanBlockExplosion(transform.position))
						{
							hero.ShakeScreen();
							hero.stats.shieldBlocks++;
							hero.shield.Vibrate();
							FloatingText.CreateFloatingText(transform.position, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
							string notice = GetString_YourShieldBlockedOgreStunBottle();
							hero.ui.combatLog.AddEntryWithTextures(notice, hero.ui.combatLog.shieldTexture, null, null);
						}
						else
						{
							// When the hero cannot take damage, damage and stun are skipped, but
							// the shield is still lowered below.
							if(hero.CanTakeDamage())
							{
								// The amount returned by DealDamage, not the raw damage field, is
								// shown in the log and the floating text.
								int damageDealt = hero.DealDamage(damage, ElementType.Acid);
								hero.ui.prefabMaster.CreateBloodSplat(hero.transform.position);
								hero.ui.EmitBloodSplashAtPosition(hero.transform.position);
								hero.ShakeScreen();
								// Create combat log entry
								StringBuilder combatLogEntry = new StringBuilder();
								combatLogEntry.Append(LanguageManager.GetString("Combat_OgreStunBottleSmashedYouForXDamage"));
								combatLogEntry.Replace("%OGRE_COLOR%", "<color=" + Ogre.fontColor + ">");
								combatLogEntry.Replace("%COLOR_OFF%", "</color>");
								combatLogEntry.Replace("%NUMBER%", damageDealt.ToString());
								hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(combatLogEntry.ToString()), hero.ui.combatLog.ogreTexture, null, null);
								// Create floating damage text
								FloatingText.CreateFloatingText(transform.position, FloatingText.FormatDamageForText(damageDealt), Color.white, FloatingText.HeroTookDamageFontSize, hero);
								// Only stun hero if they don't have an anti-stun potion
								if(!hero.buffs.antiStunPotionEnabled)
								{
									// Stun length is random between 1.75 and 3 seconds.
									hero.GetComponent<HeroIsStunned>().Stun(UnityEngine.Random.Range(1.75f, 3f));
									FloatingText.CreateFloatingText(transform.position, LanguageManager.GetString("Combat_Stunned"), FloatingText.OgreBottleColor, FloatingText.StunnedFontSize, hero);
								}
							}
							hero.shield.LowerShield(true);
						}
						break;
					case "Shield":
						ShieldCollider shieldCollider = coll.gameObject.GetComponent<ShieldCollider>();
						// Without a ShieldCollider the previously stored hero is used for the
						// block effects.
						if(shieldCollider != null)
						{
							hero = shieldCollider.shield.hero;
						}
						hero.ShakeScreen();
						hero.stats.shieldBlocks++;
						hero.shield.Vibrate();
						FloatingText.CreateFloatingText(transform.position, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
						hero.ui.combatLog.AddEntryWithTextures(GetString_YourShieldBlockedOgreStunBottle(), hero.ui.combatLog.shieldTexture, null, null);
						break;
				}
				// The push and scorch run after either branch, so blocked bottles still knock
				// nearby bodies within 1.75 units.
				Collider2D[] collidersInExplosionRadius = Physics2D.OverlapCircleAll(transform.position, 1.75f, 4325888);
				PrefabMaster.PushRigidbodiesFromExplosion(collidersInExplosionRadius, gameObject, damage, hero, false, false, false, -1);
				hero.ui.prefabMaster.CreateScorchMark(transform.position);
				Explode();
			}
		}
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		ProcessTriggerCollision(coll);
	}

	public void Explode()
	{
		GameObject explosion = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		explosion.GetComponent<OgreBottleExplosion>().Init(hero);
		// The trail is moved onto the explosion so its existing particles outlive the bottle, and
		// emission is switched off so no new ones appear.
		trail.transform.parent = explosion.transform;
		trail.transform.localPosition = Vector3.zero;
		trail.enableEmission = false;
		ReturnToPool();
	}

	public void OnDisable()
	{
		// A thrown bottle that gets disabled is removed rather than left dormant; a held bottle
		// survives being disabled.
		if(hasBeenThrown)
		{
			ReturnToPool();
		}
	}

	private void ReturnToPool()
	{
		Destroy(gameObject);
	}
}
