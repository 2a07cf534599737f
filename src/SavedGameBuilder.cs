/*
 * Builds a SavedGame one step at a time through small methods, each creating one object or setting
 * one field. Every setter acts on the newest entry: the last hero in savedGame.savedHeroes, and
 * that hero's last consumable, weapon, shield, hat or outfit. Calls must therefore go in
 * create-then-set order. The shared equipment setters choose their list from
 * currentFauxSavedWeaponClassType, and SetMonsterStats chooses its MonsterStats field from
 * currentMonsterNameBeingProcessed, so each of those fields must be set before the calls that read
 * it. CreateNewSavedGame comes first and starts each build.
 */
using UnityEngine;
using System.Collections.Generic;

public class SavedGameBuilder : MonoBehaviour {

    /// <summary>
    /// Awake stores this component here, so if several instances wake, the last one to run Awake is
    /// the one Global refers to.
    /// </summary>
    public static SavedGameBuilder Global; // THIS PATTERN MAKES THE SAVED GAME BUILDER ONLY EXIST ON THE PLAYING SCENE (BECAUSE ONLY THERE IS IT A COMPONENT IN THE INSPECTOR)!!!

    /// <summary>
    /// The object under construction. CreateNewSavedGame replaces it, which drops anything built
    /// before.
    /// </summary>
    public SavedGame savedGame;
    /// <summary>
    /// The shared 'OrWhatever' setters only act when this holds one of the four SAVED_* constants.
    /// Any other value matches no switch case, so nothing is written.
    /// </summary>
    public string currentFauxSavedWeaponClassType; // Since base SavedWeapons don't have weapon wheel slot indexes.
    /// <summary>
    /// SetMonsterStats reads this to pick the MonsterStats field that gets the next pair of values.
    /// </summary>
    public string currentMonsterNameBeingProcessed;
    

	/// <summary>
	/// These are compared with currentFauxSavedWeaponClassType in switch statements, and the string
	/// match is exact and case-sensitive.
	/// </summary>
	const string SAVED_WEAPON = "SavedWeapon";
	const string SAVED_SHIELD = "SavedShield";
	const string SAVED_HAT = "SavedHat";
	const string SAVED_OUTFIT = "SavedOutfit";



    /// <summary>
    /// GetComponent returns this same component, so Global is ready once Awake has run on this
    /// object.
    /// </summary>
    void Awake() {
        Global = GetComponent<SavedGameBuilder>();
    }

	/// <summary>
	/// Chooses which equipment list the shared setters address. The value is stored without any
	/// check, so a string outside the SAVED_* set turns those setters into no-ops.
	/// </summary>
	void SetCurrentFauxSavedWeaponClassType(string newFauxType) {
		currentFauxSavedWeaponClassType = newFauxType;
	}

	/// <summary>
	/// The last hero added is the current hero for every hero, consumable and equipment call. With
	/// no heroes the index is -1, and the List indexer throws ArgumentOutOfRangeException.
	/// </summary>
	SavedHero GetCurrentSavedHero() {
		return savedGame.savedHeroes[savedGame.savedHeroes.Count - 1];
	}

	/// <summary>
	/// Returns the current hero's newest consumable, so CreateNewSavedHero and then
	/// CreateNewSavedConsumable must come before any consumable setter.
	/// </summary>
	SavedConsumable GetCurrentSavedConsumable() {
		return GetCurrentSavedHero().savedConsumables[GetCurrentSavedHero().savedConsumables.Count - 1];
	}

	/// <summary>
	/// Reads only savedWeapons. Shields, hats and outfits sit in their own lists on the hero.
	/// </summary>
	SavedWeapon GetCurrentSavedWeapon() {
		return GetCurrentSavedHero().savedWeapons[GetCurrentSavedHero().savedWeapons.Count - 1];
	}

