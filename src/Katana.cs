/*
 * Drives a melee sword whose slash runs from LateUpdate. While attack is held, the arms and blade
 * take a fixed slash pose. On the press frame it may first teleport the hero beside a nearby
 * target, then linecasts along the blade from pointA to pointB and handles each hit by tag: it
 * damages monsters and boss bodies, deflects off spikes and solid blocks, and writes combat log
 * lines. Monsters already struck are kept in creaturesAttacked until attack is released; release
 * clears that list and restores the rest pose. Init must supply hero before LateUpdate runs.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;

[Serializable]
public class Katana : Weapon2
{
	public Hero hero;

	public GameObject pointA;

	public GameObject pointB;

	public GameObject smokePrefab;

	/// <summary>
	/// Holds +1 or -1 and picks which side of a monster the next teleport lands on. It flips after
	/// each monster teleport.
	/// </summary>
	public int xSide;

	public bool katanaIsSlashing;

	/// <summary>
	/// Colored rich-text weapon name, substituted into every combat log message.
	/// </summary>
	public string katanaString;

	public static string fontColor = "#efda9a";

	public override void Awake()
	{
		gameObject.name = LanguageManager.GetString("Weapon_Katana_10");
		katanaString = "<color=" + fontColor + ">" + gameObject.name + "</color>";
		ResetHeroArmPositions();
		// Random.Range(0, 2) returns 0 or 1, which maps to a starting side of -1 or 1.
		xSide = ((UnityEngine.Random.Range(0, 2) != 0) ? 1 : (-1));
	}

	public override void ResetHeroArmPositions()
	{
		// Posing is skipped while the sword has no parent or is shown as treasure chest contents,
		// because the pose writes to the hero's arms.
		if (base.transform.parent != null && !base.transform.parent.gameObject.CompareTag("TreasureChestContents"))
		{
			Vector3 localEulerAngles = hero.rightArm.transform.localEulerAngles;
			localEulerAngles.z = 113.1344f;
			hero.rightArm.transform.localEulerAngles = localEulerAngles;
			Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
			leftArmAngles.z = 122.4269f;
			hero.leftArm.transform.localEulerAngles = leftArmAngles;
			Vector3 localScale = hero.leftArm.transform.localScale;
			localScale.y = 0.52f;
			hero.leftArm.transform.localScale = localScale;
			Vector3 weaponAngles = base.transform.localEulerAngles;
			weaponAngles.z = -90f;
			base.transform.localEulerAngles = weaponAngles;
			base.transform.localPosition = localPosition;
			base.transform.localScale = new Vector3(0.12f, 0.12f, 0f);
		}
	}

	public override void Init(Hero newHero)
	{
		hero = newHero;
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		ResetHeroArmPositions();
	}

	public void CreateSmoke()
	{
		UnityEngine.Object.Instantiate(smokePrefab, hero.feetPosition.transform.position, Quaternion.identity);
	}

	public void LateUpdate()
	{
		// The sword does nothing while paused or while shown as chest contents.
		if (Time.timeScale <= 0f || base.transform.parent.gameObject.CompareTag("TreasureChestContents"))
		{
			return;
		}
		// The resting localPosition is restored every frame, before the slash pose below may
		// override it.
		base.transform.localPosition = localPosition;
		if (!hero.isAlive)
		{
			return;
		}
		bool attackHeld = HeroInput.GetAction(MimAction.Attack, hero);
		bool blockHeld = HeroInput.GetAction(MimAction.ShieldBlock, hero);
		// The slash pose is reapplied on every frame attack is held, but hits are resolved only on
		// the press frame.
		if (attackHeld && !blockHeld && hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive())
		{
			katanaIsSlashing = true;
			hero.stats.attacksPerformed++;
			base.transform.localPosition = new Vector3(-0.1787136f, -0.4721171f, 0f);
			Vector3 localEulerAngles = hero.rightArm.transform.localEulerAngles;
			localEulerAngles.z = 47.90646f;
			hero.rightArm.transform.localEulerAngles = localEulerAngles;
			Vector3 weaponAngles = base.transform.localEulerAngles;
			weaponAngles.z = -115.6472f;
			base.transform.localEulerAngles = weaponAngles;
			Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
			leftArmAngles.z = 17.58525f;
			hero.leftArm.transform.localEulerAngles = leftArmAngles;
			Vector3 localScale = hero.leftArm.transform.localScale;
			localScale.y = 0.75f;
			hero.leftArm.transform.localScale = localScale;
			if (!HeroInput.GetActionDown(MimAction.Attack, hero))
			{
				return;
			}
			// Teleport candidates are all colliders within 8 units on this mask, and one is picked
			// at random. Random.Range with int bounds excludes the upper bound, so a length of 3
			// gives index 0, 1 or 2.
			Collider2D[] nearbyMonsters = Physics2D.OverlapCircleAll(hero.transform.position, 8f, 256);
			if (nearbyMonsters.Length != 0)
			{
				GameObject target = nearbyMonsters[UnityEngine.Random.Range(0, nearbyMonsters.Length)].gameObject;
				Monster monster = target.GetComponent<Monster>();
				RhinoCatBoss rhinoCatBoss = null;
				// A hit without a Monster component is checked for the rhino cat boss instead.
				if (monster == null)
				{
					rhinoCatBoss = target.GetComponent<RhinoCatBoss>();
				}
				if (rhinoCatBoss != null)
				{
					CreateSmoke();
					StringBuilder message = new StringBuilder();
					message.Append(LanguageManager.GetString("Combat_YourWeaponTeleportedYouBesideMonster"));
					message.Replace("%WEAPON_NAME%", katanaString);
					message.Replace("%MONSTER_NAME%", CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Character_MrBigguns"), EntityType.MrBigguns));
					message.ReplaceGermanYourForWeapon(this);
					hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.katanaTexture, null, null);
					// If the boss's scale x is at least zero, the hero lands 1.5 of its own
					// collider widths right of the head and faces left. Otherwise the placement is
					// mirrored.
					if (rhinoCatBoss.transform.localScale.x >= 0f)
					{
						Vector3 heroScale = hero.transform.localScale;
						heroScale.x = -1f;
						hero.transform.localScale = heroScale;
						BoxCollider2D heroCollider = (BoxCollider2D)hero.GetComponent(typeof(BoxCollider2D));
						hero.transform.position = rhinoCatBoss.head.transform.position + new Vector3(heroCollider.size.x * 1.5f, 0f, 0f);
					}
					else
					{
						Vector3 heroScale = hero.transform.localScale;
						heroScale.x = 1f;
						hero.transform.localScale = heroScale;
						BoxCollider2D heroCollider = (BoxCollider2D)hero.GetComponent(typeof(BoxCollider2D));
						hero.transform.position = rhinoCatBoss.head.transform.position - new Vector3(heroCollider.size.x * 1.5f, 0f, 0f);
					}
					// Velocity is zeroed so the hero does not carry momentum out of the teleport.
					hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					CreateSmoke();
				}
				else
				{
					// The offset is twice the monster's box width toward the xSide side, e.g.
					// width 1.5 with xSide -1 gives -3. The next teleport uses the other side.
					float offset = ((BoxCollider2D)monster.GetComponent(typeof(BoxCollider2D))).size.x * 2f * (float)xSide;
					xSide = ((xSide != 1) ? 1 : (-1));
					StringBuilder message = new StringBuilder();
					message.Append(LanguageManager.GetString("Combat_YourWeaponTeleportedYouBesideMonster"));
					message.Replace("%WEAPON_NAME%", katanaString);
					message.Replace("%MONSTER_NAME%", CombatLog.FormatStringWithColorTag(monster.gameObject.name, monster.GetEntityType()));
					message.ReplaceGermanYourForWeapon(this);
					hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.katanaTexture, null, null);
					if (monster.monsterType == MonsterType.Zaerie)
					{
						// Zaerie offsets are stretched by 2.8, e.g. -3 becomes -8.4.
						offset *= 2.8f;
					}
					hero.transform.position = monster.transform.position + new Vector3(offset, 0f, 0f);
					hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					Vector3 heroScale = hero.transform.localScale;
					// The hero faces the monster: scale x is 1 when the hero is left of it and -1
					// when at or right of it.
					heroScale.x = ((!(hero.transform.position.x >= monster.transform.position.x)) ? 1 : (-1));
					hero.transform.localScale = heroScale;
					CreateSmoke();
				}
			}
			else if (Physics2D.OverlapCircle(hero.transform.position, 11f, 1073741824) != null)
			{
				GameObject hydraManagerObject = GameObject.FindGameObjectWithTag("HydraManager");
				if (hydraManagerObject != null)
				{
					HydraManager hydraManager = hydraManagerObject.GetComponent<HydraManager>();
					Hydra hydra = null;
					// Picks the living hydra whose nose point has the smallest x. Dead hydras are
					// ignored, and if none is alive there is no teleport.
					for (int i = 0; i < hydraManager.hydras.Length; i++)
					{
						Hydra candidate = hydraManager.hydras[i];
						if (candidate.isAlive && (hydra == null || candidate.head.nosePoint.transform.position.x < hydra.head.nosePoint.transform.position.x))
						{
							hydra = candidate;
						}
					}
					if (hydra != null)
					{
						CreateSmoke();
						StringBuilder message = new StringBuilder();
						message.Append(LanguageManager.GetString("Combat_YourWeaponTeleportedYouBesideMonster"));
						message.Replace("%WEAPON_NAME%", katanaString);
						message.Replace("%MONSTER_NAME%", CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Character_Hydra"), EntityType.Null));
						message.ReplaceGermanYourForWeapon(this);
						hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.katanaTexture, null, null);
						Vector3 heroScale = hero.transform.localScale;
						heroScale.x = 1f;
						hero.transform.localScale = heroScale;
						BoxCollider2D heroCollider = (BoxCollider2D)hero.GetComponent(typeof(BoxCollider2D));
						// The hero lands 2.5 collider widths left of the nose and 0.5 below it,
						// facing right.
						hero.transform.position = hydra.head.nosePoint.transform.position - new Vector3(heroCollider.size.x * 2.5f, 0.5f, 0f);
						hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						CreateSmoke();
					}
				}
				else
				{
					GameObject jazzaObject = GameObject.FindGameObjectWithTag("Jazza");
					if (jazzaObject != null)
					{
						// The Jazza component sits on the parent of the tagged object.
						Jazza jazza = jazzaObject.transform.parent.gameObject.GetComponent<Jazza>();
						if (jazza.isAlive)
						{
							CreateSmoke();
							StringBuilder message = new StringBuilder();
							message.Append(LanguageManager.GetString("Combat_YourWeaponTeleportedYouBesideMonster"));
							message.Replace("%WEAPON_NAME%", katanaString);
							message.Replace("%MONSTER_NAME%", CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Character_Jazza"), EntityType.Null));
							message.ReplaceGermanYourForWeapon(this);
							hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.katanaTexture, null, null);
							// The hero is placed at Jazza's marked spot and then turned toward
							// Jazza.
							hero.transform.position = jazza.heroKatanaPosition.transform.position;
							if (jazza.transform.position.x > hero.transform.position.x)
							{
								Vector3 heroScale = hero.transform.localScale;
								heroScale.x = 1f;
								hero.transform.localScale = heroScale;
							}
							else
							{
								Vector3 heroScale = hero.transform.localScale;
								heroScale.x = -1f;
								hero.transform.localScale = heroScale;
							}
							hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
							CreateSmoke();
						}
					}
				}
			}
			Vector2 bladeStart = new Vector2(pointA.transform.position.x, pointA.transform.position.y);
			Vector2 bladeEnd = new Vector2(pointB.transform.position.x, pointB.transform.position.y);
			// LinecastAll returns every collider along the blade, possibly several from one
			// monster, so the checks below prevent repeated damage.
			RaycastHit2D[] bladeHits = Physics2D.LinecastAll(bladeStart, bladeEnd, 1073742081);
			Boss boss = null;
			// Raw damage adds katana, base and melee gear bonuses to the hero's and sword's base
			// damage. The shrine doubling happens before the crit comparison, so raw 6 left
			// unadjusted and doubled to 12 also sets isCrit.
			int rawDamage = hero.baseDamage + baseDamage + hero.passives.gear_katanaDamage + hero.passives.gear_baseDamage + hero.passives.gear_meleeDamage;
			int damage = hero.GetAdjustedDamage(rawDamage);
			if (ShrineEffectsManager.Global.doubleDamageEffectIsActive)
			{
				damage *= 2;
			}
			bool isCrit = damage == rawDamage * 2;
			bool hitSomethingSolid = false;
			RaycastHit2D hit = default(RaycastHit2D);
			for (int j = 0; j < bladeHits.Length; j++)
			{
				RaycastHit2D bladeHit = bladeHits[j];
				switch (bladeHit.collider.gameObject.tag)
				{
				case "Monster":
				{
					Monster hitMonster = bladeHit.transform.gameObject.GetComponent<Monster>();
					// creaturesAttacked holds the monsters hit since attack was pressed, so each
					// monster is damaged once per slash.
					if (hitMonster != null && !creaturesAttacked.Contains(hitMonster))
					{
						// A floating number appears only for monsters with health above zero.
						// Crits use 1.25 times the usual font size, e.g. 40 becomes 50.
						if (hitMonster.health > 0)
						{
							Vector3 floatingTextPosition = Vector3.zero;
							if (hitMonster.floatingTextSpawnPoint != null)
							{
								floatingTextPosition = hitMonster.floatingTextSpawnPoint.transform.position;
							}
							else
							{
								floatingTextPosition = bladeHit.point;
							}
							FloatingText.CreateFloatingText(floatingTextPosition, FloatingText.FormatDamageForText(damage), Color.white, isCrit ? ((int)((float)FloatingText.DamageDealtFontSize * 1.25f)) : FloatingText.DamageDealtFontSize, hero);
						}
						// This call runs even at zero health. Icicles follow when the cold effect
						// is active, a fire effect over time when fire is active, and heal-on-hit
						// in every case.
						DealMeleeDamageToMonster(hitMonster, hero, damage, isCrit);
						if (coldEffect.activeSelf)
						{
							hitMonster.ActivateIcicles();
						}
						if (fireEffect.activeSelf)
						{
							hitMonster.ApplyFireDot(damage, hero);
						}
						hero.passives.GiveHealthOnHit();
						StringBuilder message = new StringBuilder();
						message.Append(LanguageManager.GetString("Combat_YourWeaponSlicedMonsterForXDamage"));
						message.Replace("%WEAPON_NAME%", katanaString);
						message.ReplaceGermanYourForWeapon(this);
						message.Replace("%MONSTER_NAME%", CombatLog.FormatStringWithColorTag(hitMonster.LocalisedNameForCombatLog, hitMonster.GetEntityType()));
						message.Replace("%NUMBER%", damage.ToString());
						hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.katanaTexture, null, null);
						creaturesAttacked.Add(hitMonster);
					}
					break;
				}
				case "Spikes":
				{
					// Each spike hit deflects right away and logs a line, whether or not a monster
					// was also hit.
					MeleeWeaponHitSomethingSolid(hero);
					string spikeTrapName = CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Trap_SpikeTrap"), EntityType.SpikeTrap);
					StringBuilder message = new StringBuilder();
					message.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffASpikeTrap"));
					message.Replace("%WEAPON_NAME%", katanaString);
					message.Replace("%SPIKE_TRAP%", spikeTrapName);
					message.ReplaceGermanYourForWeapon(this);
					hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.katanaTexture, null, null);
					break;
				}
				// Block and Pinwheel hits are only recorded here. The last such hit in the array
				// is kept and handled after the loop.
				case "Block":
				case "Pinwheel":
					hitSomethingSolid = true;
					hit = bladeHit;
					break;
				case "BossBody":
				{
					BossBody bossBody = bladeHit.collider.gameObject.GetComponent<BossBody>();
					if (bossBody != null)
					{
						// A body whose boss matches the last boss damaged in this loop is skipped,
						// so several bodies of one boss take damage once; continue moves on to the
						// next hit.
						if (!(bossBody.boss != boss))
						{
							continue;
						}
						boss = bossBody.boss;
						hero.passives.GiveHealthOnHit();
						hero.stats.damageDealt += damage;
						bossBody.DealDamageAndStuff(damage, bladeHit.point, flinch: true, isCrit);
					}
					else
					{
						UnityEngine.Debug.LogWarning("BossBody does not appear to exist on " + bladeHit.collider.gameObject.name);
					}
					break;
				}
				}
			}
			// The solid deflection applies only when no monster has been hit during this slash.
			if (hitSomethingSolid && creaturesAttacked.Count == 0)
			{
				MeleeWeaponHitSomethingSolid(hero);
				if (hit.collider.gameObject.name == "TheCage")
				{
					// Cage push: a horizontal force of 100 to 120, made negative when the hero
					// faces left and then tripled to 300 to 360, plus a vertical force of 200 to
					// 220, applied at the hit point.
					float force = UnityEngine.Random.Range(100f, 120f);
					if (hero.transform.localScale.x < 0f)
					{
						force *= -1f;
					}
					hit.collider.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(force * 3f, UnityEngine.Random.Range(200f, 220f)), hit.point);
					StringBuilder message = new StringBuilder();
					message.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffTheCage"));
					message.Replace("%WEAPON_NAME%", katanaString);
					message.ReplaceGermanYourForWeapon(this);
					hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.katanaTexture, null, null);
				}
				else if (hit.collider.gameObject.name == "WallBlock(Clone)")
				{
					StringBuilder message = new StringBuilder();
					message.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffAWall"));
					message.Replace("%WEAPON_NAME%", katanaString);
					message.ReplaceGermanYourForWeapon(this);
					hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.katanaTexture, null, null);
				}
			}
			// The swing sound uses the sword's own AudioSource at a pitch of 0.8 to 1 and plays on
			// every press frame, hit or miss.
			AudioSource audioSource = (AudioSource)GetComponent(typeof(AudioSource));
			audioSource.pitch = UnityEngine.Random.Range(0.8f, 1f);
			hero.ui.vm.PlaySoundEffect(audioSource);
		}
		else if (katanaIsSlashing && !HeroInput.GetAction(MimAction.Attack, hero))
		{
			creaturesAttacked.Clear();
			ResetHeroArmPositions();
			hasHitSomethingSolid = false;
		}
	}
}
