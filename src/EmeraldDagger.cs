using System;
using System.Text;
using InControl;
using UnityEngine;

[Serializable]
public class EmeraldDagger : Weapon2
{
	public override void Awake()
	{
		base.gameObject.name = LanguageManager.GetString("Weapon_EmeraldDagger_10");
		this.daggerString = "<color=" + EmeraldDagger.fontColor + ">" + base.gameObject.name + "</color>";
	}

	public void Start()
	{
		Vector3 localEulerAngles = this.hero.rightArm.transform.localEulerAngles;
		localEulerAngles.z = this.armZ1;
		this.hero.rightArm.transform.localEulerAngles = localEulerAngles;
		this.armQ1 = this.hero.rightArm.transform.localRotation;
		Vector3 localEulerAngles2 = this.hero.rightArm.transform.localEulerAngles;
		localEulerAngles2.z = this.armZ2;
		this.hero.rightArm.transform.localEulerAngles = localEulerAngles2;
		this.armQ2 = this.hero.rightArm.transform.localRotation;
		this.sshArmIdle = SmoothStepHelper.CreateWithDuration(this.armDuration);
		this.armMovingTo2 = true;
	}

	public void OnEnable()
	{
		this.ResetHeroArmPositions();
		this.hero.stealthComponent.Unstealth();
	}

	public void OnDisable()
	{
		this.hero.stealthComponent.Unstealth();
	}