	/// <summary>
	/// Returns the newest attribute of the newest item in the list named by the faux type. For
	/// example, with SAVED_HAT it takes the last hat in savedHats and then that hat's last
	/// attribute. If the faux type matches none of the four constants, no case runs and the result
	/// is null, so the attribute setters below need a valid faux type set first. An item with no
	/// attributes gives index -1 and throws.
	/// </summary>
	EquipmentAttribute GetCurrentSavedWeaponOrWhateverEquipmentAttribute() {
		EquipmentAttribute currentEquipmentAttribute = null;

		switch (currentFauxSavedWeaponClassType) {
			case SAVED_WEAPON:
				SavedWeapon savedWeapon = GetCurrentSavedWeapon();
				currentEquipmentAttribute = savedWeapon.attributes[savedWeapon.attributes.Count - 1];
				break;
			case SAVED_SHIELD:
				SavedShield savedShield = GetCurrentSavedShield();
				currentEquipmentAttribute = savedShield.attributes[savedShield.attributes.Count - 1];
				break;
			case SAVED_HAT:
				SavedHat savedHat = GetCurrentSavedHat();
				currentEquipmentAttribute = savedHat.attributes[savedHat.attributes.Count - 1];
				break;
			case SAVED_OUTFIT:
				SavedOutfit savedOutfit = GetCurrentSavedOutfit();
				currentEquipmentAttribute = savedOutfit.attributes[savedOutfit.attributes.Count - 1];
				break;
		}
		return currentEquipmentAttribute;
	} // End of GetCurrentSavedWeaponOrWhateverEquipmentAttribute().

	/// <summary>
	/// SavedHat derives from SavedShield, but hats are added to savedHats, so this lookup never
	/// sees them.
	/// </summary>
	SavedShield GetCurrentSavedShield() {
		return GetCurrentSavedHero().savedShields[GetCurrentSavedHero().savedShields.Count - 1];
	}

	SavedHat GetCurrentSavedHat() {
		return GetCurrentSavedHero().savedHats[GetCurrentSavedHero().savedHats.Count - 1];
	}

	SavedOutfit GetCurrentSavedOutfit() {
		return GetCurrentSavedHero().savedOutfits[GetCurrentSavedHero().savedOutfits.Count - 1];
	}



	#region SavedGame
	/// <summary>
	/// Discards any previous build and starts from an empty SavedGame, whose lists and MonsterStats
	/// blocks are already created. This must run before any other method here touches savedGame.
	/// </summary>
	void CreateNewSavedGame() {
		savedGame = new SavedGame();
		Debug.Log("Created new SavedGame.");
	} // End of CreateNewSavedGame().

    /// <summary>
    /// The version number is stored as given; nothing here reads it or migrates data.
    /// </summary>
    void SetSavedGameVersion (int newVersion) {
        savedGame.savedGameVersion = newVersion;
        Debug.Log("Set savedGameVersion to " + newVersion);
    }

	void SetRoomsCleared(int newRoomsCleared) {
		savedGame.roomsCleared = newRoomsCleared;
		Debug.Log("Set roomsCleared as " + newRoomsCleared);
	} // End of SetRoomsCleared().

	void SetTimeElapsed(float newTimeElapsed) {
		savedGame.timeElapsed = newTimeElapsed;
		Debug.Log("Set timeElapsed as " + newTimeElapsed);
	} // End of SetTimeElapsed().

    /// <summary>
    /// The int is cast to ChallengeType without checking that it names a defined member, and an
    /// undefined value is stored as is. The log shows the raw int, not the enum name.
    /// </summary>
    void SetChallengeType(int newChallengeType) {
        savedGame.challengeType = (ChallengeType) newChallengeType;
        Debug.Log("Set challengeType as " + newChallengeType);
    } // End of SetChallengeType().
	#endregion



	#region SavedHero
	/// <summary>
	/// Appending makes this hero the current one. All following hero, consumable and equipment
	/// calls target it until the next CreateNewSavedHero.
	/// </summary>
	void CreateNewSavedHero() {
		SavedHero savedHero = new SavedHero();
		savedGame.savedHeroes.Add(savedHero);
		Debug.Log("Created new SavedHero.");
	} // End of CreateNewSavedHero().

	/// <summary>
	/// Each hero setter from here on overwrites one field of the current hero. The setters do not
	/// depend on one another, so any order works once a hero exists.
	/// </summary>
	void SetSavedHeroBaseDamage(int newBaseDamage) {
		GetCurrentSavedHero().baseDamage = newBaseDamage;
		Debug.Log("Set current saved hero base damage as " + newBaseDamage);
	} // End of SetSavedHeroBaseDamage().

	void SetSavedHeroSmallKeys(int newSmallKeys) {
		GetCurrentSavedHero().smallKeys = newSmallKeys;
		Debug.Log("Set current saved hero small keys as " + newSmallKeys);
	} // End of SetSavedHeroSmallKeys().

