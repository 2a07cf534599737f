/*
 * Runs a melee dagger from LateUpdate. Each new attack press swings the right arm out and, if the
 * hero is not stealthed, lunges the hero forward. It then overlaps a circle at the point object
 * and damages monsters and boss bodies, logs each hit to the combat log, and handles blocks and
 * spike traps as deflections. A stealthed hit on a monster that faces the same way as the hero is
 * a backstab for the monster's full max health. The inherited creaturesAttacked set limits each
 * creature to one hit per press and is cleared when the button is released. While idle, the right
 * arm swings between two rotations that Start captures.
 */
using System;
using System.Text;
using InControl;
using UnityEngine;

[Serializable]
public class EmeraldDagger : Weapon2
{
	public override void Awake()
	{
		// The localized name is also the weaponName key stored on combat log events, which lets
		// later stabs on the same monster merge into one entry.
		base.gameObject.name = LanguageManager.GetString("Weapon_EmeraldDagger_10");
		// daggerString is the name wrapped in a color tag using fontColor, and every log message
		// puts it in place of %WEAPON_NAME%.
		this.daggerString = "<color=" + EmeraldDagger.fontColor + ">" + base.gameObject.name + "</color>";
	}

	public void Start()
	{
		// The arm is posed at armZ1 and then armZ2, and its local rotation is read back after each
		// pose, so armQ1 and armQ2 are the two idle rotations. This needs hero to be set already,
		// by Init or by ResetHeroArmPositions when the root is tagged Hero.
		Vector3 armAngles1 = this.hero.rightArm.transform.localEulerAngles;
		armAngles1.z = this.armZ1;
		this.hero.rightArm.transform.localEulerAngles = armAngles1;
		this.armQ1 = this.hero.rightArm.transform.localRotation;
		Vector3 armAngles2 = this.hero.rightArm.transform.localEulerAngles;
		armAngles2.z = this.armZ2;
		this.hero.rightArm.transform.localEulerAngles = armAngles2;
		this.armQ2 = this.hero.rightArm.transform.localRotation;
		this.sshArmIdle = SmoothStepHelper.CreateWithDuration(this.armDuration);
		// Starting with true makes the first idle cycle move from armQ1 toward armQ2.
		this.armMovingTo2 = true;
	}

	public void OnEnable()
	{
		// Enabling the dagger resets the arm pose and always clears stealth.
		this.ResetHeroArmPositions();
		this.hero.stealthComponent.Unstealth();
	}

	public void OnDisable()
	{
		this.hero.stealthComponent.Unstealth();
	}

