/*
 * Drives a fired arrow from launch to its single resolved hit. Init sends it toward the carrot
 * point at 16 units per second, registers it with the current level and plays the launch sound.
 * Unity's collision callback then hands every contact to ProcessCollision, which branches on the
 * tag of the collider. Spikes are passed through, blocks leave the arrow stuck in place, shields
 * (and heroes with something in the linecast) go through HitShield, and unshielded heroes or
 * monsters take damage. The hasHitSomething flag is shared by all of these paths, so only the
 * first real hit is handled, and OnDisable only removes arrows still in flight.
 */
using System;
using System.Text;
using UnityEngine;

public class ArcherArrow : MonoBehaviour
{
	public void Init(Hero newHero, Archer newArcher)
	{
		this.hero = newHero;
		this.archer = newArcher;
		this.hasHitSomething = false;
		// Unit direction from the arrow to the carrot, scaled to speed 16: a carrot 3 right and 4
		// up gives (0.6, 0.8) * 16 = (9.6, 12.8).
		this.thisVelocity = (this.carrot.transform.position - base.transform.position).normalized * 16f;
		this.thisRigidbody2D.velocity = this.thisVelocity;
		this.hero.levelCreator.AddToCurrentLevel(base.gameObject);
		this.hero.ui.vm.PlaySoundEffect(this.launchSound);
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		this.ProcessCollision(collision);
	}