	void SetSavedHeroHealth(int newHealth) {
		GetCurrentSavedHero().health = newHealth;
		Debug.Log("Set current saved hero health as " + newHealth);
	} // End of SetSavedHeroHealth().

	void SetSavedHeroMaxHealth(int newMaxHealth) {
		GetCurrentSavedHero().maxHealth = newMaxHealth;
		Debug.Log("Set current saved hero max health as " + newMaxHealth);
	} // End of SetSavedHeroMaxHealth().

	void SetSavedHeroKittensSacrificed(int newKittensSacrificed) {
		GetCurrentSavedHero().kittensSacrificed = newKittensSacrificed;
		Debug.Log("Set current saved hero kittens sacrificed as " + newKittensSacrificed);
	} // End of SetSavedHeroKittensSacrificed().

	void SetSavedHeroEventsCompleted(int newEventsCompleted) {
		GetCurrentSavedHero().eventsCompleted = newEventsCompleted;
		Debug.Log("Set current saved hero events completed as " + newEventsCompleted);
	} // End of SetSavedHeroEventsCompleted().

	void SetSavedHeroCoins(int newCoins) {
		GetCurrentSavedHero().coins = newCoins;
		Debug.Log("Set current saved hero coins as " + newCoins);
	} // End of SetSavedHeroCoins().

	void SetSavedHeroSouls(int newSouls) {
		GetCurrentSavedHero().souls = newSouls;
		Debug.Log("Set current saved hero souls as " + newSouls);
	} // End of SetSavedHeroSouls().

	void SetSavedHeroMaxSouls(int newMaxSouls) {
		GetCurrentSavedHero().maxSouls = newMaxSouls;
		Debug.Log("Set current saved hero max souls as " + newMaxSouls);
	} // End of SetSavedHeroMaxSouls().

	void SetSavedHeroJumps(int newJumps) {
		GetCurrentSavedHero().jumps = newJumps;
		Debug.Log("Set current saved hero jump as " + newJumps);
	} // End of SetSavedHeroJumps().

	void SetSavedHeroCoinsEarned(int newCoinsEarned) {
		GetCurrentSavedHero().coinsEarned = newCoinsEarned;
		Debug.Log("Set current saved hero coins earned as " + newCoinsEarned);
	} // End of SetSavedHeroCoinsEarned().

	void SetSavedHeroCoinsSpent(int newCoinsSpent) {
		GetCurrentSavedHero().coinsSpent = newCoinsSpent;
		Debug.Log("Set current saved hero coins spent as " + newCoinsSpent);
	} // End of SetSavedHeroCoinsSpent().

	void SetSavedHeroEnemiesSlain(int newEnemiesSlain) {
		GetCurrentSavedHero().enemiesSlain = newEnemiesSlain;
		Debug.Log("Set current saved hero enemies slain as " + newEnemiesSlain);
	} // End of SetSavedHeroEnemiesSlain().

	void SetSavedHeroTreasureChestsOpened(int newTreasureChestsOpened) {
		GetCurrentSavedHero().treasureChestsOpened = newTreasureChestsOpened;
		Debug.Log("Set current saved hero treasure chests opened as " + newTreasureChestsOpened);
	} // End of SetSavedHeroTreasureChestsOpened().

	void SetSavedHeroDamageTaken(int newDamageTaken) {
		GetCurrentSavedHero().damageTaken = newDamageTaken;
		Debug.Log("Set current saved hero damage taken as " + newDamageTaken);
	} // End of SetSavedHeroDamageTaken().

	void SetSavedHeroDamageDealt(int newDamageDealt) {
		GetCurrentSavedHero().damageDealt = newDamageDealt;
		Debug.Log("Set current saved hero damage dealt as " + newDamageDealt);
	} // End of SetSavedHeroDamageDealt().

	void SetSavedHeroAttacksPerformed(int newAttacksPerformed) {
		GetCurrentSavedHero().attacksPerformed = newAttacksPerformed;
		Debug.Log("Set current saved hero attacks performed as " + newAttacksPerformed);
	} // End of SetSavedHeroAttacksPerformed().

	void SetSavedHeroHealthRecovered(int newHealthRecovered) {
		GetCurrentSavedHero().healthRecovered = newHealthRecovered;
		Debug.Log("Set current saved hero health recovered as " + newHealthRecovered);
	} // End of SetSavedHeroHealthRecovered().