	public void LateUpdate()
	{
		// justBackstabbed is set only in the frame a backstab lands and stays true until the next
		// LateUpdate clears it here.
		this.justBackstabbed = false;
		// While the game is paused (timeScale 0), nothing below runs, and the dagger is not
		// re-pinned to the inherited localPosition.
		if (Time.timeScale > 0f)
		{
			base.transform.localPosition = this.localPosition;
			if (this.hero.isAlive)
			{
				CombatLog combatLog = this.hero.ui.combatLog;
				bool attackDown = HeroInput.GetActionDown(MimAction.Attack, this.hero);
				bool blockHeld = HeroInput.GetAction(MimAction.ShieldBlock, this.hero);
				// Stealth is dropped while the hero cannot act, except when massiveGui is open or
				// the loading bar's roomCreator is set. It is also dropped whenever the shield is
				// raised.
				if ((!this.hero.CanDoStuff() && !this.hero.ui.massiveGui.gameObject.activeSelf && !this.hero.ui.loadingBar.roomCreator) || this.hero.shield.IsRaised())
				{
					this.hero.stealthComponent.Unstealth();
				}
				// GetActionDown makes a stab fire once per press, so holding the button does not
				// repeat it. Blocking or an open weapon wheel suppresses the stab.
				if (attackDown && !blockHeld && this.hero.CanDoStuff() && !this.hero.ui.weaponWheel.IsActive())
				{
					this.daggerIsExtended = true;
					this.hero.stats.attacksPerformed++;
					Vector3 rightArmAngles = this.hero.rightArm.transform.localEulerAngles;
					// The stab pose stays while attack is held, because the idle lerp further down
					// only runs when attack is not held.
					rightArmAngles.z = -2096.024f;
					this.hero.rightArm.transform.localEulerAngles = rightArmAngles;
					AudioSource stabSound = base.GetComponent(typeof(AudioSource)) as AudioSource;
					stabSound.pitch = UnityEngine.Random.Range(0.8f, 1f);
					this.hero.ui.vm.PlaySoundEffect(stabSound);
					// A stealthed stab does not lunge. Otherwise the hero steps 0.25 units toward
					// the way it faces, loses half its horizontal velocity and is pushed by a
					// random force whose x sign follows localScale.x.
					if (!this.hero.isStealthed)
					{
						Rigidbody2D heroRigidbody = this.hero.GetComponent<Rigidbody2D>();
						Vector3 position = this.hero.transform.position;
						position.x += ((this.hero.transform.localScale.x >= 0f) ? 0.25f : -0.25f);
						this.hero.transform.position = position;
						float forceX = UnityEngine.Random.Range(200f, 220f);
						if (this.hero.transform.localScale.x < 0f)
						{
							forceX *= -1f;
						}
						float forceY = UnityEngine.Random.Range(80f, 105f);
						Vector2 velocity = heroRigidbody.velocity;
						velocity.x *= 0.5f;
						heroRigidbody.velocity = velocity;
						heroRigidbody.AddForce(new Vector2(forceX, forceY));
					}
					bool hitSomethingSolid = false;
					GameObject solidObject = null;
					// Hits are gathered with the circle collider's radius and the given layer mask
					// into the 40-slot colliders buffer, so at most 40 colliders are handled per
					// stab.
					int hitCount = Physics2D.OverlapCircleNonAlloc(new Vector2(this.point.transform.position.x, this.point.transform.position.y), this.point.GetComponent<CircleCollider2D>().radius, this.colliders, 1073742081);
					// Base damage for this stab, for example 5 hero + 3 weapon + 1 dagger gear + 0
					// base gear + 1 melee gear = 10. The boss branch changes it for a moment and
					// restores it.
					int rawDamage = this.hero.baseDamage + this.baseDamage + this.hero.passives.gear_emeraldDaggerDamage + this.hero.passives.gear_baseDamage + this.hero.passives.gear_meleeDamage;
					float knockbackX = 0f;
					Vector3 hitPosition = Vector3.zero;
					string logText = null;
					for (int i = 0; i < hitCount; i++)
					{
						Collider2D hitCollider = this.colliders[i];
						if (hitCollider)
						{
							// hitPosition and knockbackX are overwritten for each collider, so
							// after the loop they hold the values of the last collider and are
							// reused for the cage push.
							hitPosition = (this.point.transform.position + hitCollider.gameObject.transform.position) * 0.5f;
							knockbackX = UnityEngine.Random.Range(80f, 100f);
							if (this.hero.transform.localScale.x < 0f)
							{
								knockbackX *= -1f;
							}
							// logText is reset for each collider. Only the spike branch fills it,
							// and the check at the end of the iteration posts it.
							logText = "";
							string tag = hitCollider.gameObject.tag;
							if (tag == "Monster")
							{
								Monster monster = hitCollider.gameObject.GetComponent<Monster>();
								// A monster already hit during this press is skipped.
								if (this.creaturesAttacked.Contains(monster))
								{
									continue;
								}
								string monsterName = CombatLog.FormatStringWithColorTag(monster.LocalisedNameForCombatLog, monster.GetEntityType());
								// True when hero and monster x scales have the same sign, meaning
								// they face the same way and the hero is behind the monster.
								bool facingSameDirection = (this.hero.transform.localScale.x >= 0f && monster.transform.localScale.x >= 0f) || (this.hero.transform.localScale.x < 0f && monster.transform.localScale.x < 0f);
								bool isCrit = false;
								int damage = 0;
								// There are three damage cases. A stealthed backstab deals the
								// monster's maxHealth, halved and rounded up for elites (75
								// becomes 38). A hit from behind without stealth deals rawDamage ×
								// 2 and skips GetAdjustedDamage. Any other hit uses
								// GetAdjustedDamage.
								if (this.hero.isStealthed & facingSameDirection)
								{
									this.justBackstabbed = true;
									this.hero.ui.vm.PlaySoundEffect(this.backstabSound);
									damage = monster.maxHealth;
									if (monster.isElite)
									{
										damage = Mathf.CeilToInt((float)damage * 0.5f);
									}
									isCrit = true;
									this.hero.vibrator.AddVibration(0.5f, 0.15f);
									// The achievement is sent only when an achievement backend is
									// present, the cheat console lines are hidden, and the monster
									// is either not elite or an elite already at or below half
									// health.
									if ((this.hero.ui.steamManager != null || Game.IsSignedIntoGameCenter || LocalAchievementManager.Get() != null || ThisPlatform.IsXboxOne) && !this.hero.ui.devConsole.cheatLines.gameObject.activeSelf && ((monster.isElite && (float)monster.health <= (float)monster.maxHealth * 0.5f) || !monster.isElite))
									{
										this.hero.ui.achievementHelper.SendMessage("EmeraldDaggerBackstab");
									}
								}
								else if (facingSameDirection)
								{
									damage = rawDamage * 2;
									isCrit = true;
								}
								else
								{
									damage = this.hero.GetAdjustedDamage(rawDamage);
								}
								// Floating text appears only if the monster had health left before
								// this hit. Crits are shown at 1.25 times the font size.
								if (monster.health > 0)
								{
									FloatingText.CreateFloatingText((monster.floatingTextSpawnPoint != null) ? monster.floatingTextSpawnPoint.transform.position : hitPosition, FloatingText.FormatDamageForText(damage), Color.white, (int)((!isCrit) ? FloatingText.DamageDealtFontSize : ((float)FloatingText.DamageDealtFontSize * 1.25f)), this.hero);
								}
								CombatLogEvent lastEvent = this.hero.ui.combatLog.GetLastEvent();
								// If the last log event was this dagger on a monster with the same
								// name, the damage is added to it and the entry is rewritten with
								// the running total. For example, stabs of 10 and 20 show as one
								// entry of 30.
								if (lastEvent.weaponName == base.gameObject.name && lastEvent.victimName == monster.gameObject.name)
								{
									lastEvent.damageDealt += damage;
									StringBuilder message = new StringBuilder();
									message.Append(LanguageManager.GetString("Combat_YourWeaponShankedMonsterForXDamage"));
									message.Replace("%WEAPON_NAME%", this.daggerString);
									message.Replace("%MONSTER_NAME%", monsterName);
									message.Replace("%NUMBER%", lastEvent.damageDealt.ToString());
									message.ReplaceGermanYourForWeapon(this);
									combatLog.EditLastEntry(message.ToString());
								}
								else
								{
									StringBuilder message = new StringBuilder();
									message.Append(LanguageManager.GetString("Combat_YourWeaponShankedMonsterForXDamage"));
									message.Replace("%WEAPON_NAME%", this.daggerString);
									message.Replace("%MONSTER_NAME%", monsterName);
									message.Replace("%NUMBER%", damage.ToString());
									message.ReplaceGermanYourForWeapon(this);
									// A new entry is created, then its event is tagged with weapon
									// and victim names so the next hit can merge into it.
									combatLog.AddEntryWithTextures(message.ToString(), combatLog.emeraldDaggerTexture, null, null);
									lastEvent = combatLog.GetLastEvent();
									lastEvent.weaponName = base.gameObject.name;
									lastEvent.victimName = monster.gameObject.name;
									lastEvent.damageDealt = damage;
								}
								this.hero.stats.damageDealt += damage;
								monster.DealDamage(damage, DamageImpactType.Melee, base.gameObject, isCrit, this.hero);
								// The cold and fire bonuses depend on whether the inherited effect
								// objects are active. The fire damage over time uses this hit's
								// damage.
								if (this.coldEffect.activeSelf)
								{
									monster.ActivateIcicles();
								}
								if (this.fireEffect.activeSelf)
								{
									monster.ApplyFireDot(damage, this.hero);
								}
								this.hero.passives.GiveHealthOnHit();
								// The monster keeps 10% of its velocity and is then knocked toward
								// the way the hero faces, with a random upward force.
								monster.gameObject.GetComponent<Rigidbody2D>().velocity *= 0.1f;
								monster.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(knockbackX, UnityEngine.Random.Range(125f, 145f)));
								this.creaturesAttacked.Add(monster);
							}
							else if (tag == "Block")
							{
								// Blocks are only recorded here. The loop's final Block collider
								// is the one acted on after the loop.
								hitSomethingSolid = true;
								solidObject = hitCollider.gameObject;
							}
							else if (tag == "Spikes")
							{
								string spikeTrapName = CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Trap_SpikeTrap"), EntityType.SpikeTrap);
								StringBuilder message = new StringBuilder();
								message.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffASpikeTrap"));
								message.Replace("%WEAPON_NAME%", this.daggerString);
								message.Replace("%SPIKE_TRAP%", spikeTrapName);
								message.ReplaceGermanYourForWeapon(this);
								logText = message.ToString();
								// A spike trap deflects at once, even if monsters were also hit in
								// the same stab.
								this.MeleeWeaponHitSomethingSolid(this.hero);
							}
							else if (tag == "BossBody")
							{
								BossBody bossBody = hitCollider.gameObject.GetComponent<BossBody>();
								// The key is the boss, not the body collider, so a boss with
								// several body colliders takes only one hit per press.
								if (this.creaturesAttacked.Contains(bossBody.boss))
								{
									continue;
								}
								this.creaturesAttacked.Add(bossBody.boss);
								string localisedName;
								// The Russian accusative name is used when the boss provides one.
								if (LanguageManager.Global.currentLanguage == Language.Russian && bossBody.boss.HasRussianAccuastiveStringID)
								{
									localisedName = LanguageManager.GetString(bossBody.boss.russianAccusativeStringID);
								}
								else
								{
									localisedName = bossBody.boss.gameObject.name;
								}
								string bossName = CombatLog.FormatStringWithColorTag(localisedName, EntityType.Null);
								int savedRawDamage = rawDamage;
								// Boss damage always goes through GetAdjustedDamage. A crit is
								// inferred when the result is exactly double, such as 10 becoming
								// 20. rawDamage is restored afterwards so later colliders start
								// from the unadjusted value.
								rawDamage = this.hero.GetAdjustedDamage(rawDamage);
								bool isCrit = rawDamage == savedRawDamage * 2;
								StringBuilder message = new StringBuilder();
								message.Append(LanguageManager.GetString("Combat_YourWeaponShankedMonsterForXDamage"));
								message.Replace("%WEAPON_NAME%", this.daggerString);
								message.Replace("%MONSTER_NAME%", bossName);
								message.Replace("%NUMBER%", rawDamage.ToString());
								message.ReplaceGermanYourForWeapon(this);
								combatLog.AddEntryWithTextures(message.ToString(), combatLog.emeraldDaggerTexture, null, null);
								this.hero.stats.damageDealt += rawDamage;
								bossBody.DealDamageAndStuff(rawDamage, hitPosition, true, isCrit);
								rawDamage = savedRawDamage;
								this.hero.passives.GiveHealthOnHit();
							}
							// The message is skipped when it matches the last log entry, so
							// repeated spike deflections do not stack up.
							if (logText.Length > 0 && this.hero.ui.combatLog.GetLastEntry() != logText)
							{
								combatLog.AddEntryWithTextures(logText, combatLog.emeraldDaggerTexture, null, null);
							}
						}
					}
					// A block deflects only when no creature is in creaturesAttacked. The cage is
					// pushed with three times the last knockbackX, at the last hitPosition.
					if (hitSomethingSolid && this.creaturesAttacked.Count == 0)
					{
						this.MeleeWeaponHitSomethingSolid(this.hero);
						if (solidObject.name == "TheCage")
						{
							solidObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(knockbackX * 3f, UnityEngine.Random.Range(200f, 220f)), hitPosition);
							StringBuilder message = new StringBuilder();
							message.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffTheCage"));
							message.Replace("%WEAPON_NAME%", this.daggerString);
							message.ReplaceGermanYourForWeapon(this);
							logText = message.ToString();
							this.hero.ui.combatLog.AddEntryWithTextures(logText, this.hero.ui.combatLog.emeraldDaggerTexture, null, null);
						}
						else if (solidObject.name == "WallBlock(Clone)")
						{
							StringBuilder message = new StringBuilder();
							message.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffAWall"));
							message.Replace("%WEAPON_NAME%", this.daggerString);
							message.ReplaceGermanYourForWeapon(this);
							logText = message.ToString();
							this.hero.ui.combatLog.AddEntryWithTextures(logText, this.hero.ui.combatLog.emeraldDaggerTexture, null, null);
						}
					}
					// Every stab ends stealth. The backstab check above has already read it.
					this.hero.stealthComponent.Unstealth();
				}
				else if (this.daggerIsExtended && !HeroInput.GetAction(MimAction.Attack, this.hero))
				{
					this.daggerIsExtended = false;
					this.creaturesAttacked.Clear();
					this.hasHitSomethingSolid = false;
				}
				else if (this.hero.CanDoStuff() && this.hero.isStealthed && this.hero.ui.gameInfo.heroes.Count == 1)
				{
					if (Physics2D.OverlapCircleNonAlloc(this.hero.transform.position, 6f, this.monsterColliders, 256) > 0)
					{
						if (!this.hero.ui.cameraContainer.stealthKillZoom.zoomingIn)
						{
							this.hero.ui.cameraContainer.stealthKillZoom.Zoom(true);
						}
					}
					else if (this.hero.ui.cameraContainer.stealthKillZoom.zoomingIn)
					{
						this.hero.ui.cameraContainer.stealthKillZoom.Zoom(false);
					}
				}
				if (this.hero.CanDoStuff())
				{
					// While attack is held, the left arm is rotated and squashed. Otherwise it is
					// restored, and the right arm lerps between armQ1 and armQ2 with smoothstep,
					// in the direction armMovingTo2 selects.
					if (!blockHeld && HeroInput.GetAction(MimAction.Attack, this.hero))
					{
						Vector3 leftArmAngles = this.hero.leftArm.transform.localEulerAngles;
						leftArmAngles.z = 19.59555f;
						this.hero.leftArm.transform.localEulerAngles = leftArmAngles;
						Vector3 leftArmScale = this.hero.leftArm.transform.localScale;
						leftArmScale.y = 0.6572524f;
						this.hero.leftArm.transform.localScale = leftArmScale;
					}
					else
					{
						Vector3 leftArmAngles = this.hero.leftArm.transform.localEulerAngles;
						leftArmAngles.z = 11.17754f;
						this.hero.leftArm.transform.localEulerAngles = leftArmAngles;
						Vector3 leftArmScale = this.hero.leftArm.transform.localScale;
						leftArmScale.y = 1f;
						this.hero.leftArm.transform.localScale = leftArmScale;
						if (this.armMovingTo2)
						{
							this.hero.rightArm.transform.localRotation = Quaternion.Lerp(this.armQ1, this.armQ2, Mathf.SmoothStep(0f, 1f, this.sshArmIdle.GetPercentage()));
						}
						else
						{
							this.hero.rightArm.transform.localRotation = Quaternion.Lerp(this.armQ1, this.armQ2, Mathf.SmoothStep(1f, 0f, this.sshArmIdle.GetPercentage()));
						}
					}
					// A fade-out starts when the hero is not stealthed, at least 2 seconds have
					// passed since stealthComponent.timeCheck, and the stealth component is
					// disabled.
					if (!this.hero.isStealthed && Time.time - this.hero.stealthComponent.timeCheck >= 2f && !this.hero.stealthComponent.enabled)
					{
						this.hero.stealthComponent.FadeOut();
					}
				}
				// Restarting the timer and flipping direction makes the idle arm swing back and
				// forth. This runs even while the hero cannot act.
				if (this.sshArmIdle.IsDone())
				{
					this.sshArmIdle = SmoothStepHelper.CreateWithDuration(this.armDuration);
					this.armMovingTo2 = !this.armMovingTo2;
				}
			}
		}
	}

	public override void ResetHeroArmPositions()
	{
		// The pose is applied only when the root object is tagged Hero. hero is also assigned from
		// the root here, which covers enabling without Init.
		if (base.transform.root.gameObject.CompareTag("Hero"))
		{
			this.hero = base.transform.root.gameObject.GetComponent<Hero>();
			Vector3 rightArmAngles = this.hero.rightArm.transform.localEulerAngles;
			rightArmAngles.z = 123.6473f;
			this.hero.rightArm.transform.localEulerAngles = rightArmAngles;
			Vector3 leftArmAngles = this.hero.leftArm.transform.localEulerAngles;
			leftArmAngles.z = 8.91033f;
			this.hero.leftArm.transform.localEulerAngles = leftArmAngles;
			Vector3 daggerAngles = base.transform.localEulerAngles;
			daggerAngles.z = 233.788f;
			base.transform.localEulerAngles = daggerAngles;
			Vector3 leftArmScale = this.hero.leftArm.transform.localScale;
			leftArmScale.y = 1f;
			this.hero.leftArm.transform.localScale = leftArmScale;
			base.transform.localScale = new Vector2(0.15f, 0.15f);
		}
	}

	public override void Init(Hero newHero)
	{
		// Activating the object can trigger OnEnable, which also resets the pose. The explicit
		// reset below covers an object that was already active.
		this.hero = newHero;
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		this.ResetHeroArmPositions();
	}

	public Hero hero;

	/// <summary>
	/// The stab's overlap circle is centered on this object and sized by its CircleCollider2D.
	/// </summary>
	public GameObject point;

	public SmoothStepHelper sshArmIdle;

	public float armZ1;

	public float armZ2;

	public Quaternion armQ1;

	public Quaternion armQ2;

	public float armDuration;

	public bool armMovingTo2;

	/// <summary>
	/// Reused hit buffer for the stab overlap. monsterColliders serves the stealth zoom check,
	/// which uses only the count.
	/// </summary>
	private Collider2D[] colliders = new Collider2D[40];

	private Collider2D[] monsterColliders = new Collider2D[40];

	public bool justBackstabbed;

	public AudioSource backstabSound;

	/// <summary>
	/// Set by a stab and cleared on release. While it is true, the release branch runs instead of
	/// the stealth zoom check.
	/// </summary>
	public bool daggerIsExtended;

	private string daggerString;

	public static string fontColor = "#97d586";
}
