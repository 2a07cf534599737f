/*
 * Writes the running game to a file under the persistent data path, and rebuilds a new game's
 * heroes and level state from such a file. SaveGame copies each hero's numbers, stats, passives,
 * inventory and worn gear into a SavedGame, along with game-wide room and enemy progress, and
 * hands it to SaveLoad.SaveFile. LoadGame reads the file that matches the current hero count
 * through FileLoader and replays the same fields in reverse, re-creating equipment from prefabs.
 * Both depend on hero, which is set in Start, and on the heroes list in its UI game info. The
 * static global field exposes the instance set in Awake.
 */
using UnityEngine;
using System;

public class GameSaver : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start from Hero.GetHero(). Every other hero is reached through this one's
	/// ui.gameInfo.heroes list, and its ui and levelCreator serve the whole game.
	/// </summary>
	public Hero hero;
	/// <summary>
	/// Points at the instance whose Awake ran last, and stays null until one has run.
	/// </summary>
	public static GameSaver global;
	/// <summary>
	/// Set by LoadGame only when the file passes its checks, and left unchanged when loading fails.
	/// </summary>
	public SavedGame loadedSavedGame;
	/// <summary>
	/// Set to the SavedGame just built, but only after SaveLoad.SaveFile reports success.
	/// </summary>
	public SavedGame savedSavedGame;
	
	public void Awake()
	{
		// GetComponent on its own GameObject returns this component, so global refers to this
		// instance.
		global = GetComponent<GameSaver>();
	}

	public void Start()
	{
		// SaveGame and LoadGame dereference hero at once, so neither may run before this has
		// executed.
		hero = Hero.GetHero();
	}

	/// <summary>
	/// Removes a saved game for the given hero count under two file names: one without
	/// SaveLoad.FileExtension inside it, and one with it, which is the form SaveGame writes. For
	/// heroCount 1 the name starts SavedGame_1Player, and for 2 it starts SavedGame_2Players. Each
	/// deletion is logged only when SaveLoad.DeleteFile returns true.
	/// </summary>
	public static void DeleteSavedGameFile(int heroCount)
	{
		string path = GameSaver.GetSavePath() + "/" + "SavedGame_" + heroCount + (heroCount == 1 ? "Player" : "Players") + ".tallowmere";
		if ( SaveLoad.DeleteFile(path) )
			Debug.Log ("Deleted file " + path);
		path = GameSaver.GetSavePath() + "/" + "SavedGame_" + heroCount + (heroCount == 1 ? "Player" : "Players") + "." + SaveLoad.FileExtension + ".tallowmere";
		if ( SaveLoad.DeleteFile(path) )
			Debug.Log ("Deleted file " + path);
	}

	/// <summary>
	/// Builds a SavedGame snapshot from the live heroes and level creator, then writes it to disk.
	/// Heroes are stored in the order of gameInfo.heroes, which LoadGame relies on when it pairs
	/// savedHeroes[i] with heroes[i].
	/// </summary>
	public void SaveGame()
	{
		// A visible cheat line in the dev console counts as cheats used. The method then returns
		// before any file or savedSavedGame changes.
		if (hero.ui.devConsole.cheatLines.gameObject.activeSelf)
		{
			Debug.Log("Not saving game because cheats have been used.");
			return;
		}
		SavedGame sg = new SavedGame();
		// Version 1 is the only value this method writes.
		sg.savedGameVersion = 1;
		// Total play time carries across loads: the seconds since this hero spawned plus whatever
		// the loaded file already held. For example, Time.time 500, timeSpawned 100 and 300
		// carried over gives 700.
		sg.timeElapsed = Time.time - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame;
		// The current room is not counted as cleared, so standing in room 5 records 4.
		sg.roomsCleared = hero.levelCreator.GetCurrentRoomNumber() - 1;
		foreach(Hero h in hero.ui.gameInfo.heroes)
		{
			SavedHero sh = new SavedHero();
			sh.baseDamage = h.baseDamage;
			sh.smallKeys = h.smallKeys;
			sh.health = h.health;
			// Stores max health without the gear share, so 120 with gear_maxHealth 20 stores 100.
			// LoadGame writes this base value back before it re-creates the gear.
			sh.maxHealth = h.maxHealth - h.passives.gear_maxHealth;
			sh.kittensSacrificed = h.kittensSacrificed;
			sh.eventsCompleted = h.eventsCompleted;
			// stats
			sh.coins = h.coins;
			sh.souls = h.souls;
			sh.maxSouls = h.maxSouls;
			sh.jumps = h.stats.jumps;
			sh.coinsEarned = h.stats.coinsEarned;
			sh.coinsSpent = h.stats.coinsSpent;
			sh.enemiesSlain = h.stats.enemiesSlain;
			sh.treasureChestsOpened = h.stats.treasureChestsOpened;
			sh.damageTaken = h.stats.damageTaken;
			sh.damageDealt = h.stats.damageDealt;
			sh.attacksPerformed = h.stats.attacksPerformed;
			sh.healthRecovered = h.stats.healthRecovered;
			sh.shieldBlocks = h.stats.shieldBlocks;
			sh.itemsGainedFromChests = h.stats.itemsGainedFromChests;
			sh.itemsPurchased = h.stats.itemsPurchased;
			sh.itemsSold = h.stats.itemsSold;
			sh.soulsEarned = h.stats.soulsEarned;
			// stats
			sh.soulGroups = h.soulGroups.Count;
			sh.soulGroupsTurnedIn = h.soulGroupsTurnedIn;

			sh.savedPassives.critChance = h.passives.critChance;
            sh.savedPassives.extraCoins = h.passives.extraCoins;
            sh.savedPassives.extraHealthDropChance = h.passives.extraHealthDropChance;
            sh.savedPassives.extraSouls = h.passives.extraSouls;
            sh.savedPassives.reducedStunDuration = h.passives.reducedStunDuration;
            sh.savedPassives.healthOnKill = h.passives.healthOnKill;
			sh.savedPassives.acidResistance = h.passives.acidResistance;
			sh.savedPassives.fireResistance = h.passives.fireResistance;
			sh.savedPassives.lightningResistance = h.passives.lightningResistance;
			sh.savedPassives.physicalResistance = h.passives.physicalResistance;
			sh.savedPassives.resistAll = h.passives.resistAll;
			sh.savedPassives.healthRegen = h.passives.healthRegen;

			// equip is reused for every weapon, shield, hat and outfit, and each branch assigns it
			// before reading from it.
			EquipmentAttributes equip = null;
			foreach (InventoryItem item in h.inventory.items)
			{
				// An item is treated as a weapon first. The consumable branch runs only when the
				// item has no Weapon2 component.
				Weapon2 weapon = item.GetComponent<Weapon2>();
				Consumable consumable = item.GetComponent<Consumable>();
				if(weapon != null)
				{
					SavedWeapon savedWeapon = new SavedWeapon();
					// Flag banners are skipped and never written. A weapon that matches none of
					// the listed types keeps its default weaponType; LoadGame's switch finds no
					// prefab for it, so it is not restored.
					if (weapon.gameObject.GetComponent<FlagBanner>() != null)
						continue;
					else if(weapon.gameObject.GetComponent<Axe>() != null)
						savedWeapon.weaponType = "Axe";
					else if(weapon.gameObject.GetComponent<RocketLauncher>() != null)
						savedWeapon.weaponType = "RocketLauncher";
					else if(weapon.gameObject.GetComponent<IceWand>() != null)
						savedWeapon.weaponType = "IceWand";
					else if(weapon.gameObject.GetComponent<EmeraldDagger>() != null)
						savedWeapon.weaponType = "EmeraldDagger";
					else if(weapon.gameObject.GetComponent<BaseballGrenade>() != null)
						savedWeapon.weaponType = "BaseballGrenade";
					else if(weapon.gameObject.GetComponent<Katana>() != null)
						savedWeapon.weaponType = "Katana";
					else if(weapon.gameObject.GetComponent<Flamethrower>() != null)
						savedWeapon.weaponType = "Flamethrower";
                    else if(weapon.gameObject.GetComponent<SpikedClub>() != null)
						savedWeapon.weaponType = "SpikedClub";
                    else if(weapon.gameObject.GetComponent<MrBiggunsWeapon>() != null)
                        savedWeapon.weaponType = "MrBiggunsWeapon";

					// Expects every saved weapon to carry EquipmentAttributes. The name is saved
					// empty, and stringIDForName carries the display name instead.
					equip = weapon.GetComponent<EquipmentAttributes>();
					savedWeapon.equipmentName = "";
					savedWeapon.stringIDForName = equip.stringIDForName;
                    savedWeapon.rarity = equip.rarity;
					
					
					foreach(EquipmentAttribute attribute in equip.attributes)
					{
						savedWeapon.attributes.Add(attribute.CreateCopy());
					}
					// This compares references, so only the weapon object equipped at this moment
					// is flagged.
					savedWeapon.isEquipped = h.inventory.equippedItem == weapon;

					// Wheel slots are recorded only in single-hero games, and only for the first
					// slot that holds this item. Otherwise weaponWheelSlotIndex keeps its default.
					if (hero.ui.gameInfo.heroes.Count == 1)
					{
						foreach (WeaponWheelSlot slot in hero.ui.weaponWheel.slots)
						{
							if (slot.correspondingInventoryItem != null && slot.correspondingInventoryItem == item)
							{
								savedWeapon.weaponWheelSlotIndex = hero.ui.weaponWheel.slots.IndexOf(slot);
								break;
							}
						}
					}
					sh.savedWeapons.Add(savedWeapon);
				}
				else if(consumable != null)
				{
					SavedConsumable savedConsumable = new SavedConsumable();
					// Only these two consumable types are recognised. Any other consumable leaves
					// consumableType as it was and is skipped with a warning.
					if(consumable.GetComponent<HealthPotion>() != null)
						savedConsumable.consumableType = "HealthPotion";
					else if(consumable.GetComponent<AntiStunPotion>() != null)
						savedConsumable.consumableType = "AntiStunPotion";

					if(savedConsumable.consumableType.Length > 0)
					{
						savedConsumable.quantity = consumable.quantity;
						savedConsumable.isEquipped = h.inventory.equippedItem == consumable;

						if (hero.ui.gameInfo.heroes.Count == 1)
						{
							foreach (WeaponWheelSlot slot in hero.ui.weaponWheel.slots)
							{
								if (slot.correspondingInventoryItem != null && slot.correspondingInventoryItem == item)
								{
									savedConsumable.weaponWheelSlotIndex = hero.ui.weaponWheel.slots.IndexOf(slot);
									break;
								}
							}
						}

						sh.savedConsumables.Add(savedConsumable);
					}
					else
						Debug.LogWarning("Warning: savedConsumable.consumableType is null");
				}
			}
			
			// Shields, hats and outfits are read from the h.em lists rather than from
			// inventory.items. Each is saved by textID, which LoadGame maps back to a prefab.
			foreach (Shield s in h.em.shields)
			{
				SavedShield ss = new SavedShield();
				ss.textID = s.textID;
				equip = s.GetComponent<EquipmentAttributes>();
				ss.equipmentName = "";
				ss.stringIDForName = equip.stringIDForName;
                ss.rarity = equip.rarity;
				
				foreach(EquipmentAttribute attribute in equip.attributes)
				{
					ss.attributes.Add(attribute.CreateCopy());
				}
				// Equipped state comes from a comparison with h.shield; hats and outfits do the
				// same with h.hat and h.outfit.
				ss.isEquipped = h.shield == s;
				sh.savedShields.Add(ss);
			}
			
			foreach (Hat hat in h.em.hats)
			{
				SavedHat sHat = new SavedHat();
				sHat.textID = hat.textID;
				equip = hat.GetComponent<EquipmentAttributes>();
				sHat.equipmentName = "";
				sHat.stringIDForName = equip.stringIDForName;
                sHat.rarity = equip.rarity;
				
				foreach(EquipmentAttribute attribute in equip.attributes)
				{
					sHat.attributes.Add(attribute.CreateCopy());
				}
				sHat.isEquipped = h.hat == hat;
				sh.savedHats.Add(sHat);
			}
			
			foreach (Outfit outfit in h.em.outfits)
			{
				SavedOutfit so = new SavedOutfit();
				so.textID = outfit.textID;
				equip = outfit.GetComponent<EquipmentAttributes>();
				so.equipmentName = "";
				so.stringIDForName = equip.stringIDForName;
				so.rarity = equip.rarity;
				
				foreach(EquipmentAttribute attribute in equip.attributes)
				{
					so.attributes.Add(attribute.CreateCopy());
				}
				so.isEquipped = h.outfit == outfit;
				sh.savedOutfits.Add(so);
			}
			
			sg.savedHeroes.Add(sh);
		}

		// Stuff that applies to the entire game.
		foreach(string roomSequenceName in GameInfo.global.roomSequencesCompleted)
		{
			// Sequence names come from the static GameInfo.global, while LoadGame writes them into
			// hero.ui.gameInfo.
			sg.roomSequencesCompleted.Add(roomSequenceName);
		}

		foreach(int roomNumber in hero.levelCreator.roomNumbersToLevelUpEnemyStats)
		{
			// Room numbers at which enemy stats level up are added one at a time into the
			// SavedGame's own list.
			sg.roomNumbersToLevelUpEnemyStats.Add(roomNumber);
		}

		// Each enemy and trap stat block goes through CreateCopy, and LoadGame reads them back the
		// same way.
		sg.archerStats = hero.levelCreator.archerStats.CreateCopy();
		sg.bloatStats = hero.levelCreator.bloatStats.CreateCopy();
		sg.conductorStats = hero.levelCreator.conductorStats.CreateCopy();
		sg.fireMageStats = hero.levelCreator.fireMageStats.CreateCopy();
		sg.ogreStats = hero.levelCreator.ogreStats.CreateCopy();
		sg.zaerieStats = hero.levelCreator.zaerieStats.CreateCopy();
		sg.leaperStats = hero.levelCreator.leaperStats.CreateCopy();
		sg.flailKnightStats = hero.levelCreator.flailKnightStats.CreateCopy();
		sg.feelerStats = hero.levelCreator.feelerStats.CreateCopy();
		sg.bloatStats = hero.levelCreator.bloatStats.CreateCopy();
		sg.hydraStats = hero.levelCreator.hydraStats.CreateCopy();
		sg.jazzaStats = hero.levelCreator.jazzaStats.CreateCopy();
		sg.biggunsStats = hero.levelCreator.biggunsStats.CreateCopy();
        sg.poisonTrapStats = hero.levelCreator.poisonTrapStats.CreateCopy();
        sg.spikeTrapStats = hero.levelCreator.spikeTrapStats.CreateCopy();
        sg.pinwheelStats = hero.levelCreator.pinwheelStats.CreateCopy();

		// Stores the active challenge's type. ChallengeType.None means no challenge is restored on
		// load.
		sg.challengeType = ChallengeManager.Get().currentChallenge.type;
		sg.numberOfTimesEnemiesHaveLevelledUp = hero.levelCreator.numberOfTimesEnemiesHaveLevelledUp;
		// The file name encodes the hero count (for example, 2 heroes gives SavedGame_2Players).
		// Single-hero and multi-hero runs therefore keep separate saves, and LoadGame picks one by
		// the current count.
		string path = GameSaver.GetSavePath() + "/" + "SavedGame_" + sg.savedHeroes.Count + (sg.savedHeroes.Count == 1 ? "Player" : "Players") + "." + SaveLoad.FileExtension + ".tallowmere";
		if ( SaveLoad.SaveFile(path, sg) )
		{
			Debug.Log("SavedGame written to: " + path);
			savedSavedGame = sg;
		}
		else
			Debug.LogWarning("Failed to write SavedGame");
	}

	/// <summary>
	/// Root folder for every save file name built in this class.
	/// </summary>
	public static string GetSavePath()
	{
		return Application.persistentDataPath;
	}

	/// <summary>
	/// Reads the save for the current hero count and applies it to the running game if it holds at
	/// least one hero with at least one weapon. It restores the challenge, room progress, each
	/// hero's values and gear, world objects and then enemy stats. Heroes are matched to
	/// savedHeroes by index, so the file must hold at least as many heroes as gameInfo.heroes. For
	/// any other result only a warning is logged and nothing changes.
	/// </summary>
	public void LoadGame()
	{
		SavedGame sg = FileLoader.GetSavedGame(hero.ui.gameInfo.heroes.Count, DataLocation.Disk);
		// A file whose first hero has no weapons is treated as a failure, the same as a missing
		// file.
		if (sg != null && sg.savedHeroes.Count > 0 && sg.savedHeroes[0].savedWeapons.Count > 0)
		{
			Debug.Log ("SavedGame loaded okay.");
			hero.ui.savedGameLoadedOkay.SetActive(true);
			loadedSavedGame = sg;

			// Looks for the first challenge with the saved type. If none matches, the current
			// challenge stays as it is.
			if (sg.challengeType != ChallengeType.None)
			{
				foreach (Challenge c in ChallengeManager.Get().challenges)
				{
					if (c.type == sg.challengeType)
					{
						ChallengeManager.Get().SetCurrentChallenge(c);
						RoomCreator.UpdateChallengeInfo(hero);
						break;
					}
				}
			}

			hero.levelCreator.roomsClearedInPreviousGame = sg.roomsCleared;
			hero.levelCreator.numberOfTimesEnemiesHaveLevelledUp = sg.numberOfTimesEnemiesHaveLevelledUp;

			// Each completed sequence is recorded again, and the first room sequence whose
			// GameObject name matches it is removed from levelCreator.roomSequences. Names with no
			// match are still added to the completed list.
			foreach(string sequenceName in sg.roomSequencesCompleted)
			{
				hero.ui.gameInfo.roomSequencesCompleted.Add(sequenceName);
				for (int i = 0; i < hero.levelCreator.roomSequences.Count; i++)
				{
					if (hero.levelCreator.roomSequences[i].gameObject.name == sequenceName)
					{
						hero.levelCreator.roomSequences.RemoveAt(i);
						break;
					}
				}
			}

			// i indexes both the live heroes and sg.savedHeroes, relying on the order in which
			// SaveGame wrote them.
			for(int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
			{
				Hero h = hero.ui.gameInfo.heroes[i];
				h.wasLoadedFromSave = true;

				Vector3 pos = h.transform.position;
				// Moves each hero 18 units along x and snaps its camera container to the new
				// position.
				pos.x += 18;
				h.transform.position = pos;
				h.ui.cameraContainer.transform.position = h.transform.position;

				// Stored so that the next SaveGame adds it to this session's time, as in the sum
				// in SaveGame.
				h.timeElapsedFromPreviousSavedGame = (float)sg.timeElapsed;
				SavedHero sh = sg.savedHeroes[i];
				h.baseDamage = (int)sh.baseDamage;
				h.maxHealth = (int)sh.maxHealth;
				// Health starts at the base max here. The saved health is applied at the end of
				// this loop, after the equipment is re-created, and is never set below 1.
				h.health = h.maxHealth;

				h.smallKeys = (int)sh.smallKeys;
				h.kittensSacrificed = (int)sh.kittensSacrificed;
				h.eventsCompleted = sh.eventsCompleted;

				// stats
				h.coins = sh.coins;
				h.maxSouls = sh.maxSouls;
				h.stats.jumps = sh.jumps;
				h.stats.coinsEarned = sh.coinsEarned;
				h.stats.coinsSpent = sh.coinsSpent;
				h.stats.enemiesSlain = sh.enemiesSlain;
				h.stats.treasureChestsOpened = sh.treasureChestsOpened;
				h.stats.damageTaken = sh.damageTaken;
				h.stats.damageDealt = sh.damageDealt;
				h.stats.attacksPerformed = sh.attacksPerformed;
				h.stats.healthRecovered = sh.healthRecovered;
				h.stats.shieldBlocks = sh.shieldBlocks;
				h.stats.itemsGainedFromChests = sh.itemsGainedFromChests;
				h.stats.itemsPurchased = sh.itemsPurchased;
				h.stats.itemsSold = sh.itemsSold;
				h.stats.soulsEarned = sh.soulsEarned;
				// stats

				h.souls = (int)sh.souls;
				h.soulGroupsTurnedIn = (int)sh.soulGroupsTurnedIn;

				// Recreates sh.soulGroups groups at the hero's position. When the final
				// punishments rule out all three kinds of level-up vial, each group is deactivated
				// instead of initialised. It is still added to h.soulGroups either way, so the
				// count survives the next save.
				for(int j = 0; j < sh.soulGroups; j++)
				{
                    SoulGroup soulGroupz = GameObject.Instantiate(hero.ui.prefabMaster.soulGroup, h.transform.position, Quaternion.identity).GetComponent<SoulGroup>();

                    Punishments punish = hero.ui.punisher.finalPunishments;
                    if (punish.NoRedLevelUpVials() && punish.NoGreenLevelUpVials() && punish.NoPurpleLevelUpVials())
						soulGroupz.gameObject.SetActive(false);
					else
						soulGroupz.Init(h);

					h.soulGroups.Add(soulGroupz);
				}

				h.passives.critChance = sh.savedPassives.critChance;
                h.passives.extraCoins = sh.savedPassives.extraCoins;
                h.passives.extraHealthDropChance = sh.savedPassives.extraHealthDropChance;
                h.passives.extraSouls = sh.savedPassives.extraSouls;
                h.passives.reducedStunDuration = sh.savedPassives.reducedStunDuration;
                h.passives.healthOnKill = sh.savedPassives.healthOnKill;
				h.passives.acidResistance = sh.savedPassives.acidResistance;
				h.passives.fireResistance = sh.savedPassives.fireResistance;
				h.passives.lightningResistance = sh.savedPassives.lightningResistance;
				h.passives.physicalResistance = sh.savedPassives.physicalResistance;
				h.passives.resistAll = sh.savedPassives.resistAll;
				h.passives.healthRegen = sh.savedPassives.healthRegen;

				// Clears the hero's starting kit before loading: the first two inventory items
				// leave the wheel and are destroyed, then one shield and one outfit are removed.
				// This needs at least two items, one shield and one outfit, or the indexing
				// throws.
				h.ui.weaponWheel.RemoveInventoryItemFromWheel(h.inventory.items[0]);
				h.ui.weaponWheel.RemoveInventoryItemFromWheel(h.inventory.items[1]);
				GameObject.Destroy(h.inventory.items[0].gameObject);
				GameObject.Destroy(h.inventory.items[1].gameObject);

				// RemoveAt(0) is called twice because after the first removal the former second
				// item sits at index 0.
				h.inventory.items.RemoveAt(0);
				h.inventory.items.RemoveAt(0);
				GameObject.Destroy(h.em.shields[0].gameObject);
				h.em.shields.RemoveAt(0);
				GameObject.Destroy(h.em.outfits[0].gameObject);
				h.em.outfits.RemoveAt(0);
				// References to the destroyed defaults are cleared so that no equipped slot points
				// at them.
				h.inventory.equippedItem = null;
				h.outfit = null;
				h.shield = null;

				// Ensures that even savedEquipment that's being equipped doesn't make the reaquisition speech play.
				h.inventory.playAcquiredSpeech = false;
				

				// Each saved textID picks a prefab and a fallback string ID. Unknown IDs are
				// logged and skipped.
				foreach(SavedShield ss in sh.savedShields)
				{
					GameObject shieldObject = null;
					string shieldStringID = "";
					switch(ss.textID)
					{
					case "DefaultShield":
						shieldObject = h.ui.prefabMaster.defaultShield;
						shieldStringID = "Shield_DefaultShield_11";
						break;
					case "DarsonsShield":
						shieldObject = h.ui.prefabMaster.darsonsShield;
						shieldStringID = "Shield_DarsonShield_10";
						break;
					case "GhoulhideShield":
						shieldObject = h.ui.prefabMaster.ghoulhideShield;
						shieldStringID = "Shield_GhoulhideShield_10";
						break;
					}
					
					if(shieldObject != null)
					{
						// Shields, hats, outfits and weapons all go through the same restore
						// steps. Each is instantiated at the hero and given a fresh
						// EquipmentAttributes holding the saved name and string ID, with the
						// per-type string ID used when both are empty. Its attributes are rebuilt
						// from type and amount only, SetText is called, and the object goes to
						// TreasureChest.InitLootForHero with the saved equipped flag.
						shieldObject = GameObject.Instantiate(shieldObject, h.transform.position, Quaternion.identity);
						TreasureChest.InitShieldVars(shieldObject.GetComponent<Shield>());
						EquipmentAttributes e = shieldObject.AddComponent<EquipmentAttributes>();
						e.equipmentName_Pre340 = ss.equipmentName;
						e.stringIDForName = ss.stringIDForName;
						if (string.IsNullOrEmpty(ss.equipmentName) && string.IsNullOrEmpty(ss.stringIDForName))
							e.stringIDForName = shieldStringID;
                        e.rarity = ss.rarity;
						
						foreach(EquipmentAttribute attribute in ss.attributes)
						{
							EquipmentAttribute attr = new EquipmentAttribute();
							attr.attributeType = attribute.attributeType;
							attr.amount = attribute.amount;
							e.attributes.Add(attr);
						}
						e.SetText();
						TreasureChest.InitLootForHero(null, shieldObject, h, ss.isEquipped);
						// Equip is called only for shields saved as equipped, after
						// InitLootForHero has run.
						if (ss.isEquipped)
							shieldObject.GetComponent<Shield>().Equip(h);
					}
					else
						Debug.LogWarning ("savedShield.textID of " + ss.textID + " is invalid");

				}
				
				// Hats were not among the defaults removed above, so these are added alongside any
				// hats h.em already lists.
				foreach(SavedHat sHat in sh.savedHats)
				{
					GameObject hatObject = null;
					string hatStringID = "";
					switch(sHat.textID)
					{
					case "GhoulhideMask":
						hatObject = h.ui.prefabMaster.ghoulhideHelm;
						hatStringID = "Headgear_GhoulhideMask_10";
						break;
					case "AdventurerHat":
						hatObject = h.ui.prefabMaster.adventureHat;
						hatStringID = "Headgear_AdventurerHat_10";
						break;
					case "DarsonsHelm":
						hatObject = h.ui.prefabMaster.darsonsHelm;
						hatStringID = "Headgear_DarsonHelm_10";
						break;
					case "MercenaryHelm":
						hatObject = h.ui.prefabMaster.mercenaryHelm;
						hatStringID = "Headgear_MercenaryHelm_10";
						break;
					}
					
					if(hatObject != null)
					{
						hatObject = GameObject.Instantiate(hatObject, h.transform.position, Quaternion.identity);
						TreasureChest.InitHeadgearVars(hatObject.GetComponent<Hat>());
						EquipmentAttributes e = hatObject.AddComponent<EquipmentAttributes>();
						e.equipmentName_Pre340 = sHat.equipmentName;
						e.stringIDForName = sHat.stringIDForName;
						if (string.IsNullOrEmpty(sHat.equipmentName) && string.IsNullOrEmpty(sHat.stringIDForName))
							e.stringIDForName = hatStringID;
                        e.rarity = sHat.rarity;
						
						foreach(EquipmentAttribute attribute in sHat.attributes)
						{
							EquipmentAttribute attr = new EquipmentAttribute();
							attr.attributeType = attribute.attributeType;
							attr.amount = attribute.amount;
							e.attributes.Add(attr);
						}
						e.SetText();
						TreasureChest.InitLootForHero(null, hatObject, h, sHat.isEquipped);
						if (sHat.isEquipped)
							hatObject.GetComponent<Hat>().Equip(h);
					}
					else
						Debug.LogWarning ("Warning: hatPrefab is null for " + sHat.textID);
				}
				
				foreach(SavedOutfit so in sh.savedOutfits)
				{
					GameObject outfitObject = null;
					string outfitStringID = "";
					switch(so.textID)
					{
					case "TreasureHunterOutfit":
						outfitObject = h.ui.prefabMaster.treasureHunterOutfit;
						outfitStringID = "Outfit_TreasureHunterOutfit_11";
						break;
					case "AdventurerOutfit":
						outfitObject = h.ui.prefabMaster.adventurerOutfit;
						outfitStringID = "Outfit_AdventurerOutfit_10";
						break;
					case "DarsonsArmour":
						outfitObject = h.ui.prefabMaster.darsonsArmour;
						outfitStringID = "Outfit_DarsonOutfit_10";
						break;
					case "Ghoulhide":
						outfitObject = h.ui.prefabMaster.ghoulhideArmour;
						outfitStringID = "Outfit_Ghoulhide_10";
						break;
					case "MercenarySuit":
						outfitObject = h.ui.prefabMaster.mercenarySuit;
						outfitStringID = "Outfit_MercenarySuit_10";
						break;
					}
					
					if(outfitObject != null)
					{
						outfitObject = GameObject.Instantiate(outfitObject, h.transform.position, Quaternion.identity);
						TreasureChest.InitOutfitVars(outfitObject.GetComponent<Outfit>());
						EquipmentAttributes e = outfitObject.AddComponent<EquipmentAttributes>();
						e.equipmentName_Pre340 = so.equipmentName;
						e.stringIDForName = so.stringIDForName;
						if (string.IsNullOrEmpty(so.equipmentName) && string.IsNullOrEmpty(so.stringIDForName))
							e.stringIDForName = outfitStringID;
						e.rarity = so.rarity;
						
						foreach(EquipmentAttribute attribute in so.attributes)
						{
							EquipmentAttribute attr = new EquipmentAttribute();
							attr.attributeType = attribute.attributeType;
							attr.amount = attribute.amount;
							e.attributes.Add(attr);
						}
						e.SetText();
						TreasureChest.InitLootForHero(null, outfitObject, h, so.isEquipped);
						if (so.isEquipped)
							outfitObject.GetComponent<Outfit>().Equip(h);
					}
					else
						Debug.LogWarning ("Warning: outfitPrefab is null for " + so.textID);
				}

				// Wheel placement comes only from saved slot indices. allowNewItems stays false
				// while loot is created and switches to true just around each InitSlotItemToSlot
				// call; it is set back to true once all items are loaded.
				hero.ui.weaponWheel.allowNewItems = false;
				foreach(SavedConsumable savedConsumable in sh.savedConsumables)
				{
					GameObject consumableObject = null;
					switch(savedConsumable.consumableType)
					{
					case "HealthPotion":
						consumableObject = h.ui.prefabMaster.healthPotion;
						break;
					case"AntiStunPotion":
						consumableObject = h.ui.prefabMaster.antiStunPotion;
						break;
					}
					
					if(consumableObject != null)
					{
						consumableObject = GameObject.Instantiate(consumableObject, h.transform.position, Quaternion.identity);
						// Quantity is set before InitLootForHero receives the object.
						consumableObject.GetComponent<Consumable>().quantity = savedConsumable.quantity;
						TreasureChest.InitLootForHero(null, consumableObject, h, savedConsumable.isEquipped);

						if (savedConsumable.isEquipped)
							h.inventory.Equip(consumableObject, true);

						// Indices are only written for single-hero games, and a negative value
						// skips placement. The slot comes from hero's wheel, not from h's.
						if (savedConsumable.weaponWheelSlotIndex >= 0)
						{
							hero.ui.weaponWheel.allowNewItems = true;
							hero.ui.weaponWheel.InitSlotItemToSlot(hero.ui.weaponWheel.slots[savedConsumable.weaponWheelSlotIndex], consumableObject.GetComponent<InventoryItem>());
							hero.ui.weaponWheel.allowNewItems = false;
						}
					}
					else
						Debug.LogWarning ("Warning: consumableObject is null for type '" + savedConsumable.consumableType + "'");
				}

				foreach(SavedWeapon savedWeapon in sh.savedWeapons)
				{
					GameObject weaponObject = null;
					EquipmentAttributes e = null;
					GameObject prefab = null;
					string weaponStringID = "";
					// Weapon types map to prefabs and fallback string IDs. An unknown type leaves
					// prefab null, and the weapon is skipped without a warning.
					switch(savedWeapon.weaponType)
					{
					case "Axe":
						prefab = hero.ui.prefabMaster.axe;
						weaponStringID = "Weapon_Axe_10";
						break;
					case "RocketLauncher":
						prefab = hero.ui.prefabMaster.rocketLauncher;
						weaponStringID = "Weapon_RocketLauncher_10";
						break;
					case "IceWand":
						prefab = hero.ui.prefabMaster.iceWand;
						weaponStringID = "Weapon_IceWand_10";
						break;
					case "Flamethrower":
						prefab = hero.ui.prefabMaster.flamethrower;
						weaponStringID = "Weapon_Flamethrower_10";
						break;
					case "EmeraldDagger":
						prefab = hero.ui.prefabMaster.emeraldDagger;
						weaponStringID = "Weapon_EmeraldDagger_10";
						break;
					case "Katana":
						prefab = hero.ui.prefabMaster.katana;
						weaponStringID = "Weapon_Katana_10";
						break;
					case "BaseballGrenade":
						prefab = hero.ui.prefabMaster.baseballGrenade;
						weaponStringID = "Weapon_Grenades_10";
						break;
					case "SpikedClub":
						prefab = hero.ui.prefabMaster.spikedClub;
						weaponStringID = "Weapon_SpikedClub_10";
						break;
					case "MrBiggunsWeapon":
						prefab = hero.ui.prefabMaster.mrBiggunsWeapon;
						weaponStringID = "Weapon_MrBigguns_10";
						break;
					}
					
					if(prefab != null)
					{
						weaponObject = (GameObject)GameObject.Instantiate(prefab, h.transform.position, Quaternion.identity);
						if(weaponObject != null)
						{
							e = weaponObject.AddComponent<EquipmentAttributes>();
							e.equipmentName_Pre340 = savedWeapon.equipmentName;
							e.stringIDForName = savedWeapon.stringIDForName;
							if (string.IsNullOrEmpty(savedWeapon.stringIDForName) && string.IsNullOrEmpty(savedWeapon.equipmentName))
								e.stringIDForName = weaponStringID;
							e.rarity = savedWeapon.rarity;
						
							foreach(EquipmentAttribute attribute in savedWeapon.attributes)
							{
								EquipmentAttribute attr = new EquipmentAttribute();
								attr.attributeType = attribute.attributeType;
								attr.amount = attribute.amount;
								e.attributes.Add(attr);
							}
							e.SetText();
							TreasureChest.InitLootForHero(null, weaponObject, h, savedWeapon.isEquipped);
							// Equipped weapons go through the inventory's Equip with true, the
							// same call used for consumables.
							if (savedWeapon.isEquipped)
								h.inventory.Equip(weaponObject, true);

							if (savedWeapon.weaponWheelSlotIndex >= 0)
							{
								hero.ui.weaponWheel.allowNewItems = true;
								hero.ui.weaponWheel.InitSlotItemToSlot(hero.ui.weaponWheel.slots[savedWeapon.weaponWheelSlotIndex], weaponObject.GetComponent<InventoryItem>());
								hero.ui.weaponWheel.allowNewItems = false;
							}
						}
					}
				}
				// Re-enabled once all of this hero's items are in place.
				h.inventory.playAcquiredSpeech = true;
				hero.ui.weaponWheel.allowNewItems = true;
				// Health is applied last and clamped to at least 1, so a save taken at 0 health
				// resumes at 1.
				h.health = Mathf.Max((int)sh.health, 1);
				// Refreshes the collectable, soul and coin readouts after the values above have
				// changed.
				h.UpdateCollectablesText();
				HeroCollectablesText.UpdateSoulText(h);
				HeroCollectablesText.UpdateCoinText(h);
			}

			if (hero.ui.gameInfo.heroes[0].kittensSacrificed > 0)
			{
				// Only the first hero's kittensSacrificed is passed to the basket, and this needs
				// an object tagged PixelKittenBasket.
				GameObject.FindWithTag("PixelKittenBasket").GetComponent<PixelKittenBasket>().DestroyKittensFromResumingGame(hero.ui.gameInfo.heroes[0].kittensSacrificed);
			}

			// Called once, after every hero has been restored.
			hero.ui.punisher.UpdateConversation();

			// A completed KidnappingRoomSequence hides mrBigguns in the home town.
			if (sg.roomSequencesCompleted.Contains("KidnappingRoomSequence"))
				hero.ui.homeTownManager.mrBigguns.gameObject.SetActive(false);
			
			// Destroys the object FindWithTag returns for SmallKey. The next line unlocks the
			// element at index 1 of the tagged LockedBlock array, which needs at least two such
			// objects.
			GameObject.Destroy(GameObject.FindWithTag("SmallKey"));
			GameObject.FindGameObjectsWithTag("LockedBlock")[1].GetComponent<LockedBlockTrigger>().Unlock(hero);

			// Stuff that applies to the entire game.
			foreach(int roomNumber in sg.roomNumbersToLevelUpEnemyStats)
			{
				// Added to the level creator's existing list without clearing it first.
				hero.levelCreator.roomNumbersToLevelUpEnemyStats.Add(roomNumber);
			}

			// Each enemy and trap stat block is replaced by CreateCopy of the saved block.
			hero.levelCreator.archerStats = sg.archerStats.CreateCopy();
			hero.levelCreator.bloatStats = sg.bloatStats.CreateCopy();
			hero.levelCreator.conductorStats = sg.conductorStats.CreateCopy();
			hero.levelCreator.fireMageStats = sg.fireMageStats.CreateCopy();
			hero.levelCreator.ogreStats = sg.ogreStats.CreateCopy();
			hero.levelCreator.zaerieStats = sg.zaerieStats.CreateCopy();
			hero.levelCreator.leaperStats = sg.leaperStats.CreateCopy();
			hero.levelCreator.flailKnightStats = sg.flailKnightStats.CreateCopy();
			hero.levelCreator.feelerStats = sg.feelerStats.CreateCopy();
			hero.levelCreator.hydraStats = sg.hydraStats.CreateCopy();
			hero.levelCreator.jazzaStats = sg.jazzaStats.CreateCopy();
			hero.levelCreator.biggunsStats = sg.biggunsStats.CreateCopy();
            hero.levelCreator.poisonTrapStats = sg.poisonTrapStats.CreateCopy();
            hero.levelCreator.spikeTrapStats = sg.spikeTrapStats.CreateCopy();
            hero.levelCreator.pinwheelStats = sg.pinwheelStats.CreateCopy();
		}
		else
		{
			// Reached for a missing file, for zero saved heroes, or for a first hero without
			// weapons.
			Debug.LogWarning("Failed to load SavedGame");
		}
	}

}