	void SetSavedHeroShieldBlocks(int newShieldBlocks) {
		GetCurrentSavedHero().shieldBlocks = newShieldBlocks;
		Debug.Log("Set current saved hero shield blocks as " + newShieldBlocks);
	} // End of SetSavedHeroShieldBlocks().

	void SetSavedHeroItemsGainedFromChests(int newItemsGainedFromChests) {
		GetCurrentSavedHero().itemsGainedFromChests = newItemsGainedFromChests;
		Debug.Log("Set current saved hero items gained from chests as " + newItemsGainedFromChests);
	} // End of SetSavedHeroItemsGainedFromChests().

	void SetSavedHeroItemsPurchased(int newItemsPurchased) {
		GetCurrentSavedHero().itemsPurchased = newItemsPurchased;
		Debug.Log("Set current saved hero items purchased as " + newItemsPurchased);
	} // End of SetSavedHeroItemsPurchased().

	void SetSavedHeroItemsSold(int newItemsSold) {
		GetCurrentSavedHero().itemsSold = newItemsSold;
		Debug.Log("Set current saved hero items sold as " + newItemsSold);
	} // End of SetSavedHeroItemsSold().

	void SetSavedHeroSoulsEarned(int newSoulsEarned) {
		GetCurrentSavedHero().soulsEarned = newSoulsEarned;
		Debug.Log("Set current saved hero souls earned as " + newSoulsEarned);
	} // End of SetSavedHeroSoulsEarned().

	void SetSavedHeroSoulGroupsTurnedIn(int newSoulGroupsTurnedIn) {
		GetCurrentSavedHero().soulGroupsTurnedIn = newSoulGroupsTurnedIn;
		Debug.Log("Set current saved hero soul groups turned in as " + newSoulGroupsTurnedIn);
	} // End of SetSavedHeroSoulGroupsTurnedIn().

	void SetSavedHeroSoulGroups(int newSoulGroups) {
		GetCurrentSavedHero().soulGroups = newSoulGroups;
		Debug.Log("Set current saved hero soul groups as " + newSoulGroups);
	} // End of SetSavedHeroSoulGroups().

    /// <summary>
    /// The passive setters write into the hero's savedPassives, which SavedHero creates when it is
    /// constructed, so they need no create call of their own.
    /// </summary>
    void SetSavedHeroCritChance(int newCritChance) {
        GetCurrentSavedHero().savedPassives.critChance = newCritChance;
        Debug.Log("Set current saved hero crit chance as " + newCritChance);
    } // End of SetSavedHeroCritChance().

    void SetSavedHeroExtraCoins(int newExtraCoins) {
        GetCurrentSavedHero().savedPassives.extraCoins = newExtraCoins;
        Debug.Log("Set current saved hero extra coins as " + newExtraCoins);
    } // End of SetSavedHeroExtraCoins().

    void SetSavedHeroExtraHealthDropChance(int newExtraHealthDropChance) {
        GetCurrentSavedHero().savedPassives.extraHealthDropChance = newExtraHealthDropChance;
        Debug.Log("Set current saved hero extra health drop chance as " + newExtraHealthDropChance);
    } // End of SetSavedHeroExtraHealthDropChance().

    void SetSavedHeroExtraSouls(int newExtraSouls) {
        GetCurrentSavedHero().savedPassives.extraSouls = newExtraSouls;
        Debug.Log("Set current saved hero extra souls as " + newExtraSouls);
    } // End of SetSavedHeroExtraSouls().

    void SetSavedHeroReducedStunDuration(int newReducedStunDuration) {
        GetCurrentSavedHero().savedPassives.reducedStunDuration = newReducedStunDuration;
        Debug.Log("Set current saved hero reduced stun duration as " + newReducedStunDuration);
    } // End of SetSavedHeroReducedStunDuration().

    void SetSavedHeroAcidResistance(int newAcidResistance) {
        GetCurrentSavedHero().savedPassives.acidResistance = newAcidResistance;
        Debug.Log("Set current saved hero acid resistance as " + newAcidResistance);
    } // End of SetSavedHeroAcidResistance().

    void SetSavedHeroFireResistance(int newFireResistance) {
        GetCurrentSavedHero().savedPassives.fireResistance = newFireResistance;
        Debug.Log("Set current saved hero fire resistance as " + newFireResistance);
    } // End of SetSavedHeroFireResistance().