	public void LateUpdate()
	{
		this.justBackstabbed = false;
		if (Time.timeScale > 0f)
		{
			base.transform.localPosition = this.localPosition;
			if (this.hero.isAlive)
			{
				CombatLog combatLog = this.hero.ui.combatLog;
				bool actionDown = HeroInput.GetActionDown(MimAction.Attack, this.hero);
				bool action = HeroInput.GetAction(MimAction.ShieldBlock, this.hero);
				if ((!this.hero.CanDoStuff() && !this.hero.ui.massiveGui.gameObject.activeSelf && !this.hero.ui.loadingBar.roomCreator) || this.hero.shield.IsRaised())
				{
					this.hero.stealthComponent.Unstealth();
				}
				if (actionDown && !action && this.hero.CanDoStuff() && !this.hero.ui.weaponWheel.IsActive())
				{
					this.daggerIsExtended = true;
					this.hero.stats.attacksPerformed++;
					Vector3 localEulerAngles = this.hero.rightArm.transform.localEulerAngles;
					localEulerAngles.z = -2096.024f;
					this.hero.rightArm.transform.localEulerAngles = localEulerAngles;
					AudioSource component2 = base.GetComponent(typeof(AudioSource)) as AudioSource;
					component2.pitch = UnityEngine.Random.Range(0.8f, 1f);
					this.hero.ui.vm.PlaySoundEffect(component2);
					if (!this.hero.isStealthed)
					{
						Rigidbody2D component3 = this.hero.GetComponent<Rigidbody2D>();
						Vector3 position = this.hero.transform.position;
						position.x += ((this.hero.transform.localScale.x >= 0f) ? 0.25f : -0.25f);
						this.hero.transform.position = position;
						float num = UnityEngine.Random.Range(200f, 220f);
						if (this.hero.transform.localScale.x < 0f)
						{
							num *= -1f;
						}
						float y = UnityEngine.Random.Range(80f, 105f);
						Vector2 velocity = component3.velocity;
						velocity.x *= 0.5f;
						component3.velocity = velocity;
						component3.AddForce(new Vector2(num, y));
					}
					bool flag = false;
					GameObject gameObject = null;
					int num2 = Physics2D.OverlapCircleNonAlloc(new Vector2(this.point.transform.position.x, this.point.transform.position.y), this.point.GetComponent<CircleCollider2D>().radius, this.colliders, 1073742081);
					int num3 = this.hero.baseDamage + this.baseDamage + this.hero.passives.gear_emeraldDaggerDamage + this.hero.passives.gear_baseDamage + this.hero.passives.gear_meleeDamage;
					float d = 0f;
					Vector3 vector = Vector3.zero;
					string text = null;
					for (int i = 0; i < num2; i++)
					{
						Collider2D collider2D = this.colliders[i];
						if (collider2D)
						{
							vector = (this.point.transform.position + collider2D.gameObject.transform.position) * 0.5f;
							d = UnityEngine.Random.Range(80f, 100f);
							if (this.hero.transform.localScale.x < 0f)
							{
								d *= -1f;
							}
							text = "";
							string tag = collider2D.gameObject.tag;
							if (tag == "Monster")
							{
								Monster monster = collider2D.gameObject.GetComponent<Monster>();
								if (this.creaturesAttacked.Contains(monster))
								{
									continue;
								}
								string text5 = CombatLog.FormatStringWithColorTag(monster.LocalisedNameForCombatLog, monster.GetEntityType());
								bool flag4 = (this.hero.transform.localScale.x >= 0f && monster.transform.localScale.x >= 0f) || (this.hero.transform.localScale.x < 0f && monster.transform.localScale.x < 0f);
								bool flag3 = false;
								int num4 = 0;
								if (this.hero.isStealthed & flag4)
								{
									this.justBackstabbed = true;
									this.hero.ui.vm.PlaySoundEffect(this.backstabSound);
									num4 = monster.maxHealth;
									if (monster.isElite)
									{
										num4 = Mathf.CeilToInt((float)num4 * 0.5f);
									}
									flag3 = true;
									this.hero.vibrator.AddVibration(0.5f, 0.15f);
									if ((this.hero.ui.steamManager != null || Game.IsSignedIntoGameCenter || LocalAchievementManager.Get() != null || ThisPlatform.IsXboxOne) && !this.hero.ui.devConsole.cheatLines.gameObject.activeSelf && ((monster.isElite && (float)monster.health <= (float)monster.maxHealth * 0.5f) || !monster.isElite))
									{
										this.hero.ui.achievementHelper.SendMessage("EmeraldDaggerBackstab");
									}
								}
								else if (flag4)
								{
									num4 = num3 * 2;
									flag3 = true;
								}
								else
								{
									num4 = this.hero.GetAdjustedDamage(num3);
								}
								if (monster.health > 0)
								{
									FloatingText.CreateFloatingText((monster.floatingTextSpawnPoint != null) ? monster.floatingTextSpawnPoint.transform.position : vector, FloatingText.FormatDamageForText(num4), Color.white, (int)((!flag3) ? FloatingText.DamageDealtFontSize : ((float)FloatingText.DamageDealtFontSize * 1.25f)), this.hero);
								}
								CombatLogEvent lastEvent = this.hero.ui.combatLog.GetLastEvent();
								if (lastEvent.weaponName == base.gameObject.name && lastEvent.victimName == monster.gameObject.name)
								{
									lastEvent.damageDealt += num4;
									StringBuilder stringBuilder3 = new StringBuilder();
									stringBuilder3.Append(LanguageManager.GetString("Combat_YourWeaponShankedMonsterForXDamage"));
									stringBuilder3.Replace("%WEAPON_NAME%", this.daggerString);
									stringBuilder3.Replace("%MONSTER_NAME%", text5);
									stringBuilder3.Replace("%NUMBER%", lastEvent.damageDealt.ToString());
									stringBuilder3.ReplaceGermanYourForWeapon(this);
									combatLog.EditLastEntry(stringBuilder3.ToString());
								}
								else
								{
									StringBuilder stringBuilder4 = new StringBuilder();
									stringBuilder4.Append(LanguageManager.GetString("Combat_YourWeaponShankedMonsterForXDamage"));
									stringBuilder4.Replace("%WEAPON_NAME%", this.daggerString);
									stringBuilder4.Replace("%MONSTER_NAME%", text5);
									stringBuilder4.Replace("%NUMBER%", num4.ToString());
									stringBuilder4.ReplaceGermanYourForWeapon(this);
									combatLog.AddEntryWithTextures(stringBuilder4.ToString(), combatLog.emeraldDaggerTexture, null, null);
									lastEvent = combatLog.GetLastEvent();
									lastEvent.weaponName = base.gameObject.name;
									lastEvent.victimName = monster.gameObject.name;
									lastEvent.damageDealt = num4;
								}
								this.hero.stats.damageDealt += num4;
								monster.DealDamage(num4, DamageImpactType.Melee, base.gameObject, flag3, this.hero);
								if (this.coldEffect.activeSelf)
								{
									monster.ActivateIcicles();
								}
								if (this.fireEffect.activeSelf)
								{
									monster.ApplyFireDot(num4, this.hero);
								}
								this.hero.passives.GiveHealthOnHit();
								monster.gameObject.GetComponent<Rigidbody2D>().velocity *= 0.1f;
								monster.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(d, UnityEngine.Random.Range(125f, 145f)));
								this.creaturesAttacked.Add(monster);
							}
							else if (tag == "Block")
							{
								flag = true;
								gameObject = collider2D.gameObject;
							}
							else if (tag == "Spikes")
							{
								string text4 = CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Trap_SpikeTrap"), EntityType.SpikeTrap);
								StringBuilder stringBuilder2 = new StringBuilder();
								stringBuilder2.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffASpikeTrap"));
								stringBuilder2.Replace("%WEAPON_NAME%", this.daggerString);
								stringBuilder2.Replace("%SPIKE_TRAP%", text4);
								stringBuilder2.ReplaceGermanYourForWeapon(this);
								text = stringBuilder2.ToString();
								this.MeleeWeaponHitSomethingSolid(this.hero);
							}
							else if (tag == "BossBody")
							{
								BossBody component = collider2D.gameObject.GetComponent<BossBody>();
								if (this.creaturesAttacked.Contains(component.boss))
								{
									continue;
								}
								this.creaturesAttacked.Add(component.boss);
								string localisedName;
								if (LanguageManager.Global.currentLanguage == Language.Russian && component.boss.HasRussianAccuastiveStringID)
								{
									localisedName = LanguageManager.GetString(component.boss.russianAccusativeStringID);
								}
								else
								{
									localisedName = component.boss.gameObject.name;
								}
								string text3 = CombatLog.FormatStringWithColorTag(localisedName, EntityType.Null);
								int num5 = num3;
								num3 = this.hero.GetAdjustedDamage(num3);
								bool flag5 = num3 == num5 * 2;
								StringBuilder stringBuilder = new StringBuilder();
								stringBuilder.Append(LanguageManager.GetString("Combat_YourWeaponShankedMonsterForXDamage"));
								stringBuilder.Replace("%WEAPON_NAME%", this.daggerString);
								stringBuilder.Replace("%MONSTER_NAME%", text3);
								stringBuilder.Replace("%NUMBER%", num3.ToString());
								stringBuilder.ReplaceGermanYourForWeapon(this);
								combatLog.AddEntryWithTextures(stringBuilder.ToString(), combatLog.emeraldDaggerTexture, null, null);
								this.hero.stats.damageDealt += num3;
								component.DealDamageAndStuff(num3, vector, true, flag5);
								num3 = num5;
								this.hero.passives.GiveHealthOnHit();
							}
							if (text.Length > 0 && this.hero.ui.combatLog.GetLastEntry() != text)
							{
								combatLog.AddEntryWithTextures(text, combatLog.emeraldDaggerTexture, null, null);
							}
						}
					}
					if (flag && this.creaturesAttacked.Count == 0)
					{
						this.MeleeWeaponHitSomethingSolid(this.hero);
						if (gameObject.name == "TheCage")
						{
							gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(d * 3f, UnityEngine.Random.Range(200f, 220f)), vector);
							StringBuilder stringBuilder5 = new StringBuilder();
							stringBuilder5.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffTheCage"));
							stringBuilder5.Replace("%WEAPON_NAME%", this.daggerString);
							stringBuilder5.ReplaceGermanYourForWeapon(this);
							text = stringBuilder5.ToString();
							this.hero.ui.combatLog.AddEntryWithTextures(text, this.hero.ui.combatLog.emeraldDaggerTexture, null, null);
						}
						else if (gameObject.name == "WallBlock(Clone)")
						{
							StringBuilder stringBuilder6 = new StringBuilder();
							stringBuilder6.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffAWall"));
							stringBuilder6.Replace("%WEAPON_NAME%", this.daggerString);
							stringBuilder6.ReplaceGermanYourForWeapon(this);
							text = stringBuilder6.ToString();
							this.hero.ui.combatLog.AddEntryWithTextures(text, this.hero.ui.combatLog.emeraldDaggerTexture, null, null);
						}
					}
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
					if (!action && HeroInput.GetAction(MimAction.Attack, this.hero))
					{
						Vector3 localEulerAngles2 = this.hero.leftArm.transform.localEulerAngles;
						localEulerAngles2.z = 19.59555f;
						this.hero.leftArm.transform.localEulerAngles = localEulerAngles2;
						Vector3 localScale = this.hero.leftArm.transform.localScale;
						localScale.y = 0.6572524f;
						this.hero.leftArm.transform.localScale = localScale;
					}
					else
					{
						Vector3 localEulerAngles3 = this.hero.leftArm.transform.localEulerAngles;
						localEulerAngles3.z = 11.17754f;
						this.hero.leftArm.transform.localEulerAngles = localEulerAngles3;
						Vector3 localScale2 = this.hero.leftArm.transform.localScale;
						localScale2.y = 1f;
						this.hero.leftArm.transform.localScale = localScale2;
						if (this.armMovingTo2)
						{
							this.hero.rightArm.transform.localRotation = Quaternion.Lerp(this.armQ1, this.armQ2, Mathf.SmoothStep(0f, 1f, this.sshArmIdle.GetPercentage()));
						}
						else
						{
							this.hero.rightArm.transform.localRotation = Quaternion.Lerp(this.armQ1, this.armQ2, Mathf.SmoothStep(1f, 0f, this.sshArmIdle.GetPercentage()));
						}
					}
					if (!this.hero.isStealthed && Time.time - this.hero.stealthComponent.timeCheck >= 2f && !this.hero.stealthComponent.enabled)
					{
						this.hero.stealthComponent.FadeOut();
					}
				}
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
		if (base.transform.root.gameObject.CompareTag("Hero"))
		{
			this.hero = base.transform.root.gameObject.GetComponent<Hero>();
			Vector3 localEulerAngles = this.hero.rightArm.transform.localEulerAngles;
			localEulerAngles.z = 123.6473f;
			this.hero.rightArm.transform.localEulerAngles = localEulerAngles;
			Vector3 localEulerAngles2 = this.hero.leftArm.transform.localEulerAngles;
			localEulerAngles2.z = 8.91033f;
			this.hero.leftArm.transform.localEulerAngles = localEulerAngles2;
			Vector3 localEulerAngles3 = base.transform.localEulerAngles;
			localEulerAngles3.z = 233.788f;
			base.transform.localEulerAngles = localEulerAngles3;
			Vector3 localScale = this.hero.leftArm.transform.localScale;
			localScale.y = 1f;
			this.hero.leftArm.transform.localScale = localScale;
			base.transform.localScale = new Vector2(0.15f, 0.15f);
		}
	}

	public override void Init(Hero newHero)
	{
		this.hero = newHero;
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		this.ResetHeroArmPositions();
	}

	public Hero hero;

	public GameObject point;

	public SmoothStepHelper sshArmIdle;

	public float armZ1;

	public float armZ2;

	public Quaternion armQ1;

	public Quaternion armQ2;

	public float armDuration;

	public bool armMovingTo2;

	private Collider2D[] colliders = new Collider2D[40];

	private Collider2D[] monsterColliders = new Collider2D[40];

	public bool justBackstabbed;

	public AudioSource backstabSound;

	public bool daggerIsExtended;

	private string daggerString;

	public static string fontColor = "#97d586";
}
