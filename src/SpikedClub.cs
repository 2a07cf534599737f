/*
 * Drives a spiked-club melee attack each frame from LateUpdate. Holding the attack button raises
 * the club and hops the hero upward, and releasing it slams the hero down and swings the club
 * forward. While the club is in front, a set of overlap circles applies damage, knockback and
 * combat-log entries to monsters and boss bodies, or recoil on solid blocks. The flags clubIsUp
 * and clubIsInFront carry the swing between frames, and creaturesAttacked from Weapon2 keeps each
 * creature to one hit per swing until the next press clears it. ResetHeroArmPositions returns the
 * pose and flags to rest, either after resetDelay through Invoke or at once on an interrupt; Init
 * must run first so hero is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class SpikedClub : Weapon2
{
	public Hero hero;
	public GameObject point;
	/// <summary>
	/// Overlap circles tested in list order on each hit check; on frames after the release frame
	/// only the first two are tested, so their order matters.
	/// </summary>
	public List<CircleCollider2D> circles = new List<CircleCollider2D>();
	/// <summary>
	/// Only an overlap from this circle counts as striking a Block, Pinwheel or Spikes; the other
	/// circles register only monsters and boss bodies.
	/// </summary>
	public CircleCollider2D smallCircle;
	/// <summary>
	/// Shared result buffer for every overlap query; with a fixed size of 20, overlaps past that
	/// count are not returned for a circle.
	/// </summary>
	Collider2D[] colliders = new Collider2D[20];
	public AudioSource upSound, completeSound;
	/// <summary>
	/// Upward impulse given on the press; the release sets vertical velocity to -2.5 times this, so
	/// 4 gives -10.
	/// </summary>
	public float heroJumpAmount;
	public float maxKnockbackAmount;
	public static string fontColor = "#dabcb4";
	public float resetDelay;
	/// <summary>
	/// clubIsUp is true from the press until release or reset; clubIsInFront is true from release
	/// until ResetHeroArmPositions and is the only window in which hits are checked.
	/// </summary>
	public bool clubIsUp, clubIsInFront;
	/// <summary>
	/// Indexed 0 to 9 by the struck monster's remaining health in tenths, so it needs at least ten
	/// entries.
	/// </summary>
	public List<PhysicsMaterial2D> physicsMaterials;
	public AudioSource dealDamageSound;
	/// <summary>
	/// Weapon name wrapped in a color tag, built once in Awake and substituted for %WEAPON_NAME% in
	/// every log line.
	/// </summary>
	string axeString;

	/// <summary>
	/// Replaces the base Awake without calling it, so the base reset of baseDamage and
	/// hasHitSomethingSolid does not run here. The localized name becomes the GameObject name,
	/// which the combat-log merge below compares against.
	/// </summary>
	public override void Awake()
	{
		gameObject.name = LanguageManager.GetString("Weapon_SpikedClub_10");
		axeString = "<color=" + fontColor + ">" + gameObject.name + "</color>";
	}

	
	/// <summary>
	/// Cancels any pending delayed ResetHeroArmPositions when the weapon is disabled.
	/// </summary>
	void OnDisable()
	{
		CancelInvoke();
	}

	public void LateUpdate()
	{
		// Skips all posing and hit checks while the game is paused with a zero time scale.
		if (Time.timeScale <= 0f)
		{
			return;
		}
		// A raised shield draws arm and club above other sprites (8 and 7 instead of 5 and 4) and
		// drops a raised club back to rest.
		if (hero.shield.IsRaised())
		{
			hero.rightArm.GetComponent<SpriteRenderer>().sortingOrder = 8;
			hero.rightSleeve.sortingOrder = 8;
			GetComponent<SpriteRenderer>().sortingOrder = 7;
			if (clubIsUp)
			{
				ResetHeroArmPositions();
			}
		}
		else
		{
			hero.rightArm.GetComponent<SpriteRenderer>().sortingOrder = 5;
			hero.rightSleeve.sortingOrder = 5;
			GetComponent<SpriteRenderer>().sortingOrder = 4;
		}
		// If the hero is interrupted while a delayed reset is pending, the reset happens now
		// instead of after resetDelay.
		if ((hero.shield.IsRaised() || ((!hero.CanDoStuff() && !hero.isFlinching) || hero.ui.weaponWheel.IsActive())) && IsInvoking("ResetHeroArmPositions"))
		{
			CancelInvoke();
			ResetHeroArmPositions();
		}
		if (clubIsUp && hero.isFlinching)
		{
			ResetHeroArmPositions();
		}
		if (hero.isAlive && hero.CanDoStuff() && (!hero.ui.weaponWheel.IsActive() && !hero.shield.IsRaised()))
		{
			CombatLog combatLog = hero.ui.combatLog;
			// Read once up front so the press frame can be told apart from later held frames
			// inside the held branch.
			bool actionDown = HeroInput.GetActionDown(MimAction.Attack, hero);
			// Holding attack cancels any pending reset; the press frame also zeroes vertical
			// velocity before the impulse, so the hop height does not depend on current falling
			// speed, and clears creaturesAttacked to start a new swing.
			if (HeroInput.GetAction(MimAction.Attack, hero))
			{
				CancelInvoke();
				if (actionDown)
				{
					clubIsUp = true;
					clubIsInFront = false;
					upSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
					hero.ui.vm.PlaySoundEffect(upSound);
					Rigidbody2D heroBody = hero.GetComponent<Rigidbody2D>();
					Vector2 velocity = heroBody.velocity;
					velocity.y = 0f;
					heroBody.velocity = velocity;
					heroBody.AddForce(new Vector2(0f, heroJumpAmount), ForceMode2D.Impulse);
					hero.DoJumpEffects(playSound: false);
					creaturesAttacked.Clear();
				}
				// The raised pose is rewritten every held frame, so anything else moving these
				// transforms is overridden until release.
				Vector3 rightArmAngles = hero.rightArm.transform.localEulerAngles;
				rightArmAngles.z = 191.176f;
				hero.rightArm.transform.localEulerAngles = rightArmAngles;
				transform.localPosition = new Vector3(-0.114f, -0.5f, 0f);
				Vector3 clubAngles = transform.localEulerAngles;
				clubAngles.z = 214.7316f;
				transform.localEulerAngles = clubAngles;
				Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
				leftArmAngles.z = 212.4921f;
				hero.leftArm.transform.localEulerAngles = leftArmAngles;
				Vector3 leftArmScale = hero.leftArm.transform.localScale;
				leftArmScale.y = 1.311372f;
				hero.leftArm.transform.localScale = leftArmScale;
			}
			else if (clubIsUp && !HeroInput.GetAction(MimAction.Attack, hero))
			{
				// Release frame: ends the raise, allows a new solid-hit recoil, drives the hero
				// downward and puts the club in front; the reset scheduled after resetDelay also
				// ends the hit window.
				clubIsUp = false;
				hasHitSomethingSolid = false;
				if (upSound.isPlaying)
				{
					upSound.Stop();
				}
				completeSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
				hero.ui.vm.PlaySoundEffect(completeSound);
				Rigidbody2D heroBody = hero.GetComponent<Rigidbody2D>();
				Vector2 velocity = heroBody.velocity;
				velocity.y = heroJumpAmount * -2.5f;
				heroBody.velocity = velocity;
				Vector3 rightArmAngles = hero.rightArm.transform.localEulerAngles;
				rightArmAngles.z = 79.28007f;
				hero.rightArm.transform.localEulerAngles = rightArmAngles;
				transform.localPosition = new Vector3(-0.016f, -0.521f, 0f);
				Vector3 clubAngles = transform.localEulerAngles;
				clubAngles.z = 199.6813f;
				transform.localEulerAngles = clubAngles;
				Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
				leftArmAngles.z = 88.27826f;
				hero.leftArm.transform.localEulerAngles = leftArmAngles;
				Vector3 leftArmScale = hero.leftArm.transform.localScale;
				leftArmScale.y = 0.6916515f;
				hero.leftArm.transform.localScale = leftArmScale;
				clubIsInFront = true;
				hero.stats.attacksPerformed++;
				Invoke("ResetHeroArmPositions", resetDelay);
			}
			if (clubIsInFront)
			{
				bool hitSolid = false;
				GameObject solidObject = null;
				// Raw damage sums hero, weapon and three gear bonuses; GetAdjustedDamage may
				// change it, and the shrine effect then doubles the result.
				int rawDamage = hero.baseDamage + baseDamage + hero.passives.gear_baseDamage + hero.passives.gear_spikedClubDamage + hero.passives.gear_meleeDamage;
				int adjustedDamage = hero.GetAdjustedDamage(rawDamage);
				if (ShrineEffectsManager.Global.doubleDamageEffectIsActive)
				{
					adjustedDamage *= 2;
				}
				// A hit counts as critical when final damage is exactly twice raw, e.g. raw 5 and
				// final 10; critical text is drawn 1.25 times larger.
				bool isCrit = adjustedDamage == rawDamage * 2;
				// The release frame always checks hits; any later frame checks only once the hero
				// is falling, with vertical velocity below zero.
				bool attackStillHeld = !HeroInput.GetActionUp(MimAction.Attack, hero);
				if (attackStillHeld && hero.GetComponent<Rigidbody2D>().velocity.y >= 0f)
				{
					return;
				}
				int circlesChecked = 0;
				float pushForceX = 0f;
				Vector3 hitPoint = Vector3.zero;
				string logEntry = null;
				Texture textureHit = null;
				// Each circle is queried separately, so a creature overlapping several circles
				// reaches the inner loop more than once; creaturesAttacked stops repeats for
				// monsters and bosses.
				for (int i = 0; i < circles.Count; i++)
				{
					CircleCollider2D circle = circles[i];
					int hitCount = Physics2D.OverlapCircleNonAlloc(new Vector2(circle.transform.position.x, circle.transform.position.y), circle.radius * transform.localScale.x, colliders, 1073742081);
					for (int j = 0; j < hitCount; j++)
					{
						Collider2D hit = colliders[j];
						// Midpoint between the club's point and the struck object, used for text,
						// particles and the cage push.
						hitPoint = (point.transform.position + hit.gameObject.transform.position) * 0.5f;
						// Sideways push of 100 to 120, flipped when the hero faces left with a
						// negative x scale.
						pushForceX = UnityEngine.Random.Range(100f, 120f);
						if (hero.transform.localScale.x < 0f)
						{
							pushForceX *= -1f;
						}
						logEntry = "";
						textureHit = null;
						string tag = hit.gameObject.tag;
						if (tag == "Monster")
						{
							Monster monster = hit.gameObject.GetComponent<Monster>();
							if (creaturesAttacked.Contains(monster))
							{
								continue;
							}
							Vector3 textSpawnPosition = Vector3.zero;
							if (monster.health > 0)
							{
								// Damage text appears only for a monster that still has health, at
								// its own spawn point if it has one, otherwise at the hit point.
								textSpawnPosition = ((!(monster.floatingTextSpawnPoint != null)) ? hitPoint : monster.floatingTextSpawnPoint.transform.position);
								FloatingText.CreateFloatingText(textSpawnPosition, FloatingText.FormatDamageForText(adjustedDamage), Color.white, (int)(isCrit ? ((float)FloatingText.DamageDealtFontSize * 1.25f) : FloatingText.DamageDealtFontSize), hero);
							}
							string entityName = CombatLog.FormatStringWithColorTag(monster.gameObject.name, monster.GetEntityType());
							CombatLogEvent lastEvent = hero.ui.combatLog.GetLastEvent();
							// Consecutive hits by this club on the same monster edit one log line
							// with a running total instead of adding lines, e.g. a total of 6 plus
							// 4 shows 10; only adjusted damage is counted, not the bonus added
							// below.
							if (lastEvent.weaponName == gameObject.name && lastEvent.victimName == monster.gameObject.name)
							{
								lastEvent.damageDealt += adjustedDamage;
								StringBuilder builder = new StringBuilder();
								builder.Append(LanguageManager.GetString("Combat_YourWeaponAssaultedMonsterForXDamage"));
								builder.Replace("%WEAPON_NAME%", axeString);
								builder.Replace("%MONSTER_NAME%", entityName);
								builder.Replace("%NUMBER%", lastEvent.damageDealt.ToString());
								builder.ReplaceGermanYourForWeapon(this);
								combatLog.EditLastEntry(builder.ToString());
							}
							else
							{
								StringBuilder builder = new StringBuilder();
								builder.Append(LanguageManager.GetString("Combat_YourWeaponAssaultedMonsterForXDamage"));
								builder.Replace("%WEAPON_NAME%", axeString);
								builder.Replace("%MONSTER_NAME%", entityName);
								builder.Replace("%NUMBER%", adjustedDamage.ToString());
								builder.ReplaceGermanYourForWeapon(this);
								combatLog.AddEntryWithTextures(builder.ToString(), combatLog.spikedClubTexture, combatLog.spikedClubTexture, combatLog.GetTextureFromEntityType(monster.GetEntityType(), CombatLog.TextureType_Left));
								lastEvent = combatLog.GetLastEvent();
								lastEvent.weaponName = gameObject.name;
								lastEvent.victimName = monster.gameObject.name;
								lastEvent.damageDealt = adjustedDamage;
							}
							hero.passives.GiveHealthOnHit();
							hero.stats.damageDealt += adjustedDamage;
							// Fraction of health before this hit lands; it sets pitch, knockback
							// and bonus. Pitch runs from 1.2 at zero health to 0.8 at full, e.g.
							// 1.0 at half.
							float healthFraction = (float)monster.health * 1f / (float)monster.maxHealth;
							dealDamageSound.pitch = Mathf.Lerp(1.2f, 0.8f, healthFraction);
							hero.ui.vm.PlaySoundEffect(dealDamageSound);
							// Damping existing velocity to a tenth first makes the push and
							// knockback dominate the monster's motion.
							monster.gameObject.GetComponent<Rigidbody2D>().velocity *= 0.1f;
							monster.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(pushForceX, UnityEngine.Random.Range(100f, 120f)));
							// Weaker monsters fly farther: with maxKnockbackAmount 8, full health
							// gives 2, half health 5 and zero health 8. The hero's horizontal
							// velocity is added to the sideways impulse.
							float knockback = Mathf.Lerp(maxKnockbackAmount, maxKnockbackAmount * 0.25f, healthFraction);
							float knockbackX = knockback;
							if (hero.transform.localScale.x < 0f)
							{
								knockbackX = 0f - knockback;
							}
							monster.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(knockbackX + hero.GetComponent<Rigidbody2D>().velocity.x, knockback), ForceMode2D.Impulse);
							if (monster.GetComponent(typeof(Zaerie)) != null)
							{
								// A monster with a Zaerie component has its current velocity
								// reversed.
								monster.GetComponent<Rigidbody2D>().velocity = -monster.GetComponent<Rigidbody2D>().velocity;
							}
							// Bonus damage eases from half the adjusted damage at zero health to
							// none at full: adjusted 10 at a fraction of 0.25 gives SmoothStep
							// 4.22, rounded to 4, shown in slightly smaller text.
							int bonusDamage = Mathf.RoundToInt(Mathf.SmoothStep((float)adjustedDamage * 0.5f, 0f, healthFraction));
							if (bonusDamage > 0)
							{
								FloatingText.CreateFloatingText(textSpawnPosition, FloatingText.FormatDamageForText(bonusDamage), Color.white, (int)(isCrit ? ((float)FloatingText.DamageDealtFontSize * 1.25f - 2f) : (FloatingText.DamageDealtFontSize - 2)), hero);
							}
							// A predicted kill, counting the bonus, adds a stronger vibration on
							// top of the usual one.
							if (monster.health - (adjustedDamage + bonusDamage) <= 0)
							{
								Vibrate(hero);
							}
							hero.vibrator.AddVibration(0.3f, 0.1f);
							// The monster takes adjusted plus bonus damage in one call; active
							// cold and fire shrine effects then add icicles or a fire effect
							// scaled to the same total.
							monster.DealDamage(adjustedDamage + bonusDamage, DamageImpactType.Melee, gameObject, isCrit, hero);
							if (coldEffect.activeSelf)
							{
								monster.ActivateIcicles();
							}
							if (fireEffect.activeSelf)
							{
								monster.ApplyFireDot(adjustedDamage + bonusDamage, hero);
							}
							if (SettingsManager.Global.savedSettings.allowBlood)
							{
								hero.ui.spikedClubExplosionParticles.transform.position = hitPoint;
								hero.ui.spikedClubExplosionParticles.Emit(25);
							}
							// A surviving monster gets a physics material chosen by remaining
							// health in tenths, e.g. 0.35 picks index 6 and 0.05 index 9; at full
							// health its material is left unchanged.
							if (monster != null && monster.health > 0)
							{
								BoxCollider2D boxCollider = monster.GetComponent<BoxCollider2D>();
								if (boxCollider != null)
								{
									healthFraction = (float)monster.health * 1f / (float)monster.maxHealth;
									if (healthFraction <= 0.1f)
									{
										boxCollider.sharedMaterial = physicsMaterials[9];
									}
									else if (healthFraction <= 0.2f)
									{
										boxCollider.sharedMaterial = physicsMaterials[8];
									}
									else if (healthFraction <= 0.3f)
									{
										boxCollider.sharedMaterial = physicsMaterials[7];
									}
									else if (healthFraction <= 0.4f)
									{
										boxCollider.sharedMaterial = physicsMaterials[6];
									}
									else if (healthFraction <= 0.5f)
									{
										boxCollider.sharedMaterial = physicsMaterials[5];
									}
									else if (healthFraction <= 0.6f)
									{
										boxCollider.sharedMaterial = physicsMaterials[4];
									}
									else if (healthFraction <= 0.7f)
									{
										boxCollider.sharedMaterial = physicsMaterials[3];
									}
									else if (healthFraction <= 0.8f)
									{
										boxCollider.sharedMaterial = physicsMaterials[2];
									}
									else if (healthFraction <= 0.9f)
									{
										boxCollider.sharedMaterial = physicsMaterials[1];
									}
									else if (healthFraction < 1f)
									{
										boxCollider.sharedMaterial = physicsMaterials[0];
									}
								}
							}
							creaturesAttacked.Add(monster);
						}
						else if (tag == "Block")
						{
							if (circle == smallCircle)
							{
								hitSolid = true;
								solidObject = hit.gameObject;
							}
						}
						else if (tag == "Pinwheel")
						{
							if (circle == smallCircle)
							{
								hitSolid = true;
								solidObject = hit.gameObject;
							}
						}
						else if (tag == "Spikes")
						{
							if (circle == smallCircle)
							{
								hitSolid = true;
								solidObject = hit.gameObject;
								string spikeTrapName = CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Trap_SpikeTrap"), EntityType.SpikeTrap);
								StringBuilder builder = new StringBuilder();
								builder.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffASpikeTrap"));
								builder.Replace("%WEAPON_NAME%", axeString);
								builder.Replace("%SPIKE_TRAP%", spikeTrapName);
								builder.ReplaceGermanYourForWeapon(this);
								logEntry = builder.ToString();
							}
						}
						else if (tag == "BossBody")
						{
							// A boss is struck through any of its bodies once per swing, and the
							// boss, not the body, is recorded. Boss hits get no bonus damage,
							// knockback or floating text here.
							BossBody bossBody = hit.gameObject.GetComponent<BossBody>();
							if (!creaturesAttacked.Contains(bossBody.boss))
							{
								creaturesAttacked.Add(bossBody.boss);
								string bossName = CombatLog.FormatStringWithColorTag(bossBody.boss.gameObject.name, EntityType.Null);
								StringBuilder builder = new StringBuilder();
								builder.Append(LanguageManager.GetString("Combat_YourWeaponAssaultedMonsterForXDamage"));
								builder.Replace("%WEAPON_NAME%", axeString);
								builder.Replace("%MONSTER_NAME%", bossName);
								builder.Replace("%NUMBER%", adjustedDamage.ToString());
								builder.ReplaceGermanYourForWeapon(this);
								combatLog.AddEntryWithTextures(builder.ToString(), combatLog.spikedClubTexture, combatLog.spikedClubTexture, null);
								hero.passives.GiveHealthOnHit();
								hero.stats.damageDealt += adjustedDamage;
								if (bossBody.boss.health - adjustedDamage <= 0)
								{
									Vibrate(hero);
								}
								hero.vibrator.AddVibration(0.3f, 0.1f);
								bossBody.DealDamageAndStuff(adjustedDamage, hitPoint, flinch: true, isCrit);
							}
						}
						// Only the spike branch fills logEntry; comparing with the last entry
						// stops the same deflection line being logged again on following frames.
						if (logEntry.Length > 0 && hero.ui.combatLog.GetLastEntry() != logEntry)
						{
							combatLog.AddEntryWithTextures(logEntry, combatLog.spikedClubTexture, combatLog.spikedClubTexture, textureHit);
						}
					}
					circlesChecked++;
					if (attackStillHeld && circlesChecked == 2)
					{
						break;
					}
				}
				// Recoil happens only when the small circle hit a solid and no creature has been
				// hit since the press.
				if (!hitSolid || creaturesAttacked.Count != 0)
				{
					return;
				}
				// Guarded by hasHitSomethingSolid, so it applies once until the next release
				// clears that flag.
				MeleeWeaponHitSomethingSolid(hero);
				// The cage is pushed at the hit point with triple the sideways push and gets its
				// own log line, as do wall blocks below; other solids get no log line.
				if (solidObject.name == "TheCage")
				{
					solidObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(pushForceX * 3f, UnityEngine.Random.Range(200f, 220f)), (Vector2)hitPoint);
					StringBuilder builder = new StringBuilder();
					builder.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffTheCage"));
					builder.Replace("%WEAPON_NAME%", axeString);
					builder.ReplaceGermanYourForWeapon(this);
					logEntry = builder.ToString();
					hero.ui.combatLog.AddEntryWithTextures(logEntry, hero.ui.combatLog.spikedClubTexture, null, null);
					return;
				}
				if (solidObject.name == "WallBlock(Clone)")
				{
					StringBuilder builder = new StringBuilder();
					builder.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffAWall"));
					builder.Replace("%WEAPON_NAME%", axeString);
					builder.ReplaceGermanYourForWeapon(this);
					logEntry = builder.ToString();
					textureHit = combatLog.wallTexture;
					hero.ui.combatLog.AddEntryWithTextures(logEntry, hero.ui.combatLog.spikedClubTexture, null, null);
				}
			}
		}
		else if (!hero.isFlinching)
		{
			// While the hero cannot act, the pose resets every frame unless flinching, which is
			// handled above.
			ResetHeroArmPositions();
		}
	}

	/// <summary>
	/// Rest pose: clears both flags, so hit checks stop, then writes fixed arm angles, unit arm
	/// scale and the club's own scale and position.
	/// </summary>
	public override void ResetHeroArmPositions()
	{
		clubIsUp = false;
		clubIsInFront = false;
		Vector3 rightArmAngles = hero.rightArm.transform.localEulerAngles;
		rightArmAngles.z = 349.4482f;
		hero.rightArm.transform.localEulerAngles = rightArmAngles;
		Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
		leftArmAngles.z = 8.91033f;
		hero.leftArm.transform.localEulerAngles = leftArmAngles;
		Vector3 clubAngles = transform.localEulerAngles;
		clubAngles.z = 271.0154f;
		transform.localEulerAngles = clubAngles;
		Vector3 leftArmScale = hero.leftArm.transform.localScale;
		leftArmScale.y = 1f;
		hero.leftArm.transform.localScale = leftArmScale;
		Vector3 rightArmScale = hero.rightArm.transform.localScale;
		rightArmScale.y = 1f;
		hero.rightArm.transform.localScale = rightArmScale;
		transform.localScale = new Vector3(0.25f, 0.25f, 1f);
		transform.localPosition = new Vector3(-0.141f, -0.592f, 0f);
	}

	/// <summary>
	/// Binds the hero, applies the rest pose and activates the weapon; LateUpdate dereferences
	/// hero, so this must run before it.
	/// </summary>
	public override void Init(Hero newHero)
	{
		hero = newHero;
		ResetHeroArmPositions();
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
	}
}