    void SetSavedHeroLightningResistance(int newLightningResistance) {
        GetCurrentSavedHero().savedPassives.lightningResistance = newLightningResistance;
        Debug.Log("Set current saved hero lightning resistance as " + newLightningResistance);
    } // End of SetSavedHeroLightningResistance().

    void SetSavedHeroPhysicalResistance(int newPhysicalResistance) {
        GetCurrentSavedHero().savedPassives.physicalResistance = newPhysicalResistance;
        Debug.Log("Set current saved hero physical resistance as " + newPhysicalResistance);
    } // End of SetSavedHeroPhysicalResistance().

    void SetSavedHeroResistAll(int newResistAll) {
        GetCurrentSavedHero().savedPassives.resistAll = newResistAll;
        Debug.Log("Set current saved hero resist all as " + newResistAll);
    } // End of SetSavedHeroResistAll().

    void SetSavedHeroHealthRegen(int newHealthRegen) {
        GetCurrentSavedHero().savedPassives.healthRegen = newHealthRegen;
        Debug.Log("Set current saved hero health regen as " + newHealthRegen);
    } // End of SetSavedHeroHealthRegen().

    void SetSavedHeroHealthOnKill(int newHealthOnKill) {
        GetCurrentSavedHero().savedPassives.healthOnKill = newHealthOnKill;
        Debug.Log("Set current saved hero health on kill as " + newHealthOnKill);
    } // End of SetSavedHeroHealthOnKill().
	#endregion



    #region SavedConsumable
    /// <summary>
    /// The new consumable joins the current hero's list and becomes the target of the four
    /// consumable setters below until another one is created.
    /// </summary>
    void CreateNewSavedConsumable() {
		SavedConsumable savedConsumable = new SavedConsumable();
		GetCurrentSavedHero().savedConsumables.Add(savedConsumable);
		Debug.Log("Created new SavedConsumable.");
	} // End of CreateNewSavedConsumable().

	void SetSavedConsumableType(string newConsumableType) {
		GetCurrentSavedConsumable().consumableType = newConsumableType;
		Debug.Log("Set current saved consumable type as " + newConsumableType);
	} // End of SetSavedConsumableType().

	void SetSavedConsumableQuantity(int newQuantity) {
		GetCurrentSavedConsumable().quantity = newQuantity;
		Debug.Log("Set current saved consumable quantity as " + newQuantity);
	} // End of SetSavedConsumableQuantity().

	void SetSavedConsumableIsEquipped(bool newIsEquipped) {
		GetCurrentSavedConsumable().isEquipped = newIsEquipped;
		Debug.Log("Set current saved consumable 'is equipped' as " + newIsEquipped);
	} // End of SetSavedConsumableIsEquipped().

	/// <summary>
	/// SavedConsumable starts this at -1, and the value stays -1 unless this setter runs.
	/// </summary>
	void SetSavedConsumableWeaponWheelSlotIndex(int newWeaponWheelSlotIndex) {
		GetCurrentSavedConsumable().weaponWheelSlotIndex = newWeaponWheelSlotIndex;
		Debug.Log("Set current saved consumable weapon wheel slot index as " + newWeaponWheelSlotIndex);
	} // End of SetSavedConsumableWeaponWheelSlotIndex().
	#endregion



	#region SavedWeapon
	/// <summary>
	/// Creates a weapon only. Before the shared setters below will touch it,
	/// currentFauxSavedWeaponClassType must also be SAVED_WEAPON.
	/// </summary>
	void CreateNewSavedWeapon() {
		SavedWeapon savedWeapon = new SavedWeapon();
		
		GetCurrentSavedHero().savedWeapons.Add(savedWeapon);
		Debug.Log("Created new SavedWeapon.");
	} // End of CreateNewSavedWeapon().

