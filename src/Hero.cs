/*
 * Runs one player-controlled hero. It holds the hero's gear, currencies, effects and UI links,
 * gives the hero starting equipment in Awake, and each frame turns input into walking, jumping and
 * interactions. Awake adds the hero to ui.gameInfo.heroes. PlayerIndex, CanDoStuff, co-op
 * waypointing and game-over detection all walk that list, so every hero must be registered before
 * they run. Update checks CanDoStuff, moves the transform directly, tests for walls, then either
 * handles an Interact press on the first overlapping interactive collider or writes the matching
 * prompt. DealDamage applies punishments, resistances and a per-hit cap, and LateUpdate turns zero
 * health into the dead state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[Serializable]
public class Hero : Creature
{
	public PlayerIndicator playerIndicator;

	/// <summary>
	/// Static and shared. Only the first hero whose Awake runs sets it; later heroes leave it
	/// alone, so it always points at whichever hero woke first.
	/// </summary>
	public static Hero HeroOne;

	[Header("Shrine Stuff")]
	public ParticleSystem shrineHealthRegenParticles;

	public GameObject hasteEffect;

	public GameObject wealthEffect;

	[Header("Wii U Controller Type")]
	[SerializeField]
	private WiiUControllerType wiiUControllerType;

	public int wiiUClassicControllerIndex;

	public int wiiUProControllerIndex;

	[Header("Bellybutton")]
	public GameObject bellyButtonPoint;

	public HeroIsWalking heroIsWalking;

	public Rigidbody2D thisRigidbody2D;

	/// <summary>
	/// While this is non-null, CanDoStuff returns false. In Update, each Attack or Jump press made
	/// while pulled costs the hero a quarter of the pulling feeler's monster base damage.
	/// </summary>
	public Feeler feelerPullingHero;

	/// <summary>
	/// Any entry here limits walking and jumping in Update. With the shield lowered, any feeler
	/// blocks both. With the shield raised, they are blocked only when some feeler is behind the
	/// way the hero faces, and walking is slowed by an extra 0.675 factor.
	/// </summary>
	public List<Feeler> feelers;

	[Header("Mobile Stuff")]
	public MobileInputType mobileInputType;

	public MobileMovementArea mobileMovementArea;

	public MobileButtonArea mobileButtonArea;

	public InventoryItem inventoryItemHeldBeforePickingUpFlag;

	public GameObject soulPassagePoint;

	public Vibrator vibrator;

	public InControl.InputDevice inputDevice;

	public List<GameObject> colliderCornerPoints;

	/// <summary>
	/// Interaction prompts and Interact presses in Update are ignored until 0.5 seconds after this
	/// time.
	/// </summary>
	public float timeFinishedWaypointing;

	public float attackRateLimit;

	public float timeLastAttacked;

	public float timeElapsedFromPreviousSavedGame;

	public bool wasLoadedFromSave;

	public HeroInputRateLimiter rateLimiter;

	[Header("HERO INPUT")]
	public HeroInput input;

	public HeroInputAxisHelper inputAxisHelper;

	/// <summary>
	/// Reference to this component, set in Awake and passed to the many calls that take the hero as
	/// an argument.
	/// </summary>
	public Hero thisHero;

	public GameObject reviveTrigger;

	public Player player;

	public Merchant homeTownMerchant;

	public HeroStats stats;

	public EquipmentManager em;

	public int healthVialMultiplier;

	public int attackVialMultiplier;

	public int mysteryVialMultiplier;

	public HeroBuffs buffs;

	public ParticleSystem antiStunRings;

	public ParticleSystem antiStunRingFlakes;

	/// <summary>
	/// Static, so every hero shares it; Awake starts each hero's maxSouls at this value.
	/// </summary>
	public static int maxSoulsIncrement = 15;

	public int level;

	public GameObject redArrow;

	public Quaternion originalWeaponRotation;

	public GameObject fireballPrefab;

	public GameObject targetMonster;

	public GameObject coinPrefab;

	public GameObject bloodSplashPrefab;

	public AudioClip hitSound;

	public AudioSource hitAudioSource;

	public GameObject floatingTextPrefab;

	public GameObject cameras;

	public float screenShakeStart;

	public float screenShakeStop;

	public Shield shield;

	public AudioClip shieldBlockSound;

	public GameObject shieldBlockSparkPrefab;

	public float timeLastPressedA;

	public float timeLastPressedD;

	public GameObject bombPrefab;

	/// <summary>
	/// Update stores the position here at the start of each unpaused frame, before walking moves
	/// the hero. The wall check can then restore it to undo that frame's step.
	/// </summary>
	public Vector3 previousPosition;

	/// <summary>
	/// Velocity measured from how far the transform moved since the previous frame. Walking sets
	/// the position directly and zeroes the rigidbody's horizontal velocity, so the rigidbody alone
	/// would not show walking speed.
	/// </summary>
	public Vector3 fakeVelocity;

	public BloodOverlay bloodOverlay;

	/// <summary>
	/// Walking speed in units per second before passives and multipliers; Awake sets it to 6.
	/// </summary>
	public float baseMoveSpeed;

	public HeartBar heartBar;

	public GUIText bigRedText;

	public InteractionText interactionText;

	public GameObject rightArm;

	public GameObject leftArm;

	public GUIText healthText;

	public ParticleSystem heartSparkles;

	public SpriteRenderer heartGradient;

	public ParticleSystem soulDust;

	public ParticleSystem soulDustRed;

	public ParticleSystem soulDustGreen;

	public ParticleSystem soulDustPurple;

	public AudioSource soulDustSound;

	public SpriteRenderer soulGradient;

	public AudioSource coinSound;

	public ParticleSystem feetDust;

	public AudioSource footstepSound;

	public AudioSource elevatorFootstepSound;

	public ParticleSystem jumpSparks;

	public Vector3 jumpSparksOrigForward;

	public GameObject feetPosition;

	public AudioSource keyPickupSound;

	public AudioSource healthWarningSound;

	public LevelCreator levelCreator;

	/// <summary>
	/// Spent one at a time by locked blocks and the cage trigger. While it is 0, both refuse and
	/// play the key-required feedback.
	/// </summary>
	public int smallKeys;

	public int souls;

	public int maxSouls;

	public int coins;

	/// <summary>
	/// Reused buffer for the per-frame overlap query in Update. Only element 0 is ever read, so
	/// when several interactive colliders overlap the hero, only the first one reported is prompted
	/// or used.
	/// </summary>
	private Collider2D[] interactiveColliders = new Collider2D[20];

	public AudioSource lightningBlockSound;

	public AudioSource shieldBlockAudioSource;

	/// <summary>
	/// Reused buffer for the linecast in IsInViewFromPosition, which can report at most 50 hits
	/// into it.
	/// </summary>
	private RaycastHit2D[] viewFromPositionHits = new RaycastHit2D[50];

	/// <summary>
	/// Point sampled while walking in the direction the hero faces; a solid block there cancels the
	/// step.
	/// </summary>
	public GameObject futureWallCheck;

	/// <summary>
	/// Point sampled while walking backwards, with the shield raised so the hero keeps facing the
	/// other way.
	/// </summary>
	public GameObject futureWallBackCheck;

	public bool isStunned;

	public GameObject neck;

	public ParticleSystem ogreStunParticles;

	/// <summary>
	/// When this is non-null for any hero, CanDoStuff returns false for every hero, and a new
	/// conversation cannot start for this one.
	/// </summary>
	public Conversation currentConversation;

	public ParticleSystem waypointSwirls;

	/// <summary>
	/// While true, CanTakeDamage and CanDoStuff return false, DealDamage deals nothing, and
	/// waypoint prompts are hidden.
	/// </summary>
	public bool isWaypointing;

	public MyUI ui;

	public HeroDrippingHydraVomit drippingHydraVomit;

	public AudioSource starGetSound;

	public ParticleSystem starSparklesGet;

	public AudioSource keyRequiredSound;

	public Inventory inventory;

	public int flagsTurnedIn;

	public Passives passives = new Passives();

	public GameObject baseballGrenadeEmptyTarget;

	public AudioSource maxHealthIncreaseSound;

	public AudioSource soulsAreMaxedOutAudio;

	public float timeSpawned;

	public float timeDied;

	public int roomsCleared;

	public List<SoulGroup> soulGroups = new List<SoulGroup>();

	public CutsceneController cutsceneController;

	public HeroItemGet itemGet;

	public HealthPotionSwirls healthPotionSwirls;

	/// <summary>
	/// Fraction of maxHealth at or below which HealthIsLow reports true.
	/// </summary>
	public float healthWarningThreshold;

	public ParticleSystem iceWandFloatySparkles;

	public bool isUsingFlamethrower;

	public int kittensSacrificed;

	public int eventsCompleted;

	public AudioSource healthGlobePickupSound;

	public ParticleSystem healthGlobeHealingParticles;

	public Color skinColor;

	public Hat hat;

	public Hair hair;

	public Outfit outfit;

	public Pants pants;

	public SpriteRenderer rightSleeve;

	public SpriteRenderer leftSleeve;

	public SpriteRenderer head;

	/// <summary>
	/// While true, IsInViewFromPosition always reports the hero unseen, jump effects are quieter
	/// with no sparks, and every jump spins.
	/// </summary>
	public bool isStealthed;

	public HeroIsStealthed stealthComponent;

	public SpriteRenderer eyesWhite;

	public ParticleSystem emeraldStealthSmoke;

	public ParticleSystem emeraldStealthSmoke2;

	public SpriteRenderer emeraldDaggerGlow;

	[Header("Soul Groups")]
	public GameObject soulGroupPoint;

	public int soulGroupsTurnedIn;

	/// <summary>
	/// Updated by DealDamage on every hit that is not skipped for waypointing.
	/// </summary>
	public float timeLastHit;

	public KeybindHelper keybindHelper;

	public RevivingAHero revivingAHero;

	public ReviveBar reviveBar;

	public HeroMultiplayerGlow multiplayerGlow;

	public SpriteHitFlasher skinSpriteFlasher;

	public AudioSource revivalTune;

	/// <summary>
	/// Read by DealDamage, when health reaches 0, to pick a death achievement. Both this flag and
	/// the next are cleared at the end of every DealDamage call, so they must be set just before
	/// the call that deals the grenade or rocket damage.
	/// </summary>
	public bool hitByGrenade;

	public bool hitByRocketLauncher;

	public bool needToSpawnChestWithWeapon;

	public AudioSource healthRegenSound;

	public AudioSource healthOnKillSound;

	public ObjectIsFlipping objectIsFlipping;

	public HeroHealthWarning heroHealthWarning;

	[Header("Corner Block Stuck Fixer")]
	public Transform cornerBlockStuckFixerAirPoint;

	public Transform cornerBlockStuckFixerBlockPoint;

	/// <summary>
	/// Indexed by PlayerIndex, so it depends on this hero's position in ui.gameInfo.heroes.
	/// </summary>
	public PlayerHud PlayerHud
	{
		get
		{
			return ui.playerHudManager.huds[PlayerIndex];
		}
	}

	public string PlayerName { get { return ui.gameInfo.playerNames[PlayerIndex]; } }
	/// <summary>
	/// List.IndexOf returns -1 when the hero is not in the list, so PlayerHud and PlayerName only
	/// work after Awake has registered it.
	/// </summary>
	public int PlayerIndex { get { return ui.gameInfo.heroes.IndexOf(this); } }


	/// <summary>
	/// Returns false whenever a CHALLENGE_MODE_IS_ACTIVE object exists. Otherwise it returns true
	/// when ui.steamManager is set, Game Center is signed in, or a LOCAL_ACHIEVEMENT_MANAGER object
	/// exists, but in each case only while the dev console's cheat lines are hidden and no kittens
	/// have been sacrificed.
	/// </summary>
	public bool CanSubmitAchievements()
	{
		if (GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE") != null)
		{
			return false;
		}
		else if (ui.steamManager != null || Game.IsSignedIntoGameCenter)
		{
			if (!ui.devConsole.cheatLines.gameObject.activeSelf && kittensSacrificed == 0)
			{
				return true;
			}
		}
		if (GameObject.FindWithTag("LOCAL_ACHIEVEMENT_MANAGER") != null)
		{
			if (!ui.devConsole.cheatLines.gameObject.activeSelf && kittensSacrificed == 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Reads an int player preference. Only the value 1 turns auto-equip on, and a missing key
	/// reads as 0, which leaves it off.
	/// </summary>
	public static bool AutoEquipBetterLoot()
	{
		if (PlayerPrefs.GetInt("AutoEquipBetterLoot") == 1)
		{
			return true;
		}
		return false;
	}

	public bool TattieBogle()
	{
		return false;
	}

	/// <summary>
	/// Sets health to 0 without going through DealDamage; LateUpdate then sees it and runs the
	/// death sequence.
	/// </summary>
	public void SlayFromDemo()
	{
		health = 0;
	}

	/// <summary>
	/// Adds the hero's own baseDamage, the weapon's baseDamage and the general gear bonus, then the
	/// bonuses for that weapon type. For example, baseDamage 0 with an axe of base 5,
	/// gear_baseDamage 2, gear_axeDamage 3 and gear_meleeDamage 1 gives 0+5+2+3+1 = 11. Weapon
	/// types with no case get no type bonus, and with no Weapon2 equipped only baseDamage is
	/// returned.
	/// </summary>
	public int GetCurrentBaseDamageWithWeapon()
	{
		int result = 0;
		Weapon2 component = inventory.equippedItem.GetComponent<Weapon2>();
		if (component != null)
		{
			int num = baseDamage + component.baseDamage + passives.gear_baseDamage;
			switch (component.weaponType)
			{
			case WeaponType.Axe:
				num += passives.gear_axeDamage + passives.gear_meleeDamage;
				break;
			case WeaponType.BaseballGrenade:
				num += passives.gear_grenadeDamage + passives.gear_explosionDamage;
				break;
			case WeaponType.EmeraldDagger:
				num += passives.gear_emeraldDaggerDamage + passives.gear_meleeDamage;
				break;
			case WeaponType.Flamethrower:
				num += passives.gear_flamethrowerDamage;
				break;
			case WeaponType.Katana:
				num += passives.gear_katanaDamage + passives.gear_meleeDamage;
				break;
			case WeaponType.IceWand:
				num += passives.gear_iceWandDamage;
				break;
			case WeaponType.RocketLauncher:
				num += passives.gear_rocketLauncherDamage + passives.gear_explosionDamage;
				break;
			case WeaponType.SpikedClub:
				num += passives.gear_spikedClubDamage + passives.gear_meleeDamage;
				break;
			}
			result = num;
		}
		else
		{
			result = baseDamage;
		}
		return result;
	}

	/// <summary>
	/// Keeps stats.coinsEarned in step with coins; SpendCoins does the same for stats.coinsSpent.
	/// </summary>
	public void GiveCoins(int amount)
	{
		coins += amount;
		stats.coinsEarned += amount;
	}

	public void SpendCoins(int amount)
	{
		coins -= amount;
		stats.coinsSpent += amount;
	}

	public LocalCoopSetupInputType GetPlayerInputType()
	{
		// Player numbers start at 1, so player 1 reads entry 0 of PlayerInputTypes.
		return ui.gameInfo.PlayerInputTypes[player.number - 1];
	}

	/// <summary>
	/// False while waypointing, dead, at zero health, while the big black overlay is fully shown,
	/// or while the cutscene black bars are active.
	/// </summary>
	public bool CanTakeDamage()
	{
		return !isWaypointing && isAlive && health > 0 && ui.bigBlackScreenOverlay.state != BigBlackScreenOverlayState.ShowingOverlay && !ui.cutsceneBlackBars.activeSelf;
	}

	/// <summary>
	/// Queues the clip only when no hero's soulsAreMaxedOutAudio source is currently playing.
	/// </summary>
	public void PlaySoulsAreMaxedOutAudio()
	{
		bool flag = true;
		for (int i = 0; i < ui.gameInfo.heroes.Count; i++)
		{
			if (ui.gameInfo.heroes[i].soulsAreMaxedOutAudio.isPlaying)
			{
				flag = false;
				break;
			}
		}
		if (flag)
		{
			ui.vm.AddVoiceClipToQueue(soulsAreMaxedOutAudio.clip);
		}
	}

	public void RestoreAudioListenerVolume()
	{
		AudioListener.volume = 1f;
	}

	/// <summary>
	/// Looks first for a root object named Hero, then for any object tagged Hero, and returns that
	/// object's Hero component.
	/// </summary>
	public static Hero GetHero()
	{
		GameObject gameObject = GameObject.Find("/Hero");
		if (gameObject == null)
		{
			gameObject = GameObject.FindGameObjectWithTag("Hero");
		}
		return gameObject.GetComponent<Hero>();
	}

	/// <summary>
	/// Draws a line from fromPoint to the hero on layer mask 1 and reports the hero unseen if any
	/// hit is tagged Block. Hits with other tags do not block the view, and a stealthed hero is
	/// unseen without any cast.
	/// </summary>
	public bool IsInViewFromPosition(Vector3 fromPoint)
	{
		if (isStealthed)
		{
			return false;
		}
		bool result = true;
		int num = Physics2D.LinecastNonAlloc(new Vector2(fromPoint.x, fromPoint.y), new Vector2(base.transform.position.x, base.transform.position.y), viewFromPositionHits, 1);
		for (int i = 0; i < num; i++)
		{
			RaycastHit2D raycastHit2D = viewFromPositionHits[i];
			if (raycastHit2D && raycastHit2D.transform.gameObject.CompareTag("Block"))
			{
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Builds a fresh hero. It caches sibling components, sets starting stats, registers with
	/// ui.gameInfo.heroes, adds the co-op controls menu entry, logs a welcome line, then creates
	/// and equips starting hair, outfit, shield, weapon and potion. Health is set only after
	/// maxHealth may have been raised by the challenge.
	/// </summary>
	public void Awake()
	{
		if (!HeroOne)
		{
			HeroOne = this;
		}
		heroHealthWarning = (HeroHealthWarning)GetComponent(typeof(HeroHealthWarning));
		objectIsFlipping = (ObjectIsFlipping)GetComponent(typeof(ObjectIsFlipping));
		heroIsWalking = (HeroIsWalking)GetComponent(typeof(HeroIsWalking));
		thisRigidbody2D = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		// A mobile button area that is inactive in the hierarchy is shut down and both mobile
		// references are cleared. Later code reads mobileButtonArea != null as "touch buttons in
		// use".
		if (mobileButtonArea != null && !mobileButtonArea.gameObject.activeInHierarchy)
		{
			mobileButtonArea.DisableGameObjects();
			mobileMovementArea = null;
			mobileButtonArea = null;
		}
		thisHero = this;
		CursorManager.LockCursorToWindow(true);
		timeSpawned = Time.time;
		level = 1;
		baseDamage = 0;
		maxSouls = maxSoulsIncrement;
		// Random.Range with int arguments excludes the upper bound, so the starting crit chance is
		// 1 to 5 percent.
		passives.critChance = UnityEngine.Random.Range(1, 6);
		passives.rarityChance = 0.333f;
		ui = MyUI.GetUI();
		levelCreator = LevelCreator.GetLevelCreator();
		input.Init(thisHero, false);
		ui.massiveGui.Init(thisHero);
		// Registration must come before the co-op check below, which reads this hero's index in
		// the list.
		ui.gameInfo.heroes.Add(thisHero);
		// The count check is made after this hero is added, so the first hero never gets a
		// controls entry here; each later hero gets one numbered index + 1, for example 2 for the
		// second hero.
		if (GameObject.FindWithTag("KEYBOARD_COOP") != null && ui.gameInfo.heroes.Count > 1)
		{
			int num = ui.gameInfo.heroes.IndexOf(thisHero) + 1;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(LanguageManager.GetString("Hero_EditControlsForPlayerX"));
			stringBuilder.Replace("%NUMBER%", num.ToString());
			string infoText = stringBuilder.ToString();
			stringBuilder = new StringBuilder();
			stringBuilder.Append(LanguageManager.GetString("Hero_EditTheKeyboardMappingsForPlayerX"));
			stringBuilder.Replace("%NUMBER%", num.ToString());
			string mouseoverText = stringBuilder.ToString();
			MassiveGuiPanelItem massiveGuiPanelItem = ui.massiveGui.leftPanel.CreateItem(infoText, "#ffffff", mouseoverText, null, ui.massiveGui.keyboardCoopControls_ChoosePlayerCat, null);
			stringBuilder = new StringBuilder();
			stringBuilder.Append(LanguageManager.GetString("Hero_EditControlsForPlayerX_Action"));
			stringBuilder.Replace("%NUMBER%", num.ToString());
			massiveGuiPanelItem.actionText = stringBuilder.ToString();
			massiveGuiPanelItem.mobileActionText = LanguageManager.GetString("Hero_EditControls");
			massiveGuiPanelItem.action = MassiveGuiPanelItemAction.EditControlsForKeyboardCoopPlayer;
			massiveGuiPanelItem.keyboardCoopHero = thisHero;
		}
		StringBuilder stringBuilder2 = new StringBuilder();
		stringBuilder2.Append(LanguageManager.GetString("Hero_WelcomeToTallowmereVersionX"));
		// The %NUMBER% placeholder takes the version and sub-point values joined without a
		// separator.
		stringBuilder2.Replace("%NUMBER%", string.Concat(levelCreator.versionChecker.thisVersion, levelCreator.versionChecker.subPoint));
		stringBuilder2.Append(" ");
		stringBuilder2.Append(LanguageManager.GetString("Hero_PleaseEnjoyYourStay"));
		string logText = stringBuilder2.ToString();
		ui.combatLog.AddEntryWithTextures(logText, ui.combatLog.wallTexture, ui.combatLog.wallTexture, ui.combatLog.wallTexture);
		// The overlay is hidden here only when there is no level creator and no
		// QUICK_RESTART-tagged object.
		if (levelCreator == null && GameObject.FindWithTag("QUICK_RESTART") == null)
		{
			ui.bigBlackScreenOverlay.HideOverlay(thisHero);
		}
		souls = 0;
		isAlive = true;
		smallKeys = 0;
		coins = 0;
		// Saved so DoJumpEffects can reset the sparks' direction before each emission.
		jumpSparksOrigForward = jumpSparks.transform.forward;
		PrefabMaster prefabMaster = PrefabMaster.GetPrefabMaster();
		GameObject obj = UnityEngine.Object.Instantiate(prefabMaster.defaultHair);
		Hair component = obj.GetComponent<Hair>();
		component.Equip(thisHero);
		GameObject obj2 = UnityEngine.Object.Instantiate(prefabMaster.treasureHunterOutfit);
		Outfit component2 = obj2.GetComponent<Outfit>();
		// Each piece of starting gear gets EquipmentAttributes with random attributes for level 1
		// before it is equipped.
		EquipmentAttributes equipmentAttributes = component2.gameObject.AddComponent<EquipmentAttributes>();
		equipmentAttributes.AssignRandomAttributes(1, thisHero);
		component2.Equip(thisHero);
		GameObject obj3 = UnityEngine.Object.Instantiate(prefabMaster.defaultShield);
		Shield component3 = obj3.GetComponent<Shield>();
		EquipmentAttributes equipmentAttributes2 = component3.gameObject.AddComponent<EquipmentAttributes>();
		equipmentAttributes2.panelIconTexture = ui.massiveGui.defaultShieldTexture;
		equipmentAttributes2.AssignRandomAttributes(1, thisHero);
		component3.Equip(thisHero);
		ui.massiveGui.UpdateWeaponItems();
		ui.massiveGui.UpdateOutfitItems();
		ui.massiveGui.UpdateShieldItems();
		ui.massiveGui.UpdatePotionItems();
		ui.massiveGui.UpdateHeadgearItems();
		// Turned off so adding starting items stays quiet, then turned back on once the weapon is
		// equipped.
		inventory.playAcquiredSpeech = false;
		// The axe is the default, and each weapon challenge swaps in its own weapon; any other
		// challenge type keeps the axe.
		GameObject gameObject = prefabMaster.axe;
		switch (ChallengeManager.Get().currentChallenge.type)
		{
		case ChallengeType.ShieldChallenge:
			gameObject = prefabMaster.mrBiggunsWeapon;
			break;
		case ChallengeType.EmeraldDaggerChallenge:
			gameObject = prefabMaster.emeraldDagger;
			break;
		case ChallengeType.FlamethrowerChallenge:
			gameObject = prefabMaster.flamethrower;
			break;
		case ChallengeType.GrenadeChallenge:
			gameObject = prefabMaster.baseballGrenade;
			break;
		case ChallengeType.IceWandChallenge:
			gameObject = prefabMaster.iceWand;
			break;
		case ChallengeType.KatanaChallenge:
			gameObject = prefabMaster.katana;
			break;
		case ChallengeType.RocketLauncherChallenge:
			gameObject = prefabMaster.rocketLauncher;
			break;
		case ChallengeType.SpikedClubChallenge:
			gameObject = prefabMaster.spikedClub;
			break;
		}
		GameObject obj4 = UnityEngine.Object.Instantiate(gameObject);
		Weapon2 component4 = obj4.GetComponent<Weapon2>();
		EquipmentAttributes equipmentAttributes3 = component4.gameObject.AddComponent<EquipmentAttributes>();
		equipmentAttributes3.AssignRandomAttributes(1, thisHero);
		inventory.AddItemToInventory(component4);
		// The hundred-health challenge starts without a health potion.
		if (ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge)
		{
			GameObject obj5 = UnityEngine.Object.Instantiate(prefabMaster.healthPotion);
			HealthPotion item = obj5.GetComponent<HealthPotion>();
			inventory.AddItemToInventory(item);
		}
		// The weapon is equipped only after the potion may have been added, so the inventory
		// already holds both when the equipment text is refreshed.
		inventory.Equip(component4.gameObject, false);
		inventory.playAcquiredSpeech = true;
		inventory.UpdateEquipmentText(true);
		isFlinching = false;
		baseMoveSpeed = 6f;
		// maxHealth is forced to 100 before health is filled, so this challenge starts at 100/100;
		// otherwise health starts at whatever maxHealth was set to.
		if (ChallengeManager.Get().currentChallenge.type == ChallengeType.OneHundredHealthChallenge)
		{
			maxHealth = 100;
		}
		health = maxHealth;
		if (interactionText == null)
		{
			interactionText = ui.interactionText;
		}
		UpdateCollectablesText();
		isStunned = false;
		bloodOverlay = ui.bloodOverlay;
	}

	/// <summary>
	/// Runs after every Awake, so hero 0 already exists. A hero whose interaction text has no
	/// canvas text borrows the first hero's, so co-op heroes can share one prompt label.
	/// </summary>
	public void Start()
	{
		HeroCollectablesText.UpdateSoulText(thisHero);
		if (interactionText.canvasText == null)
		{
			interactionText.canvasText = ui.gameInfo.heroes[0].interactionText.canvasText;
		}
	}

	/// <summary>
	/// Plays the jump sound and emits jump sparks at the hero's feet. The pitch is 1.02 while
	/// spinning, 0.95 with the shield raised and 1 otherwise. The volume is 1, or 0.5 when
	/// stealthed, scaled by sfxLevel * 0.1; for example, sfxLevel 7 while stealthed gives 0.5 * 0.7
	/// = 0.35.
	/// </summary>
	public void DoJumpEffects(bool playSound)
	{
		if (playSound)
		{
			HeroIsSpinning heroIsSpinning = (HeroIsSpinning)GetComponent(typeof(HeroIsSpinning));
			AudioSource component = GetComponent<AudioSource>();
			if (heroIsSpinning.enabled)
			{
				component.pitch = 1.02f;
			}
			else
			{
				component.pitch = ((!shield.IsRaised()) ? 1f : 0.95f);
			}
			component.volume = ((!isStealthed) ? 1f : 0.5f);
			component.volume *= ui.vm.sfxLevel * 0.1f;
			ui.vm.PlaySoundEffect(component);
		}
		// Stealthed heroes make no sparks.
		if (!isStealthed)
		{
			// The sparks are mirrored to match the hero's facing, which is the sign of the hero's
			// x scale.
			if (base.transform.localScale.x >= 0f)
			{
				Vector3 localScale = jumpSparks.transform.localScale;
				localScale.x = 1f;
				jumpSparks.transform.localScale = localScale;
			}
			else
			{
				Vector3 localScale2 = jumpSparks.transform.localScale;
				localScale2.x = -1f;
				jumpSparks.transform.localScale = localScale2;
			}
			jumpSparks.transform.forward = jumpSparksOrigForward;
			SpriteRenderer spriteRenderer = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
			// The sprite's lowest bound is added to the hero's y to place the sparks at the feet.
			jumpSparks.transform.position = new Vector3(base.transform.position.x, base.transform.position.y + spriteRenderer.sprite.bounds.min.y, 0f);
			// With the shield raised the burst is halved, 15 particles instead of 30.
			jumpSparks.Emit((!shield.IsRaised()) ? 30 : 15);
		}
	}

	public bool CanUseKeyboard()
	{
		// In single player the keyboard is always allowed; in co-op only the hero whose input type
		// is Keyboard may use it.
		return ui.gameInfo.heroes.Count < 2 || GetPlayerInputType() == LocalCoopSetupInputType.Keyboard;
	}

	public void UnlockLockedBlock(LockedBlockTrigger lockedBlockTrigger)
	{
		vibrator.AddVibration(0.4f, 0.1f);
		// A key is spent only when ui.homeTownManager.ladyTIsCaged is false. With no keys, or
		// while that flag is true, the block stays locked and the key-required sound and shake
		// play instead.
		if (smallKeys != 0 && !ui.homeTownManager.ladyTIsCaged)
		{
			smallKeys--;
			UpdateCollectablesText();
			lockedBlockTrigger.Unlock(thisHero);
		}
		else
		{
			ui.vm.PlaySoundEffect(keyRequiredSound);
			ShakeScreen();
		}
	}

	/// <summary>
	/// Per-frame control. Stops early when paused, dead, or when CanDoStuff is false. Otherwise it
	/// works out the walking speed, walks with a wall check, jumps, then either handles an Interact
	/// press on the first overlapping interactive collider or refreshes that collider's prompt
	/// text. An Interact press returns right after it is handled, so prompts are not rebuilt that
	/// frame.
	/// </summary>
	public void Update()
	{
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{
			CursorManager.LockCursorToWindow(true);
		}
		// Holds the equipped SpikedClub only when the equipped item is tagged SpikedClub; while
		// its club is up, walking and jumping are ignored.
		SpikedClub spikedClub = ((!(inventory.equippedItem != null) || !inventory.equippedItem.gameObject.CompareTag("SpikedClub")) ? null : inventory.equippedItem.GetComponent<SpikedClub>());
		// Returning here also skips the velocity step below. Time.deltaTime is 0 when the time
		// scale is 0, so dividing by it would give an infinite velocity.
		if (Time.timeScale <= 0f || !isAlive)
		{
			interactionText.gameObject.SetActive(false);
			if (ui.gameInfo.heroes.Count == 1)
			{
				ui.newCanvas.singleplayerInteractionBox.SetActive(false);
			}
			return;
		}
		bool flag = false;
		// The flag set here means feelers block movement. If any feelers are attached, a lowered
		// shield always blocks. A raised shield blocks only when a feeler is behind: at or right
		// of the hero while facing left (negative x scale), or left of it while facing right.
		if (feelers.Count > 0)
		{
			if (shield.IsRaised())
			{
				for (int i = 0; i < feelers.Count; i++)
				{
					Feeler feeler = feelers[i];
					if (base.transform.localScale.x < 0f && feeler.transform.position.x >= base.transform.position.x)
					{
						flag = true;
						break;
					}
					if (base.transform.localScale.x >= 0f && feeler.transform.position.x < base.transform.position.x)
					{
						flag = true;
						break;
					}
				}
			}
			else
			{
				flag = true;
			}
		}
		// Computed before any movement this frame, then the position is saved for the wall check
		// to restore.
		fakeVelocity = (base.transform.position - previousPosition) / Time.deltaTime;
		previousPosition = base.transform.position;
		if (health > maxHealth)
		{
			health = maxHealth;
		}
		// Counts as using the flamethrower only while one is equipped, the shield is down and
		// Attack is held. Being in use halves walking speed and lowers the jump.
		if (inventory.equippedItem.gameObject.CompareTag("Flamethrower") && !shield.IsRaised() && HeroInput.GetAction(MimAction.Attack, thisHero))
		{
			isUsingFlamethrower = true;
		}
		else
		{
			isUsingFlamethrower = false;
		}
		// gear_movementSpeed is a whole percentage. For example, 20 gives 0.2, so the speed is 6 +
		// 6 * 0.2 = 7.2. Flinching (×0.2), the flamethrower (×0.5) and the stealth-kill zoom
		// (×0.75) are checked in that order, and only the first that applies is used.
		float num = (float)passives.gear_movementSpeed * 1f / 100f;
		float b = baseMoveSpeed + baseMoveSpeed * num;
		if (isFlinching)
		{
			b *= 0.2f;
		}
		else if (isUsingFlamethrower)
		{
			b *= 0.5f;
		}
		else if (ui.cameraContainer.stealthKillZoom.zoomingIn)
		{
			b *= 0.75f;
		}
		// Struggling against a pulling feeler hurts. Each Attack or Jump press while pulled,
		// damageable and not stunned deals feeler damage through DealDamage and logs it.
		if (feelerPullingHero != null && CanTakeDamage() && !isStunned && (HeroInput.GetActionDown(MimAction.Attack, thisHero) || HeroInput.GetActionDown(MimAction.Jump, thisHero)))
		{
			// A quarter of the monster's base damage, at least 1; for example, base damage 12
			// gives 3, and base damage 2 rounds to 1.
			int num2 = Mathf.RoundToInt((float)feelerPullingHero.monster.baseDamage * 0.25f);
			if (num2 < 1)
			{
				num2 = 1;
			}
			int amount = DealDamage(num2, ElementType.Physical);
			FloatingText.CreateFloatingText(floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(amount), Color.white, FloatingText.HeroTookDamageFontSize, thisHero);
			ui.prefabMaster.CreateBloodSplat(base.transform.position);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(LanguageManager.GetString("Hero_FeelerTongueConstrictedYouForXDamage"));
			stringBuilder.Replace("%COLOR_START%", "<color=" + Feeler.fontColor + ">");
			stringBuilder.Replace("%COLOR_END%", "</color>");
			stringBuilder.Replace("%NUMBER%", amount.ToString());
			ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(stringBuilder.ToString()), ui.combatLog.feelerTexture, null, null);
			ui.vm.PlaySoundEffect(feelerPullingHero.constrictSound);
		}
		// When the hero cannot act, walking and any shown prompt are switched off before
		// returning, so nothing stays on screen while input is ignored.
		if (!CanDoStuff())
		{
			if (heroIsWalking.enabled)
			{
				heroIsWalking.enabled = false;
			}
			if (interactionText.gameObject.activeSelf)
			{
				interactionText.gameObject.SetActive(false);
			}
			if (ui.gameInfo.heroes.Count == 1 && ui.newCanvas.singleplayerInteractionBox.activeSelf)
			{
				ui.newCanvas.singleplayerInteractionBox.SetActive(false);
			}
			return;
		}
		bool flag2 = false;
		bool flag3 = false;
		// Walking needs the weapon wheel closed, no feeler block and the spiked club down. Only
		// one of the two directions may be held: holding both moves the hero in neither.
		if (!ui.weaponWheel.IsActive() && !flag && (spikedClub == null || !spikedClub.clubIsUp))
		{
			flag2 = HeroInput.GetAction(MimAction.MoveLeft, thisHero);
			flag3 = HeroInput.GetAction(MimAction.MoveRight, thisHero);
			if (flag2 && !flag3)
			{
				// Horizontal rigidbody velocity is zeroed because walking moves the transform
				// itself. Leftover physics sliding would otherwise add to the step.
				Vector2 velocity = thisRigidbody2D.velocity;
				velocity.x = 0f;
				thisRigidbody2D.velocity = velocity;
				if (shield.IsRaised())
				{
					b *= 0.5f;
					if (feelers.Count > 0)
					{
						b *= 0.675f;
					}
				}
				if (hasteEffect.activeSelf)
				{
					b *= 1.25f;
				}
				Vector3 position = base.transform.position;
				position.x -= b * Time.deltaTime;
				base.transform.position = position;
				// The hero turns to face the walking direction only with the shield lowered and no
				// flip already running. With the shield raised the hero walks backwards and keeps
				// facing the same way.
				if ((!shield.IsRaised() & flag2) && !objectIsFlipping.enabled)
				{
					objectIsFlipping.FlipToNegative();
				}
			}
			if (flag3 && !flag2)
			{
				Vector2 velocity2 = thisRigidbody2D.velocity;
				velocity2.x = 0f;
				thisRigidbody2D.velocity = velocity2;
				if (shield.IsRaised())
				{
					b *= 0.5f;
					if (feelers.Count > 0)
					{
						b *= 0.675f;
					}
				}
				if (hasteEffect.activeSelf)
				{
					b *= 1.25f;
				}
				Vector3 position2 = base.transform.position;
				position2.x += b * Time.deltaTime;
				base.transform.position = position2;
				if ((!shield.IsRaised() & flag3) && !objectIsFlipping.enabled)
				{
					objectIsFlipping.FlipToPositive();
				}
			}
		}
		bool flag4 = false;
		// Checks for a wall only when a direction is held this frame.
		if (flag2 || flag3)
		{
			GameObject gameObject = null;
			// Uses the back check when the hero walks opposite to its facing: facing right (x
			// scale of 0 or more) while moving left, or facing left while moving right. Otherwise
			// it uses the front check.
			gameObject = ((!(base.transform.localScale.x >= 0f & flag2) && !(base.transform.localScale.x < 0f & flag3)) ? futureWallCheck : futureWallBackCheck);
			Collider2D collider2D = Physics2D.OverlapPoint(gameObject.transform.position, 1);
			// Only objects tagged Block count as walls, and one named TheCage is let through.
			if (collider2D != null && collider2D.gameObject.CompareTag("Block") && collider2D.gameObject.name != "TheCage")
			{
				flag4 = true;
				// Restores the position saved before this frame's step, so the hero stays against
				// the wall instead of entering it.
				base.transform.position = previousPosition;
				if (heroIsWalking.enabled)
				{
					heroIsWalking.enabled = false;
				}
			}
			// The lift is tried only when no wall stopped the step.
			if (!flag4 && Physics2D.OverlapPoint(cornerBlockStuckFixerAirPoint.position, 1) == null && Physics2D.OverlapPoint(cornerBlockStuckFixerBlockPoint.position, 1) != null)
			{
				Vector3 position3 = base.transform.position;
				position3.y += 0.075f;
				base.transform.position = position3;
			}
		}
		// Walking animation follows the held directions. It starts when exactly one direction is
		// held, stops when a released direction leaves the other unheld, and is forced off when
		// neither or both are held. It is left alone on frames where a wall stopped the hero.
		if (!flag4)
		{
			bool actionUp = HeroInput.GetActionUp(MimAction.MoveRight, thisHero);
			bool actionUp2 = HeroInput.GetActionUp(MimAction.MoveLeft, thisHero);
			if (flag3 && !flag2)
			{
				if (!heroIsWalking.enabled)
				{
					heroIsWalking.enabled = true;
				}
			}
			else if (actionUp && !flag2)
			{
				heroIsWalking.enabled = false;
			}
			if (flag2 && !flag3)
			{
				if (!heroIsWalking.enabled)
				{
					heroIsWalking.enabled = true;
				}
			}
			else if (actionUp2 && !flag3)
			{
				heroIsWalking.enabled = false;
			}
			if (heroIsWalking.enabled && (!flag2 && !flag3 || (flag2 && flag3)))
			{
				heroIsWalking.enabled = false;
			}
		}
		// A feeler block turns a Jump press into the key-required sound and a screen shake instead
		// of a jump.
		if (flag && HeroInput.GetActionDown(MimAction.Jump, thisHero))
		{
			ui.vm.PlaySoundEffect(keyRequiredSound);
			ShakeScreen();
		}
		else if (HeroInput.GetActionDown(MimAction.Jump, thisHero) && (spikedClub == null || !spikedClub.clubIsUp))
		{
			if (!isStealthed)
			{
				stealthComponent.Unstealth();
			}
			feetDust.enableEmission = false;
			float num3 = 0f;
			// Upward force is 775 normally, 581.25 (three quarters) during the stealth-kill zoom,
			// and 387.5 (half) with the shield raised or the flamethrower in use.
			num3 = ((!shield.IsRaised() && !isUsingFlamethrower) ? ((ui.cameraContainer.stealthKillZoom.zoomingIn == false) ? 775f : 581.25f) : 387.5f);
			// Vertical velocity is cleared first, so the jump force gives the same height whether
			// the hero was rising or falling.
			Vector2 velocity3 = thisRigidbody2D.velocity;
			velocity3.y = 0f;
			thisRigidbody2D.velocity = velocity3;
			// With a flamethrower equipped but not firing, horizontal velocity is also cleared
			// when jumping.
			if (!isUsingFlamethrower && inventory.equippedItem.GetComponent<Flamethrower>() != null)
			{
				Vector2 velocity4 = thisRigidbody2D.velocity;
				velocity4.x = 0f;
				thisRigidbody2D.velocity = velocity4;
			}
			thisRigidbody2D.AddForce(new Vector2(0f, num3));
			stats.jumps++;
			// The chance of spinning on a jump is 0.45 with MrBiggunsWeapon equipped and 0.333
			// otherwise. Stealthed heroes always spin. Otherwise there is no spin while already
			// spinning, with the shield raised, or holding a flamethrower or flag banner.
			float num4 = ((inventory.equippedItem.GetComponent<MrBiggunsWeapon>() == null) ? 0.333f : 0.45f);
			if (isStealthed || (!GetComponent<HeroIsSpinning>().enabled && !shield.IsRaised() && UnityEngine.Random.Range(0f, 1f) <= num4 && inventory.equippedItem.GetComponent<Flamethrower>() == null && inventory.equippedItem.GetComponent<FlagBanner>() == null))
			{
				Spin();
			}
			DoJumpEffects(true);
		}
		// True while the weapon wheel is on screen and not hiding, unless the equipped item is the
		// flag banner; Interact then edits wheel slots instead of using world objects.
		bool flag5 = ui.weaponWheel.wheelObjectRectTransform.gameObject.activeSelf && !ui.weaponWheel.hiding && !inventory.equippedItem.gameObject.CompareTag("FlagBanner");
		// Overlaps the hero's position with the interactive layer mask; the hits fill
		// interactiveColliders from element 0.
		int num5 = Physics2D.OverlapPointNonAlloc(new Vector2(base.transform.position.x, base.transform.position.y), interactiveColliders, 8388608);
		if (!flag5 && num5 <= 0)
		{
			if (interactionText != null && interactionText.gameObject.activeSelf)
			{
				interactionText.gameObject.SetActive(false);
			}
			if (ui.gameInfo.heroes.Count == 1 && ui.newCanvas.singleplayerInteractionBox.activeSelf)
			{
				ui.newCanvas.singleplayerInteractionBox.SetActive(false);
			}
		}
		else if (Time.time - thisHero.timeFinishedWaypointing >= 0.5f)
		{
			TreasureChest treasureChest = null;
			if (HeroInput.GetActionDown(MimAction.Interact, thisHero))
			{
				if (flag5)
				{
					if (ui.weaponWheel.mode == WeaponWheelMode.Normal)
					{
						ui.weaponWheel.ActivateEditMode();
					}
					else if (ui.weaponWheel.mode == WeaponWheelMode.Edit)
					{
						ui.weaponWheel.ExitEditMode();
					}
				}
				else
				{
					// Handles the press by the tag of the first overlapping collider; tags not
					// listed here do nothing. Cases that start something usually drop stealth
					// first with Unstealth.
					switch (interactiveColliders[0].gameObject.tag)
					{
					case "Shrine":
					{
						Shrine component2 = interactiveColliders[0].gameObject.GetComponent<Shrine>();
						if (!component2.hasBeenActivated)
						{
							component2.Activate(this);
						}
						break;
					}
					case "DeadHero":
					{
						// The DeadHero collider sits on a child of the fallen hero, so the Hero
						// component is found on its parent. Reviving starts only if that hero's
						// revive bar is not already showing.
						Hero component = interactiveColliders[0].gameObject.transform.parent.gameObject.GetComponent<Hero>();
						if (!component.reviveBar.gameObject.activeSelf)
						{
							revivingAHero.BeginRevivingHero(component);
						}
						break;
					}
					case "LevelUpStatue":
					{
						LevelUpStatue component5 = interactiveColliders[0].gameObject.GetComponent<LevelUpStatue>();
						if (!component5.isBusy)
						{
							vibrator.AddVibration(0.4f, 0.1f);
							// The statue needs at least one soul group. Without one, the hero gets
							// the key-required sound and a shake.
							if (thisHero.soulGroups.Count > 0)
							{
								component5.StartSequence(thisHero);
							}
							else
							{
								ShakeScreen();
								ui.vm.PlaySoundEffect(keyRequiredSound);
							}
						}
						break;
					}
					case "PixelKittenBasket":
						// Sacrifice is refused whenever the current challenge type is anything but
						// the enum's zero value.
						if (ChallengeManager.Get().currentChallenge.type != 0)
						{
							ShakeScreen();
							ui.vm.PlaySoundEffect(keyRequiredSound);
						}
						else
						{
							stealthComponent.Unstealth();
							interactiveColliders[0].gameObject.GetComponent<PixelKittenBasket>().SacrificeAKitten();
						}
						break;
					case "ButtonsController":
						stealthComponent.Unstealth();
						interactiveColliders[0].gameObject.GetComponent<ControllerSetup>().Begin(thisHero);
						break;
					case "VsyncTerminal":
						vibrator.AddVibration(0.4f, 0.1f);
						interactiveColliders[0].gameObject.GetComponent<VsyncTerminal>().ToggleVsync();
						break;
					case "CageUnlockTrigger":
						vibrator.AddVibration(0.4f, 0.1f);
						// The same key rule as a locked block, except the cage never checks
						// ui.homeTownManager.ladyTIsCaged.
						if (smallKeys != 0)
						{
							smallKeys--;
							stealthComponent.Unstealth();
							UpdateCollectablesText();
							interactiveColliders[0].gameObject.transform.parent.GetComponent<QuestGiver>().EscapeFromCage();
						}
						else
						{
							ui.vm.PlaySoundEffect(keyRequiredSound);
							ShakeScreen();
						}
						break;
					case "FinaleTrigger":
						stealthComponent.Unstealth();
						// The trigger's collider is disabled at once, so the finale scene cannot
						// be started twice.
						interactiveColliders[0].gameObject.GetComponent<BoxCollider2D>().enabled = false;
						GameObject.FindWithTag("FinaleCC").GetComponent<FinaleCC>().StartScene(thisHero);
						break;
					case "MrBigguns":
						stealthComponent.Unstealth();
						interactiveColliders[0].gameObject.GetComponent<GoGetLaxativeFromTownCCTrigger>().Engage(thisHero);
						break;
					case "ElevatorButtonPanel":
						vibrator.AddVibration(0.4f, 0.1f);
						interactiveColliders[0].gameObject.GetComponent<ElevatorButtonPanel>().Activate(thisHero);
						break;
					case "LevelUpVial":
					{
						LevelUpVial component4 = interactiveColliders[0].gameObject.GetComponent<LevelUpVial>();
						// A vial can be drunk only while it is Idle. Each colour can then be
						// banned by its own final punishment, which shows a refusal message
						// instead.
						if (component4.state != LevelUpVialState.Idle)
						{
							break;
						}
						bool flag6 = true;
						switch (component4.vialType)
						{
						case LevelUpVialType.MaxHealth:
							if (ui.punisher.finalPunishments.NoRedLevelUpVials())
							{
								flag6 = false;
								ui.vm.PlaySoundEffect(keyRequiredSound);
								ShakeScreen();
								FloatingText.CreateFloatingText(base.transform.position, LanguageManager.GetString("Hero_NoRedVialsAllowed"), Color.white, FloatingText.PotionConsumptionFontSize, thisHero);
							}
							break;
						case LevelUpVialType.AttackPower:
							if (ui.punisher.finalPunishments.NoGreenLevelUpVials())
							{
								flag6 = false;
								ui.vm.PlaySoundEffect(keyRequiredSound);
								ShakeScreen();
								FloatingText.CreateFloatingText(base.transform.position, LanguageManager.GetString("Hero_NoGreenVialsAllowed"), Color.white, FloatingText.PotionConsumptionFontSize, thisHero);
							}
							break;
						case LevelUpVialType.Mystery:
							if (ui.punisher.finalPunishments.NoPurpleLevelUpVials())
							{
								flag6 = false;
								ui.vm.PlaySoundEffect(keyRequiredSound);
								ShakeScreen();
								FloatingText.CreateFloatingText(base.transform.position, LanguageManager.GetString("Hero_NoPurpleVialsAllowed"), Color.white, FloatingText.PotionConsumptionFontSize, thisHero);
							}
							break;
						}
						if (flag6)
						{
							stealthComponent.Unstealth();
							component4.Consume(thisHero);
						}
						break;
					}
					case "Conversation":
						// No new conversation starts while one is active, or on the frame recorded
						// in ui.massiveGui.slideDownFrameNumber.
						if (!(currentConversation == null) || ui.massiveGui.slideDownFrameNumber == Time.frameCount)
						{
							break;
						}
						Conversation component8 = interactiveColliders[0].gameObject.GetComponent<Conversation>();
						component8.hero = thisHero;
						// The conversation is still advanced in the AttackOfTheZaeries room, but
						// it is not stored as currentConversation there, so it does not block
						// CanDoStuff.
						if (levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom>().prefab != LevelCreatorRoomPrefab.AttackOfTheZaeries)
						{
							currentConversation = component8;
						}
						stealthComponent.Unstealth();
						switch (interactiveColliders[0].gameObject.name)
						{
						case "Conversation Merchant":
							((Merchant)interactiveColliders[0].transform.parent.GetComponent(typeof(Merchant))).hero = thisHero;
							break;
						case "Conversation Wizard":
							((LilWizard)interactiveColliders[0].transform.parent.GetComponent(typeof(LilWizard))).PrepForSmallTalk();
							break;
						case "Conversation CatLady":
							((CatLady)interactiveColliders[0].transform.parent.GetComponent(typeof(CatLady))).PrepConvo();
							break;
						case "Conversation RhinoCat":
						{
							RhinoCat rhinoCat = (RhinoCat)interactiveColliders[0].transform.parent.GetComponent(typeof(RhinoCat));
							if (ui.homeTownManager.heroHasLaxativeForBigguns)
							{
								rhinoCat.conversation.GetComponent<CircleCollider2D>().enabled = false;
								rhinoCat.giveLaxativeToBiggunsCC.StartScene(thisHero);
								// Handing over the laxative starts a cutscene and returns at once,
								// skipping the conversation's enable and Advance below.
								return;
							}
							rhinoCat.PrepareConversation(true);
							break;
						}
						case "Conversation OldMan1":
						{
							OldMan1 oldMan = (OldMan1)interactiveColliders[0].transform.parent.GetComponent(typeof(OldMan1));
							oldMan.hasIntroducedHimself = true;
							oldMan.PrepareConversation(true);
							break;
						}
						case "Conversation ChallengeKeeper":
							((ChallengeKeeper)interactiveColliders[0].transform.parent.GetComponent(typeof(ChallengeKeeper))).PrepareConversation(thisHero);
							break;
						case "Conversation Audiophile":
							((Audiophile)interactiveColliders[0].transform.parent.GetComponent(typeof(Audiophile))).PrepareConversation();
							break;
						case "Conversation QuestGiver":
						{
							QuestGiver questGiver = (QuestGiver)interactiveColliders[0].transform.parent.GetComponent(typeof(QuestGiver));
							if (questGiver.GetComponent<LadyTMournsBiggunsCC>() != null)
							{
								currentConversation.isImportant = false;
								currentConversation.CheckForImportance();
								currentConversation = null;
								questGiver.GetComponent<LadyTMournsBiggunsCC>().StartScene(thisHero);
								// This quest giver, when it has LadyTMournsBiggunsCC, drops the
								// conversation just set, clears its importance, and plays that
								// scene instead.
								return;
							}
							if (inventory.equippedItem.GetComponent<FlagBanner>() != null)
							{
								questGiver.PrepForFlagTurnIn();
							}
							else
							{
								// The introduction counts as done once rooms created this run plus
								// rooms cleared in the previous game exceed 2. For example, 2 + 1
								// = 3 marks it.
								if (!questGiver.hasIntroducedHerself && levelCreator.roomsCreated.Count + levelCreator.roomsClearedInPreviousGame > 2)
								{
									questGiver.hasIntroducedHerself = true;
								}
								FlagBanner component10 = inventory.equippedItem.GetComponent<FlagBanner>();
								if (component10 != null && !component10.hasBeenTurnedIn)
								{
									component10.hasBeenTurnedIn = true;
								}
								else if (questGiver.hasIntroducedHerself)
								{
									questGiver.PrepForHealing();
								}
								else
								{
									questGiver.PrepForIntroduction();
								}
							}
							break;
						}
						}
						// Every hero turns to face the speaker before the first line is advanced.
						component8.enabled = true;
						for (int k = 0; k < ui.gameInfo.heroes.Count; k++)
						{
							ui.gameInfo.heroes[k].objectIsFlipping.FlipTowardsX(interactiveColliders[0].transform.position.x);
						}
						component8.Advance();
						break;
					case "TreasureChest":
						treasureChest = interactiveColliders[0].gameObject.GetComponent<TreasureChest>();
						if (treasureChest.state == TreasureChestState.Closed)
						{
							vibrator.AddVibration(0.4f, 0.1f);
							if (treasureChest.lockedByBoss || treasureChest.lockedByElite)
							{
								ui.vm.PlaySoundEffect(keyRequiredSound);
								ShakeScreen();
							}
							else
							{
								stealthComponent.Unstealth();
								treasureChest.Open();
							}
						}
						else if (treasureChest.state == TreasureChestState.Open)
						{
							vibrator.AddVibration(0.4f, 0.1f);
							stealthComponent.Unstealth();
							if (treasureChest.loot != null)
							{
								bool will = ui.treasureChestPopUp.lootIsAnUpgrade;
								// Whether the loot is equipped starts from the pop-up's upgrade
								// verdict. It is cleared for consumables, for weapons whose tag
								// differs from the equipped item's, and when the auto-equip
								// preference is off. This must match the Equip/Take prompt built
								// further down for the same chest.
								if (treasureChest.loot.GetComponent<Consumable>() != null || (will && treasureChest.loot.GetComponent<Weapon2>() != null && !treasureChest.loot.CompareTag(inventory.equippedItem.gameObject.tag)) || !AutoEquipBetterLoot())
								{
									will = false;
								}
								TreasureChest.InitLootForHero(treasureChest, treasureChest.loot, thisHero, will);
								// The loot is taken out of the chest before closing, so the next
								// press sees an empty chest.
								treasureChest.loot = null;
								if (treasureChest.unbossedGlow.gameObject.activeSelf)
								{
									FadeOutSpriteRenderer fadeOutSpriteRenderer = treasureChest.unbossedGlow.gameObject.AddComponent<FadeOutSpriteRenderer>();
									fadeOutSpriteRenderer.duration = 1.5f;
								}
								stats.itemsGainedFromChests++;
								treasureChest.Close();
							}
							else
							{
								treasureChest.Close();
							}
						}
						break;
					case "Waypoint":
						// Waypoints work only when both ends exist and the level creator is Idle.
						if (!(ui.waypointManager.waypointA != null) || !(ui.waypointManager.waypointB != null) || levelCreator.state != LevelCreatorState.Idle)
						{
							break;
						}
						Waypoint component7 = interactiveColliders[0].gameObject.GetComponent<Waypoint>();
						// A single hero leaves at once. The destination is the other end: using
						// waypointA enables roomB and enters waypointB, and any other waypoint
						// goes to roomA and waypointA.
						if (ui.gameInfo.heroes.Count < 2)
						{
							levelCreator.state = LevelCreatorState.CreatingLevel;
							if (ui.waypointManager.waypointA == component7)
							{
								levelCreator.containerToEnable = ui.waypointManager.roomB.gameObject;
								levelCreator.waypointHeroIsEntering = ui.waypointManager.waypointB;
							}
							else
							{
								levelCreator.containerToEnable = ui.waypointManager.roomA.gameObject;
								levelCreator.waypointHeroIsEntering = ui.waypointManager.waypointA;
							}
							soulPassagePoint = levelCreator.waypointHeroIsEntering.gameObject;
							levelCreator.passageHeroIsEntering = null;
							Invoke("ShowBigBlackOverlay", Waypoint.swirlDuration);
							// The overlay appears after the swirl, and the level switch waits for
							// the swirl, the overlay's duration and the creation delay added
							// together.
							Invoke("SwitchLevel", BigBlackScreenOverlay.duration + LevelCreator.creationDelay + Waypoint.swirlDuration);
							HeroIsWaypointing heroIsWaypointing = (HeroIsWaypointing)GetComponent(typeof(HeroIsWaypointing));
							heroIsWaypointing.isDeparting = true;
							heroIsWaypointing.enabled = true;
							ui.vm.PlaySoundEffect(component7.departureSound);
							break;
						}
						else if (ui.gameInfo.heroes.Count <= 1)
						{
							return;
						}
						// In co-op every hero must stand inside this waypoint's BoxCollider2D
						// bounds and none may already be waypointing. Otherwise the press is
						// refused with a shake.
						bool flag7 = true;
						for (int l = 0; l < ui.gameInfo.heroes.Count; l++)
						{
							Hero hero = ui.gameInfo.heroes[l];
							BoxCollider2D boxCollider2D = (BoxCollider2D)component7.GetComponent(typeof(BoxCollider2D));
							if (hero.isWaypointing || !boxCollider2D.bounds.Contains(hero.transform.position))
							{
								flag7 = false;
								break;
							}
						}
						if (flag7)
						{
							levelCreator.state = LevelCreatorState.CreatingLevel;
							if (ui.waypointManager.waypointA == component7)
							{
								levelCreator.containerToEnable = ui.waypointManager.roomB.gameObject;
								levelCreator.waypointHeroIsEntering = ui.waypointManager.waypointB;
							}
							else
							{
								levelCreator.containerToEnable = ui.waypointManager.roomA.gameObject;
								levelCreator.waypointHeroIsEntering = ui.waypointManager.waypointA;
							}
							for (int m = 0; m < ui.gameInfo.heroes.Count; m++)
							{
								ui.gameInfo.heroes[m].soulPassagePoint = levelCreator.waypointHeroIsEntering.gameObject;
							}
							levelCreator.passageHeroIsEntering = null;
							Invoke("ShowBigBlackOverlay", Waypoint.swirlDuration);
							Invoke("SwitchLevel", BigBlackScreenOverlay.duration + LevelCreator.creationDelay + Waypoint.swirlDuration);
							for (int n = 0; n < ui.gameInfo.heroes.Count; n++)
							{
								HeroIsWaypointing heroIsWaypointing2 = (HeroIsWaypointing)ui.gameInfo.heroes[n].GetComponent(typeof(HeroIsWaypointing));
								heroIsWaypointing2.isDeparting = true;
								heroIsWaypointing2.enabled = true;
							}
							ui.vm.PlaySoundEffect(component7.departureSound);
						}
						else
						{
							ShakeScreen();
							ui.vm.PlaySoundEffect(keyRequiredSound);
						}
						break;
					case "LockedBlock":
						UnlockLockedBlock(interactiveColliders[0].gameObject.GetComponent<LockedBlockTrigger>());
						break;
					case "FlagBanner":
						// Only a banner whose parent is on layer 12 can be picked up. A raised
						// shield is lowered first, and any touch shield button is released, before
						// the banner is added and equipped.
						if (interactiveColliders[0].transform.parent.gameObject.layer == 12)
						{
							stealthComponent.Unstealth();
							if (shield.IsRaised())
							{
								if (mobileButtonArea != null)
								{
									mobileButtonArea.shield = false;
								}
								shield.LowerShield(true);
							}
							FlagBanner flagBanner = interactiveColliders[0].transform.parent.gameObject.GetComponent<FlagBanner>();
							inventory.AddItemToInventory(flagBanner);
							inventory.Equip(flagBanner.gameObject, true);
							vibrator.AddVibration(0.4f, 0.1f);
						}
						break;
					}
				}
				// An Interact press ends the frame here, so the prompt below is not rebuilt on the
				// same frame.
				return;
			}
			string text = null;
			bool flag8 = false;
			// Keyboard or touch players see the key name as a coloured text prefix, or nothing
			// when touch buttons are in use. Controller players get six spaces instead, which
			// leave room for a button image.
			if (ui.gameInfo.PlayerInputTypes[player.number - 1] == LocalCoopSetupInputType.Keyboard || mobileInputType == MobileInputType.Touch)
			{
				flag8 = true;
			}
			if (flag8)
			{
				if (mobileButtonArea != null)
				{
					text = string.Empty;
				}
				else
				{
					text = "<color=#ffd800>[" + input.interact.GetDisplayName(this) + "]</color> ";
				}
				if (interactionText.controllerButton.gameObject.activeSelf)
				{
					interactionText.controllerButton.gameObject.SetActive(false);
				}
				if (ui.newCanvas.singleplayerInteractionButtonImage.gameObject.activeSelf)
				{
					ui.newCanvas.singleplayerInteractionButtonImage.gameObject.SetActive(false);
				}
			}
			else
			{
				text = "      ";
				bool flag9 = false;
				// The controller button is shown except over a kitten basket during a challenge,
				// where the prompt is a refusal. Its material is looked up by the player number
				// and the interact button's display name.
				flag9 = ((!interactiveColliders[0] || !interactiveColliders[0].gameObject.CompareTag("PixelKittenBasket") || ChallengeManager.Get().currentChallenge.type == 0) ? true : false);
				if (flag9)
				{
					if (!interactionText.controllerButton.gameObject.activeSelf || !interactionText.gameObject.activeSelf)
					{
						interactionText.controllerButton.material = HeroInput.GetButtonMaterialFromButtonName("P" + player.number + " " + input.interact.GetDisplayName(thisHero), thisHero);
						interactionText.controllerButton.gameObject.SetActive(true);
					}
				}
				else if (interactionText.controllerButton.gameObject.activeSelf)
				{
					interactionText.controllerButton.gameObject.SetActive(false);
				}
			}
			// The default canvas label; the cases below overwrite it when they have their own.
			interactionText.canvasText.text = LanguageManager.GetString("Hero_Interact");
			if (flag5)
			{
				if (ui.weaponWheel.mode == WeaponWheelMode.Normal)
				{
					EquipmentAttributes component11 = inventory.equippedItem.GetComponent<EquipmentAttributes>();
					// Items without EquipmentAttributes are shown with rarity 1's colour.
					int num6 = ((!(component11 != null)) ? 1 : component11.rarity);
					string str = ((!inventory.equippedItem.GetComponent<MrBiggunsWeapon>()) ? LanguageManager.GetString("Hero_AssignYourItemToANewSlot") : LanguageManager.GetString("Hero_AssignItemToANewSlot"));
					StringBuilder stringBuilder2 = new StringBuilder();
					stringBuilder2.Append(text);
					stringBuilder2.Append(str);
					stringBuilder2.Replace("%ITEM_NAME%", "<color=" + EquipmentAttributes.GetRarityHexColorFromInt(num6) + ">" + inventory.equippedItem.GetItemName() + "</color>");
					interactionText.GetComponent<GUIText>().text = stringBuilder2.ToString();
					interactionText.canvasText.text = LanguageManager.GetString("Hero_AssignItemToSlot");
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
				}
				else if (ui.weaponWheel.mode == WeaponWheelMode.Edit)
				{
					interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_FinishEditingSlotAssignment");
					interactionText.canvasText.text = LanguageManager.GetString("Hero_FinishEditing");
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
				}
			}
			else
			{
				// Builds the prompt for the first overlapping collider's tag. Most cases fill both
				// the GUIText line and the canvas label, show them, and copy the text to the
				// single-player box when there is only one hero.
				switch (interactiveColliders[0].gameObject.tag)
				{
				case "Shrine":
				{
					Shrine component = interactiveColliders[0].gameObject.GetComponent<Shrine>();
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(text);
					stringBuilder.Append(LanguageManager.GetString("Hero_ActivateShrineName"));
					stringBuilder.Replace("%SHRINE_NAME%", component.currentStone.LocalisedShrineName);
					interactionText.GetComponent<GUIText>().text = stringBuilder.ToString();
					interactionText.canvasText.text = LanguageManager.GetString("Hero_ActivateShrine");
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					ui.shrinePopUp.shrine = component;
					ui.shrinePopUp.SetText(component.currentStone.LocalisedShrineName, component.currentStone.fontColor, 0, component.currentStone.LocalisedShrineDescription, component.gameObject, thisHero);
					break;
				}
				case "LevelUpStatue":
				{
					LevelUpStatue component3 = interactiveColliders[0].gameObject.GetComponent<LevelUpStatue>();
					if (!component3.isBusy)
					{
						// With no soul groups, the statue shows a requirement message instead of
						// the activate prompt.
						interactionText.GetComponent<GUIText>().text = text + ((soulGroups.Count <= 0) ? LanguageManager.GetString("Hero_SoulGroupRequired") : LanguageManager.GetString("Hero_ActivateStatue"));
						interactionText.canvasText.text = ((soulGroups.Count <= 0) ? LanguageManager.GetString("Hero_SoulGroupRequired_Caps") : LanguageManager.GetString("Hero_ActivateStatue_Caps"));
						interactionText.gameObject.SetActive(true);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
							ui.newCanvas.singleplayerInteractionBox.SetActive(true);
						}
					}
					break;
				}
				case "DeadHero":
				{
					Hero component6 = interactiveColliders[0].gameObject.transform.parent.gameObject.GetComponent<Hero>();
					if (component6.reviveBar.gameObject.activeSelf)
					{
						interactionText.gameObject.SetActive(false);
					}
					else
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_RevivePressAndHold");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_Revive");
						interactionText.gameObject.SetActive(true);
					}
					break;
				}
				case "PixelKittenBasket":
					if (ChallengeManager.Get().currentChallenge.type != 0)
					{
						interactionText.GetComponent<GUIText>().text = LanguageManager.GetString("Hero_CantSacrificeWithChallengeActive");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_CantSacrifice");
					}
					else
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_SacrificeAKitten");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_SacrificeAKitten_Caps");
					}
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				case "ButtonsController":
				{
					string text2 = null;
					// Names the pad style after the collider's object name: the
					// XboxButtonsController object gets "ABXY", anything else "Shapes".
					text2 = ((!(interactiveColliders[0].gameObject.name == "XboxButtonsController")) ? "\"Shapes\"" : "\"ABXY\"");
					interactionText.GetComponent<GUIText>().text = text + "Initialise " + text2 + " gamepad";
					interactionText.gameObject.SetActive(true);
					break;
				}
				case "VsyncTerminal":
					if (PlayerPrefs.GetInt("EnableVsync") == 1)
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_DisableVSync");
					}
					else
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_EnableVSync");
					}
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				case "CageUnlockTrigger":
					if (smallKeys != 0)
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_Unlock");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_Unlock");
					}
					else
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_KeyRequiredToUnlock");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_KeyRequired");
					}
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				case "FinaleTrigger":
					interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_Investigate");
					interactionText.canvasText.text = LanguageManager.GetString("Hero_Investigate");
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				case "MrBigguns":
					interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_Investigate");
					interactionText.canvasText.text = LanguageManager.GetString("Hero_Investigate");
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				case "ElevatorButtonPanel":
					interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_PushTheButton");
					interactionText.canvasText.text = LanguageManager.GetString("Hero_PushTheButton_Caps");
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				case "LevelUpVial":
				{
					LevelUpVial component2 = interactiveColliders[0].gameObject.GetComponent<LevelUpVial>();
					// Starts true and is cleared when the vial's colour is banned, so the banned
					// text is kept and the canvas label is not changed.
					bool flag10 = true;
					switch (component2.vialType)
					{
					case LevelUpVialType.MaxHealth:
						if (ui.punisher.finalPunishments.NoRedLevelUpVials())
						{
							flag10 = false;
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_RedVialsNotAllowed");
						}
						break;
					case LevelUpVialType.AttackPower:
						if (ui.punisher.finalPunishments.NoGreenLevelUpVials())
						{
							flag10 = false;
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_GreenVialsNotAllowed");
						}
						break;
					case LevelUpVialType.Mystery:
						if (ui.punisher.finalPunishments.NoPurpleLevelUpVials())
						{
							flag10 = false;
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_PurpleVialsNotAllowed");
						}
						break;
					}
					if (flag10)
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_Consume");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_Consume");
					}
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				}
				case "Conversation":
					if (interactiveColliders[0].gameObject.name == "Conversation RhinoCat")
					{
						if (ui.homeTownManager.heroHasLaxativeForBigguns)
						{
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_AdministerLaxative");
							interactionText.canvasText.text = LanguageManager.GetString("Hero_GiveLaxative");
						}
						else
						{
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_TalkToMrBigguns");
							interactionText.canvasText.text = LanguageManager.GetString("Hero_Talk");
						}
					}
					else
					{
						NPC nPC = (NPC)interactiveColliders[0].transform.parent.GetComponent(typeof(NPC));
						StringBuilder stringBuilder = new StringBuilder();
						stringBuilder.Append(LanguageManager.GetString("Hero_TalkToPersonName"));
						bool isRussian = LanguageManager.Global.currentLanguage == Language.Russian;
						// The NPC's English name is looked up for the current language, with a
						// separate flag passed for Russian.
						stringBuilder.Replace("%PERSON_NAME%", LanguageManager.GetLocalisedNpcNameFromEnglishName(nPC.npcName, isRussian));
						interactionText.GetComponent<GUIText>().text = text + stringBuilder.ToString();
						interactionText.canvasText.text = LanguageManager.GetString("Hero_Talk");
					}
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				case "TreasureChest":
					treasureChest = interactiveColliders[0].gameObject.GetComponent<TreasureChest>();
					switch (treasureChest.state)
					{
					case TreasureChestState.Closed:
						if (treasureChest.lockedByBoss)
						{
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_DefeatBossToOpen");
							interactionText.canvasText.text = LanguageManager.GetString("Hero_DefeatBossToOpen_Caps");
						}
						else if (treasureChest.lockedByElite)
						{
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_DefeatEliteToOpen");
							interactionText.canvasText.text = LanguageManager.GetString("Hero_DefeatEliteToOpen_Caps");
						}
						else
						{
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_Open");
							interactionText.canvasText.text = LanguageManager.GetString("Hero_Open");
						}
						interactionText.gameObject.SetActive(true);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
							ui.newCanvas.singleplayerInteractionBox.SetActive(true);
						}
						break;
					case TreasureChestState.Open:
						if (treasureChest.loot != null)
						{
							ui.treasureChestPopUp.chest = treasureChest;
							string text3 = null;
							EquipmentAttributes component9 = treasureChest.loot.GetComponent<EquipmentAttributes>();
							bool flag11 = false;
							if (component9 != null)
							{
								flag11 = ui.treasureChestPopUp.SetText(LanguageManager.GetString(component9.stringIDForName), component9.GetRarityColorColor(), component9.rarity, component9.condensedDescription, component9.gameObject, thisHero);
								text3 = LanguageManager.GetString(component9.stringIDForName);
							}
							else
							{
								Consumable component12 = treasureChest.loot.GetComponent<Consumable>();
								flag11 = ui.treasureChestPopUp.SetText(LanguageManager.GetString(component12.stringIDForName), Color.white, 0, (!(component12 != null)) ? null : component12.description, treasureChest.loot, thisHero);
								text3 = LanguageManager.GetString(component12.stringIDForName);
							}
							// Offers Equip only when the pop-up says the loot is an upgrade and
							// auto-equip is on, and never for a weapon of a different tag. This is
							// the same rule the Interact handling above uses.
							bool flag12 = flag11 && AutoEquipBetterLoot();
							if (flag12 && treasureChest.loot.GetComponent<Weapon2>() != null && !treasureChest.loot.gameObject.CompareTag(inventory.equippedItem.gameObject.tag))
							{
								flag12 = false;
							}
							StringBuilder stringBuilder3 = new StringBuilder();
							stringBuilder3.Append(text);
							if (flag12)
							{
								stringBuilder3.Append(LanguageManager.GetString("Hero_EquipItemName"));
							}
							else
							{
								stringBuilder3.Append(LanguageManager.GetString("Hero_TakeItemName"));
							}
							stringBuilder3.Replace("%ITEM_NAME%", text3);
							interactionText.GetComponent<GUIText>().text = stringBuilder3.ToString();
							interactionText.canvasText.text = ((!flag12) ? LanguageManager.GetString("Hero_TakeLoot") : LanguageManager.GetString("Hero_EquipLoot"));
						}
						else
						{
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_Close");
							interactionText.canvasText.text = LanguageManager.GetString("Hero_Close");
						}
						interactionText.gameObject.SetActive(true);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
							ui.newCanvas.singleplayerInteractionBox.SetActive(true);
						}
						break;
					default:
						interactionText.gameObject.SetActive(false);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionBox.SetActive(false);
						}
						break;
					}
					break;
				case "Door":
					if (levelCreator.state == LevelCreatorState.Idle)
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_Open");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_Open");
						interactionText.gameObject.SetActive(true);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
							ui.newCanvas.singleplayerInteractionBox.SetActive(true);
						}
					}
					else
					{
						interactionText.gameObject.SetActive(false);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionBox.SetActive(false);
						}
					}
					break;
				case "Waypoint":
				{
					WaypointManager component13 = ui.GetComponent<WaypointManager>();
					// The waypoint prompt is shown only when the level creator is Idle, this hero
					// is not waypointing, and both waypoints exist.
					if (levelCreator.state == LevelCreatorState.Idle && !isWaypointing && component13.waypointA != null && component13.waypointB != null)
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_UseWaypoint");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_UseWaypoint_Caps");
						interactionText.gameObject.SetActive(true);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
							ui.newCanvas.singleplayerInteractionBox.SetActive(true);
						}
					}
					else
					{
						interactionText.gameObject.SetActive(false);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionBox.SetActive(false);
						}
					}
					break;
				}
				case "LockedBlock":
					// With a key, the prompt depends on ui.homeTownManager.ladyTIsCaged. Without
					// one, the existence of any FlagBanner-tagged object picks a flag-return
					// message over the key-required one.
					if (smallKeys != 0)
					{
						if (ui.homeTownManager.ladyTIsCaged)
						{
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_RescueLadyTallowmereFirst");
							interactionText.canvasText.text = LanguageManager.GetString("Hero_RescueLadyTallowmereFirst_Caps");
						}
						else
						{
							interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_Unlock");
							interactionText.canvasText.text = LanguageManager.GetString("Hero_Unlock");
						}
					}
					else if (GameObject.FindWithTag("FlagBanner") != null)
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_LadyTallowmereWouldLikeHerFlagBack");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_ReturnFlagToTallowmere");
					}
					else
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_KeyRequiredToUnlock");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_KeyRequired");
					}
					interactionText.gameObject.SetActive(true);
					if (ui.gameInfo.heroes.Count == 1)
					{
						ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
						ui.newCanvas.singleplayerInteractionBox.SetActive(true);
					}
					break;
				case "FlagBanner":
					if (interactiveColliders[0].transform.parent.gameObject.layer == 12)
					{
						interactionText.GetComponent<GUIText>().text = text + LanguageManager.GetString("Hero_PickUpLadyTallowmereFlag");
						interactionText.canvasText.text = LanguageManager.GetString("Hero_PickUp");
						interactionText.gameObject.SetActive(true);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionText.text = interactionText.GetComponent<GUIText>().text;
							ui.newCanvas.singleplayerInteractionBox.SetActive(true);
						}
					}
					else
					{
						interactionText.gameObject.SetActive(false);
						if (ui.gameInfo.heroes.Count == 1)
						{
							ui.newCanvas.singleplayerInteractionBox.SetActive(false);
						}
					}
					break;
				}
			}
			// The background is resized only when some prompt ended up visible.
			if (interactionText != null && interactionText.gameObject.activeSelf)
			{
				interactionText.UpdateBackgroundWidth();
			}
		}
		else
		{
			if (interactionText != null && interactionText.gameObject.activeSelf)
			{
				interactionText.gameObject.SetActive(false);
			}
			if (ui.gameInfo.heroes.Count == 1 && ui.newCanvas.singleplayerInteractionBox.activeSelf)
			{
				ui.newCanvas.singleplayerInteractionBox.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Both this method and SwitchLevel hand straight off to the level creator. SwitchLevel is also
	/// called by name through Invoke when a waypoint is used, so renaming it breaks that call.
	/// </summary>
	public void LoadNewLevel()
	{
		levelCreator.CreateNewLevel();
	}

	public void SwitchLevel()
	{
		levelCreator.SwitchLevel();
	}

	public bool CanBlockExplosion(Vector3 explosionPosition)
	{
		// The shield blocks an explosion only when the hero can act, the shield is raised, and the
		// hero faces it: an explosion to the left needs a negative x scale, one to the right a
		// positive one. An explosion at exactly the hero's x is never blocked.
		return CanDoStuff() && shield.IsRaised() && ((explosionPosition.x < base.transform.position.x && base.transform.localScale.x < 0f) || (explosionPosition.x > base.transform.position.x && base.transform.localScale.x > 0f));
	}

	public void ShakeScreen()
	{
		// One hero shakes the whole screen; in co-op only this player's HUD shakes, found by
		// player number minus one.
		if (ui.gameInfo.heroes.Count == 1)
		{
			((ScreenIsShaking)GetComponent(typeof(ScreenIsShaking))).BeginShaking();
		}
		else
		{
			ui.playerHudManager.huds[player.number - 1].isShaking.Shake();
		}
	}

	public int GetAdjustedDamage(int d)
	{
		// Random.Range(1, 101) gives 1 to 100, so the damage doubles with a chance of critChance +
		// gear_critChance percent. For example, 3 + 2 gives 5 percent.
		if (UnityEngine.Random.Range(1, 101) <= (passives.critChance + passives.gear_critChance))
		{
			return d * 2;
		}
		return d;
	}

	/// <summary>
	/// Works out the final damage, subtracts it from health, records it, and plays hit feedback. It
	/// returns the amount actually taken, which callers such as the feeler code in Update show as
	/// floating text.
	/// </summary>
	public int DealDamage(int amount, ElementType elementType)
	{
		// Waypointing heroes take nothing, and the grenade and rocket flags are cleared so they do
		// not carry over to a later hit.
		if (isWaypointing)
		{
			ResetLastHitByDamageSources();
			return 0;
		}
		// Doubling comes before resistances, so the resistances cut the doubled amount.
		if (ui.punisher.finalPunishments.EnemiesDealDoubleDamage())
		{
			amount *= 2;
		}
		// Sacrificial-kitten damage skips resistances and the minimum of 1, so it can be 0.
		if (elementType != ElementType.SacrificialKittens)
		{
			if (!ui.punisher.finalPunishments.ResistancesAreNulled())
			{
				int num = 0;
				switch (elementType)
				{
				case ElementType.Physical:
					num += passives.physicalResistance + passives.gear_physicalResistance;
					break;
				case ElementType.Fire:
					num += passives.fireResistance + passives.gear_fireResistance;
					break;
				case ElementType.Lightning:
					num += passives.lightningResistance + passives.gear_lightningResistance;
					break;
				case ElementType.Acid:
					num += passives.acidResistance + passives.gear_acidResistance;
					break;
				}
				num += passives.resistAll + passives.gear_resistAll;
				// Each point of resistance removes half a point of damage, rounded up. For
				// example, 20 physical damage with physical 3 + gear 2 and resistAll 1 gives 6
				// points, ceil(3) = 3 removed, 17 left.
				amount -= Mathf.CeilToInt((float)num * 0.5f);
			}
			if (amount < 1)
			{
				amount = 1;
			}
		}
		// One hit never takes more than a quarter of maxHealth, rounded; with maxHealth 40 the 17
		// above is cut to 10.
		int num2 = Mathf.RoundToInt((float)maxHealth * 0.25f);
		if (amount > num2)
		{
			amount = num2;
		}
		health -= amount;
		stats.damageTaken += amount;
		timeLastHit = Time.time;
		if (health < 0)
		{
			health = 0;
		}
		// At zero health an open massive GUI is closed.
		if (health == 0 && ui.massiveGui.IsVisible)
		{
			ui.massiveGui.gameObject.SetActive(false);
		}
		if (health == 0)
		{
			// A death achievement for a grenade or rocket kill is sent only on a platform with
			// achievements and while the cheat lines are hidden. The grenade flag wins when both
			// are set.
			if ((Game.IsSignedIntoGameCenter || ui.steamManager != null || LocalAchievementManager.Get() != null || ThisPlatform.IsXboxOne) && !ui.devConsole.cheatLines.gameObject.activeSelf)
			{
				if (hitByGrenade)
				{
					ui.achievementHelper.SendMessage("KilledByGrenade");
				}
				else if (hitByRocketLauncher)
				{
					ui.achievementHelper.SendMessage("KilledByRocketLauncher");
				}
			}
		}
		if (isAlive)
		{
			ShakeScreen();
			if (amount > 0)
			{
				if (ui.gameInfo.heroes.Count == 1)
				{
					bloodOverlay.Enable();
					ui.damageIndicator.Indicate();
				}
				else
				{
					ui.playerHudManager.huds[player.number - 1].ShowDamageGlow();
				}
			}
		}
		if (amount > 0)
		{
			hitAudioSource.enabled = true;
			ui.vm.PlaySoundEffect(hitAudioSource);
		}
		// Vibration grows with missing health but is never below 0.35. For example, 30 of 40
		// health gives 1 - 0.75 = 0.25, which is raised to 0.35.
		float num3 = 1f - (float)health / ((float)maxHealth * 1f);
		vibrator.AddVibration(Mathf.Max(0.35f, num3), 0.15f);
		// An unstealthed hero always flinches. A stealthed one has a 15 percent chance per hit of
		// being unstealthed and flinching; otherwise it stays hidden with no flinch or flash.
		if (!isStealthed || UnityEngine.Random.Range(0f, 1f) <= 0.15f)
		{
			stealthComponent.Unstealth();
			((HeroIsFlinching)GetComponent(typeof(HeroIsFlinching))).Flinch();
			if (amount > 0)
			{
				outfit.spriteHitFlasher.FlashSprites();
				hair.spriteHitFlasher.FlashSprites();
				if (hat != null)
				{
					hat.spriteHitFlasher.FlashSprites();
				}
				skinSpriteFlasher.FlashSprites();
			}
		}
		// Shows the low-health text only while the health warning component is still disabled and
		// the hero is not at 0.
		if (HealthIsLow() && !heroHealthWarning.enabled && health > 0)
		{
			FloatingText.CreateFloatingText(base.transform.position, LanguageManager.GetString("Hero_LowHealth"), Color.white, FloatingText.WarningFontSize, thisHero);
		}
		ResetLastHitByDamageSources();
		return amount;
	}

	public void ResetLastHitByDamageSources()
	{
		hitByGrenade = false;
		hitByRocketLauncher = false;
	}

	/// <summary>
	/// Turning the component off and then on restarts its enable cycle even if a spin is already
	/// running.
	/// </summary>
	public void Spin()
	{
		Behaviour behaviour = (HeroIsSpinning)GetComponent(typeof(HeroIsSpinning));
		behaviour.enabled = false;
		behaviour.enabled = true;
	}

	/// <summary>
	/// Handles death after the frame's updates. A hero already dead is held lying on its side at
	/// 270 degrees. The first frame at zero health switches the hero to dead, opens its revive
	/// trigger, and either shows the game-over screen when every hero is dead or plays the revive
	/// sound.
	/// </summary>
	public void LateUpdate()
	{
		if (health <= 0 && !isAlive)
		{
			Vector3 localEulerAngles = base.transform.localEulerAngles;
			localEulerAngles.z = 270f;
			base.transform.localEulerAngles = localEulerAngles;
			return;
		}
		if (health <= 0)
		{
			isAlive = false;
			reviveTrigger.SetActive(true);
			// Scanned after this hero's isAlive is cleared, so the flag means no hero in the list
			// is alive.
			bool flag = true;
			for (int i = 0; i < ui.gameInfo.heroes.Count; i++)
			{
				if (ui.gameInfo.heroes[i].isAlive)
				{
					flag = false;
					break;
				}
			}
			Vector3 localEulerAngles2 = base.transform.localEulerAngles;
			localEulerAngles2.z = 270f;
			base.transform.localEulerAngles = localEulerAngles2;
			health = 0;
			ui.vm.PlaySoundEffect(ui.youHaveDiedSound);
			((HeroIsWalking)GetComponent(typeof(HeroIsWalking))).enabled = false;
			((HeroHealthWarning)GetComponent(typeof(HeroHealthWarning))).enabled = false;
			ui.heroEquipmentText.SetActive(false);
			shield.LowerShield(false);
			((CreatureShoulders)base.transform.GetComponentInChildren(typeof(CreatureShoulders)).GetComponent(typeof(CreatureShoulders))).enabled = false;
			if (flag)
			{
				if (ui.devConsole.IsOpen())
				{
					ui.devConsole.HideConsole();
				}
				// The death time is recorded on hero 0, whichever hero died last.
				ui.gameInfo.heroes[0].timeDied = Time.time;
				ui.youHaveDied.Show();
				GameObject gameObject = GameObject.FindGameObjectWithTag("SpeechBubble");
				if (gameObject != null)
				{
					gameObject.gameObject.SetActive(false);
				}
				ui.redArrows[player.number - 1].gameObject.SetActive(false);
			}
			else
			{
				ui.vm.PlaySoundEffect(reviveTrigger.GetComponent<AudioSource>());
			}
		}
		else if (HealthIsLow() && !heroHealthWarning.enabled)
		{
			heroHealthWarning.Warn();
		}
	}

	public bool HealthIsLow()
	{
		// For example, maxHealth 40 with threshold 0.25 reports low at 10 health or less.
		if ((float)health <= (float)maxHealth * healthWarningThreshold)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only the small key count is written to the collectables text.
	/// </summary>
	public void UpdateCollectablesText()
	{
		ui.collectablesText.GetComponent<GUIText>().text = smallKeys.ToString();
		ui.collectablesText.UpdateSizes();
	}

	/// <summary>
	/// Called by name through Invoke when a waypoint is used.
	/// </summary>
	public void ShowBigBlackOverlay()
	{
		ui.bigBlackScreenOverlay.ShowOverlay();
	}

	/// <summary>
	/// Any hero in a conversation stops every hero. Otherwise the hero needs to be alive and not
	/// paused, flinching, stunned, waypointing, drinking a vial, in a cutscene or using the dev
	/// console. Also needed: the massive GUI hidden or sliding down, no revive in progress, no
	/// feeler pulling, and the loading bar's roomCreator flag off.
	/// </summary>
	public bool CanDoStuff()
	{
		foreach (Hero hero in ui.gameInfo.heroes)
		{
			if (hero.currentConversation != null)
			{
				return false;
			}
		}
		if (isAlive && Time.timeScale > 0f && !isFlinching && !isStunned && !isWaypointing && drinkingVial == null && cutsceneController == null && !ui.devConsole.IsOpen())
		{
			if (!ui.massiveGui.gameObject.activeSelf || ui.massiveGui.slidingDown)
			{
				if (!revivingAHero.enabled && feelerPullingHero == null)
				{
					return !ui.loadingBar.roomCreator;
				}
				return false;
			}
			return false;
		}
		return false;
	}
}
