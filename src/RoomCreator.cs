/*
 * Builds one level room over several frames, from a grid of integer cell positions that becomes
 * game objects at 3 world units per cell. CreateRoom resets the per-room state and enables the
 * component. Update then runs one numbered step per frame, from -1 to 10. The steps fill
 * LevelCreator's shared lists in order: floor cells, spawnable cells, the hero's cell, required
 * objects, walls, backgrounds, monsters, edge fades, then traps and Zaeries. Each step reads what
 * earlier steps wrote, so the order matters. The last step registers the room, restores physics,
 * camera and challenge progress, and destroys this component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using InControl;
using Random = UnityEngine.Random;

public class RoomCreator : MonoBehaviour {
	/// <summary>
	/// Set in CreateRoom on the first call, from the hero's own levelCreator or else
	/// LevelCreator.GetLevelCreator(). Every grid list this class reads and writes (floorVectors,
	/// wallVectors, spawnableVectors, passage lists, pinwheel rows and columns) lives on this
	/// object.
	/// </summary>
	public LevelCreator lc;
	public Hero hero;

	/// <summary>
	/// Current build stage. CreateRoom sets it to -1, and each Update call runs the matching case
	/// and then adds one, so stages 0 to 10 run on successive frames.
	/// </summary>
	public int step;
	public int totalSteps;

	/// <summary>
	/// Set true by CreateRoom. Attack-of-the-Zaeries rooms and the TreasureShop, Finale,
	/// KidnappingBossRoom and HydraLair cases clear it, and step 9 clears it when PrefabEnabler
	/// forbids Zaeries. Step 9 reads it only inside the spawnTraps branch, so rooms without traps
	/// get no ambient Zaeries.
	/// </summary>
	public bool spawnZaeries = false;

	/// <summary>
	/// Grid rows and columns where step 9 places no poison traps: listed rows block side-wall
	/// poison traps, listed columns block ceiling poison traps. They are filled by the Finale and
	/// KidnappingBossRoom cases and cleared by CreateRoom.
	/// </summary>
	public List<int> poisonlessRows = new List<int>();
	public List<int> poisonlessCols = new List<int>();

	public GameObject roomName;
	public GameObject levelContainer;

	/// <summary>
	/// Room-count-based monster number written into roomToCreate.monstersToSpawn in step 0. For
	/// example, 3 rooms created plus 2 cleared in a previous game gives 5, stored as (5, 5).
	/// </summary>
	public int newMonstersToSpawn;
	
	/// <summary>
	/// True when the room prefab is AttackOfTheZaeries. Step 0 then stacks floor three cells high,
	/// step 7 skips normal monsters, and step 9 forces spike traps and spawns a field of Zaeries.
	/// </summary>
	public bool attackOfTheZaeries = false;

	/// <summary>
	/// Scratch list for step 0: for each floor cell it holds the three cells directly above it
	/// before they are merged into lc.floorVectors.
	/// </summary>
	public List<Vector2> extraFloorVectors = new List<Vector2>();
	
	/// <summary>
	/// Shared by all required-object cases in step 3. It is drawn at random before the switch, and
	/// some cases overwrite it with the right-most spawnable cell. The value left here is what a
	/// case removes from spawnableVectors.
	/// </summary>
	public Vector2 spawnableVector;
	/// <summary>
	/// Grid cell the heroes stand on. Step 2 sets it only when there is a roomToCreate; otherwise
	/// the previous room's value is reused.
	/// </summary>
	public Vector2 heroVector = Vector2.zero;

	public GameObject lockedBlock;

	/// <summary>
	/// Bottom exit of an elevator shaft. When hasElevatorPassageVector is true, a right-side
	/// Passage processed later in the same required-object loop anchors on this cell instead of the
	/// right-most floor cell.
	/// </summary>
	public Vector2 elevatorPassageVector = Vector2.zero;
	public bool hasElevatorPassageVector = false;

	public GameObject leaperGibs;
	public GoGetLaxativeFromTownCC goGetLaxativeFromTownCC;

	public Vector3 keyholePosition;

	public Jazza jazza;
	public GameObject ladyT;
	public GameObject mrBigguns;

	public GameObject humanCage;
	public GameObject requiredObject;
	public Kidnapping kidnapping;

	/// <summary>
	/// shaftRow, col, row and x below are loop counters kept as fields. After the loops run they
	/// hold their final values, for example shaftRow ends at -20.
	/// </summary>
	public int shaftRow;
	public Elevator elevator;
	public ElevatorDoor elevatorDoor;
	public int col;
	public int row;
	public GameObject jazzaLairBackground;
	public GameObject jazzaLairLights;

	public TreasureChest treasureChest;

	public Vector2 topMostFloorVector;
	public OldMan1 oldMan;
	public GameObject keySparks;
	public GameObject soul;
	public SoulDoorSoul soulDoorSoul;

	public Vector2 vPos;
	public CameraPositioner vialsCameraPositioner;

	public int lwX;
	public int lwY;

	public LevelUpVial vial;
	public LilWizard wizard;

	public GameObject ps3Buttons;
	public GameObject ps3Controller;
	public ControllerButtons ps3ButtonsController;
	public ControllerSetup controllerSetup;

	public GameObject xboxButtons;
	public GameObject xboxGamepad;
	public ControllerButtons xboxButtonsController;

	public CatLady catLady;
	public PixelKittenBasket basket;

	public GameObject flag;
	public GameObject smallKey;
	public GameObject npc;

	public Door doorComponent;

	public int x;
	public PassageFadeToBlack pftb;
	public LevelCreatorPassage requiredPassage;

	public LevelCreatorRoom previousRoom;
	public LevelCreatorPassageSide previousSideRequired;
	public LevelCreatorPassage previousRoomPassage;

	public Waypoint waypoint;
	public WaypointManager waypointManager;
	public Pinwheel pinwheel;

	public Vector2 wallVector;
	public GameObject wall;
	public GameObject floorTile;

	public int totalMonsters;
	/// <summary>
	/// Set true once the room's own small key has gone to a monster in step 7. After that, the
	/// jailed-merchant key can go to the next monster.
	/// </summary>
	public bool smallKeyHasBeenGivenToAMonster = false;
	public int monstersToSpawn;
	public GameObject monster;

	/// <summary>
	/// Set by the MerchantJailPlaceholder case when a jailed merchant is placed. Step 7 then hands
	/// a small key to one spawned monster and clears the flag.
	/// </summary>
	public bool needToCreateKeyForJailedMerchant;

	/// <summary>
	/// Starts a room build. On the first call it resolves hero, lc and roomName; on later calls
	/// those fields are kept. It then hides the camera container, clears every per-room flag and
	/// list, and enables the component so Update begins on the next frame. lc.roomToCreate must
	/// already be set by the caller, because step 0 reads it.
	/// </summary>
	public void CreateRoom() {
		if (lc == null) {
			hero = Hero.GetHero();
			lc = ((hero.levelCreator != null) ? hero.levelCreator : LevelCreator.GetLevelCreator());
			roomName = hero.ui.roomName;
		}

		// The camera container stays disabled for the whole build, and step 10 re-enables it once
		// the heroes are placed and the room is finished.
		hero.ui.cameraContainer.enabled = false;

		spawnZaeries = true;

		poisonlessRows.Clear();
		poisonlessCols.Clear();

		newMonstersToSpawn = 0;
		attackOfTheZaeries = false;

		needToCreateKeyForJailedMerchant = false;

		jazza = null;
		ladyT = null;
		mrBigguns = null;

		elevatorPassageVector = Vector2.zero;
		hasElevatorPassageVector = false;

		// Starting at -1 lets the first Update call do nothing but advance to 0, so real work
		// begins a frame after CreateRoom.
		step = -1;
		totalSteps = 10;

		// Update does not run while the component is disabled, so this line is what starts the
		// step sequence.
		GetComponent<RoomCreator>().enabled = true;
	}

	/// <summary>
	/// Registers a waypoint placed in the current room. It parents the waypoint to the room,
	/// removes its cell from spawnableVectors so nothing else spawns there, and stores it in the
	/// WaypointManager. The first one fills slot A; every later one overwrites slot B. It also
	/// marks the room as having a waypoint and sets lc.chanceToSpawnWaypoint to 0.33.
	/// </summary>
	public void InitWaypoint(Waypoint waypoint, Vector2 spawnVector) {
		waypoint.transform.parent = lc.currentLevelContainer.transform;
		lc.spawnableVectors.Remove(spawnVector);

		waypointManager = hero.ui.GetComponent<WaypointManager>();
		if (waypointManager.waypointA == null) {
			waypointManager.waypointA = waypoint;
			waypointManager.roomA = lc.roomToCreate;
		} else {
			waypointManager.waypointB = waypoint;
			waypointManager.roomB = lc.roomToCreate;
		}

		// The waypoint keeps the grid cell, not the world position, as the place where heroes
		// appear.
		waypoint.heroSpawnVector = spawnVector;
		lc.currentLevelContainer.GetComponent<LevelCreatorRoom>().hasAWaypoint = true;
		lc.chanceToSpawnWaypoint = 0.33f;
	}

	/// <summary>
	/// Gives an elite monster a chest that starts locked. Nothing is created for non-elite monsters
	/// or when the NoTreasureChests punishment is active. The chest sits 1.5 units (half of one
	/// 3-unit cell) below the scaled cell; for example, cell (5, 2) gives world position (15, 4.5).
	/// The monster keeps the chest reference in eliteChest.
	/// </summary>
	public void CreateEliteChestForMonster(Monster monster, Vector2 spawnableVector) {
		if (monster.isElite && !hero.ui.punisher.finalPunishments.NoTreasureChests()) {
			Vector3 position = (spawnableVector * lc.scale) - new Vector2(0f, 1.5f);
			TreasureChest tc = ((GameObject)Instantiate(lc.prefabMaster.treasureChest, position, Quaternion.identity)).GetComponent<TreasureChest>();
			tc.transform.parent = lc.currentLevelContainer.transform;
			tc.lockedByElite = true;
			monster.eliteChest = tc;
			tc.Init(this.hero);
		}
	}

	/// <summary>
	/// Moves every hero to heroVector and freezes them as kinematic with zero velocity, so they
	/// cannot fall while the room is built around them. Step 10 makes them non-kinematic again. For
	/// heroVector (2, 1) and scale 3, each hero goes to (6, 2.75).
	/// </summary>
	private void PlaceHeroesOnHeroVector() {
		foreach (Hero hero in hero.ui.gameInfo.heroes) {
			hero.thisRigidbody2D.isKinematic = true;
			hero.thisRigidbody2D.velocity = Vector2.zero;
			hero.transform.position = (heroVector * lc.scale) - (Vector2) new Vector3(0f, 0.25f, 0f);
		}

		// Outside the loop, hero is the field again, so the camera container snaps to the main
		// hero's new position.
		hero.ui.cameraContainer.transform.position = hero.transform.position;
	}

	/// <summary>
	/// Runs one build step per frame, chosen by step. Locals such as rows, challengeKeeper and
	/// newVector are created fresh on every call, so they only carry values within a single step.
	/// </summary>
	public void Update() {
		List<int> rows = new List<int>();
		ChallengeKeeper challengeKeeper = null;
		Vector2 newVector = Vector2.zero;

		// The loading bar is refreshed every frame of the build, before the current step runs.
		hero.ui.loadingBar.SetBarSize();

		// Each case ends by incrementing step. The sequence only moves forward, and case 10
		// removes the component.
		switch (step) { //-1: Initialise
			case -1:
				step++;
				break;
			case 0: //0: Clear all but the current level container
				// Marks the LevelCreator as busy building for the whole sequence. The
				// hidden-sprite list is cleared because steps 3 and 5 refill it for this room
				// only.
				lc.state = LevelCreatorState.CreatingLevel;
				lc.vectorsWithHiddenSprites.Clear();

				// The previous room's container is deactivated before the new one becomes current,
				// so its objects stop updating.
				if (lc.currentLevelContainer != null)
					lc.currentLevelContainer.SetActive(false);

				// New list objects are assigned, not cleared. Any outside holder of the old lists
				// keeps the previous room's cells.
				lc.floorVectors = new List<Vector2>();
				lc.wallVectors = new List<Vector2>();
				lc.spawnableVectors.Clear();
				lc.pinwheelXs.Clear();
				lc.pinwheelYs.Clear();

				lc.passageFloorVectors.Clear();
				lc.passageWallVectors.Clear();

				// When there is no roomToCreate, levelContainer keeps its previous value and the
				// old container becomes current again.
				if (lc.roomToCreate != null) {
					levelContainer = lc.roomToCreate.gameObject;
					lc.roomToCreate.transform.parent = this.transform;
				}
					
				lc.currentLevelContainer = levelContainer;

				// Read once here. Steps 0, 7 and 9 branch on this flag instead of checking the
				// prefab again.
				attackOfTheZaeries = (lc.currentLevelContainer.GetComponent<LevelCreatorRoom>().prefab == LevelCreatorRoomPrefab.AttackOfTheZaeries);

				// All grid-to-world conversions below multiply by this scale, so a cell (x, y) is
				// placed at (3x, 3y).
				lc.scale = 3.0f;

				if (lc.roomToCreate != null) {
					// Only rooms whose prefab asks for monsters (x > 0) get a count, scaled with
					// progress. A developer-console override wins when it is above zero.
					if (lc.roomToCreate.monstersToSpawn.x > 0f) {
						newMonstersToSpawn = lc.roomsCreated.Count + lc.roomsClearedInPreviousGame;
						if (hero.ui.devConsole.monstersToSpawn > 0) {
							lc.roomToCreate.monstersToSpawn = new Vector2(hero.ui.devConsole.monstersToSpawn, hero.ui.devConsole.monstersToSpawn);
						} else {
							lc.roomToCreate.monstersToSpawn = new Vector2(newMonstersToSpawn, newMonstersToSpawn);
						}
					}

					// The room builds its own floor cells, and they are copied into the shared
					// list that every later step reads.
					lc.roomToCreate.CreateFloorVectors();

					foreach (Vector2 floorVector in lc.roomToCreate.floorVectors) {
						lc.floorVectors.Add(floorVector);
					}

					lc.UpdateRoomNameGUI();
				}

                // Exactly one room in roomsCreated means this is the first room of the run, and
                // the punisher's conversation is refreshed once.
                if (lc.roomsCreated.Count == 1) {
                    hero.ui.punisher.UpdateConversation();
                }

				// Attack rooms are made three cells taller. Every floor cell gets the three cells
				// above it, and cells already present are not added again. A floor at (4, 2) adds
				// (4, 3), (4, 4) and (4, 5).
				if (attackOfTheZaeries) {
					spawnZaeries = false;

					extraFloorVectors.Clear();
					foreach (Vector2 v in lc.floorVectors) {
						extraFloorVectors.Add(v + new Vector2(0f, 1f));
						extraFloorVectors.Add(v + new Vector2(0f, 2f));
						extraFloorVectors.Add(v + new Vector2(0f, 3f));
					}

					foreach (Vector2 v in extraFloorVectors) {
						if (!lc.floorVectors.Contains(v)) {
							lc.floorVectors.Add(v);
						}
					}

					// Ten random draws. A drawn cell is removed only if all eight neighbours are
					// floor, which leaves up to ten single-cell gaps inside open floor. Draws at
					// the edge, or of a cell already removed, change nothing.
					for (int z = 0; z < 10; z++) {
						newVector = lc.floorVectors[Random.Range(0, lc.floorVectors.Count)];
						if (lc.floorVectors.Contains(newVector + new Vector2(-1f, 1f)) && lc.floorVectors.Contains(newVector + new Vector2(0f, 1f)) && lc.floorVectors.Contains(newVector + new Vector2(1f, 1f)) && lc.floorVectors.Contains(newVector + new Vector2(-1f, 0f)) && lc.floorVectors.Contains(newVector + new Vector2(1f, 0f)) && lc.floorVectors.Contains(newVector + new Vector2(-1f, -1f)) && lc.floorVectors.Contains(newVector + new Vector2(0f, -1f)) && lc.floorVectors.Contains(newVector + new Vector2(1f, -1f))) {
							lc.floorVectors.Remove(newVector);
						}
					}
				}

				step++;
				break;
			case 1: //1: Select floor vectors that do not have a floor vector beneath them
				// A cell counts as spawnable only if nothing is directly below it. In a column (2,
				// 0), (2, 1), (2, 2) only (2, 0) qualifies.
				foreach (Vector2 floorVector in lc.floorVectors) {
					if (!lc.floorVectors.Contains(floorVector + new Vector2(0f, -1f)))
						lc.spawnableVectors.Add(floorVector);
				}

				step++;
				break;
			case 2: //2: Select to the left most available vector as the hero's spawn, if a room exists.
				// Without a roomToCreate, heroVector keeps its previous value.
				if (lc.roomToCreate != null) {
					heroVector = lc.GetLeftMostSpawnableVector();
				}

				//2b: Position all Heroes now that heroVector is assigned
				PlaceHeroesOnHeroVector();

				// Removing the hero's cell keeps required objects and monsters from spawning on
				// the heroes. passageHeroIsEntering is cleared so that only a sister-linked
				// Passage in step 3 can set it again.
				lc.spawnableVectors.Remove(heroVector);
				lc.passageHeroIsEntering = null;

				step++;
				break;
			case 3: //3: Instantiate Required Objects -- NOTE: All required objects must have spaces set aside for them in room prefabs
				// Each required object is handled by its tag. Objects placed on a random spawnable
				// cell remove it afterwards, so two objects never take the same cell. Cases that
				// reshape the room add floor cells here, before step 4 builds walls around them.
				if (lc.roomToCreate != null && lc.roomToCreate.requiredObjects.Count > 0) {
					foreach (GameObject requiredObject in lc.roomToCreate.requiredObjects) {
						// Only a warning is logged. The draw on the next line uses the list as it
						// stands.
						if (lc.spawnableVectors.Count == 0) {
							Debug.LogWarning ("Can't spawn " + requiredObject.name);
						}

						// Random.Range with integers excludes the upper bound, so this picks one
						// valid index. Several cases below overwrite the pick with the right-most
						// or top-most cell.
						spawnableVector = lc.spawnableVectors[Random.Range(0, lc.spawnableVectors.Count)];

						// The tag of the prefab decides the handling. Any tag not listed falls to
						// default, which instantiates the object at the cell and sets it up as a
						// monster when it has a Monster component.
						switch (requiredObject.tag) {
							// A shrine sits 1.5 units below its cell centre, on the cell's lower
							// half, and draws a random stone.
							case "Shrine":
								Shrine shrine = ((GameObject) Instantiate(
									requiredObject,
									(spawnableVector * lc.scale) - new Vector2(0f, 1.5f),
									Quaternion.identity
								)).GetComponent<Shrine>();

								shrine.transform.parent = lc.currentLevelContainer.transform;
								lc.spawnableVectors.Remove(spawnableVector);

								shrine.InitWithRandomStone();
								
								break;
							// The statue is placed only if at least one hero has a soul group or
							// holds at least half of their maximum souls. For example, 50 souls
							// out of 100 qualifies and 49 does not.
							case "LevelUpStatue":
                                bool shouldSpawnLevelUpStatue = false;
                                foreach (Hero hero in hero.ui.gameInfo.heroes) {
                                    if (hero.soulGroups.Count > 0 || hero.souls >= hero.maxSouls * 0.5f) {
                                        shouldSpawnLevelUpStatue = true;
                                        break;
                                    }
                                }

                                if (!shouldSpawnLevelUpStatue)
                                    break;

								LevelUpStatue statue = ((GameObject)Instantiate(
									requiredObject,
									(spawnableVector * lc.scale) - new Vector2(0f, 1.5f),
									Quaternion.identity
								)).GetComponent<LevelUpStatue>();

								statue.transform.parent = lc.currentLevelContainer.transform;
								lc.spawnableVectors.Remove(spawnableVector);

								break;
							case "MerchantJailPlaceholder":
								// A jailed merchant needs at least 2 rooms in total (created plus
								// cleared before), the main hero holding at least 100 coins, and
								// no NoMerchants punishment. Otherwise nothing is placed and no
								// key is promised.
								if (lc.roomsCreated.Count + lc.roomsClearedInPreviousGame < 2 || this.hero.coins < 100 || hero.ui.punisher.finalPunishments.NoMerchants()) {
									break;
								}

								List<Vector2> flEligiblePerimeterVectors = new List<Vector2>();
								List<Vector2> flFinalEligiblePerimeterVectors = new List<Vector2>();

								// Candidate cells are floor cells on the room's right edge, with
								// no floor immediately to their right.
								foreach (Vector2 floorVector in lc.floorVectors) {
									if (!lc.floorVectors.Contains((floorVector + new Vector2(1f, 0f)))) {
										flEligiblePerimeterVectors.Add(floorVector);
									}
								}

								List<Vector2> extraRequiredSpots = new List<Vector2>();

								// The merchant's cell needs seven empty cells to its right: the
								// three cells in each of the next two columns, plus the cell three
								// steps right. For a candidate at (10, 4) these are (11, 3..5),
								// (12, 3..5) and (13, 4).
								foreach (Vector2 floorVector in flEligiblePerimeterVectors) {
									extraRequiredSpots.Clear();
									extraRequiredSpots.Add(floorVector + new Vector2(1f, 0f));
									extraRequiredSpots.Add(floorVector + new Vector2(1f, 1f));
									extraRequiredSpots.Add(floorVector + new Vector2(1f, -1f));
									extraRequiredSpots.Add(floorVector + new Vector2(2f, 0f));
									extraRequiredSpots.Add(floorVector + new Vector2(2f, 1f));
									extraRequiredSpots.Add(floorVector + new Vector2(2f, -1f));
									extraRequiredSpots.Add(floorVector + new Vector2(3f, 0f));

									bool allSpotsAreEmpty = true;

									foreach (Vector2 v in extraRequiredSpots) {
										if (lc.floorVectors.Contains(v)) {
											allSpotsAreEmpty = false;
											break;
										}
									}

									// A candidate is rejected if a right-side Passage created
									// earlier in this loop used its row, or if any passage floor
									// cell lies within 3 rows above or below it. This keeps the
									// jail apart from passage corridors.
									if (allSpotsAreEmpty) {
										if (!rows.Contains((int) floorVector.y)) {
											foreach (Vector2 passageVector in lc.passageFloorVectors) {
												if (passageVector.y <= floorVector.y + 3f && passageVector.y >= floorVector.y - 3f) {
													allSpotsAreEmpty = false;
													break;
												}
											}

											if (allSpotsAreEmpty)
												flFinalEligiblePerimeterVectors.Add(floorVector);
										}
									}
								}

								// If no edge cell qualifies, the merchant is skipped and
								// needToCreateKeyForJailedMerchant stays false.
								if (flFinalEligiblePerimeterVectors.Count == 0) {
									break;
								}

								// A two-cell alcove is carved to the right of the chosen cell. For
								// position (10, 4), floor (11, 4) and (12, 4) are added, a locked
								// block goes at world (33, 12), and the merchant at (36, 12).
								Vector2 position = flFinalEligiblePerimeterVectors[Random.Range(0, flFinalEligiblePerimeterVectors.Count)];
								lc.floorVectors.Add(position + new Vector2(1f, 0f));
								lc.floorVectors.Add(position + new Vector2(2f, 0f));

								// The alcove is recorded as passage floor and passage wall. Step 9
								// places no traps on passage walls and no side poison traps on
								// passage rows, so the jail stays free of traps.
								lc.passageFloorVectors.Add(position + new Vector2(1f, 0f));
								lc.passageFloorVectors.Add(position + new Vector2(2f, 0f));
								lc.passageWallVectors.Add(position + new Vector2(1f, 1f));
								lc.passageWallVectors.Add(position + new Vector2(1f, -1f));
								lc.passageWallVectors.Add(position + new Vector2(2f, 1f));
								lc.passageWallVectors.Add(position + new Vector2(2f, -1f));
								lc.passageWallVectors.Add(position + new Vector2(3f, 0f));

								lockedBlock = ((GameObject) Instantiate(
									lc.lockedBlockPrefab,
									(position + new Vector2(1f, 0f)) * lc.scale,
									Quaternion.identity
								));

								lockedBlock.name = "JailedMerchantDoor";

								lockedBlock.transform.parent = lc.currentLevelContainer.transform;

								GameObject jailedMerchant = (GameObject) Instantiate(
									lc.prefabMaster.wanderingMerchant,
									(position + new Vector2(2f, 0f)) * lc.scale,
									Quaternion.identity
								);

								// The merchant's x scale is negated to mirror the sprite.
								Vector3 newScale = jailedMerchant.transform.localScale;
								newScale.x *= -1f;
								jailedMerchant.transform.localScale = newScale;

								jailedMerchant.transform.parent = lc.currentLevelContainer.transform;
								jailedMerchant.GetComponent<Merchant>().InitWithType(MerchantType.Jail, this.hero);
								// Step 7 reads this flag and puts a small key on a spawned
								// monster, so the locked block can be opened.
								needToCreateKeyForJailedMerchant = true;

								// The alcove's row is added to lc.pinwheelYs, the same list the
								// passage and finale cases fill with their rows.
								lc.pinwheelYs.Add((int) position.y);

								break;
							// Only Zaeries are turned off. The right-most cell picked here is not
							// removed from spawnableVectors and nothing is instantiated in this
							// case.
							case "TreasureShopPlaceholder":
								spawnableVector = lc.GetRightMostSpawnableVector();
								spawnZaeries = false;

								break;
							// The finale arena is built off the right-most spawnable cell S: a
							// three-cell corridor at S + (1..3, 0), then a solid block 7 cells
							// wide (x + 4 to x + 10) and 10 tall (y to y + 9), 70 cells in all.
							case "FinaleRoom":
								spawnableVector = lc.GetRightMostSpawnableVector();
								spawnZaeries = false;

								lc.floorVectors.Add(spawnableVector + new Vector2(1f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(2f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(3f, 0f));

								for (int i = 4; i <= 10; i++) {
									for (int j = 0; j <= 9; j++) {
										lc.floorVectors.Add(spawnableVector + new Vector2(i, j));
									}
								}

								// Nine cells inside the block are removed to make gaps. The six
								// monster spawn points below each sit one cell above one of the
								// side gaps, for example (5, 6) above the gap at (5, 5).
								lc.floorVectors.Remove(spawnableVector + new Vector2(6f, 7f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(7f, 7f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(8f, 7f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(5f, 5f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(9f, 5f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(5f, 3f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(9f, 3f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(5f, 1f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(9f, 1f));

								FinaleManager fm = ((GameObject)Instantiate(lc.prefabMaster.finaleManager)).GetComponent<FinaleManager>();
								fm.transform.parent = lc.currentLevelContainer.transform;
								fm.hero = this.hero;
								fm.monsterSpawnPoints.Add(spawnableVector + new Vector2(5f, 6f));
								fm.monsterSpawnPoints.Add(spawnableVector + new Vector2(9f, 6f));
								fm.monsterSpawnPoints.Add(spawnableVector + new Vector2(5f, 4f));
								fm.monsterSpawnPoints.Add(spawnableVector + new Vector2(9f, 4f));
								fm.monsterSpawnPoints.Add(spawnableVector + new Vector2(5f, 2f));
								fm.monsterSpawnPoints.Add(spawnableVector + new Vector2(9f, 2f));

								((GameObject) Instantiate(
									lc.prefabMaster.lockedBlock,
									(spawnableVector + new Vector2(3f, 0f)) * lc.scale,
									Quaternion.identity
								)).transform.parent = lc.currentLevelContainer.transform;

								// S.y + 10 is the row just above the block's top (S.y + 9). Poison
								// traps are kept off that ceiling row's sides and off the
								// corridor-end column x + 3 and the middle columns x + 6 to x + 8.
								poisonlessRows.Add((int)(spawnableVector.y + 10f));
								poisonlessCols.Add((int)(spawnableVector.x + 3f));
								poisonlessCols.Add((int)(spawnableVector.x + 3f + 3f));
								poisonlessCols.Add((int)(spawnableVector.x + 3f + 4f));
								poisonlessCols.Add((int)(spawnableVector.x + 3f + 5f));

								// Columns x to x + 3 cover the corridor and its locked end; x + 6
								// to x + 8 match the three gap cells at row 7.
								lc.pinwheelXs.Add((int)(spawnableVector.x + 0f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 1f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 2f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 3f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 3f + 3f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 3f + 4f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 3f + 5f));

								lc.pinwheelYs.Add((int)(spawnableVector.y + 0f));
								lc.pinwheelYs.Add((int)(spawnableVector.y + 10f));

								FinaleCC finaleCut = ((GameObject)Instantiate(lc.prefabMaster.finaleCutsceneController)).GetComponent<FinaleCC>();
								finaleCut.transform.parent = lc.currentLevelContainer.transform;

								// The quest giver and the old man are placed at (7, 8) and (6, 8),
								// above the gap cells in row 7. Their conversations are switched
								// off and the finale cutscene controller gets references to both.
								QuestGiver ladyTQ = ((GameObject)Instantiate(lc.prefabMaster.questGiver, (spawnableVector + new Vector2(7f, 8f)) * lc.scale, Quaternion.identity)).GetComponent<QuestGiver>();
								ladyTQ.conversation.gameObject.SetActive(false);
								ladyTQ.transform.parent = lc.currentLevelContainer.transform;
								ladyTQ.finaleTrigger.SetActive(true);
								ladyTQ.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
								// Setting x scale to exactly -1 mirrors the sprite regardless of
								// its prefab scale. ObjectAlwaysFacesHero is disabled first, so
								// this facing is not turned back toward the hero.
								Vector3 s = ladyTQ.transform.localScale;
								s.x = -1f;
								ladyTQ.transform.localScale = s;
								ladyTQ.Init(this.hero);

								OldMan1 om = ((GameObject)Instantiate(lc.oldMan1Prefab, (spawnableVector + new Vector2(6f, 8f)) * lc.scale, Quaternion.identity)).GetComponent<OldMan1>();
								om.conversation.gameObject.SetActive(false);
								finaleCut.oldMan = om;
								om.transform.parent = lc.currentLevelContainer.transform;
								om.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
								om.Init(hero);

								finaleCut.ladyT = ladyTQ;

								break;
							// The boss room is built off the right-most spawnable cell S. It has a
							// corridor 7 cells wide and 2 tall (x + 1..7, y..y + 1), a 2-wide
							// shaft up at x + 4..5, y + 2..4, and a 10 by 7 chamber at x + 4..13,
							// y + 5..11.
							case "KidnappingBossRoom":
								spawnableVector = lc.GetRightMostSpawnableVector();
								spawnZaeries = false;

								for (int i = 1; i <= 7; i++) {
									for (int j = 0; j <= 1; j++) {
										lc.floorVectors.Add(spawnableVector + new Vector2(i, j));
									}
								}

								for (int i = 4; i <= 5; i++) {
									for (int j = 2; j <= 4; j++) {
										lc.floorVectors.Add(spawnableVector + new Vector2(i, j));
									}
								}

								for (int i = 4; i <= 13; i++) {
									for (int j = 5; j <= 11; j++) {
										lc.floorVectors.Add(spawnableVector + new Vector2(i, j));
									}
								}

								// Four cells in chamber row 7 are removed, leaving two 2-cell gaps
								// at x + 6..7 and x + 10..11. The poisonless and pinwheel entries
								// below use the same columns and the row above the gaps.
								lc.floorVectors.Remove(spawnableVector + new Vector2(6f, 7f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(7f, 7f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(10f, 7f));
								lc.floorVectors.Remove(spawnableVector + new Vector2(11f, 7f));

								poisonlessRows.Add((int)(spawnableVector.y + 8f));
								poisonlessCols.Add((int)(spawnableVector.x + 6f));
								poisonlessCols.Add((int)(spawnableVector.x + 7f));
								poisonlessCols.Add((int)(spawnableVector.x + 10f));
								poisonlessCols.Add((int)(spawnableVector.x + 11f));

								lc.pinwheelXs.Add((int)(spawnableVector.x + 6f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 7f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 8f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 9f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 10f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 11f));

								lc.pinwheelYs.Add((int)(spawnableVector.y + 8f));

								// The cage hangs at (8.5, 11.5) cells, a fixed small amount lower.
								// Lady T is parented into it further down, so this must be created
								// first.
								humanCage = ((GameObject) Instantiate(lc.prefabMaster.humanCage, (spawnableVector + new Vector2(8.5f, (11.5f))) * lc.scale - (Vector2)new Vector3(0f, 0.16137f, 0f), Quaternion.identity));
								humanCage.transform.parent = lc.currentLevelContainer.transform;

								// The rhino is mirrored and its face-the-hero behaviour and
								// conversation collider are disabled, so the scene controls it
								// instead of player proximity.
								mrBigguns = ((GameObject) Instantiate(
									lc.prefabMaster.rhinoCat,
									(spawnableVector + new Vector2(10.75f, 8f)) * lc.scale,
									Quaternion.identity
								));
								mrBigguns.transform.parent = lc.currentLevelContainer.transform;
								newScale = mrBigguns.transform.localScale;
								newScale.x *= -1f;
								mrBigguns.transform.localScale = newScale;
								mrBigguns.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
								mrBigguns.GetComponent<RhinoCat>().conversation.GetComponent<CircleCollider2D>().enabled = false;
								mrBigguns.GetComponent<RhinoCat>().Init(hero);

								// The exclamation mark is parented to the rhino and given its
								// TalkingPoint child. It is then turned off and on again, which
								// makes Unity run the component's OnDisable and OnEnable with
								// talkingPoint now set.
								ExclamationMark exclamationMark = ((GameObject)Instantiate(
									lc.prefabMaster.exclamationMark
								)).GetComponent<ExclamationMark>();
								exclamationMark.transform.parent = mrBigguns.transform;
								exclamationMark.talkingPoint = mrBigguns.transform.Find("TalkingPoint").GetComponent<TalkingPoint>();
								exclamationMark.gameObject.SetActive(false);
								exclamationMark.gameObject.SetActive(true);

								// Gibs from the leaper prefab are placed on the rhino's row. They
								// are activated only when blood is allowed. Their GibContainer is
								// destroyed, so they stay as static decoration.
								leaperGibs = ((GameObject)Instantiate(
									lc.prefabMaster.leaper.GetComponent<Monster>().gibs,
									(spawnableVector + new Vector2(10f, 7.8f)) * lc.scale,
									Quaternion.identity
								));
								leaperGibs.GetComponent<GibContainer>().hero = this.hero;
								if (SettingsManager.Global.savedSettings.allowBlood) {
									leaperGibs.SetActive(true);
								}
								Destroy(leaperGibs.GetComponent<GibContainer>());
								leaperGibs.transform.parent = lc.currentLevelContainer.transform;

								// Five blood splats are made: one at the gibs, two within x ±1 and
								// y -2..0, and two within ±3 on both axes.
								this.hero.ui.prefabMaster.CreateBloodSplat(leaperGibs.transform.position);
								this.hero.ui.prefabMaster.CreateBloodSplat(leaperGibs.transform.position + new Vector3( (Random.Range(-1f, 1f)), (Random.Range(-2f, 0f)), 0f));
								this.hero.ui.prefabMaster.CreateBloodSplat(leaperGibs.transform.position + new Vector3( (Random.Range(-1f, 1f)), (Random.Range(-2f, 0f)), 0f));
								this.hero.ui.prefabMaster.CreateBloodSplat(leaperGibs.transform.position + new Vector3( (Random.Range(-3f, 3f)), (Random.Range(-3f, 3f)), 0f));
								this.hero.ui.prefabMaster.CreateBloodSplat(leaperGibs.transform.position + new Vector3( (Random.Range(-3f, 3f)), (Random.Range(-3f, 3f)), 0f));

								// Lady T is placed inside the cage. Her rigidbody is destroyed and
								// her box collider disabled so physics cannot move her out. She is
								// parented to the cage's TheCage child at a fixed local offset,
								// and line of sight is not required to face the hero.
								ladyT = ((GameObject)Instantiate(lc.prefabMaster.questGiver));
								ladyT.GetComponent<QuestGiver>().Init(this.hero);
								Destroy(ladyT.GetComponent<Rigidbody2D>());
								ladyT.GetComponent<BoxCollider2D>().enabled = false;
								ladyT.GetComponent<ObjectAlwaysFacesHero>().requireLineOfSight = false;
								ladyT.transform.parent = humanCage.transform.Find("TheCage");
								ladyT.transform.localPosition = new Vector3(0f, -0.22f, 0f);
								ladyT.transform.localRotation = Quaternion.identity;

								ladyT.GetComponent<QuestGiver>().conversation.GetComponent<CircleCollider2D>().enabled = false;
								// World point where she lands when she leaves the cage: cell (6.5,
								// 8) times 3.
								ladyT.GetComponent<QuestGiver>().cageEscapeLandingPosition = (spawnableVector + new Vector2(6.5f, 8f)) * lc.scale;

								// The laxative cutscene controller gets every object built above:
								// Lady T, rhino, cage, gibs and exclamation mark. Its trigger is
								// moved to cell (10.5, 7.5).
								goGetLaxativeFromTownCC = ((GameObject)Instantiate(lc.prefabMaster.goGetLaxativeFromTownCC.gameObject)).GetComponent<GoGetLaxativeFromTownCC>();
								goGetLaxativeFromTownCC.transform.parent = lc.currentLevelContainer.transform;
								goGetLaxativeFromTownCC.ladyT = ladyT.GetComponent<QuestGiver>();
								goGetLaxativeFromTownCC.mrBigguns = mrBigguns.GetComponent<RhinoCat>();
								goGetLaxativeFromTownCC.humanCage = humanCage;
								goGetLaxativeFromTownCC.leaperGibs = leaperGibs;
								goGetLaxativeFromTownCC.exclamationMark = exclamationMark;
								goGetLaxativeFromTownCC.trigger.transform.position = (spawnableVector + new Vector2(10.5f, 7.5f)) * lc.scale;

								// One boss-locked chest per hero, stepping left from x + 12. Here
								// the 1.5 is subtracted before scaling, so it is 1.5 cells. For S
								// = (20, 3) and h = 0, the chest goes to ((20 + 12), (3 + 6 -
								// 1.5)) * 3 = (96, 22.5).
								if (!hero.ui.punisher.finalPunishments.NoTreasureChests()) {
									Vector2 position2 = Vector2.zero;

									for (int h = 0; h < hero.ui.gameInfo.heroes.Count; h++) {
										position2 = ((spawnableVector + new Vector2((12 - h), 6f) - new Vector2(0f, 1.5f)) * lc.scale);

										TreasureChest tc = ((GameObject)Instantiate(lc.prefabMaster.treasureChest, position2, Quaternion.identity)).GetComponent<TreasureChest>();
										tc.transform.parent = lc.currentLevelContainer.transform;
										tc.lockedByBoss = true;
										tc.Init(hero);
									}
								}

								lc.spawnableVectors.Remove(spawnableVector);

								break;
							// A three-cell floor strip to the right of the right-most spawnable
							// cell holds the kidnapping scene. Lady T stands at +2 and the rhino
							// one cell out plus 1.5 units.
							case "KidnappingScene":
								spawnableVector = lc.GetRightMostSpawnableVector();

								lc.floorVectors.Add(spawnableVector + new Vector2(1f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(2f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(3f, 0f));

								//spawning ladyT here instead of from the required objects list to avoid potential null exceptions
								ladyT = ((GameObject) Instantiate (
									lc.prefabMaster.questGiver,
									(spawnableVector + new Vector2(2f, 0f)) * lc.scale,
									Quaternion.identity
								));
								ladyT.transform.parent = lc.currentLevelContainer.transform;
								// Flipping toward a point 10 units to her left turns Lady T to
								// face left.
								ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX(ladyT.transform.position.x - 10f);
								ladyT.GetComponent<QuestGiver>().Init(this.hero);

								//using mrBigguns variable as the reference here as well, to save the hassle of creating two more variables.
								mrBigguns = ((GameObject) Instantiate(lc.prefabMaster.rhinoCat,
									(spawnableVector + new Vector2(1f, 0f)) * lc.scale + new Vector2(1.5f, 0f),
									Quaternion.identity
								));
								mrBigguns.transform.parent = lc.currentLevelContainer.transform;
								mrBigguns.GetComponent<RhinoCat>().Init(this.hero);

								kidnapping = ((GameObject) Instantiate (
									lc.prefabMaster.kidnappingCutsceneController
								)).GetComponent<Kidnapping>();
								kidnapping.transform.parent = lc.currentLevelContainer.transform;
								// The kidnapping trigger is moved onto Lady T at her origin, so it
								// follows her position.
								kidnapping.trigger.transform.parent = ladyT.transform;
								kidnapping.trigger.transform.localPosition = Vector3.zero;
								kidnapping.ladyT = ladyT.GetComponent<NPC>();
								kidnapping.mrBigguns = mrBigguns.GetComponent<RhinoCat>();

								// Both characters are hidden from the home town after this scene
								// is built.
								this.hero.ui.homeTownManager.showLadyT = false;
								this.hero.ui.homeTownManager.showMrBigguns = false;

								lc.spawnableVectors.Remove(spawnableVector);

								break;
							// The shaft is built off the right-most spawnable cell S. It has a
							// step to x + 1 at row 0, a roof row at y + 1 over x + 2..4, and a
							// three-wide column x + 2..4 from row 0 down to row -19 (20 rows).
							case "ElevatorShaft":
								spawnableVector = lc.GetRightMostSpawnableVector();
								lc.floorVectors.Add(spawnableVector + new Vector2(2f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(3f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(4f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(1f, 0f));

								for (shaftRow = 0; shaftRow > -20; shaftRow --) {
									lc.floorVectors.Add(spawnableVector + new Vector2(2f, shaftRow));
									lc.floorVectors.Add(spawnableVector + new Vector2(3f, shaftRow));
									lc.floorVectors.Add(spawnableVector + new Vector2(4f, shaftRow));
								}

								// The elevator car starts at cell (3, -1), one unit higher in
								// world space, inside the shaft's middle column.
								elevator = ((GameObject) Instantiate(lc.prefabMaster.elevator, (spawnableVector + new Vector2(3f, -1f)) * lc.scale + (Vector2) new Vector3(0f, 1f, 0f), Quaternion.identity)).GetComponent<Elevator>();
								elevator.transform.parent = lc.currentLevelContainer.transform;

								// Top door is at cell (1, 0) pushed 1.222 units right, rotated to
								// 270 degrees and initialised open.
								elevatorDoor = ((GameObject) Instantiate(lc.prefabMaster.elevatorDoor, (spawnableVector + new Vector2(1f, 0f)) * lc.scale + (Vector2) new Vector3(1.222f, 0f, 0f), Quaternion.identity)).GetComponent<ElevatorDoor>();
								newScale = elevatorDoor.transform.localEulerAngles;
								newScale.z = 270f;
								elevatorDoor.transform.localEulerAngles = newScale;
								elevatorDoor.transform.parent = lc.currentLevelContainer.transform;
								elevatorDoor.InitOpen();
								elevator.topDoor = elevatorDoor;

								// Bottom door is at cell (5, -18) pulled 1.222 units left, also
								// rotated 270 degrees, but initialised closed.
								elevatorDoor = ((GameObject) Instantiate(lc.prefabMaster.elevatorDoor, (spawnableVector + new Vector2(5f, -18f)) * lc.scale + (Vector2) new Vector3(-1.222f, 0f, 0f), Quaternion.identity)).GetComponent<ElevatorDoor>();
								newScale = elevatorDoor.transform.localEulerAngles;
								newScale.z = 270f;
								elevatorDoor.transform.localEulerAngles = newScale;
								elevatorDoor.transform.parent = lc.currentLevelContainer.transform;
								elevatorDoor.InitClosed();
								elevator.bottomDoor = elevatorDoor;

								// The cell beside the bottom door becomes floor and is kept as the
								// anchor for the right-side Passage. This only takes effect if the
								// Passage comes after ElevatorShaft in requiredObjects.
								elevatorPassageVector = spawnableVector + new Vector2(5f, -18f);
								lc.floorVectors.Add(elevatorPassageVector);
								hasElevatorPassageVector = true;

								lc.spawnableVectors.Remove(spawnableVector);
								break;
							case "JazzaLair":
								// Jazza is first placed on the random spawnable cell, before
								// spawnableVector is replaced by the right-most cell. Its position
								// is overwritten near the end of this case.
								jazza = ((GameObject) Instantiate(
									lc.prefabMaster.jazza,
									(spawnableVector + new Vector2(5f, 0f)) * lc.scale,
									Quaternion.identity
								)).GetComponent<Jazza>();
								jazza.hero = this.hero;
								jazza.transform.parent = lc.currentLevelContainer.transform;
								jazza.baseDamage = lc.jazzaStats.damage;
								// Health scales with the number of heroes: base health 500 with 2
								// heroes gives 1000.
								jazza.maxHealth = lc.jazzaStats.health * hero.ui.gameInfo.heroes.Count;
								jazza.health = jazza.maxHealth;

								spawnableVector = lc.GetRightMostSpawnableVector();
								// The lair is a rounded block around the right-most cell S: rows 5
								// and -4 span columns 4..7, rows 3..4 and -2..-3 span 2..9, and
								// rows -1..2 span 1..10.
								for (col = 4; col < 8; col ++) {
									lc.floorVectors.Add(spawnableVector + new Vector2(col, 5f));
								}

								for (col = 2; col < 10; col ++) {
									for (row = 3; row < 5; row ++) {
										lc.floorVectors.Add(spawnableVector + new Vector2(col, row));

										// Waypoints cover columns 4..7 in the upper band, plus one
										// extra each side at columns 3 and 8 on row 3. The middle
										// band's columns 2..9 and a mirrored lower band add more,
										// for 52 calls to CreateWaypointAtPosition in total.
										if (col >= 4 && col <= 7) {
											jazza.CreateWaypointAtPosition((spawnableVector + new Vector2(col, row)) * lc.scale);

											if (row == 3 && col == 4) {
												jazza.CreateWaypointAtPosition((spawnableVector + new Vector2(col - 1, row)) * lc.scale);
											} else if (row == 3 && col == 7) {
												jazza.CreateWaypointAtPosition((spawnableVector + new Vector2(col + 1, row)) * lc.scale);
											}
										}
									}
								}

								for (col = 1; col < 11; col ++) {
									for (row = -1; row < 3; row ++) {
										lc.floorVectors.Add(spawnableVector + new Vector2(col, row));

										if (col >= 2 && col <= 9) {
											jazza.CreateWaypointAtPosition((spawnableVector + new Vector2(col, row)) * lc.scale);
										}
									}
								}

								for (col = 2; col < 10; col ++) {
									for (row = -2; row > -4; row --) {
										lc.floorVectors.Add(spawnableVector + new Vector2(col, row));

										if (col >= 4 && col <= 7) {
											jazza.CreateWaypointAtPosition((spawnableVector + new Vector2(col, row)) * lc.scale);

											if (row == -2 && col == 4) {
												jazza.CreateWaypointAtPosition((spawnableVector + new Vector2(col - 1, row)) * lc.scale);
											} else if (row == -2 && col == 7) {
												jazza.CreateWaypointAtPosition((spawnableVector + new Vector2(col + 1, row)) * lc.scale);
											}
										}
									}
								}

								for (col = 4; col < 8; col ++) {
									lc.floorVectors.Add(spawnableVector + new Vector2(col, -4f));
								}

								// Boss chests go on row -3, centred on column 5.5: four heroes use
								// 4..7, three use 4.5..6.5, two use 5..6, and one uses 5.5. A hero
								// count outside 1..4 matches no case and no chest is made.
								if (!hero.ui.punisher.finalPunishments.NoTreasureChests()) {
									TreasureChest tc = null;
									Vector2 position2 = Vector2.zero;

									switch (hero.ui.gameInfo.heroes.Count) {
										case 4:
											for (int h = 0; h < 4; h ++) {
												position2 = ((spawnableVector + new Vector2(4 + h, -3f) - new Vector2(0f, 1.5f)) * lc.scale);
												tc = ((GameObject)Instantiate(lc.prefabMaster.treasureChest, position2, Quaternion.identity)).GetComponent<TreasureChest>();
												tc.transform.parent = lc.currentLevelContainer.transform;
												tc.lockedByBoss = true;
												jazza.treasureChests.Add(tc);
												tc.Init(hero);
											}

											break;
										case 3:
											for (int h = 0; h < 3; h ++) {
												position2 = ((spawnableVector + new Vector2(4.5f + h, -3f) - new Vector2(0f, 1.5f)) * lc.scale);
												tc = ((GameObject)Instantiate(lc.prefabMaster.treasureChest, position2, Quaternion.identity)).GetComponent<TreasureChest>();
												tc.transform.parent = lc.currentLevelContainer.transform;
												tc.lockedByBoss = true;
												jazza.treasureChests.Add(tc);
												tc.Init(hero);
											}

											break;
										case 2:
											for (int h = 0; h < 2; h ++) {
												position2 = ((spawnableVector + new Vector2(5 + h, -3f) - new Vector2(0f, 1.5f)) * lc.scale);
												tc = ((GameObject)Instantiate(lc.prefabMaster.treasureChest, position2, Quaternion.identity)).GetComponent<TreasureChest>();
												tc.transform.parent = lc.currentLevelContainer.transform;
												tc.lockedByBoss = true;
												jazza.treasureChests.Add(tc);
												tc.Init(hero);
											}

											break;
										case 1:
											position2 = ((spawnableVector + new Vector2(5.5f, -3f) - new Vector2(0f, 1.5f)) * lc.scale);
											tc = ((GameObject)Instantiate(lc.prefabMaster.treasureChest, position2, Quaternion.identity)).GetComponent<TreasureChest>();
											tc.transform.parent = lc.currentLevelContainer.transform;
											tc.lockedByBoss = true;
											jazza.treasureChests.Add(tc);
											tc.Init(hero);

											break;
									}
								}

								// Background and lights are centred on cell (5.5, 0.5). The
								// background gets a random z rotation from 0 to 360 degrees.
								jazzaLairBackground = ((GameObject) Instantiate(lc.prefabMaster.jazzaLairBackground, (spawnableVector + new Vector2(5.5f, 0.5f)) * lc.scale, Quaternion.identity));
								newScale = jazzaLairBackground.transform.localEulerAngles;
								newScale.z = Random.Range(0f, 360f);
								jazzaLairBackground.transform.localEulerAngles = newScale;
								jazzaLairBackground.transform.parent = lc.currentLevelContainer.transform;

								jazzaLairLights = ((GameObject) Instantiate(lc.prefabMaster.jazzaLairLights, (spawnableVector + new Vector2(5.5f, 0.5f)) * lc.scale, Quaternion.identity));
								jazzaLairLights.transform.parent = lc.currentLevelContainer.transform;

								// Jazza is moved to a random one of its waypoints, which now all
								// exist, and given a target. jazza.Init itself waits until step
								// 10.
								jazza.transform.position = jazza.waypoints[Random.Range(0, jazza.waypoints.Count)].transform.position;
								jazza.SetNewTargetPosition();
								lc.spawnableVectors.Remove(spawnableVector);


								break;
							case "TreasureChest":
								// The chest is skipped under NoTreasureChests. It is also skipped
								// when both of these hold: fewer than 3 rooms in total or the last
								// room had a chest, and fewer than 2 rooms or a roll above 0.666.
								// So 1 room gives no chest, 2 rooms about a 67% chance, and 3 or
								// more rooms after a chestless room always a chest.
								if (hero.ui.punisher.finalPunishments.NoTreasureChests() || ((lc.roomsCreated.Count + lc.roomsClearedInPreviousGame < 3 || lc.roomsCreated[lc.roomsCreated.Count - 1].containsATreasureChest) && (lc.roomsCreated.Count + lc.roomsClearedInPreviousGame < 2 || Random.Range(0.0f, 1.0f) > 0.666f))) {
									break;
								}
								treasureChest = ((GameObject) Instantiate(
									requiredObject,
									(spawnableVector * lc.scale) - (Vector2) new Vector3(0f, 1.5f, 0f),
									Quaternion.identity
								)).GetComponent<TreasureChest>();

								treasureChest.Init(this.hero);
								treasureChest.transform.parent = lc.currentLevelContainer.transform;
								lc.spawnableVectors.Remove(spawnableVector);

								// If the chest has floor on its right but not on its left, the
								// sprite is mirrored.
								if (!lc.floorVectors.Contains(spawnableVector - new Vector2(1f, 0f)) && lc.floorVectors.Contains(spawnableVector + new Vector2(1f, 0f))) {
									Vector3 newTreasureChestScale = treasureChest.sprites.transform.localScale;
									newTreasureChestScale.x *= -1f;
									treasureChest.sprites.transform.localScale = newTreasureChestScale;
								}
								break;
							// Builds the home-town layout around the top-most floor cell T. It
							// adds a column up to (0, 3), a ledge at row 3 for the old man, the
							// soul door and the statue, and a row 5 shelf for the cat lady. It
							// also adds a 7 by 3 block around T, NPCs, the punisher, the home
							// merchant and a guard far below at (9, -18).
							case "VialsArea":
								topMostFloorVector = lc.GetTopMostFloorVector();
								lc.floorVectors.Add(topMostFloorVector + new Vector2(0f, 1f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(0f, 2f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(0f, 3f));

								lc.floorVectors.Add(topMostFloorVector + new Vector2(1f, 3f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(2f, 3f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(3f, 3f));

								// The old man stands at (2, 2.5) on the row 3 ledge, with x scale
								// forced to -1.
								oldMan = ((GameObject)Instantiate(
									lc.oldMan1Prefab,
									(topMostFloorVector + new Vector2(2f, 2.5f)) * lc.scale,
									Quaternion.identity
								)).GetComponent<OldMan1>();

								oldMan.Init(this.hero);
								oldMan.transform.parent = lc.currentLevelContainer.transform;

								Vector3 tempNewScale = oldMan.transform.localScale;
								tempNewScale.x = -1f;
								oldMan.transform.localScale = tempNewScale;

								// The soul door is a locked block at (3, 3), renamed and raised
								// 2.66 units. Its InteractionTrigger collider is turned off and it
								// shows the desaturated locked sprite.
								lockedBlock = ((GameObject) Instantiate(lc.lockedBlockPrefab, (topMostFloorVector + new Vector2(3f, 3f)) * lc.scale, Quaternion.identity));
								lockedBlock.name = "Soul Door";
								lockedBlock.transform.parent = lc.currentLevelContainer.transform;

								lockedBlock.transform.Find("InteractionTrigger").gameObject.GetComponent<BoxCollider2D>().enabled = false;

								tempNewScale = lockedBlock.transform.localScale;
								tempNewScale.x *= 1f;
								lockedBlock.transform.localScale = tempNewScale;

								lockedBlock.GetComponent<SpriteRenderer>().sprite = lc.lockedDoorDesaturatedSprite;

								Vector3 tempNewVector = lockedBlock.transform.position;
								tempNewVector.y += 2.66f;
								lockedBlock.transform.position = tempNewVector;

								// Cell (4, 3) is added as floor before the statue goes there, so
								// it is inside the room.
								lc.floorVectors.Add(topMostFloorVector + new Vector2(4f, 3f));
								((GameObject)Instantiate(
									hero.ui.prefabMaster.levelUpStatue,
									(topMostFloorVector + new Vector2(4f, 3f)) * lc.scale - new Vector2(0f, 1.5f),
									Quaternion.identity
								)).GetComponent<LevelUpStatue>().transform.parent = lc.currentLevelContainer.transform;

								lc.floorVectors.Add(topMostFloorVector + new Vector2(-1f, 3f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(-2f, 3f));

								// The challenge keeper is placed 1.5 units below its cell centre
								// at (-2, 3), on the two-cell extension to the left of the column.
								challengeKeeper = ((GameObject)Instantiate(
									hero.ui.prefabMaster.challengeKeeper,
									(topMostFloorVector + new Vector2(-2f, 3f)) * lc.scale - new Vector2(0f, 1.5f),
									Quaternion.identity
								)).GetComponent<ChallengeKeeper>();

								challengeKeeper.transform.parent = lc.currentLevelContainer.transform;

								lc.floorVectors.Add(topMostFloorVector + new Vector2(0f, 4f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(0f, 5f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(1f, 5f));

								lc.floorVectors.Add(topMostFloorVector + new Vector2(2f, 5f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(3f, 5f));

								// The cat lady at (2, 5) is linked to the basket at (3, 5). Both
								// are on the row 5 shelf built just above.
								catLady = ((GameObject)Instantiate(lc.prefabMaster.catLady, (topMostFloorVector + new Vector2(2f, 5f)) * lc.scale + new Vector2(0f, 0f), Quaternion.identity)).GetComponent<CatLady>();
								catLady.hero = hero;
								catLady.transform.parent = lc.currentLevelContainer.transform;

								basket = ((GameObject)Instantiate(lc.prefabMaster.pixelKittenBasket, (topMostFloorVector + new Vector2(3f, 5f)) * lc.scale - new Vector2(0f, 1.5f), Quaternion.identity)).GetComponent<PixelKittenBasket>();
								basket.transform.parent = lc.currentLevelContainer.transform;
								basket.Init(hero);

								catLady.basket = basket;

								// Fills a 7 by 3 block, columns -3..3 and rows -1..1 around T.
								for (int i = -3; i <= 3; i++) {
									for (int j = -1; j <= 1; j++) {
										lc.floorVectors.Add(topMostFloorVector + new Vector2(i, j));
									}
								}

								// Lists keep duplicates and Remove drops only the first match per
								// call. The centre (0, 0) is removed twice so that both copies are
								// gone if the cell was in the list twice.
								lc.floorVectors.Remove(topMostFloorVector + new Vector2(-3f, -1f));
								lc.floorVectors.Remove(topMostFloorVector + new Vector2(3f, -1f));
								lc.floorVectors.Remove(topMostFloorVector + new Vector2(-1f, 0f));
								lc.floorVectors.Remove(topMostFloorVector + new Vector2(-0f, 0f));
								lc.floorVectors.Remove(topMostFloorVector + new Vector2(-0f, 0f));
								lc.floorVectors.Remove(topMostFloorVector + new Vector2(1f, 0f));

								// These cells are made spawnable directly, without the step 1
								// below-check.
								lc.spawnableVectors.Add(topMostFloorVector + new Vector2(2f, 0f));
								lc.spawnableVectors.Add(topMostFloorVector + new Vector2(3f, 0f));
								lc.spawnableVectors.Add(topMostFloorVector + new Vector2(4f, 0f));

								lc.floorVectors.Add(topMostFloorVector + new Vector2(4f, 0f));

								// The home waypoint sits on (0, 1). InitWaypoint also removes that
								// cell from spawnableVectors.
								Vector2 pos = topMostFloorVector + new Vector2(0f, 1f);
								Waypoint w = ((GameObject)Instantiate(
									lc.prefabMaster.waypoint,
									pos * lc.scale,
									Quaternion.identity
								)).GetComponent<Waypoint>();
								InitWaypoint(w, pos);

								// The small key's rotation is frozen, its z angle zeroed and its
								// audio muted.
								GameObject skey1 = (GameObject) Instantiate(lc.prefabMaster.smallKey, (topMostFloorVector + new Vector2(-1f, 1f)) * lc.scale - new Vector2(0f, 1.1225f), Quaternion.identity);
								skey1.GetComponent<SmallKey>().Init(hero);
								skey1.transform.parent = lc.currentLevelContainer.transform;
								skey1.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
								tempNewVector = skey1.transform.localEulerAngles;
								tempNewVector.z = 0f;
								skey1.transform.localEulerAngles = tempNewVector;
								skey1.GetComponent<AudioSource> ().volume = 0f;

								// This quest giver at (1, 0.5) becomes the home town's Lady T
								// reference, with x scale forced to 1.
								QuestGiver alcoveQuestGiver = ((GameObject) Instantiate(
									lc.prefabMaster.questGiver,
									(topMostFloorVector + new Vector2(1f, 0.5f)) * lc.scale,
									Quaternion.identity
								)).GetComponent<QuestGiver>();
								alcoveQuestGiver.Init(hero);
								alcoveQuestGiver.transform.parent = lc.currentLevelContainer.transform;
								newScale = alcoveQuestGiver.transform.localScale;
								newScale.x = 1f;
								alcoveQuestGiver.transform.localScale = newScale;
								hero.ui.homeTownManager.ladyT = alcoveQuestGiver;

								GameObject vsyncTerminal = null;

								// The vsync terminal is made only when an object tagged IS_DESKTOP
								// exists in the scene.
								if (GameObject.FindWithTag("IS_DESKTOP")) {
									vsyncTerminal = (GameObject) Instantiate(
										lc.prefabMaster.vsyncTerminal,
										(topMostFloorVector + new Vector2(0f, -1f)) * lc.scale,
										Quaternion.identity
									);
									vsyncTerminal.transform.parent = lc.currentLevelContainer.transform;
								}

								// The punisher stands at x 1 when a terminal was made and at x 0
								// otherwise. It replaces hero.ui.punisher, so later
								// finalPunishments checks in this and later rooms read the new
								// one.
								Punisher punisher = ((GameObject) Instantiate(
									lc.prefabMaster.punisher,
									(topMostFloorVector + new Vector2((vsyncTerminal)?1f:0f, -1.5f)) * lc.scale,
									Quaternion.identity
								)).GetComponent<Punisher>();
								punisher.transform.parent = lc.currentLevelContainer.transform;
								hero.ui.punisher = punisher;
								punisher.Init(hero);

								// Made only when a SHOW_VERSIONIA object exists and no IS_STEAM
								// object does.
								if (GameObject.FindWithTag("SHOW_VERSIONIA") && !GameObject.FindWithTag("IS_STEAM")) {
									GameObject versionia = (GameObject) Instantiate(
										lc.prefabMaster.versionia,
										(topMostFloorVector + new Vector2(-1f, -1f)) * lc.scale,
										Quaternion.identity
									);
									versionia.transform.parent = lc.currentLevelContainer.transform;
								}

								// During the ShieldChallenge no home-town rhino is created and
								// homeTownManager.mrBigguns is left unchanged.
								if (ChallengeManager.Get().currentChallenge.type != ChallengeType.ShieldChallenge) {
									RhinoCat mrBigguns = ((GameObject) Instantiate(
										lc.prefabMaster.mrBigguns,
										(topMostFloorVector + new Vector2(-2f, -1f)) * lc.scale,
										Quaternion.identity
									)).GetComponent<RhinoCat>();
									mrBigguns.transform.parent = lc.currentLevelContainer.transform;
									Vector3 bigScale = mrBigguns.transform.localScale;
									bigScale.x *= -1f;
									mrBigguns.transform.localScale = bigScale;

									hero.ui.homeTownManager.mrBigguns = mrBigguns;

									mrBigguns.Init(hero);
								}

								// The home merchant is mirrored, typed Home and stored on the hero
								// as homeTownMerchant.
								GameObject wanderingMerchant = (GameObject) Instantiate(
									lc.prefabMaster.wanderingMerchant,
									(topMostFloorVector + new Vector2(2f, -1.5f)) * lc.scale,
									Quaternion.identity
								);
								wanderingMerchant.transform.parent = lc.currentLevelContainer.transform;
								newScale = wanderingMerchant.transform.localScale;
								newScale.x = -1f;
								wanderingMerchant.transform.localScale = newScale;
								wanderingMerchant.GetComponent<Merchant>().InitWithType(MerchantType.Home, hero);
								hero.homeTownMerchant = wanderingMerchant.GetComponent<Merchant>();

								((GameObject) Instantiate(
									lc.prefabMaster.lockedBlock,
									(topMostFloorVector + new Vector2(4f, 0f)) * lc.scale,
									Quaternion.identity
								)).transform.parent = lc.currentLevelContainer.transform;

								// The locked block at (4, 0) and the floor cells (4, 0) and (5, 0)
								// lead off the right of the block. Cell (4, 0) is now listed
								// twice, from here and just above.
								lc.floorVectors.Add(topMostFloorVector + new Vector2(4f, 0f));
								lc.floorVectors.Add(topMostFloorVector + new Vector2(5f, 0f));

								// The guard stands at (9, -18) relative to T, far below the home
								// area.
								GameObject patrolObject = (GameObject) Instantiate(
									lc.prefabMaster.guard,
									(topMostFloorVector + new Vector2(9f, -18f)) * lc.scale,
									Quaternion.identity
								);
								patrolObject.transform.parent = lc.currentLevelContainer.transform;


								// With blood allowed, one random common gib container is set 0.75
								// units right of the guard. It is activated silently and its
								// GibContainer is destroyed. The guard is aimed at it, and its
								// gibs' particle systems are removed.
								if (SettingsManager.Global.savedSettings.allowBlood) {
									GibContainer container = lc.prefabMaster.commonGibContainers[ Random.Range(0, lc.prefabMaster.commonGibContainers.Count) ];

									container = ((GameObject) Instantiate(
										container.gameObject,
										(topMostFloorVector + new Vector2(9f, -18f) + new Vector2(0.75f, 0f))  * lc.scale, 
										Quaternion.identity
									)).GetComponent<GibContainer>();

									container.transform.parent = lc.currentLevelContainer.transform;
									container.hero = hero;

									GameObject gibsContainer = container.gameObject;
									gibsContainer.GetComponent<AudioSource>().volume = 0f;
									gibsContainer.SetActive(true);

									Destroy(gibsContainer.GetComponent<GibContainer>());

									this.hero.ui.prefabMaster.CreateBloodSplat(container.transform.position);
									this.hero.ui.prefabMaster.CreateBloodSplat(container.transform.position + new Vector3( (Random.Range(-1f, 1f)), (Random.Range(-2f, 0f)), 0f));
									this.hero.ui.prefabMaster.CreateBloodSplat(container.transform.position + new Vector3( (Random.Range(-1f, 1f)), (Random.Range(-2f, 0f)), 0f));
									this.hero.ui.prefabMaster.CreateBloodSplat(container.transform.position + new Vector3( (Random.Range(-3f, 3f)), (Random.Range(-3f, 3f)), 0f));
									this.hero.ui.prefabMaster.CreateBloodSplat(container.transform.position + new Vector3( (Random.Range(-3f, 3f)), (Random.Range(-3f, 3f)), 0f));

									patrolObject.GetComponent<ObjectAlwaysFacesObject>().targetObject = gibsContainer;

									Gib[] gibs = gibsContainer.GetComponentsInChildren<Gib>(true);
									for (int i = 0; i < gibs.Length; i++) {
										gibs[i].GetComponent<Gib>().DestroyParticleSystems();
									}
								} else {
									// Without blood the guard gets its own object to look at, so
									// ObjectAlwaysFacesObject is not used here.
									patrolObject.GetComponent<Guard>().CreateFakeObjectToLookAt();
								}

								// Refills the sequence of rooms that right-side passages take
								// from.
								lc.SetUpcomingRoomsFromRandomSequence();

								break;
							case "FlagBanner":
								flag = (GameObject) Instantiate(
									requiredObject,
									(spawnableVector * lc.scale),
									Quaternion.identity
								);
								flag.transform.parent = lc.currentLevelContainer.transform;
								// The flag is placed at the cell centre with no vertical offset.
								flag.GetComponent<FlagBanner>().Init(hero);
								lc.spawnableVectors.Remove(spawnableVector);

								break;
							case "SmallKey":
								smallKey = (GameObject) Instantiate(
									requiredObject,
									(spawnableVector * lc.scale) + new Vector2(0f, -1.114462f),
									Quaternion.identity
								);
								// The key is frozen in rotation, levelled to zero z angle and
								// muted, and then sits a fixed amount below its cell.
								smallKey.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
								Vector3 keyAngles = smallKey.transform.localEulerAngles;
								keyAngles.z = 0f;
								smallKey.transform.localEulerAngles = keyAngles;
								smallKey.GetComponent<AudioSource>().volume = 0f;
								smallKey.transform.parent = lc.currentLevelContainer.transform;
								lc.spawnableVectors.Remove(spawnableVector);

								break;
							case "NPC":
								npc = (GameObject) Instantiate(
									requiredObject,
									(spawnableVector * lc.scale),
									Quaternion.identity
								);
								npc.transform.parent = lc.currentLevelContainer.transform;
								// Every required NPC is mirrored on x and takes its cell out of
								// spawnableVectors.
								newScale = npc.transform.localScale;
								newScale.x *= -1f;
								npc.transform.localScale = newScale;
								lc.spawnableVectors.Remove(spawnableVector);

								// In Encampment rooms a quest giver or rhino NPC becomes the home
								// town's reference for that character.
								if (lc.roomToCreate.prefab == LevelCreatorRoomPrefab.Encampment) {
									if (npc.GetComponent<QuestGiver>() != null) {
										hero.ui.homeTownManager.ladyT = npc.GetComponent<QuestGiver>();
									} else if (npc.GetComponent<RhinoCat>() != null) {
										hero.ui.homeTownManager.mrBigguns = npc.GetComponent<RhinoCat>();
									}
								}

								QuestGiverApparition apparition = npc.GetComponent<QuestGiverApparition>();
								if (apparition == null) {
									break;
								}

								// A heart-giving apparition is destroyed right away when slain
								// enemies drop no hearts or the OneHundredHealth challenge is
								// active. Otherwise it is initialised.
								if (hero.ui.punisher.finalPunishments.NoHeartsFromSlainEnemies() || ChallengeManager.Get().currentChallenge.type == ChallengeType.OneHundredHealthChallenge) {
									Destroy(npc);
									break;
								}

								apparition.Init(hero);

								break;
							case "Door":
								doorComponent = ((GameObject) Instantiate(
									requiredObject,
									(spawnableVector * lc.scale),
									Quaternion.identity
								)).GetComponent<Door>();
								doorComponent.transform.parent = lc.currentLevelContainer.transform;
								Vector3 doorPosition = doorComponent.transform.position;
								// The door is lowered by a fixed amount from the cell centre.
								doorPosition.y -= 0.1121213f;
								doorComponent.transform.position = doorPosition;
								lc.spawnableVectors.Remove(spawnableVector);

								break;
							case "Passage":
								// The passage is added to the room's passages list at once, so a
								// later room's sister search can find it.
								requiredPassage = ((GameObject) Instantiate( requiredObject )).GetComponent<LevelCreatorPassage>();
								requiredPassage.transform.parent = lc.currentLevelContainer.transform;
								lc.currentLevelContainer.GetComponent<LevelCreatorRoom>().passages.Add(requiredPassage);

								// The new passage is linked to the first passage on the opposite
								// side of the last created room. Each gets the other as sister and
								// the other's room as next container. With no match, only nextRoom
								// is set. The hero is marked as entering through this passage, and
								// step 10 places the heroes on it.
								if (requiredPassage.createSisterPassageFromPreviousRoom) { //attempt to link the newly created passage to its sister
									previousRoom = lc.roomsCreated[lc.roomsCreated.Count - 1];
									requiredPassage.nextRoom = previousRoom;
									previousSideRequired = (requiredPassage.side == LevelCreatorPassageSide.Left) ? LevelCreatorPassageSide.Right : LevelCreatorPassageSide.Left;
									foreach (LevelCreatorPassage lcp in previousRoom.passages) {
										if (lcp.side == previousSideRequired) {
											requiredPassage.sisterPassage = lcp;
											requiredPassage.nextLevelContainer = requiredPassage.nextRoom.gameObject;
											requiredPassage.sisterPassage.GetComponent<LevelCreatorPassage>().sisterPassage = requiredPassage;
											requiredPassage.sisterPassage.GetComponent<LevelCreatorPassage>().nextLevelContainer = lc.currentLevelContainer;

											break;
										}
									}

									lc.passageHeroIsEntering = requiredPassage;
								}

								switch (requiredPassage.side) {
									case LevelCreatorPassageSide.Left:
										newVector = Vector2.zero;
										bool isSet = false;

										// Anchor is the left-most floor cell; on a tie in x, the
										// first in list order wins.
										foreach (Vector2 v in lc.floorVectors) {
											if (!isSet || v.x < newVector.x) {
												newVector = v;
												isSet = true;
											}
										}

										lc.passageFloorVectors.Add(newVector);

										// Three corridor cells are added to the left. For anchor
										// (0, 5): (-1, 5), (-2, 5) and (-3, 5), with (-3, 5)
										// stored as the left-most passage floor.
										for (x = 0; x < 3; x ++) {
											lc.floorVectors.Add(newVector - new Vector2(1 + x, 0f));
											lc.passageFloorVectors.Add(newVector - new Vector2(1 + x, 0f));
										}

										lc.leftMostPassageFloorVector = newVector - new Vector2(3f, 0f);
										lc.pinwheelYs.Add((int) lc.leftMostPassageFloorVector.y);

										// The fade sits on the middle corridor cell (-2 from the
										// anchor), rotated to 90 degrees.
										pftb = ((GameObject)Instantiate(
											lc.passageFadeToBlackPrefab,
											(newVector - new Vector2(2f, 0f)) * lc.scale,
											Quaternion.identity
										)).GetComponent<PassageFadeToBlack>();
										pftb.transform.parent = lc.currentLevelContainer.transform;

										newScale = pftb.transform.localEulerAngles;
										newScale.z = 90f;
										pftb.transform.localEulerAngles = newScale;

										// All heroes get this fade's soul point as their
										// soulPassagePoint.
										foreach(Hero hero in hero.ui.gameInfo.heroes) {
											hero.soulPassagePoint = pftb.soulPoint;
										}

										pftb.passage = requiredPassage;
										// The three cells just beyond the corridor end are
										// recorded, and step 5 disables the sprites of wall blocks
										// placed there.
										lc.vectorsWithHiddenSprites.Add(lc.leftMostPassageFloorVector + new Vector2(-1f, 1f));
										lc.vectorsWithHiddenSprites.Add(lc.leftMostPassageFloorVector + new Vector2(-1f, 0f));
										lc.vectorsWithHiddenSprites.Add(lc.leftMostPassageFloorVector + new Vector2(-1f, -1f));
										// Heroes arriving through this passage appear one cell
										// left of the anchor.
										requiredPassage.heroSpawnVector = newVector - new Vector2(1f, 0f);
										requiredPassage.fadeToBlack = pftb;

										// The invisible coin wall on the first corridor cell is
										// marked "left" and mirrored.
										InvisibleCoinWall coinWallLeft = ((GameObject) Instantiate(
											lc.prefabMaster.invisibleCoinWall,
											(newVector - new Vector2(1f, 0f)) * lc.scale,
											Quaternion.identity
										)).GetComponent<InvisibleCoinWall>();
										coinWallLeft.sideOfRoom = "left";
										newScale = coinWallLeft.transform.localScale;
										newScale.x *= -1f;
										coinWallLeft.transform.localScale = newScale;
										coinWallLeft.transform.parent = lc.currentLevelContainer.transform;

										break;
									case LevelCreatorPassageSide.Right:
										Vector2 pVector = Vector2.zero;

										// An elevator shaft built earlier in this loop moves the
										// right passage to the shaft's bottom exit.
										if (hasElevatorPassageVector) {
											pVector = elevatorPassageVector;
										} else {
											bool approved = false;

											// Otherwise the anchor is the right-most floor cell,
											// the first one in list order on a tie.
											foreach (Vector2 v in lc.floorVectors) {
												if (!approved || v.x > pVector.x) {
													pVector = v;

													approved = true;
												}
											}

											// In HydraLair rooms the passage is raised 2 rows,
											// which puts it at the top row (y + 2) of the
											// rightmost lair columns.
											if (lc.roomToCreate.prefab == LevelCreatorRoomPrefab.HydraLair) {
												pVector += new Vector2(0f, 2f);
											}
										}


										lc.passageFloorVectors.Add(pVector);
										lc.pinwheelYs.Add((int) pVector.y);

										// Three corridor cells are added to the right. For anchor
										// (20, 4): (21, 4), (22, 4), (23, 4), with (23, 4) stored
										// as the right-most passage floor.
										for (x = 0; x <= 2; x++) {
											lc.floorVectors.Add(pVector + new Vector2(1f + x, 0f));
											lc.passageFloorVectors.Add(pVector + new Vector2(1f + x, 0f));
										}

										lc.rightMostPassageFloorVector = pVector + new Vector2(3f, 0f);

										// The next room is taken from the front of
										// upcomingRoomsToCreate, which is refilled first if it is
										// empty, so this passage always has a nextRoom.
										if (lc.upcomingRoomsToCreate.Count == 0) {
											lc.SetUpcomingRoomsFromRandomSequence();
										}

										LevelCreatorRoom nextRoom = lc.upcomingRoomsToCreate[0];
										lc.upcomingRoomsToCreate.RemoveAt(0);
										requiredPassage.nextRoom = nextRoom;

										pftb = ((GameObject)Instantiate(
											lc.passageFadeToBlackPrefab,
											(pVector + new Vector2(2f, 0f)) * lc.scale,
											Quaternion.identity
										)).GetComponent<PassageFadeToBlack>();

										// The right fade is named, placed on the middle corridor
										// cell and rotated to 270 degrees, mirroring the left one.
										pftb.gameObject.name = "PassageFadeToBlack Right";

										pftb.transform.parent = lc.currentLevelContainer.transform;
										newScale = pftb.transform.localEulerAngles;
										newScale.z = 270f;
										pftb.transform.localEulerAngles = newScale;
										pftb.passage = requiredPassage;
										lc.vectorsWithHiddenSprites.Add(lc.rightMostPassageFloorVector + new Vector2(1f, 1f));
										lc.vectorsWithHiddenSprites.Add(lc.rightMostPassageFloorVector + new Vector2(1f, 0f));
										lc.vectorsWithHiddenSprites.Add(lc.rightMostPassageFloorVector + new Vector2(1f, -1f));
										requiredPassage.heroSpawnVector = pVector + new Vector2(1f, 0f);
										requiredPassage.fadeToBlack = pftb;

										// A startLocked passage gets a locked block on its first
										// corridor cell.
										if (requiredPassage.startLocked) {
											lockedBlock = ((GameObject) Instantiate(
												lc.lockedBlockPrefab,
												(pVector + new Vector2(1f, 0f)) * lc.scale,
												Quaternion.identity
											));
											lockedBlock.transform.parent = lc.currentLevelContainer.transform;
										}

										InvisibleCoinWall coinWallRight = ((GameObject) Instantiate (
											lc.prefabMaster.invisibleCoinWall,
											(pVector + new Vector2(1f, 0f)) * lc.scale,
											Quaternion.identity
										)).GetComponent<InvisibleCoinWall>();
										coinWallRight.sideOfRoom = "right";
										coinWallRight.transform.parent = lc.currentLevelContainer.transform;

										// Records this row so a jailed merchant later in the same
										// loop is not put on it.
										rows.Add((int)pVector.y);
										break;
								}

								break;
							case "Waypoint":
								// No waypoint in the first room of a fresh game (one room created,
								// none cleared before).
								if (lc.roomsCreated.Count == 1 && lc.roomsClearedInPreviousGame == 0) {
									break;
								}

								waypoint = ((GameObject)Instantiate(
									requiredObject,
									(spawnableVector * lc.scale),
									Quaternion.identity
								)).GetComponent<Waypoint>();

								InitWaypoint(waypoint, spawnableVector);


								break;
							case "Pinwheel":
								pinwheel = ((GameObject)Instantiate(
									requiredObject
								)).GetComponent<Pinwheel>();

								// The pinwheel is created with no position, and InitialisePinwheel
								// places it.
								lc.InitialisePinwheel(pinwheel);

								break;
							// The Hydra lair is built off the right-most spawnable cell S: columns
							// x + 1..4 over rows 0..2, and a deeper part x + 5..8 over rows -1..2
							// for the water basin.
							case "HydraLair":
								spawnZaeries = false;
								spawnableVector = lc.GetRightMostSpawnableVector();

								lc.floorVectors.Add(spawnableVector + new Vector2(1f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(1f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(1f, 2f));

								lc.floorVectors.Add(spawnableVector + new Vector2(2f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(2f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(2f, 2f));

								lc.floorVectors.Add(spawnableVector + new Vector2(3f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(3f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(3f, 2f));

								lc.floorVectors.Add(spawnableVector + new Vector2(4f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(4f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(4f, 2f));

								lc.floorVectors.Add(spawnableVector + new Vector2(5f, -1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(5f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(5f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(5f, 2f));

								lc.floorVectors.Add(spawnableVector + new Vector2(6f, -1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(6f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(6f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(6f, 2f));

								lc.floorVectors.Add(spawnableVector + new Vector2(7f, -1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(7f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(7f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(7f, 2f));

								lc.floorVectors.Add(spawnableVector + new Vector2(8f, -1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(8f, 0f));
								lc.floorVectors.Add(spawnableVector + new Vector2(8f, 1f));
								lc.floorVectors.Add(spawnableVector + new Vector2(8f, 2f));

								// Columns x + 3 and x + 4 are added to lc.pinwheelXs.
								lc.pinwheelXs.Add((int)(spawnableVector.x + 3f));
								lc.pinwheelXs.Add((int)(spawnableVector.x + 4f));

								List<TreasureChest> hydraTreasureChests = new List<TreasureChest>();
								TreasureChest hydraChest = null;

								// One boss-locked chest per hero, stepping left from column x + 3
								// at 1.5 cells below row 1. All three hydras below share this
								// list.
								if (!hero.ui.punisher.finalPunishments.NoTreasureChests()) {
									for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i ++) {
										Vector2 position2 = ((spawnableVector + new Vector2(3 - i, 1f) - new Vector2(0f, 1.5f)) * lc.scale);

										hydraChest = ((GameObject)Instantiate(lc.prefabMaster.treasureChest, position2, Quaternion.identity)).GetComponent<TreasureChest>();
										hydraChest.transform.parent = lc.currentLevelContainer.transform;
										hydraChest.lockedByBoss = true;
										hydraChest.Init(hero);
										hydraTreasureChests.Add(hydraChest);
									}
								}

								HydraLairRoom hlr = lc.roomToCreate.GetComponent<HydraLairRoom>();

								// An invisible ceiling block at (5, 3), stretched to x scale 5.25.
								GameObject block = (GameObject) Instantiate(
									hlr.wallBlockPrefab,
									(spawnableVector + new Vector2(5f, 3f)) * lc.scale,
									Quaternion.identity
								);

								block.name = "HydraCeilingBlock";
								Vector3 ns = block.transform.localScale;
								ns.x = 5.25f;
								block.transform.localScale = ns;

								block.GetComponent<SpriteRenderer>().enabled = false;
								block.transform.parent = lc.currentLevelContainer.transform;

								// Grime, splash, bubbles, water and glow effects are placed around
								// the basin at fixed offsets from cells (4, 0), (6, 0) and the
								// basin row.
								GameObject grimeContainer = (GameObject) Instantiate(
									hlr.grimeContainerPrefab,
									(spawnableVector + new Vector2(4f, -1f)) * lc.scale,
									Quaternion.identity
								);
								grimeContainer.transform.parent = lc.currentLevelContainer.transform;

								GameObject grime1 = (GameObject) Instantiate(
									hlr.grimeOnBlocksPrefab,
									(spawnableVector + new Vector2(4f, -1f)) * lc.scale + new Vector2(0.75f, 0f),
									Quaternion.identity
								);

								Vector3 ne = grime1.transform.localEulerAngles;
								ne.z = 270f;
								grime1.transform.localEulerAngles = ne;
								grime1.transform.parent = lc.currentLevelContainer.transform;

								GameObject grime2 = (GameObject) Instantiate(
									hlr.grimeOnBlocksPrefab,
									(spawnableVector + new Vector2(9f, -1f)) * lc.scale - new Vector2(0.75f, 0f),
									Quaternion.identity
								);

								ne = grime2.transform.localEulerAngles;
								ne.z = 90f;
								grime2.transform.localEulerAngles = ne;
								grime2.transform.parent = lc.currentLevelContainer.transform;

								GameObject grime3 = (GameObject) Instantiate(
									hlr.grimeOnBlocksPrefab,
									(spawnableVector + new Vector2(6f, -2f)) * lc.scale + new Vector2(1.5f, 0.75f),
									Quaternion.identity
								);

								ne = grime3.transform.localScale;
								ne.x = 12f;
								grime3.transform.localScale = ne;
								grime3.transform.parent = lc.currentLevelContainer.transform;

								GameObject wSplashCreator = (GameObject) Instantiate(
									hlr.splashCreatorPrefab,
									(spawnableVector + new Vector2(4f, 0f)) * lc.scale,
									Quaternion.identity
								);
								wSplashCreator.transform.parent = lc.currentLevelContainer.transform;

								GameObject wBubblesCreator = (GameObject) Instantiate(
									hlr.waterBubblesPrefab,
									(spawnableVector + new Vector2(4f, 0f)) * lc.scale + new Vector2(7.018991f, -4.224271f),
									Quaternion.identity
								);
								wBubblesCreator.transform.parent = lc.currentLevelContainer.transform;

								GameObject wContainer = (GameObject) Instantiate(
									hlr.waterContainerPrefab,
									(spawnableVector + new Vector2(4f, 0f)) * lc.scale,
									Quaternion.identity
								);
								wContainer.transform.parent = lc.currentLevelContainer.transform;

								GameObject wSurfacePopping = (GameObject) Instantiate(
									hlr.waterSurfacePoppingPrefab,
									(spawnableVector + new Vector2(6f, 0f)) * lc.scale + new Vector2(1.5f, -1.5f),
									Quaternion.identity
								);
								wSurfacePopping.transform.parent = lc.currentLevelContainer.transform;

								// Three fades edge the basin: left at (5, -1) rotated -270, right
								// at (8, -1) rotated 270, and a 12-wide bottom one rotated 180.
								GameObject fadeToBlack1 = (GameObject) Instantiate(
									hlr.fadeToBlackPrefab,
									(spawnableVector + new Vector2(5f, -1f)) * lc.scale,
									Quaternion.identity
								);

								Vector3 tempv = fadeToBlack1.transform.localEulerAngles;
								tempv.z = -270f;
								fadeToBlack1.transform.localEulerAngles = tempv;
								fadeToBlack1.transform.parent = lc.currentLevelContainer.transform;

								GameObject fadeToBlack2 = (GameObject) Instantiate(
									hlr.fadeToBlackPrefab,
									(spawnableVector + new Vector2(8f, -1f)) * lc.scale,
									Quaternion.identity
								);

								tempv = fadeToBlack2.transform.localEulerAngles;
								tempv.z = 270f;
								fadeToBlack2.transform.localEulerAngles = tempv;
								fadeToBlack2.transform.parent = lc.currentLevelContainer.transform;

								GameObject fadeToBlack3 = (GameObject) Instantiate(
									hlr.fadeToBlackPrefab,
									(spawnableVector + new Vector2(6f, -1f)) * lc.scale + new Vector2(1.5f, 0f),
									Quaternion.identity
								);

								tempv = fadeToBlack3.transform.localEulerAngles;
								tempv.z = 180f;
								fadeToBlack3.transform.localEulerAngles = tempv;
								tempv = fadeToBlack3.transform.localScale;
								tempv.x = 12f;
								fadeToBlack3.transform.localScale = tempv;
								fadeToBlack3.transform.parent = lc.currentLevelContainer.transform;

								GameObject waterTrigger = (GameObject) Instantiate(
									hlr.waterDamageTriggerPrefab,
									(spawnableVector + new Vector2(6f, -1f)) * lc.scale + new Vector2(1.5f, 0f),
									Quaternion.identity
								);

								tempv = waterTrigger.transform.localEulerAngles;
								tempv.z = -180f;
								waterTrigger.transform.localEulerAngles = tempv;
								waterTrigger.transform.parent = lc.currentLevelContainer.transform;
								// The water damage trigger uses the hydra's damage stat.
								waterTrigger.GetComponent<HydraWaterDamageTrigger>().damage = lc.hydraStats.damage;

								GameObject waterGlow = (GameObject) Instantiate(
									hlr.waterGlowPrefab,
									(spawnableVector + new Vector2(6f, 0f)) * lc.scale + new Vector2(1.5f, -1.432495f),
									Quaternion.identity
								);

								waterGlow.transform.parent = lc.currentLevelContainer.transform;

								GameObject hydraManager = (GameObject) Instantiate(
									hlr.managerPrefab,
									(spawnableVector + new Vector2(4f, 0f)) * lc.scale,
									Quaternion.identity
								);

								hydraManager.transform.parent = lc.currentLevelContainer.transform;

								HydraManager hm = hydraManager.GetComponent<HydraManager>();

								// Each hydra's health is scaled by this factor. Base 300 with 2
								// heroes gives (int)(300 * 2 * 0.666) = (int)399.6 = 399.
								float strengthMultiplier = 0.666f;

								Hydra hydra = null;

								// The first hydra's head spot is lowered 2 units and the third
								// one's raised 2, so the three heads start at different heights.
								hydra = ((GameObject) Instantiate(hlr.hydraPrefab, (spawnableVector + new Vector2(6f, -2f)) * lc.scale + new Vector2(-0.87f, 0.8f), Quaternion.identity)).GetComponent<Hydra>();
								hydra.hero = hero;
								hydra.number = 1;
								hydra.head.hydra = hydra;
								hydra.baseDamage = lc.hydraStats.damage;
								hydra.maxHealth = (int)(lc.hydraStats.health * hero.ui.gameInfo.heroes.Count * strengthMultiplier);
								hydra.health = hydra.maxHealth;
								hydra.transform.parent = lc.currentLevelContainer.transform;
								Vector3 tnv = hydra.head.headSpot.transform.localPosition;
								tnv.y -= 2f;
								hydra.head.headSpot.transform.localPosition = tnv;

								// Each hydra gets all the chests.
								foreach (TreasureChest tc in hydraTreasureChests) {
									hydra.treasureChests.Add(tc);
								}

								// The manager's hydras array must already have at least three
								// slots, filled by index 0..2.
								hm.hydras[0] = hydra;

								hydra = ((GameObject) Instantiate(hlr.hydraPrefab, (spawnableVector + new Vector2(6f, -2f)) * lc.scale + new Vector2(1.5f, 0.8f), Quaternion.identity)).GetComponent<Hydra>();
								hydra.hero = hero;
								hydra.number = 2;
								hydra.head.hydra = hydra;
								hydra.baseDamage = lc.hydraStats.damage;
								hydra.maxHealth = (int)(lc.hydraStats.health * hero.ui.gameInfo.heroes.Count * strengthMultiplier);
								hydra.health = hydra.maxHealth;
								hydra.transform.parent = lc.currentLevelContainer.transform;

								foreach (TreasureChest tc in hydraTreasureChests) {
									hydra.treasureChests.Add(tc);
								}

								hm.hydras[1] = hydra;

								hydra = ((GameObject) Instantiate(hlr.hydraPrefab, (spawnableVector + new Vector2(7f, -2f)) * lc.scale + new Vector2(0.8f, 0.8f), Quaternion.identity)).GetComponent<Hydra>();
								hydra.hero = hero;
								hydra.number = 3;
								hydra.head.hydra = hydra;
								hydra.baseDamage = lc.hydraStats.damage;
								hydra.maxHealth = (int)(lc.hydraStats.health * hero.ui.gameInfo.heroes.Count * strengthMultiplier);
								hydra.health = hydra.maxHealth;
								hydra.transform.parent = lc.currentLevelContainer.transform;
								Vector3 hydraVector = hydra.head.headSpot.transform.localPosition;
								hydraVector.y += 2f;
								hydra.head.headSpot.transform.localPosition = hydraVector;

								foreach (TreasureChest tc in hydraTreasureChests) {
									hydra.treasureChests.Add(tc);
								}

								hm.hydras[2] = hydra;

								// The manager is initialised only after all three hydras are
								// stored.
								hm.Init(hero);

								lc.spawnableVectors.Remove(spawnableVector);
								break;

							// Any other tag is treated as a monster placed on the random cell. A
							// prefab without a Monster component is still instantiated and
							// parented, just without monster setup.
							default:
								GameObject presentMonster = (GameObject) Instantiate(requiredObject, (spawnableVector * lc.scale), Quaternion.identity);

								Monster m = presentMonster.GetComponent<Monster>();
								if (null != m) {
									Monster.InitMonster(m, hero, true);
									CreateEliteChestForMonster(m, spawnableVector);

									// In ScreenShotSaturday rooms a second copy of the monster
									// spawns on the same cell, the two offset 0.75 units left and
									// right. The copy is initialised with false and gets no elite
									// chest.
									if (lc.roomToCreate != null && lc.roomToCreate.prefab == LevelCreatorRoomPrefab.ScreenShotSaturday) {
										Vector3 vector = m.transform.position;
										vector.x -= 0.75f;
										m.transform.position = vector;

										Monster m2 = ((GameObject) Instantiate(
											requiredObject,
											(spawnableVector * lc.scale),
											Quaternion.identity
										)).GetComponent<Monster>();
										Monster.InitMonster(m2, hero, false);
										m2.transform.parent = lc.currentLevelContainer.transform;

										Vector3 vector2 = m2.transform.position;
										vector2.x += 0.75f;
										m2.transform.position = vector2;
									}
								}
								// The object is parented and its cell taken whether or not it was
								// a monster.
								presentMonster.transform.parent = lc.currentLevelContainer.transform;
								lc.spawnableVectors.Remove(spawnableVector);
								break;
						}
					}
				}

				step++;
				break;
			case 4: //4: Create wall vectors surrounding existing floor vectors (Passage floor and wall vectors are assigned at step 3.)
				foreach (Vector2 floorVector in lc.floorVectors) {
					// Each floor cell passes all eight neighbour offsets to AddWallVectorIfNeeded.
					// This runs after step 3, so cells added by required objects and passages are
					// included.
					lc.AddWallVectorIfNeeded(floorVector, new Vector2(0f, 1f));
					lc.AddWallVectorIfNeeded(floorVector, new Vector2(1f, 1f));
					lc.AddWallVectorIfNeeded(floorVector, new Vector2(1f, 0f));
					lc.AddWallVectorIfNeeded(floorVector, new Vector2(1f, -1f));
					lc.AddWallVectorIfNeeded(floorVector, new Vector2(0f, -1f));
					lc.AddWallVectorIfNeeded(floorVector, new Vector2(-1f, -1f));
					lc.AddWallVectorIfNeeded(floorVector, new Vector2(-1f, 0f));
					lc.AddWallVectorIfNeeded(floorVector, new Vector2(-1f, 1f));
				}

				step++;
				break;
			case 5: //5: Instantiate wall blocks based on wall vectors
				// One wall block per wall vector, at cell times 3.
				foreach (Vector2 wallVector in lc.wallVectors) {
					wall = ((GameObject) Instantiate(
						lc.wallPrefab,
						new Vector3(wallVector.x * lc.scale, wallVector.y * lc.scale, 0f),
						Quaternion.identity
					));
					wall.transform.parent = lc.currentLevelContainer.transform;

					// Cells marked by passage ends in step 3 keep their collision but have their
					// sprite disabled.
					if (lc.vectorsWithHiddenSprites.Contains(wallVector))
						wall.GetComponent<SpriteRenderer>().enabled = false;
					
					// Colliders 1 to 4 are enabled when a wall neighbours this one above, right,
					// below and left respectively. Collider 0 is not changed here.
					WallBlock wb = wall.GetComponent<WallBlock>();
					if (lc.wallVectors.Contains(wallVector + new Vector2(0f, 1f))) wb.boxColliders[1].enabled = true;
					if (lc.wallVectors.Contains(wallVector + new Vector2(1f, 0f))) wb.boxColliders[2].enabled = true;
					if (lc.wallVectors.Contains(wallVector + new Vector2(0f, -1f))) wb.boxColliders[3].enabled = true;
					if (lc.wallVectors.Contains(wallVector + new Vector2(-1f, 0f))) wb.boxColliders[4].enabled = true;
				}

				step++;
				break;
			case 6: //6: Instantiate backgrounds based on vectors
				// One background tile per entry, so a cell listed twice gets two tiles.
				foreach (Vector2 floorVector in lc.floorVectors) {
					floorTile = ((GameObject) Instantiate(
						lc.backgroundRoomTilePrefab,
						new Vector3(floorVector.x * lc.scale, floorVector.y * lc.scale, 0f),
						Quaternion.identity
					));
					floorTile.transform.parent = lc.currentLevelContainer.transform;
				}

				step++;
				break;
			case 7: //7: Create Monsters (can't be done in previous step because monster count vector needs to be absolute not relative to hero start vector, and that's only determined after all objects are created)
				// Normal monsters spawn only when the room asks for them; attack rooms never spawn
				// them.
				if (lc.roomToCreate != null && lc.roomToCreate.monstersToSpawn != Vector2.zero && !attackOfTheZaeries) { //we don't want empty rooms
					totalMonsters = 0;
					smallKeyHasBeenGivenToAMonster = false;

					// The console override wins. Otherwise the count is rooms created plus rooms
					// cleared before, doubled under RoomsContainDoubleEnemies: 4 + 1 = 5, or 10
					// when doubled.
					if (hero.ui.devConsole.monstersToSpawn > 0) {
						monstersToSpawn = hero.ui.devConsole.monstersToSpawn;
					} else if (lc.roomToCreate != null && lc.roomToCreate.monstersToSpawn != Vector2.zero) {
						monstersToSpawn = lc.roomsCreated.Count + lc.roomsClearedInPreviousGame;

						if (hero.ui.punisher.finalPunishments.RoomsContainDoubleEnemies()) {
							monstersToSpawn = monstersToSpawn * 2;
						}
					} else {
						monstersToSpawn = Mathf.RoundToInt(lc.spawnableVectors.Count * Random.Range(0.5f, 0.666f));
					}

					// Pinwheel picks do not count toward totalMonsters. Only placed monsters do,
					// and each takes one spawnable cell.
					while (totalMonsters < monstersToSpawn && lc.spawnableVectors.Count > 0) { //@NOTE: The second condition guards against rooms that end up with too few spawnable vectors.

						monster = lc.GetRandomMonsterPrefab();
						if (monster.tag == "Pinwheel") {
							Pinwheel pinwheel = ((GameObject)Instantiate(monster)).GetComponent<Pinwheel>();
							lc.InitialisePinwheel(pinwheel);
						} else {
							// The monster sits 0.25 units below its cell centre, then gets a
							// random x shift of ±0.5.
							Vector2 monsterVector = lc.spawnableVectors[Random.Range(0, lc.spawnableVectors.Count)];
							Monster m = ((GameObject)Instantiate(monster, (monsterVector * lc.scale) - new Vector2(0f, 0.25f), Quaternion.identity)).GetComponent<Monster>();
							Monster.InitMonster(m, hero, true);
							m.transform.parent = lc.currentLevelContainer.transform;
							CreateEliteChestForMonster(m, monsterVector);
							lc.spawnableVectors.Remove(monsterVector);
							totalMonsters ++;

							Vector3 vector = m.transform.position;
							vector.x += Random.Range(-0.5f, 0.5f);
							m.transform.position = vector;

							// The room's own key goes to the first monster when
							// giveSmallKeyToRandomMonster is set. The jailed-merchant key then
							// goes to the next monster, or to the first one if the room has no key
							// of its own.
							if (!smallKeyHasBeenGivenToAMonster && lc.roomToCreate.giveSmallKeyToRandomMonster) {
								lc.GiveSmallKeyToMonster(m);
								smallKeyHasBeenGivenToAMonster = true;
							} else if (needToCreateKeyForJailedMerchant) {
								lc.GiveSmallKeyToMonster(m);
								needToCreateKeyForJailedMerchant = false;
							}
						}
					}
				}

				step++;
				break;
			case 8: //8: Create pft's
				// For each wall, fade edges are added toward every side where the neighbour is
				// floor and not wall, 2 units out from the wall centre. Straight edges use
				// fadeToBlackPrefab: up 180, right 90, down 0, left 270 degrees.
				foreach (Vector2 wallVector in lc.wallVectors) {
					if (!lc.wallVectors.Contains(wallVector + new Vector2(0f, 1f)) && lc.floorVectors.Contains(wallVector + new Vector2(0f, 1f))) {
						GameObject pftbTop = ((GameObject) Instantiate(
							lc.fadeToBlackPrefab,
							(wallVector * lc.scale) + new Vector2(0f, 2f),
							Quaternion.identity
						));

						Vector3 updatedEulerAngles = pftbTop.transform.localEulerAngles;
						updatedEulerAngles.z = 180f;
						pftbTop.transform.localEulerAngles = updatedEulerAngles;
						pftbTop.transform.parent = lc.currentLevelContainer.transform;
					}
					// Corner fades use fadeToBlackCornerPrefab. They are placed only when the
					// diagonal cell is floor and the diagonal and both orthogonal cells next to it
					// are not walls: top-right 270, bottom-right 180, bottom-left 90, top-left 0
					// degrees.
					if (!lc.wallVectors.Contains(wallVector + new Vector2(1f, 1f)) && !lc.wallVectors.Contains(wallVector + new Vector2(0f, 1f)) && !lc.wallVectors.Contains(wallVector + new Vector2(1f, 0f)) && lc.floorVectors.Contains(wallVector + new Vector2(1f, 1f))) {
						GameObject pftbTopRightDiagonal = ((GameObject) Instantiate(
							lc.fadeToBlackCornerPrefab,
							(wallVector * lc.scale) + new Vector2(2f, 2f),
							Quaternion.identity
						));

						Vector3 updatedEulerAngles = pftbTopRightDiagonal.transform.localEulerAngles;
						updatedEulerAngles.z = 270f;
						pftbTopRightDiagonal.transform.localEulerAngles = updatedEulerAngles;
						pftbTopRightDiagonal.transform.parent = lc.currentLevelContainer.transform;
					}
					if (!lc.wallVectors.Contains(wallVector + new Vector2(1f, 0f)) && lc.floorVectors.Contains(wallVector + new Vector2(1f, 0f))) {
						GameObject pftbRight = ((GameObject) Instantiate(
							lc.fadeToBlackPrefab,
							(wallVector * lc.scale) + new Vector2(2f, 0f),
							Quaternion.identity
						));

						Vector3 updatedEulerAngles = pftbRight.transform.localEulerAngles;
						updatedEulerAngles.z = 90f;
						pftbRight.transform.localEulerAngles = updatedEulerAngles;
						pftbRight.transform.parent = lc.currentLevelContainer.transform;
					}
					if (!lc.wallVectors.Contains(wallVector + new Vector2(1f, -1f)) && !lc.wallVectors.Contains(wallVector + new Vector2(1f, 0f)) && !lc.wallVectors.Contains(wallVector + new Vector2(0f, -1f)) && lc.floorVectors.Contains(wallVector + new Vector2(1f, -1f))) {
						GameObject pftbBottomRightDiagonal = ((GameObject) Instantiate(
							lc.fadeToBlackCornerPrefab,
							(wallVector * lc.scale) + new Vector2(2f, -2f),
							Quaternion.identity
						));

						Vector3 updatedEulerAngles = pftbBottomRightDiagonal.transform.localEulerAngles;
						updatedEulerAngles.z = 180f;
						pftbBottomRightDiagonal.transform.localEulerAngles = updatedEulerAngles;
						pftbBottomRightDiagonal.transform.parent = lc.currentLevelContainer.transform;
					}
					if (!lc.wallVectors.Contains(wallVector + new Vector2(0f, -1f)) && lc.floorVectors.Contains(wallVector + new Vector2(0f, -1f))) {
						GameObject bttmwall3 = ((GameObject) Instantiate(
							lc.fadeToBlackPrefab,
							(wallVector * lc.scale) + new Vector2(0f, -2f),
							Quaternion.identity
						));

						Vector3 updatedEulerAngles = bttmwall3.transform.localEulerAngles;
						updatedEulerAngles.z = 0f;
						bttmwall3.transform.localEulerAngles = updatedEulerAngles;
						bttmwall3.transform.parent = lc.currentLevelContainer.transform;
					}
					if (!lc.wallVectors.Contains(wallVector + new Vector2(-1f, -1f)) && !lc.wallVectors.Contains(wallVector + new Vector2(0f, -1f)) && !lc.wallVectors.Contains(wallVector + new Vector2(-1f, 0f)) && lc.floorVectors.Contains(wallVector + new Vector2(-1f, -1f))) {
						GameObject pftbBottomLeftDiagonal = ((GameObject) Instantiate(
							lc.fadeToBlackCornerPrefab,
							(wallVector * lc.scale) + new Vector2(-2f, -2f),
							Quaternion.identity
						));

						Vector3 updatedEulerAngles = pftbBottomLeftDiagonal.transform.localEulerAngles;
						updatedEulerAngles.z = 90f;
						pftbBottomLeftDiagonal.transform.localEulerAngles = updatedEulerAngles;
						pftbBottomLeftDiagonal.transform.parent = lc.currentLevelContainer.transform;
					}
					if (!lc.wallVectors.Contains(wallVector + new Vector2(-1f, 0f)) && lc.floorVectors.Contains(wallVector + new Vector2(-1f, 0f))) {
						GameObject pftbLeft = ((GameObject) Instantiate(
							lc.fadeToBlackPrefab,
							(wallVector * lc.scale) + new Vector2(-2f, 0f),
							Quaternion.identity
						));

						Vector3 updatedEulerAngles = pftbLeft.transform.localEulerAngles;
						updatedEulerAngles.z = 270f;
						pftbLeft.transform.localEulerAngles = updatedEulerAngles;
						pftbLeft.transform.parent = lc.currentLevelContainer.transform;
					}
					if (!lc.wallVectors.Contains(wallVector + new Vector2(-1f, 1f)) && !lc.wallVectors.Contains(wallVector + new Vector2(-1f, 0f)) && !lc.wallVectors.Contains(wallVector + new Vector2(0f, 1f)) && lc.floorVectors.Contains(wallVector + new Vector2(-1f, 1f))) {
						GameObject pftbTopLeftDiagonal = ((GameObject) Instantiate(
							lc.fadeToBlackCornerPrefab,
							(wallVector * lc.scale) + new Vector2(-2f, 2f),
							Quaternion.identity
						));

						Vector3 updatedEulerAngles = pftbTopLeftDiagonal.transform.localEulerAngles;
						updatedEulerAngles.z = 0f;
						pftbTopLeftDiagonal.transform.localEulerAngles = updatedEulerAngles;
						pftbTopLeftDiagonal.transform.parent = lc.currentLevelContainer.transform;
					}
				}

				step++;
				break;
			case 9: //9: Create Traps & Zaeries
				// Traps, and in the same branch Zaeries, are made only for rooms with spawnTraps
				// set.
				ChallengeManager cm = ChallengeManager.Get();

				if (lc.roomToCreate != null && lc.roomToCreate.spawnTraps) {
					GameObject blockTrap = null;
					GameObject presentTrap = null;
					List<int> poisonTrapRows = new List<int>();

					// Rows of passage floor cells get no side poison traps, so passage corridors
					// stay clear.
					foreach (Vector2 floorVector in lc.passageFloorVectors) {
						if (!poisonTrapRows.Contains((int) floorVector.y)) {
							poisonTrapRows.Add((int) floorVector.y);
						}
					}

					bool trapShouldBeCreated;
					foreach (Vector2 wallVector in lc.wallVectors) {
						// Walls recorded as passage walls get no traps at all.
						if (!lc.passageWallVectors.Contains(wallVector)) {
							presentTrap = null;

							// TrapShouldBeCreated is asked again before each of the three faces,
							// so each face is decided separately.
							trapShouldBeCreated = lc.TrapShouldBeCreated();
							if (lc.floorVectors.Contains(wallVector + new Vector2(0f, -1f))) {
								if (trapShouldBeCreated || attackOfTheZaeries) {
									// Attack rooms and the SpikeChallenge always use
									// blockTrapPrefabs[0], and the AcidTrapChallenge uses
									// blockTrapPrefabs[2]. Otherwise the trap comes from
									// GetRandomBlockTrap.
									if (attackOfTheZaeries || cm.currentChallenge.type == ChallengeType.SpikeChallenge) {
										blockTrap = lc.blockTrapPrefabs[0];
									} else if (cm.currentChallenge.type == ChallengeType.AcidTrapChallenge) {
										blockTrap = lc.blockTrapPrefabs[2];
									} else if (trapShouldBeCreated) {
										blockTrap = lc.GetRandomBlockTrap();
									}

									// A wall with floor below is a ceiling. Spikes hang 1.5 units
									// down, rotated 180 and mirrored. Poison traps are skipped in
									// poisonlessCols.
									switch (blockTrap.tag) {
										case "Spikes":
											presentTrap = ((GameObject) Instantiate(
												blockTrap,
												(wallVector * lc.scale) + new Vector2(0f, -1.5f),
												Quaternion.identity
											));

											Vector3 updatedEulerAngles = presentTrap.transform.localEulerAngles;
											updatedEulerAngles.z = 180f;
											presentTrap.transform.localEulerAngles = updatedEulerAngles;
											Vector3 newScale2 = presentTrap.transform.localScale;
											newScale2.x *= -1f;
											presentTrap.transform.localScale = newScale2;
											presentTrap.GetComponent<Spikes>().damage = lc.spikeTrapStats.damage;
											break;
										case "PoisonTrap":
											if (!poisonlessCols.Contains((int) wallVector.x)) {
												presentTrap = (GameObject) Instantiate(blockTrap, (wallVector * lc.scale) + new Vector2(0f, -1.312637f), Quaternion.identity);

												presentTrap.GetComponent<PoisonTrap>().damage = lc.poisonTrapStats.damage;
												presentTrap.GetComponent<PoisonTrap>().Init(hero);
											}
											break;
									}

									if (presentTrap != null) {
										presentTrap.transform.parent = lc.currentLevelContainer.transform;
									}
								}
							}

							trapShouldBeCreated = lc.TrapShouldBeCreated();
							// Floor to the left of the wall: spikes point west from 1.5 units
							// left. Poison is skipped on passage rows and poisonlessRows.
							if (lc.floorVectors.Contains(wallVector + new Vector2(-1f, 0f))) {
								if (trapShouldBeCreated || attackOfTheZaeries) {
									if (attackOfTheZaeries || cm.currentChallenge.type == ChallengeType.SpikeChallenge) {
										blockTrap = lc.blockTrapPrefabs[0];
									} else if (cm.currentChallenge.type == ChallengeType.AcidTrapChallenge) {
										blockTrap = lc.blockTrapPrefabs[2];
									} else if (trapShouldBeCreated) {
										blockTrap = lc.GetRandomBlockTrap();
									}
									switch (blockTrap.tag) {
										case "Spikes":
											presentTrap = ((GameObject) Instantiate(
												blockTrap,
												(wallVector * lc.scale) + new Vector2(-1.5f, 0f),
												Quaternion.identity
											));

											Vector3 updatedEulerAngles = presentTrap.transform.localEulerAngles;
											updatedEulerAngles.z = 90f;
											presentTrap.transform.localEulerAngles = updatedEulerAngles;
											Vector3 newScale2 = presentTrap.transform.localScale;
											newScale2.x *= -1f;
											presentTrap.transform.localScale = newScale2;

											Spikes westSpikes = presentTrap.GetComponent<Spikes>();
											westSpikes.damage = lc.spikeTrapStats.damage;
											westSpikes.facingWest = true;
											break;
										case "PoisonTrap":
											if (!poisonTrapRows.Contains((int) wallVector.y) && !poisonlessRows.Contains((int) wallVector.y)) {
												presentTrap = (GameObject) Instantiate(blockTrap, (wallVector * lc.scale) + new Vector2(-1.312637f, 0f), Quaternion.identity);

												Vector3 poisonEulerAngles = presentTrap.transform.localEulerAngles;
												poisonEulerAngles.z = 270f;
												presentTrap.transform.localEulerAngles = poisonEulerAngles;

												presentTrap.GetComponent<PoisonTrap>().damage = lc.poisonTrapStats.damage;
												presentTrap.GetComponent<PoisonTrap>().Init(hero);
											}
											break;
									}

									if (presentTrap != null) {
										presentTrap.transform.parent = lc.currentLevelContainer.transform;
									}
								}
							}

							trapShouldBeCreated = lc.TrapShouldBeCreated();
							// Floor to the right: spikes point east at 270 degrees. Poison at 90
							// degrees follows the same row rules as the west side.
							if (lc.floorVectors.Contains(wallVector + new Vector2(1f, 0f))) {
								if (trapShouldBeCreated || attackOfTheZaeries) {
									if (attackOfTheZaeries || cm.currentChallenge.type == ChallengeType.SpikeChallenge) {
										blockTrap = lc.blockTrapPrefabs[0];
									} else if (cm.currentChallenge.type == ChallengeType.AcidTrapChallenge) {
										blockTrap = lc.blockTrapPrefabs[2];
									} else if (trapShouldBeCreated) {
										blockTrap = lc.GetRandomBlockTrap();
									}
									switch (blockTrap.tag) {
										case "Spikes":
											presentTrap = ((GameObject) Instantiate(
												blockTrap,
												(wallVector * lc.scale) + new Vector2(1.5f, 0f),
												Quaternion.identity
											));

											Vector3 updatedEulerAngles = presentTrap.transform.localEulerAngles;
											updatedEulerAngles.z = 270f;
											presentTrap.transform.localEulerAngles = updatedEulerAngles;

											Spikes eastSpikes = presentTrap.GetComponent<Spikes>();
											eastSpikes.damage = lc.spikeTrapStats.damage;
											eastSpikes.facingEast = true;
											break;
										case "PoisonTrap":
											if (!poisonTrapRows.Contains((int) wallVector.y) && !poisonlessRows.Contains((int) wallVector.y)) {
												presentTrap = (GameObject) Instantiate(blockTrap, (wallVector * lc.scale) + new Vector2(1.312637f, 0f), Quaternion.identity);

												Vector3 poisonEulerAngles = presentTrap.transform.localEulerAngles;
												poisonEulerAngles.z = 90f;
												presentTrap.transform.localEulerAngles = poisonEulerAngles;

												presentTrap.GetComponent<PoisonTrap>().damage = lc.poisonTrapStats.damage;
												presentTrap.GetComponent<PoisonTrap>().Init(hero);
											}
											break;
									}

									if (presentTrap != null) {
										presentTrap.transform.parent = lc.currentLevelContainer.transform;
									}
								}
							}

							// In attack rooms only, spikes also stand on top of any wall that has
							// floor above it.
							if (attackOfTheZaeries && lc.floorVectors.Contains(wallVector + new Vector2(0f, 1f))) {
								blockTrap = lc.blockTrapPrefabs[0];
								presentTrap = (GameObject) Instantiate(blockTrap, (wallVector * lc.scale) + new Vector2(0f, 1.5f), Quaternion.identity);

								Vector3 updatedEulerAngles = presentTrap.transform.localEulerAngles;
								updatedEulerAngles.z = 0f;
								presentTrap.transform.localEulerAngles = updatedEulerAngles;
								Vector3 newScale2 = presentTrap.transform.localScale;
								newScale2.x *= 1f;
								presentTrap.transform.localScale = newScale2;
								presentTrap.GetComponent<Spikes>().damage = lc.spikeTrapStats.damage;

								presentTrap.transform.parent = lc.currentLevelContainer.transform;
							}
						}
					}

					Monster presentMonster = null;
					// PrefabEnabler can forbid Zaeries in every room.
					if (!PrefabEnabler.Get().allowZaeries) {
						spawnZaeries = false;
					}

					if (spawnZaeries) {
						foreach (Vector2 floorVector in lc.floorVectors) {
							// A Zaerie may spawn on each floor cell without a wall directly below,
							// when WeShouldSpawnAZaerie agrees.
							if (!lc.wallVectors.Contains(floorVector - new Vector2(0f, 1f)) && lc.WeShouldSpawnAZaerie()) {
								presentMonster = ((GameObject)Instantiate(
									lc.zaeriePrefab,
									(floorVector * lc.scale),
									Quaternion.identity
								)).GetComponent<Monster>();
								presentMonster.transform.parent = lc.currentLevelContainer.transform;
								Monster.InitMonster(presentMonster.GetComponent<Monster>(), hero, true);
							}
						}
					}

					if (attackOfTheZaeries) {
						List<Monster> cZaeries = new List<Monster>();
						int zct = 0;
						int maxZaeries = 30;
						bool foundSpot = false;

						foreach (Vector2 floorVector in lc.floorVectors) {
							if (foundSpot && zct >= maxZaeries)
								break;
							
							// In attack rooms each floor cell without a wall directly below gets a
							// Zaerie with a 30% chance.
							if (!lc.wallVectors.Contains(floorVector - new Vector2(0f, 1f))) {
								if (Random.Range(0f, 1f) <= 0.3f) {
									presentMonster = ((GameObject)Instantiate(
										lc.zaeriePrefab,
										(floorVector * lc.scale),
										Quaternion.identity
									)).GetComponent<Monster>();
									cZaeries.Add(presentMonster);
									presentMonster.transform.parent = lc.currentLevelContainer.transform;
									Monster.InitMonster(presentMonster.GetComponent<Monster>(), hero, true);
									if (foundSpot) {
										zct ++;

									}
								}

							}
						}

						// One randomly chosen Zaerie from this batch carries the small key.
						lc.GiveSmallKeyToMonster(cZaeries[Random.Range(0, cZaeries.Count)]);
					}
				}

				// A full garbage collection is forced while the room is still hidden behind the
				// loading bar.
				System.GC.Collect();
				
				step++;
				break;
			case 10:
				// The room is only counted in roomsCreated here, so room counts read in steps 0 to
				// 9 exclude it.
				lc.roomsCreated.Add(lc.currentLevelContainer.GetComponent<LevelCreatorRoom>());
				lc.roomToCreate.transform.parent = this.transform;

				lc.EmptyAnOldRoomIfNeeded();

				// Only set when a sister-linked passage was created in step 3.
				if (lc.passageHeroIsEntering != null)
					lc.PositionHeroOnPassage();

				// Jazza is initialised only after all its waypoints and chests exist.
				if (jazza != null)
					jazza.Init(hero);

				lc.UpdateRoomNameGUI();
				// The room name is read back from the GUI after UpdateRoomNameGUI, and the
				// combat-log entry is skipped when it is "Home".
				string grabbedRoomName = hero.ui.roomName.GetComponent<GUIText>().text;

				if (grabbedRoomName != "Home") {
					CombatLog cl = hero.ui.combatLog;
					cl.AddEntry(""); //required to add a space between rooms
					string roomEntryString = LanguageManager.GetString("Room_YouEnteredRoomName");
					// The localised string holds a %ROOM_NAME% placeholder that is replaced with
					// the room's name.
					roomEntryString = roomEntryString.Replace("%ROOM_NAME%", grabbedRoomName);
					cl.AddEntryWithTextures(roomEntryString, cl.wallTexture, cl.heroTexture, cl.wallTexture);
				}

				Debug.Log ("Entered " + grabbedRoomName + ".");

				// Undoes the kinematic freeze from step 2 so heroes fall and move again.
				foreach (Hero hero in hero.ui.gameInfo.heroes) {
					hero.GetComponent<Rigidbody2D>().isKinematic = false;
				}
				// The loading bar hides 0.1 seconds later and the camera follows the heroes again.
				hero.ui.loadingBar.Invoke("Hide", 0.1f);
				hero.ui.cameraContainer.enabled = true;

				if (challengeKeeper != null) {
					Vector3 challengeScale = challengeKeeper.transform.localScale;
					challengeScale.x = 1f;
					challengeKeeper.transform.localScale = challengeScale;
				}

				Challenge currentChallenge = ChallengeManager.Get().currentChallenge;

				if (ChallengeType.DoubleSpeedChallenge == currentChallenge.type) {
					TimeScaleHelper.SetTimeScale(1f);
				}

				if (currentChallenge.type != ChallengeType.None) {
					// Room number counts from the room before this one: 0 cleared and 3 created
					// gives 1, so highestRoomReached becomes at least 2.
					int currentRoomNumber = hero.levelCreator.roomsClearedInPreviousGame + hero.levelCreator.roomsCreated.Count - 2;
					bool madeProgress = false;

					if (currentRoomNumber + 1 > currentChallenge.highestRoomReached) {
						madeProgress = true;
					}

					if (currentChallenge.highestRoomReached < currentRoomNumber + 1) {
						currentChallenge.highestRoomReached = currentRoomNumber + 1;
					}

					// A timeAchieved below 1 means no completion time yet. Reaching room 20
					// records the current Unix time once.
					if (currentChallenge.timeAchieved < 1.0 && currentChallenge.highestRoomReached == 20) {
						ChallengeManager.Get().currentChallenge.timeAchieved = LocalAchievementManager.GetUnixTimestampFromDateTime(DateTime.Now);
						madeProgress = true;
					}

					// Challenge progress is written to disk only when the record or the completion
					// time changed.
					if (madeProgress)
						ChallengeManager.Get().SaveToDisk(hero);
				}

				RoomCreator.UpdateChallengeInfo(this.hero);

				// At 20 or more rooms, the challenge label shows its title followed by a coloured
				// localised "complete" string. The background is then resized to match.
				if (currentChallenge.highestRoomReached >= 20) {
					GUIText text = hero.ui.challengeInfo.GetComponent<GUIText>();
					text.text = string.Concat(new object[] {
						currentChallenge.title,
						": <color=",
						Coin.fontColor,
						">",
						LanguageManager.GetString("Room_Complete"),
						"</color>"
					});

					GUITexture tex = hero.ui.challengeInfo.GetComponent<RoomNumber>().GetBackground();
					Rect tempRect = tex.pixelInset;
					// The width is set to minus the text width plus 20 pixels, so a 200-pixel
					// label gives -220.
					tempRect.width = -(text.GetScreenRect().width + 20f);
					tex.pixelInset = tempRect;
				}

				// Time scale is reset to 1 for every room, not only after the double-speed
				// challenge.
				TimeScaleHelper.SetTimeScale(1f);

				lc.FinishCreatingRoomAndReveal();

				hero.ui.loadingBar.roomCreator = null;
				// Removing the component ends the step sequence. The loading bar's reference to it
				// is cleared first.
				Destroy(this.GetComponent<RoomCreator>()); //Stop RoomCreator from updating until the next level is created. Better for performance.

				break;
		}
	}

	/// <summary>
	/// Lays out the challenge label when a challenge is active. It sets the label's text to the
	/// title and sizes its background to the text width plus 20 pixels, negated. It places the
	/// label at y -19 and its background at -10, and moves the room-name label down to -52 with its
	/// background at -43 so the two labels do not overlap. With no challenge active, nothing
	/// changes.
	/// </summary>
	public static void UpdateChallengeInfo(Hero hero) {
		if (ChallengeManager.Get().currentChallenge.type != ChallengeType.None) {
			// Creates the challenge-mode marker object if none exists yet.
			ChallengeManager.CreateChallengeModeIsActiveObjectIfNotExists();

			RoomNumber info = hero.ui.challengeInfo.GetComponent<RoomNumber>();
			GUIText textInfo = hero.ui.challengeInfo.GetComponent<GUIText>();
			textInfo.text = ChallengeManager.Get().currentChallenge.title;
			Rect r = info.GetBackground().pixelInset;
			r.width = -(textInfo.GetScreenRect().width + 20f);
			info.GetBackground().pixelInset = r;
			Vector2 offset = textInfo.pixelOffset;
			offset.y = -19f;
			textInfo.pixelOffset = offset;

			Rect r2 = info.GetBackground().pixelInset;
			r2.y = -10f;
			info.GetBackground().pixelInset = r2;

			GUIText text = hero.ui.roomName.GetComponent<GUIText>();
			offset = text.pixelOffset;
			offset.y = -52f;
			text.pixelOffset = offset;

			RoomNumber info2 = hero.ui.roomName.GetComponent<RoomNumber>();
			Rect r3 = info2.GetBackground().pixelInset;
			r3.y = -43f;
			info2.GetBackground().pixelInset = r3;

			// The label is activated only if it is inactive, so repeated calls just refresh text
			// and layout.
			if (!hero.ui.challengeInfo.gameObject.activeSelf) {
				hero.ui.challengeInfo.gameObject.SetActive(true);
			}
		}
	}
}