	/// <summary>
	/// Writes to the newest item in the list chosen by the faux type. For example, with
	/// SAVED_OUTFIT the last outfit's weaponType changes. If the faux type is unmatched, nothing is
	/// written, but the log still reports the value.
	/// </summary>
	void SetSavedWeaponOrWhateverType(string newWeaponType) {
		switch (currentFauxSavedWeaponClassType) {
			case SAVED_WEAPON:
				GetCurrentSavedWeapon().weaponType = newWeaponType;
				break;
			case SAVED_SHIELD:
				GetCurrentSavedShield().weaponType = newWeaponType;
				break;
			case SAVED_HAT:
				GetCurrentSavedHat().weaponType = newWeaponType;
				break;
			case SAVED_OUTFIT:
				GetCurrentSavedOutfit().weaponType = newWeaponType;
				break;
		}
		Debug.Log("Set current saved 'weapon' type as " + newWeaponType);
	} // End of SetSavedWeaponOrWhateverType().

	/// <summary>
	/// Follows the same routing as the type setter above. Switching the faux type between calls
	/// redirects later writes to a different list's newest item.
	/// </summary>
	void SetSavedWeaponOrWhateverEquipmentName(string newEquipmentName) {
		switch (currentFauxSavedWeaponClassType) {
			case SAVED_WEAPON:
				GetCurrentSavedWeapon().equipmentName = newEquipmentName;
				break;
			case SAVED_SHIELD:
				GetCurrentSavedShield().equipmentName = newEquipmentName;
				break;
			case SAVED_HAT:
				GetCurrentSavedHat().equipmentName = newEquipmentName;
				break;
			case SAVED_OUTFIT:
				GetCurrentSavedOutfit().equipmentName = newEquipmentName;
				break;
		}
		Debug.Log("Set current saved 'weapon' equipment name as " + newEquipmentName);
	} // End of SetSavedWeaponOrWhateverEquipmentName().

	/// <summary>
	/// The rarity int is stored unchanged, using the same faux-type routing.
	/// </summary>
	void SetSavedWeaponOrWhateverRarity(int newRarity) {
		switch (currentFauxSavedWeaponClassType) {
			case SAVED_WEAPON:
				GetCurrentSavedWeapon().rarity = newRarity;
				break;
			case SAVED_SHIELD:
				GetCurrentSavedShield().rarity = newRarity;
				break;
			case SAVED_HAT:
				GetCurrentSavedHat().rarity = newRarity;
				break;
			case SAVED_OUTFIT:
				GetCurrentSavedOutfit().rarity = newRarity;
				break;
		}
		Debug.Log("Set current saved 'weapon' rarity as " + newRarity);
	} // End of SetSavedWeaponOrWhateverRarity().

	/// <summary>
	/// Sets the flag on only the one item chosen by the faux type. Other items that are already
	/// marked equipped are not cleared.
	/// </summary>
	void SetSavedWeaponOrWhateverIsEquipped(bool newIsEquipped) {
		switch (currentFauxSavedWeaponClassType) {
			case SAVED_WEAPON:
				GetCurrentSavedWeapon().isEquipped = newIsEquipped;
				break;
			case SAVED_SHIELD:
				GetCurrentSavedShield().isEquipped = newIsEquipped;
				break;
			case SAVED_HAT:
				GetCurrentSavedHat().isEquipped = newIsEquipped;
				break;
			case SAVED_OUTFIT:
				GetCurrentSavedOutfit().isEquipped = newIsEquipped;
				break;
		}
		Debug.Log("Set current saved 'weapon' 'is equipped' as " + newIsEquipped);
	} // End of SetSavedWeaponOrWhateverIsEquipped().

	/// <summary>
	/// Uses the same faux-type routing. Each of the four item lists keeps its own slot index per
	/// item.
	/// </summary>
	void SetSavedWeaponOrWhateverWeaponWheelSlotIndex(int newWeaponWheelSlotIndex) {
		switch (currentFauxSavedWeaponClassType) {
			case SAVED_WEAPON:
				GetCurrentSavedWeapon().weaponWheelSlotIndex = newWeaponWheelSlotIndex;
				break;
			case SAVED_SHIELD:
				GetCurrentSavedShield().weaponWheelSlotIndex = newWeaponWheelSlotIndex;
				break;
			case SAVED_HAT:
				GetCurrentSavedHat().weaponWheelSlotIndex = newWeaponWheelSlotIndex;
				break;
			case SAVED_OUTFIT:
				GetCurrentSavedOutfit().weaponWheelSlotIndex = newWeaponWheelSlotIndex;
				break;
		}
		Debug.Log("Set current saved 'weapon' weapon wheel slot index as " + newWeaponWheelSlotIndex);
	} // End of SetSavedWeaponOrWhateverWeaponWheelSlotIndex().

