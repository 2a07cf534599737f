/*
 * Gives the scene one place to load prefabs by Resources path, turns each frame's pause, back and
 * inventory input from local co-op heroes into menu slides, and spawns decals and souls into the
 * current level. Awake caches the level creator, the starting hero and the platform marker
 * objects, and Update and the spawn helpers read them, so Awake must run before either. Update
 * decides which hero owns the menu, then opens, navigates or closes that hero's menu. The static
 * PushRigidbodiesFromExplosion walks the colliders an explosion overlapped and branches on each
 * one's layer to damage, stun, log, knock back, detonate or shake. CreateBloodSplat,
 * CreateScorchMark and CreateSoul instantiate a prefab and register it with actualHero's level
 * creator so it belongs to the current level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PrefabMaster : MonoBehaviour {

	/// <summary>
	/// Each prefab property calls Resources.Load every time it is read, with a path relative to a
	/// Resources folder. The as cast turns a missing asset, or one that is not a GameObject, into
	/// null instead of throwing.
	/// </summary>
	public GameObject challengeKeeper {
		get {return Resources.Load ("Prefabs/People/ChallengeKeeper") as GameObject;}
	}
	public GameObject invisibleCoinWall {
		get {return Resources.Load ("Prefabs/InvisibleCoinWall") as GameObject;}
	}
	public GameObject newsParser {
		get {return Resources.Load ("Prefabs/NewsParser") as GameObject;}
	}

	public GameObject guard {
		get {return Resources.Load ("Prefabs/People/Guard") as GameObject;}
	}
	public GameObject playerColumn {
		get {return Resources.Load ("Prefabs/PlayerColumn") as GameObject;}
	}
	public GameObject waypoint {
		get {return Resources.Load ("Prefabs/LevelCreator/Waypoint") as GameObject;}
	}
	public GameObject vsyncTerminal {
		get {return Resources.Load ("Prefabs/VsyncTerminal") as GameObject;}
	}
	public GameObject versionia {
		get {return Resources.Load ("Prefabs/People/Versionia") as GameObject;}
	}
	public GameObject mrBigguns {
		get {return Resources.Load ("Prefabs/RhinoCat") as GameObject;}
	}
	public GameObject wanderingMerchant {
		get {return Resources.Load ("Prefabs/People/Merchant") as GameObject;}
	}
	public GameObject lockedBlock {
		get {return Resources.Load ("Prefabs/LevelCreator/LockedBlock") as GameObject;}
	}




	public GameObject archer {
		get {return Resources.Load ("Prefabs/Monsters/Archer") as GameObject;}
	}
	public GameObject conductor {
		get {return Resources.Load ("Prefabs/Monsters/Conductor") as GameObject;}
	}
	public GameObject fireMage {
		get {return Resources.Load ("Prefabs/Monsters/FireMage") as GameObject;}
	}
	public GameObject leaper {
		get {return Resources.Load ("Prefabs/Monsters/Leaper") as GameObject;}
	}
	public GameObject ogre {
		get {return Resources.Load ("Prefabs/Monsters/Ogre") as GameObject;}
	}
	public GameObject zaerie {
		get {return Resources.Load ("Prefabs/Monsters/Zaerie") as GameObject;}
	}
	public GameObject flailKnight {
		get {return Resources.Load ("Prefabs/Monsters/FlailKnight") as GameObject;}
	}
	public GameObject feeler {
		get {return Resources.Load ("Prefabs/Monsters/Feeler") as GameObject;}
	}
	public GameObject bloat {
		get {return Resources.Load ("Prefabs/Monsters/Bloat") as GameObject;}
	}
	public GameObject shade {
		get {return Resources.Load ("Prefabs/Monsters/Shade") as GameObject;}
	}
	public GameObject zaerieExplosion {
		get {return Resources.Load ("Prefabs/ZaerieExplosion") as GameObject;}
	}

	public GameObject shieldBlockSpark{
		get {return Resources.Load ("Prefabs/ShieldBlockSpark") as GameObject;}
	}

	public GameObject treasureChest {
		get {return Resources.Load ("Prefabs/TreasureChest") as GameObject;}
	}

	public GameObject bloodSplatPrefab {
		get {return Resources.Load ("Prefabs/BloodSplat3") as GameObject;}
	}
	public GameObject scorchMarkPrefab {
		get {return Resources.Load ("Prefabs/BombScorchMark") as GameObject;}
	}

	public GameObject rocketLauncher {
		get {return Resources.Load ("Prefabs/Weapons/RocketLauncher") as GameObject;}
	}
	public GameObject axe {
		get {return Resources.Load ("Prefabs/Weapons/Axe") as GameObject;}
	}
	public GameObject katana {
		get {return Resources.Load ("Prefabs/Weapons/Katana") as GameObject;}
	}
	public GameObject flamethrower {
		get {return Resources.Load ("Prefabs/Weapons/Flamethrower") as GameObject;}
	}
	public GameObject baseballGrenade {
		get {return Resources.Load ("Prefabs/Weapons/BaseballGrenade") as GameObject;}
	}
	public GameObject iceWand {
		get {return Resources.Load ("Prefabs/Weapons/IceWand") as GameObject;}
	}
	public GameObject emeraldDagger {
		get {return Resources.Load ("Prefabs/Weapons/EmeraldDagger") as GameObject;}
	}
	public GameObject mrBiggunsWeapon {
		get {return Resources.Load ("Prefabs/Weapons/MrBiggunsWeapon") as GameObject;}
	}
	public GameObject flagBanner {
		get {return Resources.Load ("Prefabs/Weapons/FlagBanner") as GameObject;}
	}

	public GameObject soul {
		get {return Resources.Load ("Prefabs/Soul") as GameObject;}
	}
	public GameObject monsterExclamation {
		get {return Resources.Load ("Prefabs/MonsterExclamation") as GameObject;}
	}

	public GameObject hero {
		get {return Resources.Load ("Prefabs/Hero") as GameObject;}
	}

	public GameObject exclamationMark {
		get {return Resources.Load ("Prefabs/ExclamationMark") as GameObject;}
	}
	public GameObject creatureOnFire {
		get {return Resources.Load ("Prefabs/CreatureOnFire") as GameObject;}
	}

	public GameObject encampmentRoom {
		// Room prefabs sit one folder per room, and the file names contain spaces, which the load
		// path must match exactly.
		get {return Resources.Load("Prefabs/LevelCreator/Encampment/LevelCreatorRoom Encampment") as GameObject;}
	}
	public GameObject forestRoom {
		get {return Resources.Load("Prefabs/LevelCreator/Forest/LevelCreatorRoom Forest") as GameObject;}
	}
	public GameObject hydraLairRoom {
		get {return Resources.Load("Prefabs/LevelCreator/HydraLair/LevelCreatorRoom HydraLair") as GameObject;}
	}
	public GameObject ctfRoom {
		get {return Resources.Load("Prefabs/LevelCreator/CTF/LevelCreatorRoom CTF") as GameObject;}
	}
	public GameObject jazzaRoom {
		get {return Resources.Load("Prefabs/LevelCreator/JazzaLair/LevelCreatorRoom Jazza") as GameObject;}
	}
	/// <summary>
	/// Unlike the plain getters, these chain GetComponent onto the loaded object, so a missing
	/// asset throws a NullReferenceException rather than returning null.
	/// </summary>
	public LevelCreatorRoom kidnappingRoom {
		get {return (Resources.Load("Prefabs/LevelCreator/KidnappingRoom/LevelCreatorRoom Kidnapping") as GameObject).GetComponent<LevelCreatorRoom>();}
	}
	public LevelCreatorRoom kidnappingBossRoom {
		get {return (Resources.Load("Prefabs/LevelCreator/KidnappingBossRoom/LevelCreatorRoom KidnappingBoss") as GameObject).GetComponent<LevelCreatorRoom>();}
	}
	public LevelCreatorRoom screenShotSaturdayRoom {
		get {return (Resources.Load("Prefabs/LevelCreator/ScreenShotSaturday/LevelCreatorRoom SSS") as GameObject).GetComponent<LevelCreatorRoom>();}
	}
	public LevelCreatorRoom attackOfTheZaeriesRoom {
		get {return (Resources.Load("Prefabs/LevelCreator/Attack of the Zaeries/LevelCreatorRoom Zaeries") as GameObject).GetComponent<LevelCreatorRoom>();}
	}
	public LevelCreatorRoom timeFluxRoom {
		get {return (Resources.Load("Prefabs/LevelCreator/TimeFlux/LevelCreatorRoom TimeFlux") as GameObject).GetComponent<LevelCreatorRoom>();}
	}
	public LevelCreatorRoom vialsRoom {
		get {return (Resources.Load("Prefabs/LevelCreator/MysteriousVials/LevelCreatorRoom Vials") as GameObject).GetComponent<LevelCreatorRoom>();}
	}
		
	/// <summary>
	/// Forwards to mrBigguns, so both names load the same RhinoCat asset.
	/// </summary>
	public GameObject rhinoCat {
		get {return mrBigguns;}
	}
	public GameObject humanCage {
		get {return Resources.Load ("Prefabs/HumanCage") as GameObject;}
	}

	public GameObject rhinoCatBoss {
		get {return Resources.Load ("Prefabs/RhinoCatBoss") as GameObject;}
	}

	public GameObject jazzaWaypoint {
		get {return Resources.Load ("Prefabs/JazzaWaypoint") as GameObject;}
	}
	public GameObject jazzaLairBackground {
		get {return Resources.Load ("Prefabs/JazzaLairBackground") as GameObject;}
	}
	public GameObject jazzaLairLights {
		get {return Resources.Load ("Prefabs/JazzaLairLights") as GameObject;}
	}

	public GameObject encampmentElevatorPlatform {
		get {return Resources.Load ("Prefabs/LevelCreator/Encampment/ElevatorPlatform") as GameObject;}
	}
	public GameObject elevatorButtonPanel {
		get {return Resources.Load ("Prefabs/ElevatorButtonPanel") as GameObject;}
	}
	public GameObject elevator {
		get {return Resources.Load ("Prefabs/Elevator") as GameObject;}
	}
	public GameObject elevatorDoor {
		get {return Resources.Load ("Prefabs/ElevatorDoor") as GameObject;}
	}

	public GameObject questGiver {
		get {return Resources.Load ("Prefabs/People/QuestGiver") as GameObject;}
	}
	public GameObject kidnappingCutsceneController {
		get {return Resources.Load ("Prefabs/KidnappingCutsceneController") as GameObject;}
	}
	/// <summary>
	/// Returns the CutsceneController component on the prefab asset itself, not on a scene
	/// instance.
	/// </summary>
	public CutsceneController goGetLaxativeFromTownCC {
		get {return (Resources.Load ("Prefabs/GoGetLaxativeFromTownCC") as GameObject).GetComponent<CutsceneController>();}
	}
		
	public GameObject healthGlobe {
		get {return Resources.Load ("Prefabs/HealthGlobe") as GameObject;}
	}

	public GameObject coin {
		get {return Resources.Load ("Prefabs/Coin") as GameObject;}
	}

	public GameObject heart {
		get {return Resources.Load ("Prefabs/Heart") as GameObject;}
	}

	public GameObject levelUpVial {
		get {return Resources.Load ("Prefabs/LevelUpVial") as GameObject;}
	}
	public GameObject levelUpStatue {
		get {return Resources.Load ("Prefabs/LevelUpStatue") as GameObject;}
	}

	public GameObject floatingText {
		get {return Resources.Load ("Prefabs/FloatingText") as GameObject;}
	}

	public GameObject jazza {
		get {return Resources.Load("Prefabs/Jazza") as GameObject;}
	}

	public GameObject versionChecker {
		get {return Resources.Load("Prefabs/VersionChecker") as GameObject;}
	}

	public GameObject laxative {
		get {return Resources.Load ("Prefabs/Laxative") as GameObject;}
	}
	/// <summary>
	/// Also resolves to a component on the prefab asset, and throws if the asset cannot be loaded.
	/// </summary>
	public HeroGotLaxativeCC heroGotLaxativeCC {
		get {return (Resources.Load ("Prefabs/HeroGotLaxativeCC") as GameObject).GetComponent<HeroGotLaxativeCC>();}
	}
	public GiveLaxativeToBiggunsCC giveLaxativeToBiggunsCC {
		get {return (Resources.Load ("Prefabs/GiveLaxativeToBiggunsCC") as GameObject).GetComponent<GiveLaxativeToBiggunsCC>();}
	}



	public GameObject creatureHealthBarGuiTexture {
		get { return Resources.Load ("Prefabs/CreatureHealthBarGuiTexture") as GameObject;}
	}



	public GameObject smallKey {
		get { return Resources.Load ("Prefabs/SmallKey") as GameObject;}
	}

	public GameObject antiStunPotion {
		get { return Resources.Load ("Prefabs/Consumables/AntiStunPotion") as GameObject;}
	}
	public GameObject healthPotion {
		get { return Resources.Load ("Prefabs/Consumables/HealthPotion") as GameObject;}
	}

	public GameObject pixelKittenBasket {
		get { return Resources.Load ("Prefabs/PixelKittenBasket") as GameObject;}
	}

	public GameObject catLady {
		get { return Resources.Load ("Prefabs/People/CatLady") as GameObject;}
	}

	public GameObject soulGroup {
		get { return Resources.Load ("Prefabs/SoulGroup") as GameObject;}
	}

	public GameObject defaultShield {
		get { return Resources.Load ("Prefabs/Equipment/DefaultShield") as GameObject;}
	}
	public GameObject defaultHair {
		get { return Resources.Load ("Prefabs/Equipment/DefaultHair") as GameObject;}
	}
	public GameObject adventureHat {
		get { return Resources.Load ("Prefabs/Equipment/AdventurerHat") as GameObject;}
	}
	public GameObject treasureHunterOutfit {
		get { return Resources.Load ("Prefabs/Equipment/TreasureHunterOutfit") as GameObject;}
	}
	public GameObject adventurerOutfit {
		get { return Resources.Load ("Prefabs/Equipment/AdventurerOutfit") as GameObject;}
	}

	public GameObject darsonsArmour {
		get { return Resources.Load ("Prefabs/Equipment/DarsonsArmour") as GameObject;}
	}
	public GameObject darsonsHelm {
		get { return Resources.Load ("Prefabs/Equipment/DarsonsHelm") as GameObject;}
	}
	public GameObject darsonsShield {
		get { return Resources.Load ("Prefabs/Equipment/DarsonsShield") as GameObject;}
	}

	public GameObject punisher {
		get { return Resources.Load ("Prefabs/People/Punisher") as GameObject;}
	}

	public GameObject ghoulhideArmour {
		get { return Resources.Load ("Prefabs/Equipment/Ghoulhide") as GameObject;}
	}
	public GameObject ghoulhideHelm {
		get { return Resources.Load ("Prefabs/Equipment/GhoulhideMask") as GameObject;}
	}
	public GameObject ghoulhideShield {
		get { return Resources.Load ("Prefabs/Equipment/GhoulhideShield") as GameObject;}
	}

	public GameObject mercenaryHelm {
		get { return Resources.Load ("Prefabs/Equipment/MercenaryHelm") as GameObject;}
	}
	public GameObject mercenarySuit {
		get { return Resources.Load ("Prefabs/Equipment/MercenarySuit") as GameObject;}
	}


	public GameObject finaleCutsceneController {
		get { return Resources.Load ("Prefabs/FinaleCC") as GameObject;}
	}
	public GameObject finaleManager {
		get { return Resources.Load ("Prefabs/FinaleManager") as GameObject;}
	}
		

	public GameObject spikedClub {
		get { return Resources.Load ("Prefabs/Weapons/SpikedClub") as GameObject;}
	}


	public List<GibContainer> commonGibContainers = new List<GibContainer>();
	/// <summary>
	/// Read only when the Android marker exists; Update clears its needToPause flag after reading
	/// it, so each request is used once.
	/// </summary>
	public ApplicationPauseHandler pauseHandler;

	public LevelCreator levelCreator;

	public Weapon2[] weapons;
	/// <summary>
	/// CreateBloodSplat picks one of these at random, so it needs at least one sprite whenever
	/// blood is allowed.
	/// </summary>
	public Sprite[] bloodSplats;
	public int gibLayers;

	/// <summary>
	/// Starts as the hero from Hero.GetHero. Update swaps it to whichever local co-op hero takes
	/// the menu. The spawn helpers use its level creator.
	/// </summary>
	public Hero actualHero;

	/// <summary>
	/// Each marker holds the object with the matching tag, or null if the scene has none. Update
	/// tests them as booleans and CreateScorchMark compares them to null.
	/// </summary>
	public GameObject IS_AMAZON_FIRE_TV;
	public GameObject IS_ANDROID;
	public GameObject IS_IOS;


	/// <summary>
	/// FindWithTag returns null when no object carries the tag, which leaves that platform marker
	/// unset.
	/// </summary>
	public void Awake () {
		levelCreator = LevelCreator.GetLevelCreator ();
		actualHero = Hero.GetHero ();
		IS_AMAZON_FIRE_TV = GameObject.FindWithTag ("IS_AMAZON_FIRE_TV");
		IS_ANDROID = GameObject.FindWithTag ("IS_ANDROID");
		IS_IOS = GameObject.FindWithTag ("IS_IOS");
	}

	public void Update () {

		// The Android request is read and cleared before the gate below. A request that arrives
		// during a conversation, cutscene or menu slide is used up on that frame without opening
		// anything.
		bool androidPauseRequested = false;
		if (IS_ANDROID) {
			androidPauseRequested = pauseHandler.needToPause;
			if (androidPauseRequested) {
				pauseHandler.needToPause = false;
			}
		}

		// Menu input is handled only while the menu is not mid-slide, the current hero has no
		// conversation or cutscene, and the black overlay is hidden. An open dev console also
		// blocks it.
		if (!actualHero.ui.massiveGui.slidingUp && !actualHero.ui.massiveGui.slidingDown && actualHero.currentConversation == null && actualHero.cutsceneController == null && !actualHero.ui.bigBlackScreenOverlay.gameObject.activeSelf) {
			if (!actualHero.ui.devConsole.IsOpen ()) {
				bool escapeKeyPerHero = false;
				bool pausePerHero = false;
				bool goBackPerHero = false;


				// Holds the hero whose pause-style action triggered this frame. If no such action
				// fires, it is reused for the hero who pressed the inventory key.
				Hero heroWhoPressedEscapeKey = null;
				Hero playerKeyboardOwner = null;
				// The first hero using keyboard input owns the Escape key. If no hero uses the
				// keyboard, Escape counts for every hero, so the first hero in the list gets it.
				for (int i = 0; i < actualHero.ui.gameInfo.heroes.Count; i++) {
					Hero anyHero = actualHero.ui.gameInfo.heroes [i];
					if (anyHero.GetPlayerInputType () == LocalCoopSetupInputType.Keyboard) {
						playerKeyboardOwner = anyHero;
						break;
					}
				}

				// Stops at the first hero with Escape, Pause or GoBack, and the three flags keep
				// that hero's values. If nobody acted, they hold the last hero's false values.
				// Example: with heroes [A on gamepad, B on keyboard] and Escape pressed, A's
				// escape flag is false because B owns the key, so B is chosen.
				for (int i = 0; i < actualHero.ui.gameInfo.heroes.Count; i++) {
					Hero anyHero = actualHero.ui.gameInfo.heroes [i];
					escapeKeyPerHero = Input.GetKeyDown (KeyCode.Escape) && (playerKeyboardOwner == null || playerKeyboardOwner == anyHero);
					pausePerHero = HeroInput.GetActionDown (MimAction.Pause, anyHero);
					goBackPerHero = HeroInput.GetActionDown (MimAction.GoBack, anyHero);
					if (escapeKeyPerHero || pausePerHero || goBackPerHero) {
						heroWhoPressedEscapeKey = anyHero;
						break;
					}
				}
					
				// Ownership moves only if the acting hero's menu is not already showing. The
				// shared menu's hero is updated to match, so later calls act on that hero.
				if (heroWhoPressedEscapeKey != null) {
					if (!heroWhoPressedEscapeKey.ui.massiveGui.IsVisible) {
						actualHero = heroWhoPressedEscapeKey;
						actualHero.ui.massiveGui.hero = actualHero;
					}
				}

				// On Android with the menu closed, the escape flag is replaced by the platform
				// pause request, overriding whatever the keyboard check produced.
				if (IS_ANDROID && !actualHero.ui.massiveGui.gameObject.activeSelf) {
					escapeKeyPerHero = androidPauseRequested;
				}

				// With the menu open, Escape or GoBack steps up to the parent category and plays
				// the back sound. Pause, or a back action at a root category, closes the menu and
				// resumes the game.
				if (escapeKeyPerHero || pausePerHero || goBackPerHero) {
					if (actualHero.ui.massiveGui.gameObject.activeSelf) {
						if (actualHero.ui.massiveGui.currentCategory.parentCategory != null && (escapeKeyPerHero || goBackPerHero)) {
							actualHero.ui.massiveGui.currentCategory.parentCategory.SetAsCurrentCategory ();
							actualHero.ui.vm.PlaySoundEffect (actualHero.ui.massiveGui.leftPanel.backSound);
						} else {
							actualHero.ui.massiveGui.SlideDownAndResumeGame ();
						}
					} else {
						// Opening needs Escape or Pause, because GoBack alone never opens the
						// menu, and it is refused while the player column manager is shown. The
						// main category is set before sliding up. Time.timeScale 0 freezes the
						// game, the screen may sleep again under system settings, and the cursor
						// is released.
						if (!actualHero.ui.massiveGui.gameObject.activeSelf && (escapeKeyPerHero || pausePerHero) && !actualHero.ui.playerColumnManager.gameObject.activeSelf) {
							actualHero.ui.massiveGui.mainCat.SetAsCurrentCategory ();
							Time.timeScale = 0;
							actualHero.ui.massiveGui.SlideUp ();
							Screen.sleepTimeout = SleepTimeout.SystemSetting;
							CursorManager.LockCursorToWindow (false);

						}
					}
				} else {
					// Reached only when no pause-style action fired this frame, so
					// heroWhoPressedEscapeKey is still null here and is used only for the
					// inventory key.
					bool showInventoryKeyPressedPerHero = false;
					for (int i = 0; i < actualHero.ui.gameInfo.heroes.Count; i++) {
						Hero anyHero = actualHero.ui.gameInfo.heroes [i];
						showInventoryKeyPressedPerHero = HeroInput.GetActionDown (MimAction.ShowInventory, anyHero);
						if (showInventoryKeyPressedPerHero) {
							heroWhoPressedEscapeKey = anyHero;
							break;
						}
					}
					// Unlike the pause path, this hands over the menu without checking whether the
					// acting hero's menu is visible.
					if (heroWhoPressedEscapeKey != null) {
						actualHero = heroWhoPressedEscapeKey;
						actualHero.ui.massiveGui.hero = actualHero;
					}
					if (showInventoryKeyPressedPerHero && !actualHero.ui.devConsole.IsOpen ()) {
						
						// Opening goes straight to the inventory category and refreshes all five
						// item lists before sliding up. Time.timeScale is left as it is, unlike
						// the pause path. On mobile the acquired-garment hint is hidden and its
						// inventory how-to flag is cleared.
						if (!actualHero.ui.massiveGui.gameObject.activeSelf) {
							actualHero.ui.massiveGui.inventoryCat.SetAsCurrentCategory ();
							actualHero.ui.massiveGui.hero = actualHero;
							actualHero.ui.massiveGui.UpdateWeaponItems ();
							actualHero.ui.massiveGui.UpdateOutfitItems ();
							actualHero.ui.massiveGui.UpdateShieldItems ();
							actualHero.ui.massiveGui.UpdatePotionItems ();
							actualHero.ui.massiveGui.UpdateHeadgearItems ();
							if (actualHero.mobileButtonArea != null && actualHero.mobileButtonArea.youAcquiredAGarment.activeSelf) {
								actualHero.mobileButtonArea.youAcquiredAGarment.SetActive (false);
								actualHero.mobileButtonArea.needToShowHowToOpenInventory = false;
							}
							actualHero.ui.massiveGui.SlideUp ();
						} else {
							// The inventory key closes the menu only when the current category
							// sits under the inventory root. A menu opened elsewhere stays open,
							// and it closes with SlideDown rather than SlideDownAndResumeGame.
							if (actualHero.ui.massiveGui.currentCategory.GetRootCategory () == actualHero.ui.massiveGui.inventoryCat) {
								actualHero.ui.massiveGui.SlideDown ();
							}
						}

					}
				}
			}
		}
	}

	/// <summary>
	/// Applies one explosion's effects to each overlapped object. totalNonAllocCollidersHit lets a
	/// caller pass a reused NonAlloc buffer: with a 32-slot buffer and 5 hits, only entries 0 to 4
	/// are read. The default -1 reads the whole array. The monster and lightning paths dereference
	/// hero; only the camera layer fetches one when it is null.
	/// </summary>
	public static void PushRigidbodiesFromExplosion (Collider2D[] colliders, GameObject explosionProducer, int damage, Hero hero, bool damageIsCrit, bool explosionIsCold, bool explosionCausesFireDots, int totalNonAllocCollidersHit = -1) {

		Hero colliderHero = null;
		StringBuilder sb;

		int colliderCount = (totalNonAllocCollidersHit >= 0) ? totalNonAllocCollidersHit : colliders.Length;
		if (colliderCount > 0) {
			// Tracks objects already handled, so an object with several colliders in the list is
			// damaged and pushed only once.
			List<GameObject> rigidbodiesPushedAlready = new List<GameObject> ();
			// Set to true by the first live monster hit by a grenade or rocket, and it stays true
			// for every later monster in this call. It gates healing on hit and the hero's
			// damageDealt stat. Lightning never sets it.
			bool damageKilled = false;
			bool bloatExplosion = false;
			// A Monster-tagged producer is assumed to carry a Monster component. A Bloat source
			// switches the monster branch from damage to stun.
			if (explosionProducer.CompareTag ("Monster") && explosionProducer.GetComponent<Monster> ().monsterType == MonsterType.Bloat) {
				bloatExplosion = true;
			}
			for (int i = 0; i < colliderCount; i++) {
				Collider2D anyCollider = colliders [i];
				// The multiplier is rebuilt for each collider. Grenades roll a new 1.3 to 1.6 per
				// target, while soul and bloat blasts use a flat 1.5. For lightning, 18 sparks are
				// emitted at each collider's position before the duplicate check, with no change
				// to force. Only the first matching branch applies.
				float explosionForceMulti = 1;
				if (explosionProducer.CompareTag ("BaseballGrenade")) {
					explosionForceMulti *= UnityEngine.Random.Range (1.3f, 1.6f);
				} else if (explosionProducer.CompareTag ("LightningBoltGroup")) {
					hero.ui.lightningSparksHit.gameObject.transform.position = anyCollider.transform.position;
					hero.ui.lightningSparksHit.Emit (18);
				} else if (explosionProducer.name == "LevelUpSoulExplosion") {
					explosionForceMulti *= 1.5f;
				} else if (bloatExplosion) {
					explosionForceMulti *= 1.5f;
				}
				if (!rigidbodiesPushedAlready.Contains (anyCollider.gameObject)) {

					Vector3 fightTextSpawnPosition = Vector3.zero;
					switch (anyCollider.gameObject.layer) {

					case 8: // Monsters

						Monster monster = anyCollider.gameObject.GetComponent<Monster> ();
						if (monster != null) {

							// Floating text and the log entry appear only for monsters alive
							// before this hit. A crit scales the font size by 1.25 and truncates
							// it to int: a base of 20 gives 25.
							if (monster.health > 0) {

								// create floating damage text
								if (monster.floatingTextSpawnPoint != null) {
									fightTextSpawnPosition = monster.floatingTextSpawnPoint.transform.position;
								} else {
									fightTextSpawnPosition = anyCollider.transform.position;
								}
								FloatingText.CreateFloatingText (fightTextSpawnPosition, FloatingText.FormatDamageForText (damage), Color.white, (int)((damageIsCrit) ? (FloatingText.DamageDealtFontSize * 1.25f) : (FloatingText.DamageDealtFontSize)), hero);
								string monsterLocalisedNameFormatted = CombatLog.FormatStringWithColorTag (monster.LocalisedNameForCombatLog, monster.GetEntityType ());

								// Only grenade, lightning and rocket producers write a monster-hit
								// line. Other tags still deal damage without a log entry.
								switch (explosionProducer.tag) {
								case "BaseballGrenade":
									damageKilled = true;
									sb = new StringBuilder ();
									sb.Append (LanguageManager.GetString ("Combat_YourGrenadeExplosionShreddedMonsterForXDamage"));
									sb.Replace ("%COLOR_ON%", "<color=" + BaseballGrenade.fontColor + ">");
									sb.Replace ("%COLOR_OFF%", "</color>");
									sb.Replace ("%MONSTER_NAME%", monsterLocalisedNameFormatted);
									sb.Replace ("%NUMBER%", damage.ToString ());
							
									hero.ui.combatLog.AddEntryWithTextures (sb.ToString (), hero.ui.combatLog.grenadeTexture, null, null);
									break;
								case "LightningBoltGroup":
									sb = new StringBuilder ();
									sb.Append (LanguageManager.GetString ("Combat_ConductorLightningZappedMonsterForXDamage"));
									sb.Replace ("%COLOR_ON%", "<color=" + Conductor.fontColor + ">");
									sb.Replace ("%COLOR_OFF%", "</color>");
									sb.Replace ("%MONSTER_NAME%", monsterLocalisedNameFormatted);
									sb.Replace ("%NUMBER%", damage.ToString ());

									hero.ui.combatLog.AddEntryWithTextures (sb.ToString (), hero.ui.combatLog.conductorTexture, null, null);
									break;
								case "RocketLauncherRocket":
									damageKilled = true;
									sb = new StringBuilder ();
									sb.Append (LanguageManager.GetString ("Combat_YourRocketLauncherHitMonsterForXDamage"));
									sb.Replace ("%COLOR_ON%", "<color=" + RocketLauncher.fontColor + ">");
									sb.Replace ("%COLOR_OFF%", "</color>");
									sb.Replace ("%MONSTER_STRING%", monsterLocalisedNameFormatted);
									sb.Replace ("%NUMBER%", damage.ToString ());

									hero.ui.combatLog.AddEntryWithTextures (sb.ToString (), hero.ui.combatLog.rocketLauncherTexture, null, null);
									break;
								}
							}

							// Monsters caught in a bloat blast are stunned instead of damaged.
							// Other bloats among them also get Slay invoked by name after 0.3
							// seconds. The exploding bloat itself is excluded here.
							if (bloatExplosion && monster.gameObject != explosionProducer) {
								if (monster.monsterIsStunned != null) {
									monster.monsterIsStunned.Stun ();
								} else {
									Debug.LogError (monster.gameObject.name + " does not have a MonsterIsStunned component!");
								}
								if (monster.monsterType == MonsterType.Bloat) {
									anyCollider.GetComponent<Bloat> ().Invoke ("Slay", 0.3f);
								}
							}
						
							if (damageKilled) {
								hero.passives.GiveHealthOnHit ();
								hero.stats.damageDealt += damage;
							}
						
							// Damage, icicles and fire damage over time apply to every monster in
							// a normal blast, but only to the producer itself in a bloat blast.
							if (!bloatExplosion || monster.gameObject == explosionProducer) {
								monster.DealDamage (damage, DamageImpactType.Explosion, explosionProducer, damageIsCrit, hero);
								if (explosionIsCold) {
									monster.ActivateIcicles ();
								}
								if (explosionCausesFireDots) {
									monster.ApplyFireDot (damage, hero);
								}
							}
							// Knockback points away from the producer on x, 80 to 120 units, and
							// upward 110 to 130 units, scaled by the multiplier. It applies to
							// stunned and dying monsters too. Example: a grenade multiplier of 1.5
							// on a monster to the right gives x 120 to 180 and y 165 to 195.
							float xHorizontalPush = (anyCollider.gameObject.transform.position.x > explosionProducer.transform.position.x) ? UnityEngine.Random.Range (80f, 120f) : -UnityEngine.Random.Range (80f, 120f);
							monster.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (xHorizontalPush, UnityEngine.Random.Range (110f, 130f)) * explosionForceMulti);

						}


						break;
					// Loose loot is thrown away from the blast, the same as chests below.
					case 9: // Loot
						Monster.MakeLootFly (anyCollider.gameObject, explosionProducer);
						break;
					// A shield block is checked before vulnerability. A blocked hero takes no
					// damage but still gets shaken, logged and pushed.
					case 13: // Hero
						colliderHero = anyCollider.gameObject.GetComponent<Hero> ();
						CombatLog combatLog = colliderHero.ui.combatLog;

						if (colliderHero.CanBlockExplosion (explosionProducer.transform.position)) {
							colliderHero.ShakeScreen ();
							if (explosionProducer.CompareTag ("LightningBoltGroup")) {
								colliderHero.ui.vm.PlaySoundEffect (colliderHero.shieldBlockAudioSource);
								colliderHero.lightningBlockSound.pitch = UnityEngine.Random.Range (0.9f, 1.1f);
								colliderHero.ui.vm.PlaySoundEffect (colliderHero.lightningBlockSound);
							}
							colliderHero.stats.shieldBlocks++;
							colliderHero.shield.Vibrate ();
							FloatingText.CreateFloatingText (anyCollider.transform.position, LanguageManager.GetString ("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, colliderHero);
							// Only grenade, flame ball and lightning blocks write a log line.
							// Other producers show just the Blocked text.
							switch (explosionProducer.tag) {
							case "BaseballGrenade":
								sb = new StringBuilder ();
								sb.Append (LanguageManager.GetString ("Combat_YourShieldBlockedYourGrenadeExplosion"));
								sb.Replace ("%SHIELD_COLOR%", "<color=" + Shield.fontColor + ">");
								sb.Replace ("%GRENADE_COLOR%", "<color=" + BaseballGrenade.fontColor + ">");
								sb.Replace ("%COLOR_OFF%", "</color>");
								combatLog.AddEntryWithTextures (sb.ToString (), combatLog.shieldTexture, combatLog.shieldTexture, combatLog.fireMageTextureLeft);
								break;
							case "FireMageFlameBall":
								sb = new StringBuilder ();
								sb.Append (LanguageManager.GetString ("Combat_YourShieldBlockedFireMageFlameball"));
								sb.Replace ("%SHIELD_COLOR%", "<color=" + Shield.fontColor + ">");
								sb.Replace ("%FIREMAGE_COLOR%", "<color=" + FireMage.fontColor + ">");
								sb.Replace ("%COLOR_OFF%", "</color>");
								combatLog.AddEntryWithTextures (sb.ToString (), combatLog.shieldTexture, combatLog.shieldTexture, combatLog.fireMageTextureLeft);
							
								break;
							case "LightningBoltGroup":
								sb = new StringBuilder ();
								sb.Append (LanguageManager.GetString ("Combat_YourShieldBlockedConductorLightning"));
								sb.Replace ("%SHIELD_COLOR%", "<color=" + Shield.fontColor + ">");
								sb.Replace ("%CONDUCTOR_COLOR%", "<color=" + Conductor.fontColor + ">");
								sb.Replace ("%COLOR_OFF%", "</color>");
								combatLog.AddEntryWithTextures (sb.ToString (), combatLog.shieldTexture, combatLog.shieldTexture, combatLog.conductorTextureLeft);
								break;
							}
						} else if (colliderHero.CanTakeDamage ()) {

							if (colliderHero.floatingTextSpawnPoint != null) {
								fightTextSpawnPosition = colliderHero.floatingTextSpawnPoint.transform.position;
							} else {
								fightTextSpawnPosition = anyCollider.transform.position;
							}

							colliderHero.ui.prefabMaster.CreateBloodSplat (colliderHero.transform.position);
							colliderHero.ui.EmitBloodSplashAtPosition (colliderHero.transform.position);

							// Rocket damage is capped at a third of max health, rounded: with max
							// health 90 and damage 50, the cap is round(29.97) = 30, so 30 is
							// dealt. Grenades and rockets stay Fire. Bloat blasts become Acid and
							// lightning becomes Lightning.
							int damageToDeal = damage;
							ElementType damageType = ElementType.Fire;
							if (explosionProducer.CompareTag ("RocketLauncherRocket")) {
								damageToDeal = Mathf.Min (Mathf.RoundToInt (colliderHero.maxHealth * 0.333f), damageToDeal);
							} else if (!explosionProducer.CompareTag ("BaseballGrenade")) {
								if (bloatExplosion)
									damageType = ElementType.Acid;
								else if (explosionProducer.CompareTag ("LightningBoltGroup"))
									damageType = ElementType.Lightning;
							}

							// These flags record what hit the hero before DealDamage runs.
							if (explosionProducer.CompareTag ("BaseballGrenade")) {
								colliderHero.hitByGrenade = true;
							} else if (explosionProducer.CompareTag ("RocketLauncherRocket")) {
								colliderHero.hitByRocketLauncher = true;
							}

							// Log lines and floating text use the amount DealDamage returns, which
							// may differ from the amount requested.
							int damageDealt = colliderHero.DealDamage (damageToDeal, damageType);
							if (bloatExplosion) {
								sb = new StringBuilder ();
								sb.Append (LanguageManager.GetString ("Combat_BloatExplosionNippedYouForXDamage"));
								sb.Replace ("%COLOR_ON%", "<color=" + Bloat.fontColor + ">");
								sb.Replace ("%COLOR_OFF%", "</color>");
								sb.Replace ("%NUMBER%", damageDealt.ToString ());
								combatLog.AddEntryWithTextures (CombatLog.WrapTextWithDamageReceivedColor (sb.ToString ()), combatLog.bloatTexture, combatLog.bloatTexture, combatLog.bloatTexture);

								// On top of the damage, a bloat blast logs its own line and stuns
								// the hero.
								Bloat.StunHero (colliderHero);
							}

							switch (explosionProducer.tag) {
							case "BaseballGrenade":
								sb = new StringBuilder ();
								sb.Append (LanguageManager.GetString ("Combat_YourGrenadeExplosionHitYouForXDamage"));
								sb.Replace ("%COLOR_ON%", "<color=" + BaseballGrenade.fontColor + ">");
								sb.Replace ("%COLOR_OFF%", "</color>");
								sb.Replace ("%NUMBER%", damageDealt.ToString ());
								combatLog.AddEntryWithTextures (CombatLog.WrapTextWithDamageReceivedColor (sb.ToString ()), combatLog.grenadeTexture, combatLog.shieldTexture, combatLog.fireMageTextureLeft);
								break;

							case "FireMageFlameBall":
								sb = new StringBuilder ();
								sb.Append (LanguageManager.GetString ("Combat_FireMageFlameballBlazedYouForXDamage"));
								sb.Replace ("%COLOR_ON%", "<color=" + FireMage.fontColor + ">");
								sb.Replace ("%COLOR_OFF%", "</color>");
								sb.Replace ("%NUMBER%", damageDealt.ToString ());
								combatLog.AddEntryWithTextures (CombatLog.WrapTextWithDamageReceivedColor (sb.ToString ()), combatLog.fireMageTexture, combatLog.fireMageFlameBallTexture, combatLog.heroTextureLeft);
								break;

							case "LightningBoltGroup":
								sb = new StringBuilder ();
								sb.Append (LanguageManager.GetString ("Combat_ConductorLightningZappedYouForXDamage"));
								sb.Replace ("%COLOR_ON%", "<color=" + Conductor.fontColor + ">");
								sb.Replace ("%COLOR_OFF%", "</color>");
								sb.Replace ("%NUMBER%", damageDealt.ToString ());
								combatLog.AddEntryWithTextures (CombatLog.WrapTextWithDamageReceivedColor (sb.ToString ()), combatLog.conductorTexture, combatLog.lightningTexture, combatLog.heroTextureLeft);
								break;
							case "RocketLauncherRocket":
								sb = new StringBuilder ();
								sb.Append (LanguageManager.GetString ("Combat_YourRocketLauncherHitYouForXDamage"));
								sb.Replace ("%COLOR_ON%", "<color=" + RocketLauncher.fontColor + ">");
								sb.Replace ("%COLOR_OFF%", "</color>");
								sb.Replace ("%NUMBER%", damageDealt.ToString ());
								combatLog.AddEntryWithTextures (CombatLog.WrapTextWithDamageReceivedColor (sb.ToString ()), combatLog.rocketLauncherTexture, null, null);
								break;
							}


							FloatingText.CreateFloatingText (fightTextSpawnPosition, FloatingText.FormatDamageForText (damageDealt), Color.white, FloatingText.HeroTookDamageFontSize, colliderHero);
						}
						// Every hero in range gets the upward push, whether it blocked, took
						// damage or neither, unless it is moving along a waypoint.
						if (!colliderHero.isWaypointing) {
							colliderHero.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, 100f) * explosionForceMulti);
						}
						break;

					// A bomb in the radius is made to explode, which lets one blast set off
					// others.
					case 17:	// bomb layer
						anyCollider.gameObject.GetComponent<Bomb> ().Explode ();
						break;
					// A hit on the camera layer only shakes the screen, falling back to
					// Hero.GetHero when no hero was passed in.
					case 20: // camera layer
						if (hero == null) {
							hero = Hero.GetHero ();
						}
						hero.ShakeScreen ();
						break;
					case 22: // chest
						Monster.MakeLootFly (anyCollider.gameObject, explosionProducer);
						break;
					// Projectiles react only to lightning: a grenade or rocket in the radius
					// detonates. Other layers fall through and are only marked as handled.
					case 10:
						if (explosionProducer.CompareTag ("LightningBoltGroup")) { // Projectile Layer
							BaseballGrenade projGrenade = anyCollider.gameObject.GetComponent<BaseballGrenade> ();
							if (projGrenade != null) {
								projGrenade.Explode ();
							} else {
								RocketLauncherRocket projRocket = anyCollider.gameObject.GetComponent<RocketLauncherRocket> ();
								if (projRocket != null) {
									projRocket.Explode (null);
								}
							}
						}
						break;
					}
					// Added after handling, including layers with no case, so a second collider on
					// the same object is skipped.
					rigidbodiesPushedAlready.Add (anyCollider.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Finds the tagged object on every call. FindGameObjectWithTag returns null when none exists,
	/// so GetComponent then throws.
	/// </summary>
	public static PrefabMaster GetPrefabMaster () {
		return GameObject.FindGameObjectWithTag ("PrefabMaster").GetComponent<PrefabMaster> ();
	}

	/// <summary>
	/// Returns null when blood is disabled in the saved settings. Otherwise the splat is nudged up
	/// to 0.5 units on x and y, spun to a random angle, scaled uniformly to 0.5 to 0.6 over the
	/// prefab's x and y, and mirrored on x half the time. The integer Random.Range(0, 2) yields 0
	/// or 1.
	/// </summary>
	public GameObject CreateBloodSplat (Vector3 position) {

		if (SettingsManager.Global.savedSettings.allowBlood) {
			Sprite bloodSplatToInstantiate = bloodSplats [UnityEngine.Random.Range (0, bloodSplats.Length)];
			GameObject spawnedBloodSplat = Instantiate (bloodSplatPrefab, position, Quaternion.identity) as GameObject;
			spawnedBloodSplat.transform.position = spawnedBloodSplat.transform.position + new Vector3 (UnityEngine.Random.Range (-0.5f, 0.5f), UnityEngine.Random.Range (-0.5f, 0.5f));
			Vector3 localEulerAngles = spawnedBloodSplat.transform.localEulerAngles;
			localEulerAngles.z = UnityEngine.Random.Range (0f, 360f);
			spawnedBloodSplat.transform.localEulerAngles = localEulerAngles;
			spawnedBloodSplat.GetComponent<SpriteRenderer> ().sprite = bloodSplatToInstantiate;
			float multi = UnityEngine.Random.Range (0.5f, 0.6f);
			Vector3 localScale = spawnedBloodSplat.transform.localScale;
			localScale.x = multi;
			localScale.y = multi;
			spawnedBloodSplat.transform.localScale = localScale;
			if (UnityEngine.Random.Range (0, 2) == 1) {
				localScale = spawnedBloodSplat.transform.localScale;
				localScale.x *= -1;
				spawnedBloodSplat.transform.localScale = localScale;
			}
		
			// Registering with the level creator and initialising the Decal with the current room
			// ties the splat to that room.
			actualHero.levelCreator.AddToCurrentLevel (spawnedBloodSplat);
			spawnedBloodSplat.GetComponent<Decal> ().Init (actualHero.levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom> ());
			return spawnedBloodSplat;
		}
		return null;
	}

	public void CreateScorchMark (Vector3 position) {
		// A missing preference counts as allowed; only a stored 0 turns scorch marks off.
		if (PlayerPrefs.HasKey ("AllowScorchMarks") && PlayerPrefs.GetInt ("AllowScorchMarks") == 0) {
			return;
		}
		// The random gates stack. Fire TV keeps 10% then 60%, which is 6%. iOS or Android keeps
		// 20% then 60%, which is 12%. Other platforms keep 60%. A scene with both the Fire TV and
		// Android markers keeps 0.1 × 0.2 × 0.6 = 1.2%.
		if (IS_AMAZON_FIRE_TV != null) {
			if (UnityEngine.Random.Range (0.0f, 1.0f) > 0.1f) {
				return;
			}
		}
		if (IS_IOS != null || IS_ANDROID != null) {
			if (UnityEngine.Random.Range (0.0f, 1.0f) > 0.2f) {
				return;
			}
		}
		if (UnityEngine.Random.Range (0.0f, 1.0f) >= 0.6f) {
			return;
		}
		// Scorch marks get only a random rotation, with no offset, scale or mirroring, and they
		// are registered the same way as blood splats.
		GameObject spawnedBloodSplat = Instantiate (scorchMarkPrefab, position, Quaternion.identity) as GameObject;
		Vector3 localEulerAngles = spawnedBloodSplat.transform.localEulerAngles;
		localEulerAngles.z = UnityEngine.Random.Range (0f, 360f);
		spawnedBloodSplat.transform.localEulerAngles = localEulerAngles;

		actualHero.levelCreator.AddToCurrentLevel (spawnedBloodSplat);
		spawnedBloodSplat.GetComponent<Decal> ().Init (actualHero.levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom> ());
	}

	/// <summary>
	/// Souls are placed exactly at the given position with no randomness. Only their level
	/// membership is recorded, with no Decal setup.
	/// </summary>
	public void CreateSoul (Vector3 position) {
		GameObject soulToAdd = Instantiate (soul, position, Quaternion.identity) as GameObject;
		actualHero.levelCreator.AddToCurrentLevel (soulToAdd);
	}
}
