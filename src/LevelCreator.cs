/*
 * Acts as the scene's level manager: it holds the grid vectors of the room being built, the list
 * of rooms created so far and the active room container, and it exposes itself through the static
 * Global field. Awake sets player-preference defaults, scales enemy stats once and schedules
 * CreateNewLevel, which hands room building to a fresh RoomCreator component.
 * FinishCreatingRoomAndReveal and SwitchLevel both end in RevealRoom, which shows the active
 * container, restores hero physics and music, and reports room milestones. Stat helpers scale
 * monster and trap numbers from the hero's soul-group total, and the picker methods choose
 * monsters, traps, pinwheel tracks and upcoming room sequences at random.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class LevelCreator : MonoBehaviour
{
	/// <summary>
	/// Seconds Awake waits before calling CreateNewLevel, so the scene can finish loading first.
	/// </summary>
	public static float creationDelay = 0.3f;
	/// <summary>
	/// Assigned in Awake, so it is null until a LevelCreator has woken; GetLevelCreator looks the
	/// object up by tag instead.
	/// </summary>
	public static LevelCreator Global;
	
	/// <summary>
	/// Grid coordinates of floor tiles in the room being built; pinwheel placement and wall
	/// generation test membership here, and world positions come from multiplying by scale.
	/// </summary>
	public List<Vector2> floorVectors = new List<Vector2>();
	/// <summary>
	/// Grid coordinates next to floor that are not floor; AddWallVectorIfNeeded keeps this list
	/// free of duplicates and of floor tiles.
	/// </summary>
	public List<Vector2> wallVectors = new List<Vector2>();
	public List<GameObject> monsterPrefabs = new List<GameObject>();
	public List<GameObject> blockTrapPrefabs = new List<GameObject>();
	
	/// <summary>
	/// Derived in Awake as the saved DecalLimitNotches value times 50, so 6 notches give 300.
	/// </summary>
	public int decalLimit;
	public int roomsClearedInPreviousGame; // used when the user resumes after quitting
	public int buildNumber;
	
	/// <summary>
	/// Counts LevelUpEnemyStats calls; Awake resets it to 0 and then calls LevelUpEnemyStats, so it
	/// is 1 once Awake finishes.
	/// </summary>
	public int numberOfTimesEnemiesHaveLevelledUp;
	
	public List<Vector2> spawnableVectors = new List<Vector2>();
	/// <summary>
	/// Floor tiles that belong to passages; a wall added next to one of these is also recorded in
	/// passageWallVectors.
	/// </summary>
	public List<Vector2> passageFloorVectors = new List<Vector2>();
	public List<Vector2> passageWallVectors = new List<Vector2>();
	
	public List<Vector2> vectorsWithHiddenSprites = new List<Vector2>();
	
	public GameObject wallPrefab;
	public GameObject backgroundRoomTilePrefab;
	public GameObject doorPrefab;
	public GameObject fadeToBlackPrefab;
	public GameObject fadeToBlackCornerPrefab;
	public GameObject levelModifierPrefab;
	public GameObject smallKeyPrefab;
	public GameObject lockedBlockPrefab;
	public GameObject rockSkirtingPrefab;
	
	/// <summary>
	/// Grid-to-world multiplier used when turning tile coordinates into positions for heroes and
	/// pinwheel endpoints.
	/// </summary>
	public float scale;
	
	public List<LevelCreatorRoom> roomsCreated = new List<LevelCreatorRoom>();
	/// <summary>
	/// The active room's root object; CurrentRoom, AddToCurrentLevel, the room number and most
	/// reveal logic read it, so it must be set before those run.
	/// </summary>
	public GameObject currentLevelContainer;
			
	/// <summary>
	/// Returns null instead of throwing when no container is active; the other methods call
	/// GetComponent on the container directly and need it to be non-null.
	/// </summary>
	public LevelCreatorRoom CurrentRoom
	{
		get
		{
			if (currentLevelContainer)
			{
				return currentLevelContainer.GetComponent<LevelCreatorRoom>();
			}
			return null;
		}
	}
	
	/// <summary>
	/// Awake and RevealRoom both set this to Idle.
	/// </summary>
	public LevelCreatorState state;
	
	/// <summary>
	/// The room being built; FinishCreatingRoomAndReveal reads its intro speech clips.
	/// </summary>
	public LevelCreatorRoom roomToCreate;
	public GameObject passageFadeToBlackPrefab;
	public Vector2 rightMostPassageFloorVector;
	
	public Vector2 leftMostPassageFloorVector;
	/// <summary>
	/// The container SwitchLevel activates next; SwitchLevel consumes it and sets it back to null.
	/// </summary>
	public GameObject containerToEnable;
	
	/// <summary>
	/// SwitchLevel checks this before waypointHeroIsEntering, so when both are set the passage
	/// wins.
	/// </summary>
	public LevelCreatorPassage passageHeroIsEntering;
	public Waypoint waypointHeroIsEntering;
	
	/// <summary>
	/// Looked up in Awake; nearly every method reaches the UI, other heroes and stats through this
	/// lead hero.
	/// </summary>
	public Hero hero;
	
	/// <summary>
	/// Returns a monster prefab for the next spawn. A single-monster challenge forces its one
	/// prefab from the prefab master. Otherwise a uniformly random pick is made from the enabled
	/// prefabs in monsterPrefabs, and the method returns null after logging an error when none
	/// qualify.
	/// </summary>
	public GameObject GetRandomMonsterPrefab()
	{
		GameObject toReturn = null;
		
		ChallengeType challengeType = ChallengeManager.Get().currentChallenge.type;
		switch (challengeType)
		{
		case ChallengeType.ArcherChallenge:
			toReturn = hero.ui.prefabMaster.archer;
			break;
			
		case ChallengeType.BloatChallenge:
			toReturn = hero.ui.prefabMaster.bloat;
			break;
			
		case ChallengeType.ConductorChallenge:
			toReturn = hero.ui.prefabMaster.conductor;
			break;
			
		case ChallengeType.FeelerChallenge:
			toReturn = hero.ui.prefabMaster.feeler;
			break;
			
		case ChallengeType.FireMageChallenge:
			toReturn = hero.ui.prefabMaster.fireMage;
			break;
			
		case ChallengeType.FlailKnightChallenge:
			toReturn = hero.ui.prefabMaster.flailKnight;
			break;
			
		case ChallengeType.LeaperChallenge:
			toReturn = hero.ui.prefabMaster.leaper;
			break;
			
		case ChallengeType.OgreChallenge:
			toReturn = hero.ui.prefabMaster.ogre;
			break;
			
		case ChallengeType.ZaerieChallenge:
			toReturn = hero.ui.prefabMaster.zaerie;
			break;
			
		default:
			// Default branch: builds a pool from monsterPrefabs, filtering each entry by its
			// PrefabEnabler switch; a monster type with no case below leaves shouldAddThisMonster
			// false and is left out.
			List<GameObject> possibleMonsterObjects = new List<GameObject>();
			// Needs an active container, because the feeler case reads and updates this room's
			// feeler counters.
			LevelCreatorRoom currentRoom = currentLevelContainer.GetComponent<LevelCreatorRoom>();
			int i;
			for (i = 0; i < monsterPrefabs.Count; i++)
			{
				GameObject currentMonsterObject = monsterPrefabs[i];
				Monster currentMonster = currentMonsterObject.GetComponent<Monster>();
				
				bool shouldAddThisMonster = false;
				
				if (currentMonster)
				{
					switch (currentMonster.monsterType)
					{
					case MonsterType.Archer:
						if (!PrefabEnabler.Get().allowArchers)
						{
							// This continue skips to the next prefab in the for loop, not just out
							// of the switch, so a disabled type is never added.
							continue;
						}
						shouldAddThisMonster = true;
						break;
						
					case MonsterType.Bloat:
						if (!PrefabEnabler.Get().allowBloats)
						{
							continue;
						}
						shouldAddThisMonster = true;
						break;
						
					case MonsterType.Conductor:
						if (!PrefabEnabler.Get().allowConductors)
						{
							continue;
						}
						shouldAddThisMonster = true;
						break;
						
					case MonsterType.Feeler:
						// Refreshes the room's feeler cap before comparing, so feelers drop out of
						// the pool once the room's count reaches its maximum.
						currentRoom.SetMaxFeelers();
						if (!PrefabEnabler.Get().allowFeelers || currentRoom.feelerCount >= currentRoom.maxFeelers)
						{
							continue;
						}
						shouldAddThisMonster = true;
						break;
						
					case MonsterType.FireMage:
						if (!PrefabEnabler.Get().allowFireMages)
						{
							continue;
						}
						shouldAddThisMonster = true;
						break;
						
					case MonsterType.FlailKnight:
						if (!PrefabEnabler.Get().allowFlailKnights)
						{
							continue;
						}
						shouldAddThisMonster = true;
						break;
						
					case MonsterType.Leaper:
						if (!PrefabEnabler.Get().allowLeapers)
						{
							continue;
						}
						shouldAddThisMonster = true;
						break;
						
					case MonsterType.Ogre:
						if (!PrefabEnabler.Get().allowOgres)
						{
							continue;
						}
						shouldAddThisMonster = true;
						break;
						
					case MonsterType.Zaerie:
						if (!PrefabEnabler.Get().allowZaeries)
						{
							continue;
						}
						shouldAddThisMonster = true;
						break;
					}
					
					if (shouldAddThisMonster)
					{
						possibleMonsterObjects.Add(currentMonsterObject);
					}
				}
				
				else // if this prefab doesn't have the Monster script, it's a pinwheel
				{
					// Prefabs with no Monster component are treated as pinwheels, and only the
					// allowPinwheels switch decides whether they join the pool.
					if (PrefabEnabler.Get().allowPinwheels)
					{
						shouldAddThisMonster = true;
					}
					
					if (shouldAddThisMonster)
					{
						possibleMonsterObjects.Add(currentMonsterObject);
					}
				}
			}
			
			// With an empty pool the break leaves toReturn null, so callers receive null rather
			// than an index error.
			if (possibleMonsterObjects.Count == 0)
			{
				Debug.LogError("Error: possibleMonsterObjects.Count is 0.");
				break;
			}
			
			// Integer Random.Range excludes the upper bound, so each pooled prefab has equal odds.
			toReturn = possibleMonsterObjects[UnityEngine.Random.Range(0,possibleMonsterObjects.Count)];
			break;
		}
		
		return toReturn;
	}
	
	/// <summary>
	/// Shows the generating text before loading the dungeon scene by name, which destroys this
	/// scene's objects that are not marked to persist.
	/// </summary>
	public void LoadNewLevel()
	{
		GeneratingNewDungeon.ShowText();
		Application.LoadLevel("Dungeon-Day14");
	}
	
	/// <summary>
	/// Finds the object tagged LevelCreator; returns null when no such object exists.
	/// </summary>
	public static LevelCreator GetLevelCreator()
	{
		GameObject lc = GameObject.FindWithTag("LevelCreator");
		if (lc != null)
		{
			return lc.GetComponent<LevelCreator>();
		}
		return null;
	}
	
	/// <summary>
	/// Puts a spawned object under the active room so it is hidden and shown with that room; with
	/// no active room it is moved to the scene root. A null argument does nothing.
	/// </summary>
	public void AddToCurrentLevel(GameObject go)
	{
		if (go != null)
		{
			if (currentLevelContainer != null)
			{
				go.transform.parent = currentLevelContainer.transform;
			}
			else
			{
				go.transform.parent = null;
			}
		}
	}
	
	/// <summary>
	/// Room number shown to the player, counting rooms from an earlier saved game: 3 rooms cleared
	/// before and the current room at index 2 give 5. IndexOf gives -1 when the current room is not
	/// in roomsCreated.
	/// </summary>
	public int GetCurrentRoomNumber()
	{
		return roomsClearedInPreviousGame + roomsCreated.IndexOf(currentLevelContainer.GetComponent<LevelCreatorRoom>());
	}
	
	/// <summary>
	/// Rolls a damage value that grows with the hero's total soul groups S (held plus turned in):
	/// ceil((10 + S × int 3..10) × 0.1..0.2). With S = 2, a roll of 5 and a factor of 0.15: (10 +
	/// 10) × 0.15 = 3, and a trap halves and floors that to 1.
	/// </summary>
	public int AssignRandomDamage(bool forTrap, ElementType element)
	{
		int heroHealth = hero.maxHealth;
		
		int damage = Mathf.CeilToInt((10 + (hero.soulGroups.Count+hero.soulGroupsTurnedIn)*UnityEngine.Random.Range(3,11)) * UnityEngine.Random.Range(0.1f,0.2f));
		
		if (forTrap)
		{
			damage = Mathf.FloorToInt(damage * 0.5f);
		}
		
		// Keeps damage at least 1, which matters when the trap halving floors a small roll to 0.
		if (damage < 1)
			damage = 1;
		
		return damage;
	}
	
	/// <summary>
	/// Rolls monster health from the soul-group total S. Bosses use a multiplier range of
	/// Range(6,7), which can only give 6, and normal monsters use 3 to 6. With S = 2 a boss gets (1
	/// + 12) × 50 = 650, while with S = 0 a normal monster gets ceil(1 × 2.5..5.5), that is 3 to 6.
	/// </summary>
	public int AssignRandomHealth(bool forBoss)
	{	
		int convenientNumber = 1;
		convenientNumber += (hero.soulGroups.Count+hero.soulGroupsTurnedIn)*UnityEngine.Random.Range(forBoss?6:3,7);
		if (convenientNumber < 1)
			convenientNumber = 1;
		
		int health = 0;
		
		if (forBoss)
		{
			health = convenientNumber*50;
		}
		else
		{
			health = (int)Mathf.Ceil(convenientNumber*UnityEngine.Random.Range(2.5f,5.5f));
		}
		
		// Floors health at 3, so even the lowest rolls survive more than one weak hit.
		if (health < 3)
		{
			health = 3;
		}
		
		return health;
	}
	
	public MonsterStats archerStats;
	public MonsterStats conductorStats;
	public MonsterStats fireMageStats;
	public MonsterStats ogreStats;
	public MonsterStats zaerieStats;
	public MonsterStats leaperStats;
	public MonsterStats flailKnightStats;
	public MonsterStats feelerStats;
	public MonsterStats bloatStats;
	public MonsterStats hydraStats;
	public MonsterStats jazzaStats;
	public MonsterStats biggunsStats;
	public MonsterStats poisonTrapStats;
	public MonsterStats spikeTrapStats;
	public MonsterStats pinwheelStats;
	
	public bool needToSayThatEnemiesAreStronger;
	
	/// <summary>
	/// Raises every stored stat block. Each new value is the larger of the old value plus a minimum
	/// step and a fresh roll, so stats never drop and usually climb by at least 1 per call. Zaerie
	/// values are rolled at one third, traps add a random 1 or 2 to their old damage, and Jazza
	/// damage may stay unchanged because its step is 0.
	/// </summary>
	public void LevelUpEnemyStats()
	{
		numberOfTimesEnemiesHaveLevelledUp += 1;
		
		// Monster
		
		archerStats.health = Mathf.Max(archerStats.health+1, AssignRandomHealth(false));
		archerStats.damage = Mathf.Max(archerStats.damage+1, AssignRandomDamage(false, ElementType.Physical));
		
		bloatStats.health = Mathf.Max(bloatStats.health+1, AssignRandomHealth(false));
		bloatStats.damage = Mathf.Max(bloatStats.damage+1, AssignRandomDamage(false, ElementType.Physical));
		
		conductorStats.health = Mathf.Max(conductorStats.health+1, AssignRandomHealth(false));
		conductorStats.damage = Mathf.Max(conductorStats.damage+1, AssignRandomDamage(false, ElementType.Lightning));
		
		feelerStats.health = Mathf.Max(feelerStats.health+1, AssignRandomHealth(false));
		feelerStats.damage = Mathf.Max(feelerStats.damage+1, AssignRandomDamage(false, ElementType.Physical));
		
		fireMageStats.health = Mathf.Max(fireMageStats.health+1, AssignRandomHealth(false));
		fireMageStats.damage = Mathf.Max(fireMageStats.damage+1, AssignRandomDamage(false, ElementType.Fire));
		
		leaperStats.health = Mathf.Max(leaperStats.health+1, AssignRandomHealth(false));
		leaperStats.damage = Mathf.Max(leaperStats.damage+1, AssignRandomDamage(false, ElementType.Physical));
		
		flailKnightStats.health = Mathf.Max(flailKnightStats.health+1, AssignRandomHealth(false));
		flailKnightStats.damage = Mathf.Max(flailKnightStats.damage+1, AssignRandomDamage(false, ElementType.Physical));
		
		ogreStats.health = Mathf.Max(ogreStats.health+1, AssignRandomHealth(false));
		ogreStats.damage = Mathf.Max(ogreStats.damage+1, AssignRandomDamage(false, ElementType.Acid));
		
		// Zaerie rolls are scaled by 0.33 before the comparison; the clamps below keep them at
		// least 1 damage and 3 health after that scaling.
		zaerieStats.health = Mathf.Max(zaerieStats.health+1, Mathf.FloorToInt(AssignRandomHealth(false)*0.33f));
		zaerieStats.damage = Mathf.Max(zaerieStats.damage+1, Mathf.CeilToInt(AssignRandomDamage(false, ElementType.Physical)*0.33f));
		
		if (zaerieStats.damage < 1)
			zaerieStats.damage = 1;
		if (zaerieStats.health < 3)
			zaerieStats.health = 3;
		
		// Bosses
		
		hydraStats.health = Mathf.Max(hydraStats.health+1, AssignRandomHealth(true));
		hydraStats.damage = Mathf.Max(hydraStats.damage+1, AssignRandomDamage(false, ElementType.Acid));
		
		jazzaStats.health = Mathf.Max(jazzaStats.health+4, AssignRandomHealth(true));
		jazzaStats.damage = Mathf.Max(jazzaStats.damage, AssignRandomDamage(false, ElementType.Lightning));
		
		biggunsStats.health = Mathf.Max(biggunsStats.health+3, AssignRandomHealth(true));
		biggunsStats.damage = Mathf.Max(biggunsStats.damage+1, AssignRandomDamage(false, ElementType.Physical));
		
		// Traps
		
		int tempTrapWillWin = Mathf.Max(poisonTrapStats.damage + UnityEngine.Random.Range(1,3), AssignRandomDamage(true, ElementType.Acid));
		int tempSpikeWillWin = Mathf.Max(spikeTrapStats.damage + UnityEngine.Random.Range(1,3), AssignRandomDamage(true, ElementType.Physical));
		int tempPinWillWin = Mathf.Max(pinwheelStats.damage + UnityEngine.Random.Range(1,3), AssignRandomDamage(true, ElementType.Physical));
		
		poisonTrapStats.damage = tempTrapWillWin < 1?1:tempTrapWillWin;
		spikeTrapStats.damage = tempSpikeWillWin < 1?1:tempSpikeWillWin;
		pinwheelStats.damage = tempPinWillWin < 1?1:tempPinWillWin;
		
		// The flag is set only once more than one room has been made, counting rooms from a
		// resumed save.
		if (roomsCreated.Count + roomsClearedInPreviousGame > 1)
			needToSayThatEnemiesAreStronger = true;
	}
	
	public List<BossBody> bossBodies = new List<BossBody>();
	public List<int> roomNumbersToLevelUpEnemyStats = new List<int>();
	/// <summary>
	/// Grid columns and rows already used by vertical and horizontal pinwheel tracks;
	/// InitialisePinwheel destroys a new pinwheel whose track repeats one of them.
	/// </summary>
	public List<int> pinwheelXs = new List<int>();
	public List<int> pinwheelYs = new List<int>();
	
	public PrefabMaster prefabMaster;
	
	public GameObject zaeriePrefab;
	public GameObject oldMan1Prefab;
	public GameObject levelUpVialPrefab;
	
	[HeaderAttribute("Room Sequences")]
	public List<LevelCreatorRoomSequence> roomSequences = new List<LevelCreatorRoomSequence>();
	public Sprite lockedDoorDesaturatedSprite;
	public float chanceToSpawnWaypoint;
	public List<LevelCreatorRoom> upcomingRoomsToCreate = new List<LevelCreatorRoom>();
	public List<string> weaponTagsThatTreasureChestsHaveSpawned = new List<string>();
	public List<Sprite> bigGemSpritesAvailable = new List<Sprite>();
	
	public VersionChecker versionChecker;
	
	/// <summary>
	/// Runs before any room exists: publishes Global, finds the hero and prefab master, gets or
	/// creates the version checker, rolls the first enemy stats, fills in missing preferences and
	/// then schedules room creation.
	/// </summary>
	public void Awake()
	{
		Global = this;
		
		hero = Hero.GetHero();
		
		numberOfTimesEnemiesHaveLevelledUp = 0;
		
		prefabMaster = PrefabMaster.GetPrefabMaster();
		
		GameObject vcGO = GameObject.FindGameObjectWithTag("VersionChecker");
		if (vcGO != null)
		{
			versionChecker = vcGO.GetComponent<VersionChecker>();
		}
		else
		{
			// When the scene has no tagged version checker, one is created from the prefab master
			// and then parented under this object like a found one.
			versionChecker = (Instantiate(prefabMaster.versionChecker) as GameObject).GetComponent<VersionChecker>();
		}
		versionChecker.transform.parent = transform;
		
		LevelUpEnemyStats();
		
		bool shouldSavePlayerPrefs = false;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so 0 is treated as unset here and
		// replaced with 1.
		if (PlayerPrefs.GetInt("enableMusic") == 0)
		{
			PlayerPrefs.SetInt("enableMusic", 1);
		}
		
		if (PlayerPrefs.GetInt("enableSoundEffects") == 0)
		{
			PlayerPrefs.SetInt("enableSoundEffects", 1);
		}
		else if (PlayerPrefs.GetInt("enableSoundEffects") == -1)
		{
			AudioListener.volume = 0;
		}
		
		if (!PlayerPrefs.HasKey("AutoEquipBetterLoot"))
		{
			PlayerPrefs.SetInt("AutoEquipBetterLoot", 1);
			shouldSavePlayerPrefs = true;
		}
		
		if (!PlayerPrefs.HasKey("ChosenItemComparisonAttributeType"))
		{
			int index = 501;
			PlayerPrefs.SetInt("ChosenItemComparisonAttributeType", index);
			shouldSavePlayerPrefs = true;
		}
		
		// Runs once per install, keyed by a flag: the starting decal notch count depends on which
		// device tag or input setup is found, checked in the order shown.
		if (PlayerPrefs.GetInt("Version303_Initialised") == 0)
		{
			PlayerPrefs.SetInt("Version303_Initialised", 1);
			
			if (GameObject.FindWithTag("IS_AMAZON_FIRE_TV") != null)
			{
				PlayerPrefs.SetInt("DecalLimitNotches", 2);
			}
			else if (hero.mobileButtonArea != null)
			{
				PlayerPrefs.SetInt("DecalLimitNotches", 6);
			}
			else if (Game.IsJump)
			{
				PlayerPrefs.SetInt("DecalLimitNotches", 5);
			}
			else
			{
				PlayerPrefs.SetInt("DecalLimitNotches", 8);
			}
			
			shouldSavePlayerPrefs = true;
		}
		
		if (!PlayerPrefs.HasKey("UpDownNavigatesWeaponWheel"))
		{
			PlayerPrefs.SetInt("UpDownNavigatesWeaponWheel", -1);
			shouldSavePlayerPrefs = true;
		}
		
		if (!PlayerPrefs.HasKey("AntiAliasingAmount"))
		{
			int defaultAA = 0;
			PlayerPrefs.SetInt("AntiAliasingAmount", defaultAA);
			// Applies the stored anti-aliasing level to the quality settings every launch, not
			// only when the default is first written.
			QualitySettings.antiAliasing = defaultAA;
			shouldSavePlayerPrefs = true;
		}
		else
		{
			QualitySettings.antiAliasing = PlayerPrefs.GetInt("AntiAliasingAmount");
		}
		
		if (!PlayerPrefs.HasKey("Hero0_AllowVibration"))
		{
			PlayerPrefs.SetInt("Hero0_AllowVibration", 1);
			PlayerPrefs.SetInt("Hero1_AllowVibration", 1);
			PlayerPrefs.SetInt("Hero2_AllowVibration", 1);
			PlayerPrefs.SetInt("Hero3_AllowVibration", 1);
			
			shouldSavePlayerPrefs = true;
		}
		
		// Preferences are written to disk through the manager only when one of the keys that set
		// this flag was added.
		if (shouldSavePlayerPrefs)
		{
			PlayerPrefsManager.SavePlayerPrefs();
		}
		
		decalLimit = PlayerPrefs.GetInt("DecalLimitNotches")*50;
		
		state = LevelCreatorState.Idle;
		
		// Invoke calls by method name, so renaming CreateNewLevel would silently stop room
		// creation.
		Invoke("CreateNewLevel", creationDelay); // Give the scene time to load
	}
	
	/// <summary>
	/// Highest floor tile by y; ties keep the first one found, and an empty list returns
	/// Vector2.zero.
	/// </summary>
	public Vector2 GetTopMostFloorVector()
	{
		Vector2 toReturn = Vector2.zero;
		bool foundFirstOne = false;
		
		foreach (Vector2 v in floorVectors)
		{
			if (!foundFirstOne || v.y > toReturn.y)
			{
				toReturn = v;
				foundFirstOne = true;
			}
		}
		
		return toReturn;
	}
	
	/// <summary>
	/// Left-most spawnable tile by x, keeping the first on ties; returns Vector2.zero when
	/// spawnableVectors is empty.
	/// </summary>
	public Vector2 GetLeftMostSpawnableVector()
	{
		Vector2 toReturn = Vector2.zero;
		bool foundFirstOne = false;
		
		foreach (Vector2 v in spawnableVectors)
		{
			if (!foundFirstOne || v.x < toReturn.x)
			{
				toReturn = v;
				foundFirstOne = true;
			}
		}
		
		return toReturn;
	}
	
	public Vector2 GetRightMostSpawnableVector()
	{
		Vector2 toReturn = Vector2.zero;
		bool foundFirstOne = false;
		
		foreach (Vector2 v in spawnableVectors)
		{
			if (!foundFirstOne || v.x > toReturn.x)
			{
				toReturn = v;
				foundFirstOne = true;
			}
		}
		
		return toReturn;
	}
	
	/// <summary>
	/// Drops the lead hero at the passage's spawn tile with no velocity, facing into the room: a
	/// Right-side passage gives x scale -1. A spawn tile of (4, 2) with scale 0.5 lands at (2,
	/// 0.75) after the 0.25 downward offset; the camera and every other hero are snapped to the
	/// same spot.
	/// </summary>
	public void PositionHeroOnPassage()
	{
		// Place heroes
		hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		
		Vector3 scale = hero.transform.localScale;
		scale.x = passageHeroIsEntering.side==LevelCreatorPassageSide.Right?-1:1;
		hero.transform.localScale = scale;
		
		hero.transform.position = new Vector3(passageHeroIsEntering.heroSpawnVector.x*(this.scale),passageHeroIsEntering.heroSpawnVector.y*(this.scale),0) - new Vector3(0,0.25f,0);
		hero.ui.cameraContainer.transform.position = hero.transform.position;
		
		foreach (Hero h in hero.ui.gameInfo.heroes)
		{
			if (h != hero)
			{
				h.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				h.transform.position = hero.transform.position;
			}
		}
	}
	
	/// <summary>
	/// Same placement as PositionHeroOnPassage but from the waypoint's spawn tile, and the hero's
	/// facing is left as it was.
	/// </summary>
	public void PositionHeroOnWaypoint()
	{
		// Place heroes
		hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		
		hero.transform.position = new Vector3(waypointHeroIsEntering.heroSpawnVector.x*(this.scale),waypointHeroIsEntering.heroSpawnVector.y*(this.scale),0) - new Vector3(0,0.25f,0);
		hero.ui.cameraContainer.transform.position = hero.transform.position;
		
		foreach (Hero h in hero.ui.gameInfo.heroes)
		{
			if (h != hero)
			{
				h.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				h.transform.position = hero.transform.position;
			}
		}
	}
	
	/// <summary>
	/// Moves play into an already built room. The old container is disabled, containerToEnable
	/// becomes current and is cleared, and the room label is refreshed before the heroes are
	/// placed. All heroes sit on layer 22 during the switch and return to layer 13 at the end.
	/// </summary>
	public void SwitchLevel()
	{
		// Switch current level
		foreach (Hero h in hero.ui.gameInfo.heroes)
		{
			h.gameObject.layer = 22;
		}
		
		currentLevelContainer.SetActive(false);
		
		currentLevelContainer = containerToEnable;
		containerToEnable = null;
		// Must run after currentLevelContainer is reassigned, since the label is built from the
		// current room.
		UpdateRoomNameGUI();
		
		currentLevelContainer.SetActive(true);
		
		bool heroIsEnteringPassage = passageHeroIsEntering != null;
		
		if (heroIsEnteringPassage)
		{
			PositionHeroOnPassage();
		}
		else if (waypointHeroIsEntering != null)
		{
			PositionHeroOnWaypoint();
		}
		else
		{
			Debug.LogError("Hero is not set to enter a passage nor waypoint!");
			return;
		}
		
		if (heroIsEnteringPassage)
		{
			// Enables the entered passage's fade trigger collider again once the hero is placed on
			// its spawn point.
			passageHeroIsEntering.fadeToBlack.GetComponent<BoxCollider2D>().enabled = true;
		}
		else if (waypointHeroIsEntering != null)
		{
			hero.ui.vm.PlaySoundEffect(waypointHeroIsEntering.arrivalSound);
			
			// Starts each hero's arrival animation and timestamps it.
			foreach (Hero h in hero.ui.gameInfo.heroes)
			{
				h.GetComponent<HeroIsWaypointing>().isDeparting = false;
				h.GetComponent<HeroIsWaypointing>().enabled = true;
				h.timeFinishedWaypointing = Time.time;
			}
		}
		
		hero.ui.combatLog.AddEntry("");
		
		string s;
		
		// Compares the displayed label with the localised home name to choose between the
		// returned-home and returned-to-room messages.
		if (hero.ui.roomName.GetComponent<GUIText>().text == LanguageManager.GetLocalisedRoomNameFromEnglishRoomName("Home"))
		{
			s = LanguageManager.GetString("Room_YouReturnedHome");
		}
		else
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(LanguageManager.GetString("Room_YouReturnedToRoomName"));
			sb.Replace("%ROOM_NAME%", hero.ui.roomName.GetComponent<GUIText>().text);
			s = sb.ToString();
		}
		
		hero.ui.combatLog.AddEntryWithTextures(s, hero.ui.combatLog.wallTexture, null, null);
		
		RevealRoom();
		
		foreach (Hero h in hero.ui.gameInfo.heroes)
		{
			h.gameObject.layer = 13;
		}
	}
	
	/// <summary>
	/// Delays RevealRoom by a quarter second through Invoke, which calls it by name.
	/// </summary>
	public void RevealRoomInAMoment()
	{
		Invoke("RevealRoom", 0.25f);
	}
	
	/// <summary>
	/// Only in the encampment room: shows or hides each home-town character to match the manager's
	/// flags, and calls SetActive only when the state actually differs.
	/// </summary>
	public void ApplyHomeTownManagerSettings()
	{
		if (currentLevelContainer.GetComponent<LevelCreatorRoom>().prefab == LevelCreatorRoomPrefab.Encampment)
		{
			HomeTownManager homeTownManager = hero.ui.homeTownManager;
			
			// Lady T
			if (homeTownManager.ladyT != null && homeTownManager.showLadyT != homeTownManager.ladyT.gameObject.activeSelf)
			{
				homeTownManager.ladyT.gameObject.SetActive(homeTownManager.showLadyT);
			}
			
			// Mr Bigguns
			if (homeTownManager.mrBigguns != null && homeTownManager.showMrBigguns != homeTownManager.mrBigguns.gameObject.activeSelf)
			{
				homeTownManager.mrBigguns.gameObject.SetActive(homeTownManager.showMrBigguns);
			}
		}
	}
	
	/// <summary>
	/// Once six or more rooms exist, clears out the children of the room at index Count - 5: with 6
	/// rooms that is index 1, with 7 it is index 2. Index 0 is never chosen. The room object stays
	/// in roomsCreated and is flagged hasBeenEmptied.
	/// </summary>
	public void EmptyAnOldRoomIfNeeded()
	{
		int maxRoomsBeforeEmptying = 6;
		
		if (roomsCreated.Count >= maxRoomsBeforeEmptying)
		{
			int numberOfRoomsToEmptyLimit = maxRoomsBeforeEmptying - 1;
			
			Debug.Log("Emptying room...");
			int roomIndexToEmpty = roomsCreated.Count - 1 - numberOfRoomsToEmptyLimit + 1;
			Debug.Log("Room index to empty: " + roomIndexToEmpty);
			
			LevelCreatorRoom roomToEmpty = roomsCreated[roomIndexToEmpty];
			
			// Passing true also collects inactive children; the array includes the room's own
			// transform, which the loop skips so only descendants are destroyed.
			Transform[] children = roomToEmpty.transform.GetComponentsInChildren<Transform>(true);
			for (int i = 0; i < children.Length; i++)
			{
				if (children[i].gameObject != roomToEmpty.gameObject)
				{
					Destroy(children[i].gameObject);
				}
			}
			
			roomToEmpty.hasBeenEmptied = true;
			Debug.Log("LevelCreatorRoom " + roomToEmpty.roomName + " has been emptied.");
		}
		else
		{
			Debug.Log("Not emptying a room.");
		}
	}
	
	/// <summary>
	/// Finishes showing the current room. With no quick-restart object present it hides the black
	/// overlay, starts the room's music if silent and shows the big room title. It then unfreezes
	/// hero physics, reports room milestones, sets up the first room and forces the home-town
	/// merchant to reinitialise.
	/// </summary>
	public void RevealRoom()
	{
		ChallengeManager.Get().transitioningIntoChallenge = false;
		
		MyUI ui = hero.ui;
		// A QUICK_RESTART-tagged object marks a quick restart; its presence skips the overlay,
		// music and title steps and drives the first-room setup below.
		GameObject qr = GameObject.FindWithTag("QUICK_RESTART");
		if (qr == null)
		{
			ui.bigBlackScreenOverlay.HideOverlay(hero);
		}
		state = LevelCreatorState.Idle;
		
		if (!currentLevelContainer.activeSelf)
		{
			currentLevelContainer.SetActive(true);
		}
		
		ApplyHomeTownManagerSettings();
		
		foreach (Hero h in hero.ui.gameInfo.heroes)
		{
			Rigidbody2D rigidBody = h.GetComponent<Rigidbody2D>();
			if (rigidBody.isKinematic)
			{
				rigidBody.isKinematic = false;
			}
		}
		
		if (qr == null && !currentLevelContainer.GetComponent<AudioSource>().isPlaying)
		{
			currentLevelContainer.GetComponent<AudioSource>().enabled = true;
			ui.vm.PlayMusic(currentLevelContainer.GetComponent<AudioSource>());
		}
		
		if (qr == null)
		{
			ui.bigRoomText.Show();
		}
		
		if (hero.CanSubmitAchievements())
		{
			List<int> params_ = new List<int>();
			params_.Add(1);
			// The second entry is elapsed run time in whole seconds, including time from a resumed
			// save; the first entry is overwritten per milestone with 1 to 6.
			params_.Add(Mathf.FloorToInt(Time.time - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame));
			
			// Rooms reached equals rooms created plus rooms cleared in a previous game minus 1;
			// only exact multiples of 10 from 10 to 60 trigger a submission, so 9 or 11 send
			// nothing.
			if (roomsCreated.Count + roomsClearedInPreviousGame - 1 == 10)
			{
				hero.ui.achievementHelper.SendMessage("Reached10Rooms");
				hero.ui.achievementHelper.SendMessage("Submit10RoomChallenge", Time.time - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame);
				
				params_[0] = 1;
				
				hero.ui.achievementHelper.SendMessage("SubmitSpeedrunScore", params_);
			}
			else if (roomsCreated.Count + roomsClearedInPreviousGame - 1 == 20)
			{
				hero.ui.achievementHelper.SendMessage("Reached20Rooms");
				hero.ui.achievementHelper.SendMessage("Submit20RoomChallenge", Time.time - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame);
				
				params_[0] = 2;
				
				hero.ui.achievementHelper.SendMessage("SubmitSpeedrunScore", params_);
			}
			else if (roomsCreated.Count + roomsClearedInPreviousGame - 1 == 30)
			{
				hero.ui.achievementHelper.SendMessage("Reached30Rooms");
				hero.ui.achievementHelper.SendMessage("Submit30RoomChallenge", Time.time - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame);
				
				params_[0] = 3;
				
				hero.ui.achievementHelper.SendMessage("SubmitSpeedrunScore", params_);
			}
			else if (roomsCreated.Count + roomsClearedInPreviousGame - 1 == 40)
			{
				hero.ui.achievementHelper.SendMessage("Reached40Rooms");
				hero.ui.achievementHelper.SendMessage("Submit40RoomChallenge", Time.time - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame);
				
				params_[0] = 4;
				
				hero.ui.achievementHelper.SendMessage("SubmitSpeedrunScore", params_);
			}
			else if (roomsCreated.Count + roomsClearedInPreviousGame - 1 == 50)
			{
				hero.ui.achievementHelper.SendMessage("Reached50Rooms");
				hero.ui.achievementHelper.SendMessage("Submit50RoomChallenge", Time.time - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame);
				
				params_[0] = 5;
				
				hero.ui.achievementHelper.SendMessage("SubmitSpeedrunScore", params_);
			}
			else if (roomsCreated.Count + roomsClearedInPreviousGame - 1 == 60)
			{
				hero.ui.achievementHelper.SendMessage("Reached60Rooms");
				hero.ui.achievementHelper.SendMessage("Submit60RoomChallenge", Time.time - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame);
				
				params_[0] = 6;
				
				hero.ui.achievementHelper.SendMessage("SubmitSpeedrunScore", params_);
			}
		}
		
		else if (roomsCreated.Count + roomsClearedInPreviousGame - 1 > 1 && GameObject.FindWithTag("CHALLENGE_MODE_IS_ACTIVE") != null)
		{
			if (GameObject.FindWithTag("IS_STEAM") != null)
			{
				List<int> paramz = new List<int>();
				paramz.Add(ChallengeManager.Get().currentChallenge.steamLeaderboardIndex);
				paramz.Add(ChallengeManager.Get().currentChallenge.highestRoomReached);
				paramz.Add(ChallengeManager.Get().GetTotalPoints());
				hero.ui.achievementHelper.SendMessage("SubmitScoreToChallengeLeaderboard", paramz);
			}
			
			else if (Game.IsSignedIntoGameCenter)
			{
				HighScoreSubmitter hs = new GameObject().AddComponent<HighScoreSubmitter>();
				hs.gameObject.name = "HighScoreSubmitter";
				// The submitter is made to survive scene loads before the submission is started.
				DontDestroyOnLoad(hs.gameObject);
				Debug.Log("Telling submitter to submit Challenge score to iOS leaderboard.");
				
				hs.SubmitChallengeScoreToIosLeaderboard();
			}
		}
		
		// Only the first created room gets this setup: a quick restart rebuilds the starting state
		// directly, and otherwise the saved game is loaded.
		if (roomsCreated.Count == 1)
		{
			if (qr != null) // Is Quick Restart
			{
				ui.punisher.UpdateConversation();
				
				Destroy(GameObject.FindWithTag("SmallKey"));
				
				// Takes the second object returned for the LockedBlock tag, disables its trigger
				// collider and raises its parent by 2.66 units.
				LockedBlockTrigger bt = GameObject.FindGameObjectsWithTag("LockedBlock")[1].GetComponent<LockedBlockTrigger>();
				bt.GetComponent<BoxCollider2D>().enabled = false;
				
				Vector3 v = bt.transform.parent.position;
				v.y += 2.66f;
				bt.transform.parent.position = v;
				
				int kittensToKill = qr.GetComponent<QuickRestart>().kittensToKill;
				
				GameObject.FindWithTag("PixelKittenBasket").GetComponent<PixelKittenBasket>().DestroyKittensFromResumingGame(kittensToKill);
				
				foreach (Hero h in hero.ui.gameInfo.heroes)
				{
					h.kittensSacrificed = kittensToKill;
					// Each sacrificed kitten adds 10 max health and heroes are fully healed, so 3
					// kittens give +30.
					h.maxHealth += kittensToKill*10;
					h.health = h.maxHealth;
				}
				
				Elevator elevator = GameObject.FindWithTag("Elevator").GetComponent<Elevator>();
				
				elevator.transform.position = elevator.buttonPanel.elevatorTargetPosition;
				elevator.topDoor.playSound = false;
				elevator.topDoor.Close();
				elevator.bottomDoor.playSound = false;
				elevator.bottomDoor.Open();
				elevator.isUp = false;
				
				// Heroes are moved 1.5 units to the right of the right-hand passage fade, found by
				// object name; the loop stops at the first match.
				GameObject[] rights = GameObject.FindGameObjectsWithTag("PassageFadeToBlack");
				foreach (GameObject go in rights)
				{
					if (go.name == "PassageFadeToBlack Right")
					{
						foreach (Hero h in hero.ui.gameInfo.heroes)
						{
							h.transform.position = go.transform.position + new Vector3(1.5f,0,0);
						}	
						
						break;
					}
				}
			}
			else
			{
				GameSaver.global.LoadGame();
			}
		}
		
		currentLevelContainer.GetComponent<LevelCreatorRoom>().RepositionActiveSouls();
		
		hero.homeTownMerchant.needToReinit = true;
		// Turning the merchant off and on runs its disable and enable callbacks, with needToReinit
		// set beforehand.
		hero.homeTownMerchant.gameObject.SetActive(false);
		hero.homeTownMerchant.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Starts the room's first intro speech clip with the hero frozen and the listener volume
	/// lowered to 0.25. The speech source ignores that volume, so it stays at full level. Enabling
	/// this component lets Update play the remaining clips.
	/// </summary>
	public void PlayIntroSpeechClips()
	{
		LevelCreatorRoom room = currentLevelContainer.GetComponent<LevelCreatorRoom>();
		
		if (room.introSpeechClips.Count > 0)
		{
			hero.GetComponent<Rigidbody2D>().isKinematic = true;
			
			AudioListener.volume = 0.25f;
			
			GetComponent<AudioSource>().clip = room.introSpeechClips[0];
			GetComponent<AudioSource>().ignoreListenerVolume = true;
			hero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
			
			// The restore is scheduled on the hero for the clip length plus 0.15 seconds, using
			// the current clip only.
			hero.Invoke("RestoreAudioListenerVolume", GetComponent<AudioSource>().clip.length + 0.15f); // Add a small delay or it occasionally cuts off the end
			
			GetComponent<LevelCreator>().enabled = true;
		}
	}
	
	/// <summary>
	/// Runs only while the component is enabled. When the speech source stops it plays the clip
	/// after the one that just ended, and it disables the component after the last clip or when no
	/// room is active.
	/// </summary>
	public void Update()
	{
		if (GetComponent<AudioSource>().isPlaying)
		{
			
		}
		else
		{
			if (currentLevelContainer == null)
			{
				GetComponent<LevelCreator>().enabled = false;
				return;
			}
			
			LevelCreatorRoom room = currentLevelContainer.GetComponent<LevelCreatorRoom>();
			// The position of the finished clip in the room's list decides which clip plays next.
			int currentClipIndex = room.introSpeechClips.IndexOf(GetComponent<AudioSource>().clip);
			
			if (currentClipIndex == room.introSpeechClips.Count-1)
			{
				GetComponent<LevelCreator>().enabled = false;
				return;
			}
			
			GetComponent<AudioSource>().clip = room.introSpeechClips[currentClipIndex+1];
			hero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
		}
	}
	
	/// <summary>
	/// Rebuilds the room label in both the canvas corner text and the legacy GUI text. Index 0 and
	/// rooms not in roomsCreated show just the localised name. Later rooms show the numbered
	/// template, followed by two spaces and the localised name when the room has one.
	/// </summary>
	public void UpdateRoomNameGUI()
	{
		if (currentLevelContainer != null)
		{
			LevelCreatorRoom room = currentLevelContainer.GetComponent<LevelCreatorRoom>();
			
			int currentRoomIndex = roomsCreated.IndexOf(room);
			
			string newName = "";
			if (currentRoomIndex > 0)
			{
				StringBuilder sb = new StringBuilder();
				
				if (room.roomName.Length == 0)
				{
					sb.Append(LanguageManager.GetString("Room_RoomAndNumber"));
					sb.Replace("%NUMBER%", GetCurrentRoomNumber().ToString());
				}
				else
				{
					sb.Append(LanguageManager.GetString("Room_RoomAndNumber_Colon"));
					sb.Replace("%NUMBER%", GetCurrentRoomNumber().ToString());
					sb.Append("  ");
					sb.Append(LanguageManager.GetLocalisedRoomNameFromEnglishRoomName(room.roomName));
				}
				
				newName = sb.ToString();
			}
			else
			{
				newName += LanguageManager.GetLocalisedRoomNameFromEnglishRoomName(room.roomName);
			}
			
			hero.ui.newCanvas.roomCornerInfoText.text = newName;
			
			GUIText gt = hero.ui.roomName.GetComponent<GUIText>();
			RoomNumber rn = hero.ui.roomName.GetComponent<RoomNumber>();
			
			gt.text = newName;
			
			// Sizes the label background to the text's screen width plus 20 pixels, stored as a
			// negative inset width.
			Rect r = rn.GetBackground().pixelInset;
			r.width = -(gt.GetScreenRect().width + 20f);
			rn.GetBackground().pixelInset = r;
		}
	}
	
	/// <summary>
	/// True when the most recently created room has a waypoint; with no rooms it returns false.
	/// </summary>
	public bool PreviousRoomHasAWaypoint()
	{
		if (roomsCreated.Count == 0)
		{
			return false;
		}
		
		return roomsCreated.Count > 0 && roomsCreated[roomsCreated.Count-1].hasAWaypoint;
	}
	
	/// <summary>
	/// Appends rooms to upcomingRoomsToCreate without clearing it. Before any room exists, with no
	/// sequences left, or in the shield challenge it adds four forest rooms. Otherwise it adds one
	/// randomly chosen sequence's rooms in order and removes that sequence, so each one is used at
	/// most once per LevelCreator.
	/// </summary>
	public void SetUpcomingRoomsFromRandomSequence()
	{
		if (roomSequences.Count == 0 || roomsCreated.Count == 0 || ChallengeManager.Get().currentChallenge.type == ChallengeType.ShieldChallenge)
		{
			int numberOfTimesRandomRoomsShouldBeCreated = 4;
			int i;
			for (i = 0; i < numberOfTimesRandomRoomsShouldBeCreated; i++)
			{
				upcomingRoomsToCreate.Add(prefabMaster.forestRoom.GetComponent<LevelCreatorRoom>());
			}
			return;
		}
		
		LevelCreatorRoomSequence seq = roomSequences[UnityEngine.Random.Range(0,roomSequences.Count)];
		
		roomSequences.Remove(seq);
		
		for (int i = 0; i < seq.rooms.Count; i++)
		{
			LevelCreatorRoom room = seq.rooms[i];
			upcomingRoomsToCreate.Add(room);
		}
	}
	
	/// <summary>
	/// A new RoomCreator component is added on every call and given to the loading bar; the hero is
	/// on layer 22 while CreateRoom runs and back on 13 afterwards.
	/// </summary>
	public void CreateNewLevel()
	{
		hero.gameObject.layer = 22;
		RoomCreator rc = gameObject.AddComponent<RoomCreator>();
		hero.ui.loadingBar.roomCreator = rc;
		rc.CreateRoom();
		hero.gameObject.layer = 13;
	}
	
	/// <summary>
	/// Plays the intro speech when the room being created has clips, then reveals the room.
	/// </summary>
	public void FinishCreatingRoomAndReveal()
	{
		if (roomToCreate.introSpeechClips.Count > 0)
		{
			PlayIntroSpeechClips();
		}
		
		RevealRoom();
	}
	
	/// <summary>
	/// Random.Range with float bounds can return 1, hence the &lt;= test: the chance is 8% in the
	/// zaerie challenge and 4% otherwise.
	/// </summary>
	public bool WeShouldSpawnAZaerie()
	{
		if (ChallengeManager.Get().currentChallenge.type == ChallengeType.ZaerieChallenge)
		{
			return UnityEngine.Random.Range(0f, 1f) <= 0.08f;
		}
		return UnityEngine.Random.Range(0f, 1f) <= 0.04f;
	}
	
	/// <summary>
	/// Chooses a straight track for a pinwheel. It starts on a random floor tile, picks a random
	/// floor neighbour direction, walks each way until the next tile is not floor and uses the two
	/// ends as positionA and positionB. From (3,5) heading (1,0) on a row of floor from x=1 to x=6,
	/// A is (6,5) and B is (1,5).
	/// </summary>
	public void InitialisePinwheel(Pinwheel pinwheel)
	{
		pinwheel.Init(hero);
		
		pinwheel.transform.parent = currentLevelContainer.transform;
		
		pinwheel.damage = pinwheelStats.damage;
		
		// Requires a non-empty floorVectors and a start tile with at least one orthogonal floor
		// neighbour, so that a direction can be chosen.
		Vector2 startingVector = floorVectors[UnityEngine.Random.Range(0,floorVectors.Count)];
		List<Vector2> possibleOrthogonalDirections = new List<Vector2>();
		
		if (floorVectors.Contains(startingVector+(new Vector2(0,1)))) // up
			possibleOrthogonalDirections.Add(new Vector2(0,1));
		if (floorVectors.Contains(startingVector+(new Vector2(1,0)))) // right
			possibleOrthogonalDirections.Add(new Vector2(1,0));
		if (floorVectors.Contains(startingVector+(new Vector2(0,-1)))) // down
			possibleOrthogonalDirections.Add(new Vector2(0,-1));
		if (floorVectors.Contains(startingVector+(new Vector2(-1,0)))) // left
			possibleOrthogonalDirections.Add(new Vector2(-1,0));
		
		Vector2 chosenDirection = possibleOrthogonalDirections[UnityEngine.Random.Range(0,possibleOrthogonalDirections.Count)];
		
		Vector2 startVectorA = startingVector;
		bool foundStartVectorA = false;
		while (!foundStartVectorA)
		{
			if (floorVectors.Contains(startVectorA + chosenDirection))
			{
				startVectorA = startVectorA + chosenDirection;
			}
			else
			{
				pinwheel.positionA = startVectorA*scale;
				foundStartVectorA = true;
			}
		}
		
		Vector2 startVectorB = startingVector;
		bool foundStartVectorB = false;
		while (!foundStartVectorB)
		{
			if (floorVectors.Contains(startVectorB - chosenDirection))
			{
				startVectorB = startVectorB - chosenDirection;
			}
			else
			{
				pinwheel.positionB = startVectorB*scale;
				foundStartVectorB = true;
			}
		}
		
		// A track sharing x is vertical and is deduplicated by column; one sharing y is horizontal
		// and deduplicated by row. A second pinwheel on an already used line is destroyed, so
		// parallel tracks never stack.
		if (startVectorA.x == startVectorB.x)
		{
			if (pinwheelXs.Contains((int)startVectorA.x))
			{
				Destroy(pinwheel.gameObject);
			}
			else
			{
				pinwheelXs.Add((int)startVectorA.x);
			}
		}
		else if (startVectorA.y == startVectorB.y)
		{
			if (pinwheelYs.Contains((int)startVectorA.y))
			{
				Destroy(pinwheel.gameObject);
			}
			else
			{
				pinwheelYs.Add((int)startVectorA.y);
			}
		}
	}
	
	/// <summary>
	/// Creates a small key at the monster's position and attaches it as loot.
	/// </summary>
	public void GiveSmallKeyToMonster(Monster monster)
	{
		GameObject go = Instantiate(smallKeyPrefab, monster.gameObject.transform.position, Quaternion.identity) as GameObject;
		monster.AddLoot(go);
	}
	
	/// <summary>
	/// Records the tile at baseFloorVector + offset as a wall only if it is neither floor nor
	/// already a wall, which keeps both lists free of duplicates. Contains is a linear scan, so
	/// each call costs time proportional to the list sizes.
	/// </summary>
	public void AddWallVectorIfNeeded(Vector2 baseFloorVector, Vector2 offset)
	{
		Vector2 newVector = baseFloorVector + offset;
		if (!floorVectors.Contains(newVector) && !wallVectors.Contains(newVector))
		{
			wallVectors.Add(newVector);
			
			if (passageFloorVectors.Contains(baseFloorVector) && !passageWallVectors.Contains(newVector))
			{
				passageWallVectors.Add(newVector);
			}
		}
	}
	
	/// <summary>
	/// Always true in the acid-trap and spike challenges; otherwise true about one time in three.
	/// </summary>
	public bool TrapShouldBeCreated()
	{
		ChallengeType challengeType = ChallengeManager.Get().currentChallenge.type;
		
		bool toReturn = false;
		
		if (challengeType == ChallengeType.AcidTrapChallenge || challengeType == ChallengeType.SpikeChallenge)
		{
			toReturn = true;
		}
		else
		{
			toReturn = UnityEngine.Random.Range(0f, 1f) <= 0.33f;
		}
		
		return toReturn;
	}
	
	/// <summary>
	/// Each entry of blockTrapPrefabs has equal odds, and the list needs at least one prefab.
	/// </summary>
	public GameObject GetRandomBlockTrap()
	{
		return blockTrapPrefabs[UnityEngine.Random.Range(0,blockTrapPrefabs.Count)];
	}
	
	/// <summary>
	/// True when the two points share a column or a row: (2,5) and (2,9) intersect, while (2,5) and
	/// (3,6) do not.
	/// </summary>
	public bool VectorsIntersect(Vector2 a, Vector2 b)
	{
		return a.x == b.x || a.y == b.y;
	}
}