	/// <summary>
	/// The new attribute becomes the last entry of the current item. The two attribute setters
	/// below read it through GetCurrentSavedWeaponOrWhateverEquipmentAttribute, so the order is
	/// create, then set type and amount.
	/// </summary>
	void CreateNewEquipmentAttributeForSavedWeaponOrWhatever() {
		EquipmentAttribute equipmentAttribute = new EquipmentAttribute();

		switch (currentFauxSavedWeaponClassType) {
			case SAVED_WEAPON:
				GetCurrentSavedWeapon().attributes.Add(equipmentAttribute);
				break;
			case SAVED_SHIELD:
				GetCurrentSavedShield().attributes.Add(equipmentAttribute);
				break;
			case SAVED_HAT:
				GetCurrentSavedHat().attributes.Add(equipmentAttribute);
				break;
			case SAVED_OUTFIT:
				GetCurrentSavedOutfit().attributes.Add(equipmentAttribute);
				break;
		}
		Debug.Log("Created new EquipmentAttribute for current saved 'weapon'.");
	} // End of CreateNewEquipmentAttributeForSavedWeaponOrWhatever().

	/// <summary>
	/// The int is cast to EquipmentAttributeType without a range check. The target is picked
	/// through the faux type, so that type must stay the same between creating the attribute and
	/// setting it.
	/// </summary>
	void SetCurrentSavedWeaponOrWhateverEquipmentAttributeType(int newAttributeType) {
		GetCurrentSavedWeaponOrWhateverEquipmentAttribute().attributeType = (EquipmentAttributeType) newAttributeType;
		Debug.Log("Set current equipment attribute type as " + newAttributeType);
	} // End of SetCurrentSavedWeaponOrWhateverEquipmentAttributeType().

	/// <summary>
	/// Writes the amount to the same attribute that the type setter above targets.
	/// </summary>
	void SetCurrentSavedWeaponOrWhateverEquipmentAttributeAmount(int newAmount) {
		GetCurrentSavedWeaponOrWhateverEquipmentAttribute().amount = newAmount;
		Debug.Log("Set current equipment attribute amount as " + newAmount);
	} // End of SetCurrentSavedWeaponOrWhateverEquipmentAttributeAmount().
	#endregion



    #region SavedShield
    /// <summary>
    /// Must run before SetCurrentSavedShieldTextID, and before the shared setters when the faux
    /// type is SAVED_SHIELD.
    /// </summary>
    void CreateNewSavedShield() {
        SavedShield savedShield = new SavedShield();
        GetCurrentSavedHero().savedShields.Add(savedShield);
        Debug.Log("Created new SavedShield.");
    } // End of CreateNewSavedShield().

	/// <summary>
	/// Always writes to the last entry of savedShields, whatever the faux type is.
	/// </summary>
	void SetCurrentSavedShieldTextID(string newTextID) {
		GetCurrentSavedShield().textID = newTextID;
		Debug.Log("Set current saved shield text ID as " + newTextID);
	} // End of SetCurrentSavedShieldTextID().
	#endregion



	#region SavedHat
	/// <summary>
	/// The new hat goes into savedHats, not savedShields, even though SavedHat derives from
	/// SavedShield.
	/// </summary>
	void CreateNewSavedHat() {
		SavedHat savedHat = new SavedHat();
		GetCurrentSavedHero().savedHats.Add(savedHat);
		Debug.Log("Created new SavedHat.");
	} // End of CreateNewSavedHat().

	/// <summary>
	/// Uses the textID that SavedHat inherits and writes it to the last entry of savedHats,
	/// ignoring the faux type.
	/// </summary>
	void SetCurrentSavedHatTextID(string newTextID) {
		GetCurrentSavedHat().textID = newTextID;
		Debug.Log("Set current saved hat text ID as " + newTextID);
	} // End of SetCurrentSavedHatTextID().
	#endregion



    #region SavedOutfit
    /// <summary>
    /// Must run before SetCurrentSavedOutfitTextID, and before the shared setters when the faux
    /// type is SAVED_OUTFIT.
    /// </summary>
    void CreateNewSavedOutfit() {
        SavedOutfit savedOutfit = new SavedOutfit();
        GetCurrentSavedHero().savedOutfits.Add(savedOutfit);
        Debug.Log("Created new SavedOutfit.");
    } // End of CreateNewSavedOutfit().