	/// <summary>
	/// Loads the localized block message and swaps its placeholders for rich-text color tags, so
	/// the shield and archer names take those classes' font colors.
	/// </summary>
	private string GetBlockedString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(LanguageManager.GetString("Combat_YourShieldBlockedArcherArrow"));
		stringBuilder.Replace("%SHIELD_COLOR%", "<color=" + Shield.fontColor + ">");
		stringBuilder.Replace("%ARCHER_COLOR%", "<color=" + Archer.fontColor + ">");
		stringBuilder.Replace("%COLOR_OFF%", "</color>");
		return stringBuilder.ToString();
	}

	private void ProcessCollision(Collision2D collision)
	{
		// After the flag is set, any further contacts do nothing.
		if (!this.hasHitSomething)
		{
			Collider2D collider = collision.collider;
			// World position of the circle collider's center, used as the impact point for text,
			// blood and sparks.
			Vector3 vector = base.transform.TransformPoint(this.thisCircleCollider2D.offset.x, this.thisCircleCollider2D.offset.y, 0f);
			CombatLog combatLog = this.hero.ui.combatLog;
			string tag = collider.gameObject.tag;
			if (tag != null)
			{
				if (!(tag == "Spikes"))
				{
					if (!(tag == "Block"))
					{
						if (!(tag == "Shield"))
						{
							if (!(tag == "Hero"))
							{
								if (tag == "Monster")
								{
									// Monster hit: ranged damage is dealt, the number floats above
									// the monster, and the arrow is removed.
									this.AddArcherToHiddenArchersListIfNeeded();
									this.hasHitSomething = true;
									Monster component = collider.gameObject.GetComponent<Monster>();
									Vector3 zero2 = Vector3.zero;
									// The impact point is used when the monster has no text
									// anchor.
									if (component.floatingTextSpawnPoint != null)
									{
										zero2 = component.floatingTextSpawnPoint.transform.position;
									}
									else
									{
										zero2 = vector;
									}
									component.DealDamage(this.damage, DamageImpactType.Ranged, base.gameObject, false, null);
									FloatingText.CreateFloatingText(zero2, FloatingText.FormatDamageForText(this.damage), Color.white, FloatingText.DamageDealtFontSize, this.hero);
									UnityEngine.Object.Destroy(base.gameObject);
								}
							}
							else
							{
								// The struck hero replaces the stored one, so the damage, stats
								// and UI calls below apply to whoever was actually hit.
								this.hero = collider.gameObject.GetComponent<Hero>();
								this.hasHitSomething = true;
								this.AddArcherToHiddenArchersListIfNeeded();
								// Linecast from the arrow's origin to its collider center,
								// counting only colliders on the layers in this mask; any hit
								// between the two is treated as a shield block instead of a body
								// hit.
								RaycastHit2D raycastHit2D = Physics2D.Linecast(base.transform.position, vector, 1048576);
								if (raycastHit2D)
								{
									// Sparks appear midway between the linecast hit point and the
									// collider center.
									this.HitShield((raycastHit2D.point + (Vector2)vector) * 0.5f);
									FloatingText.CreateFloatingText(vector, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, this.hero);
									this.hero.stats.shieldBlocks++;
									this.hero.shield.Vibrate();
									combatLog.AddEntryWithTextures(this.GetBlockedString(), combatLog.shieldTexture, combatLog.shieldTexture, combatLog.archerTextureLeft);
								}
								else
								{
									// A hero who can't take damage gets no damage, blood or log
									// entry, but the arrow is still destroyed below.
									if (this.hero.CanTakeDamage())
									{
										int value = this.hero.DealDamage(this.damage, ElementType.Physical);
										this.hero.ui.prefabMaster.CreateBloodSplat(vector);
										this.hero.ui.EmitBloodSplashAtPosition(vector);
										FloatingText.CreateFloatingText((!(this.hero.floatingTextSpawnPoint != null)) ? vector : this.hero.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(value), Color.white, FloatingText.HeroTookDamageFontSize, this.hero);
										StringBuilder stringBuilder = new StringBuilder();
										stringBuilder.Append(LanguageManager.GetString("Combat_ArcherArrowHitYouForXDamage"));
										stringBuilder.Replace("%COLOR_ON%", "<color=" + Archer.fontColor + ">");
										stringBuilder.Replace("%COLOR_OFF%", "</color>");
										stringBuilder.Replace("%NUMBER%", value.ToString());
										this.hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(stringBuilder.ToString()), combatLog.archerTexture, combatLog.archerArrowTexture, combatLog.heroTextureLeft);
									}
									UnityEngine.Object.Destroy(base.gameObject);
								}
							}
						}
						else
						{
							// Direct contact with a shield; HitShield sets the flag and destroys
							// the arrow.
							this.HitShield(vector);
							FloatingText.CreateFloatingText(vector, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, this.hero);
							this.hero.stats.shieldBlocks++;
							this.hero.shield.Vibrate();
							combatLog.AddEntryWithTextures(this.GetBlockedString(), combatLog.shieldTexture, combatLog.shieldTexture, combatLog.archerTextureLeft);
							this.AddArcherToHiddenArchersListIfNeeded();
						}
					}
					else
					{
						// The arrow sticks in the block. Physics is removed so it stops, and it is
						// parented to the block to move with it. It is drawn on the Ground layer
						// behind other sprites, and the carrot and this script are destroyed so
						// only a plain sprite remains.
						this.hasHitSomething = true;
						this.thisSpriteRenderer.sortingLayerName = "Ground";
						this.thisSpriteRenderer.sortingOrder = -1;
						this.AddArcherToHiddenArchersListIfNeeded();
						UnityEngine.Object.Destroy(this.thisRigidbody2D);
						UnityEngine.Object.Destroy(this.thisCircleCollider2D);
						base.transform.parent = collider.transform;
						UnityEngine.Object.Destroy(this.carrot.gameObject);
						UnityEngine.Object.Destroy(this);
					}
				}
				else
				{
					// Spikes don't stop the arrow. Collisions with the spike collider and its
					// larger box are switched off, and the Init velocity is reapplied to undo this
					// contact's bounce. The flag stays false, so the arrow flies on silently.
					Spikes component2 = collider.gameObject.GetComponent<Spikes>();
					Physics2D.IgnoreCollision(this.thisCircleCollider2D, collision.collider, true);
					Physics2D.IgnoreCollision(this.thisCircleCollider2D, component2.bigBoxCollider, true);
					this.thisRigidbody2D.velocity = this.thisVelocity;
					this.AddArcherToHiddenArchersListIfNeeded();
				}
			}
			// Unity's Destroy is deferred to the end of the frame, so the contact sound can still
			// be played here after a branch above queued the arrow for destruction.
			if (this.hasHitSomething)
			{
				this.makingContactAudioSource.enabled = true;
				this.hero.ui.vm.PlaySoundEffect(this.makingContactAudioSource);
				this.launchSound.playOnAwake = false;
			}
		}
	}

	/// <summary>
	/// Shared by both shield paths: it plays the shield's block sound, spawns sparks at the impact,
	/// shakes the screen and removes the arrow.
	/// </summary>
	public void HitShield(Vector3 impactPoint)
	{
		this.hasHitSomething = true;
		this.hero.shield.blockAudioSource.enabled = true;
		this.hero.ui.vm.PlaySoundEffect(this.hero.shield.blockAudioSource);
		UnityEngine.Object.Instantiate<GameObject>(this.hero.shieldBlockSparkPrefab, impactPoint, Quaternion.identity);
		this.hero.ShakeScreen();
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Only arrows that never hit are destroyed here. Hit arrows are already queued for
	/// destruction, or, after a block hit, no longer have this script.
	/// </summary>
	public void OnDisable()
	{
		if (!this.hasHitSomething)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Unity's object test is false for destroyed objects, so an archer killed before its arrow
	/// lands is skipped. This is called for every kind of hit, spikes included.
	/// </summary>
	private void AddArcherToHiddenArchersListIfNeeded()
	{
		if (this.archer && this.archer.gameObject)
		{
			LevelCreator.Global.CurrentRoom.AddArcherToHiddenArchersList(this.archer);
		}
	}

	/// <summary>
	/// Point ahead of the arrow that sets its launch direction; it is destroyed when the arrow
	/// sticks in a block.
	/// </summary>
	public Transform carrot;

	public bool hasHitSomething;

	public AudioSource makingContactAudioSource;

	public int damage;

	public Hero hero;

	public GameObject tip;

	public float finalTipRadius;

	public Rigidbody2D thisRigidbody2D;

	public CircleCollider2D thisCircleCollider2D;

	public SpriteRenderer thisSpriteRenderer;

	public AudioSource launchSound;

	/// <summary>
	/// Launch velocity, kept so the spikes branch can restore it.
	/// </summary>
	public Vector2 thisVelocity;

	public Archer archer;
}