	/// <summary>
	/// Always writes to the last entry of savedOutfits, whatever the faux type is.
	/// </summary>
	void SetCurrentSavedOutfitTextID(string newTextID) {
		GetCurrentSavedOutfit().textID = newTextID;
		Debug.Log("Set current saved outfit text ID as " + newTextID);
	} // End of SetCurrentSavedOutfitTextID().
	#endregion



	#region RoomSequences
	/// <summary>
	/// Appends the sequence in call order. A repeated sequence is added again rather than skipped.
	/// </summary>
	void AddRoomSequenceCompleted(string newRoomSequence) {
		savedGame.roomSequencesCompleted.Add(newRoomSequence);
		Debug.Log("Added room sequence completed: " + newRoomSequence);
    } // End of AddRoomSequenceCompleted().

	/// <summary>
	/// Appends the room number in call order, and duplicates are kept. For example, calling with 3
	/// and then 6 leaves the list as [3, 6].
	/// </summary>
	void AddRoomNumberToLevelUpEnemyStats(int newRoomNumber) {
		savedGame.roomNumbersToLevelUpEnemyStats.Add(newRoomNumber);
		Debug.Log("Added room number to level up enemy stats: " + newRoomNumber);
	} // End of AddRoomNumberToLevelUpEnemyStats().
	#endregion



	#region MonsterStats
	/// <summary>
	/// The name must exactly match one of SetMonsterStats' case labels, for example "FireMage" or
	/// "AcidTrap", not the field name.
	/// </summary>
	void SetCurrentMonsterNameBeingProcessed(string newMonsterName) {
        currentMonsterNameBeingProcessed = newMonsterName;
        Debug.Log("Set current monster name being processed as " + newMonsterName);
	} // End of SetCurrentMonsterNameBeingProcessed().

	/// <summary>
	/// Needs at least two entries. Entry 0 is passed as SetStats' first argument and entry 1 as its
	/// second; per the parameter name these are health and damage. For example, with the name
	/// "AcidTrap" and [30, 5], poisonTrapStats receives 30 and 5. A shorter list throws
	/// ArgumentOutOfRangeException once a name has matched.
	/// </summary>
	void SetMonsterStats(List<int> health_damage) {
        MonsterStats monsterStats = null;

		// Case labels do not always match field names. "AcidTrap" writes poisonTrapStats,
		// "MrBigguns" writes biggunsStats and "PinwheelTrap" writes pinwheelStats.
		switch (currentMonsterNameBeingProcessed) {
			case "Archer":
				monsterStats = savedGame.archerStats;
				break;
			case "Conductor":
				monsterStats = savedGame.conductorStats;
				break;
			case "FireMage":
				monsterStats = savedGame.fireMageStats;
				break;
			case "Ogre":
				monsterStats = savedGame.ogreStats;
				break;
			case "Zaerie":
				monsterStats = savedGame.zaerieStats;
                break;
            case "Leaper":
                monsterStats = savedGame.leaperStats;
                break;
            case "FlailKnight":
                monsterStats = savedGame.flailKnightStats;
                break;
			case "Feeler":
				monsterStats = savedGame.feelerStats;
				break;
            case "Hydra":
                monsterStats = savedGame.hydraStats;
                break;
            case "Jazza":
                monsterStats = savedGame.jazzaStats;
                break;
			case "MrBigguns":
				monsterStats = savedGame.biggunsStats;
				break;
            case "AcidTrap":
                monsterStats = savedGame.poisonTrapStats;
                break;
            case "SpikeTrap":
                monsterStats = savedGame.spikeTrapStats;
                break;
            case "PinwheelTrap":
                monsterStats = savedGame.pinwheelStats;
                break;
            // An unknown name leaves monsterStats null and logs a warning instead of failing.
            default:
				Debug.LogWarning("Monster name " + currentMonsterNameBeingProcessed + " is invalid.");
				break;
		}

		// Returning here means that, after an unknown name, neither the list nor savedGame is
		// touched.
		if (monsterStats == null) {
			return;
		}

		monsterStats.SetStats(health_damage[0], health_damage[1]);
		Debug.Log("Set monster stats for " + currentMonsterNameBeingProcessed + " as " + health_damage[0] + " and " + health_damage[1]);
	} // End of SetMonsterStats().
	#endregion
}
