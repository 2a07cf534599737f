/*
 * Keeps the hero's carried items in one ordered list and routes every pickup through it.
 * AddItemToInventory sorts a new weapon by rarity among others with the same tag, or merges a
 * potion into an existing stack. It then announces the pickup in the combat log and voice queue,
 * fills the quick-select wheel in single-hero games and adds a menu entry. Equip swaps the held
 * item, mounting weapons on an arm, syncing shrine effects and achievements, and showing the
 * item's name. Each frame, Update reads cycle input and steps through either the list or the
 * wheel, wrapping at both ends; the held item must be an entry of items for this to work.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Inventory : MonoBehaviour
{
	/// <summary>
	/// Taken from the same GameObject in Awake; its ui supplies the combat log, wheel, menu and
	/// voice manager used throughout.
	/// </summary>
	public Hero hero;
	/// <summary>
	/// Order matters and cycling walks it: potions sit at the front (health, then anti-stun), and
	/// weapons sharing a tag stay together, highest rarity first.
	/// </summary>
	public List<InventoryItem> items = new List<InventoryItem>();
	/// <summary>
	/// The item currently held; ProcessUpDownInput and ProcessDepletedConsumable look it up in
	/// items, so it is expected to be one of its entries.
	/// </summary>
	public InventoryItem equippedItem;

	/// <summary>
	/// Used only as a holder: AddItemToInventory writes the chosen clip here and queues that clip
	/// on the voice manager instead of playing this source.
	/// </summary>
	public AudioSource acquiredSpeech;
    public AudioClip spikedClubAcquiredClip;
    public AudioClip rocketLauncherAcquiredClip;
    public AudioClip grenadesAcquiredClip;
    public AudioClip katanaAcquiredClip;
    public AudioClip iceWandAcquiredClip;
    public AudioClip flamethrowerAcquiredClip;
    public AudioClip emeraldDaggerAcquiredClip;
    public AudioClip healthPotionAcquiredClip;
    public AudioClip antiStunPotionAcquiredClip;

	public bool showingHowToSwitchWeapons = false;
	/// <summary>
	/// Incremented on every Equip of a weapon or consumable.
	/// </summary>
	public int switchCount = 0;

    public InventoryType selectedInventoryType;
    public bool showingHowToSwitchInventoryType = false;
    public int inventoryTypeSwitchCount = 0;

    /// <summary>
    /// When false, pickups are still sorted and logged but no acquired line is queued.
    /// </summary>
    public bool playAcquiredSpeech;

    public void Awake()
    {
        hero = GetComponent<Hero>();

        selectedInventoryType = InventoryType.Weapons;

        // Lets this source ignore the global AudioListener volume.
        acquiredSpeech.ignoreListenerVolume = true;
    }

    /// <summary>
    /// Returns the GameObject that now stands for the item: the item itself, or the existing stack
    /// when a potion merges into one. Returns null when the item has neither Weapon2 nor
    /// Consumable.
    /// </summary>
    public GameObject AddItemToInventory(InventoryItem item)
    {
        Weapon2 w2 = item.GetComponent<Weapon2>();
        Consumable consumable = item.GetComponent<Consumable>();

        GameObject instancedObj = null;

        string itemName = item.GetItemName();

        Texture t3 = null;

        // The tag picks both the voice line and the combat-log icon; Axe and unknown tags get no
        // voice line, and AntiStunPotion gets a voice line but no icon.
        switch (item.gameObject.tag) 
        {
            case "Axe":
                acquiredSpeech.clip = null;
                t3 = hero.ui.combatLog.axeTexture;
                break;
            case "SpikedClub":
                acquiredSpeech.clip = spikedClubAcquiredClip;
                t3 = hero.ui.combatLog.spikedClubTexture;
                break;
            case "RocketLauncher":
                acquiredSpeech.clip = rocketLauncherAcquiredClip;
                t3 = hero.ui.combatLog.rocketLauncherTexture;
                break;
            case "BaseballGrenade":
                acquiredSpeech.clip = grenadesAcquiredClip;
                t3 = hero.ui.combatLog.grenadeTexture;
                break;
            case "Katana":
                acquiredSpeech.clip = katanaAcquiredClip;
                t3 = hero.ui.combatLog.katanaTexture;
                break;
            case "IceWand":
                acquiredSpeech.clip = iceWandAcquiredClip;
                t3 = hero.ui.combatLog.iceWandTexture;
                break;
            case "Flamethrower":
                acquiredSpeech.clip = flamethrowerAcquiredClip;
                t3 = hero.ui.combatLog.flamethrowerTexture;
                break;
            case "EmeraldDagger":
                acquiredSpeech.clip = emeraldDaggerAcquiredClip;
                t3 = hero.ui.combatLog.emeraldDaggerTexture;
                break;
            case "HealthPotion":
                acquiredSpeech.clip = healthPotionAcquiredClip;
                t3 = hero.ui.combatLog.healthPotionTexture;
                break;
            case "AntiStunPotion":
                acquiredSpeech.clip = antiStunPotionAcquiredClip;
                t3 = null;
                break;
            default:
                acquiredSpeech.clip = null;
                t3 = null;
                break;
        }

        EquipmentAttributes ea = item.gameObject.GetComponent<EquipmentAttributes>();

        if (acquiredSpeech.clip != null && playAcquiredSpeech) 
        {
            // Skips the line only while the souls-maxed-out clip is the one playing; any other
            // voice line simply queues behind.
            if (!hero.ui.vm.voiceAudioSource.isPlaying || hero.ui.vm.voiceAudioSource.clip != hero.soulsAreMaxedOutAudio.clip) 
            {
                hero.ui.vm.AddVoiceClipToQueue(acquiredSpeech.clip);
            }
        }

        if (w2 != null) 
        {
            // Re-parented to the hero so it travels with it; Equip later moves it onto an arm.
            w2.transform.parent = hero.transform;

            this.AddCombatLogEntryForGameObject(item.gameObject, itemName, t3, EntityTypeHelper.GetEntityTypeFromWeaponType(w2.weaponType));
            
            // Sorted insert: the new weapon goes before the first same-tag item of lower rarity,
            // or right after the same-tag run ends. E.g. [Katana 3, Katana 1, Axe 2] plus Katana 2
            // stops at index 1, giving [Katana 3, Katana 2, Katana 1, Axe 2]; Katana 0 stops at
            // the Axe, index 2. With no same-tag item, or a run reaching the list's end,
            // indexToStoreAt stays -1 and the weapon is appended.
            bool foundTraversalTarget = false;
            int indexToStoreAt = -1;

            for (int i = 0; i < this.items.Count; i++) 
            {
                InventoryItem curItem = this.items[i];

                bool foundMatchingObjectWithTag = curItem.gameObject.CompareTag(w2.gameObject.tag);

                if (foundMatchingObjectWithTag) 
                {
                    foundTraversalTarget = true;

                    EquipmentAttributes traversalTargetEa = curItem.gameObject.GetComponent<EquipmentAttributes>();

                    // Rarity is read here without a null check on either side, so weapons are
                    // expected to carry EquipmentAttributes.
                    if (ea.rarity > traversalTargetEa.rarity) 
                    {
                        indexToStoreAt = this.items.IndexOf(curItem);
                        break;
                    }
                }
                else 
                {
                    if (foundTraversalTarget) 
                    {
                        indexToStoreAt = this.items.IndexOf(curItem);
                        break;
                    }
                }
            }

            if (indexToStoreAt >= 0) 
            {
                this.items.Insert(indexToStoreAt, item);
            }
            else 
            {
                this.items.Add(item);
            }

            // The first item ever carried is equipped at once, silently.
            if (this.items.Count == 1)
            {
                this.Equip(w2.gameObject, false);
            }

            // The wheel is only filled in single-hero games, and a flag banner is never placed on
            // it.
            if (hero.ui.gameInfo.heroes.Count == 1 && !w2.gameObject.CompareTag("FlagBanner")) 
            {
                //count to see if we already have a duplicate of this item in the wheel, if so, see if we should replace it.
                int duplicateCount = 0;

                WeaponWheelSlot wheelSlotWithEqualItemType = null;
                InventoryItem wheelSlotItemWithEqualItemType = null;

                Weapon2 heroiclySelected = w2;

                //if Auto equip loot is disabled, we are not going to touch the weapon wheel. Just leave things the way they are.
                if (Hero.AutoEquipBetterLoot()) 
                {
                    // Counts wheel slots holding the same tag and keeps the last such slot.
                    // heroiclySelected switches to the wheel item only when its chosen comparison
                    // value is strictly higher than the new weapon's.
                    for (int i = 0; i < hero.ui.weaponWheel.slots.Count; i++) 
                    {
                        WeaponWheelSlot s = hero.ui.weaponWheel.slots[i];

                        if (s.correspondingInventoryItem != null && s.correspondingInventoryItem.gameObject.CompareTag(item.gameObject.tag)) 
                        {
                            duplicateCount++;
                            wheelSlotItemWithEqualItemType = s.correspondingInventoryItem;
                            wheelSlotWithEqualItemType = s;
                            EquipmentAttributes curSaved = s.correspondingInventoryItem.GetComponent<EquipmentAttributes>();

                            if (curSaved.GetValueOfChosenItemComparisonEquipmentAttributeType() > ea.GetValueOfChosenItemComparisonEquipmentAttributeType()) 
                            {
                                heroiclySelected = s.correspondingInventoryItem.GetComponent<Weapon2>();
                            }
                        }
                    }
                }
                
                // With exactly one same-tag slot, the new weapon takes that slot unless the old
                // one compares strictly better, so ties go to the new weapon. With two or more
                // same-tag slots the wheel is left unchanged.
                if (duplicateCount == 1)
                {
                    if (heroiclySelected == w2) 
                    {
                        hero.ui.weaponWheel.RemoveInventoryItemFromWheel(wheelSlotItemWithEqualItemType);
					    hero.ui.weaponWheel.AddInventoryItemToWheel(item, wheelSlotWithEqualItemType);
                    }
                }
                else if (duplicateCount == 0 && (Hero.AutoEquipBetterLoot() || !GetListOfAllItemsInWeaponWheel().Exists(x => x.gameObject.CompareTag(item.gameObject.tag))))
                {
                    // No slot holds this tag yet, so the item is added without naming a slot.
                    hero.ui.weaponWheel.AddInventoryItemToWheel(item, null);
                }
            }

            // Adds the weapon's entry to the weapons category of the full menu.
            item.CreatePanelItemForCategory(hero.ui.massiveGui.weaponsCat, hero, hero);

            instancedObj = item.gameObject;
        }
        else if (consumable != null) 
        {
            // Potions stack by tag: an existing Consumable with the same tag gains one in
            // quantity, the new pickup object is destroyed and the existing one is returned.
            if (items.Count > 0) 
            {
                for (int i = 0; i < items.Count; i++) 
                {
                    Consumable c = items[i].gameObject.GetComponent<Consumable>();

                    if (c != null && consumable.gameObject.CompareTag(c.gameObject.tag)) 
                    {
                        c.quantity++;

                        // Refreshes the held-item text only while the full menu is closed.
                        if (hero.ui.massiveGui.gameObject.activeSelf == false)
                        {
                            UpdateEquipmentText(false);
                        }

                        if (c.equipSound != null && c.equipSound.clip != null)
                        {
                            OneShotAudioPlayer.Global.PlayAudioClip(c.equipSound.clip, hero.ui.vm.sfxLevel * 0.1f, hero);
                        }

                        EntityType eType = EntityTypeHelper.GetEntityTypeFromGameObjectTag(c.gameObject);
						this.AddCombatLogEntryForGameObject(c.gameObject, itemName, t3, eType);

                        // The picked-up copy is not kept once its count is folded into the stack.
                        Destroy(item.gameObject);

                        instancedObj = c.gameObject;

                        return instancedObj;
                    }
                }
            }

            // No stack matched, so this pickup becomes a new stack owned by the hero.
            consumable.hero = hero;

            consumable.transform.parent = hero.transform;

            // Health potions always go to index 0. An anti-stun potion goes to index 1 when a
            // health potion is at index 0, otherwise to index 0, so the list starts with health,
            // then anti-stun.
            if (consumable.GetComponent<HealthPotion>() != null) 
            {
                if (items.Count > 0) 
                {
                    items.Insert(0, consumable);
                }
                else
                {
                    items.Add(consumable);
                }
            }
            else if (consumable.GetComponent<AntiStunPotion>() != null)
            {
                if (items.Count > 0)
                {
                    if (items[0].GetComponent<HealthPotion>() != null)
                    {
                        items.Insert(1, consumable);
                    }
                    else
                    {
                        items.Insert(0, consumable);
                    }
                }
                else
                {
                    items.Add(consumable);
                }
            }

            // Added without a duplicate check, since matching potions were merged above.
            if (hero.ui.gameInfo.heroes.Count == 1) 
            {
                hero.ui.weaponWheel.AddInventoryItemToWheel(item, null);
            }

            EntityType potEntityType = EntityTypeHelper.GetEntityTypeFromGameObjectTag(consumable.gameObject);
            AddCombatLogEntryForGameObject(consumable.gameObject, itemName, t3, potEntityType);

            // A new stack counts at least one, so a zero or negative starting quantity becomes 1.
            if (consumable.quantity < 1)
            {
                consumable.quantity = 1;
            }

            // The shared panel helper only sets an Equip action for the weapons category, so here
            // it is set for potions, along with the potion's description.
            MassiveGuiPanelItem pi = consumable.CreatePanelItemForCategory(hero.ui.massiveGui.potionsCat, hero, hero);
            pi.detailText = consumable.GetDescriptionForRightPanel();

            pi.actionText = LanguageManager.GetString("MassiveGui_Equip");
            pi.mobileActionText = LanguageManager.GetString("MassiveGui_Equip");
            pi.action = MassiveGuiPanelItemAction.Equip;

            instancedObj = item.gameObject;
        }

        return instancedObj;
    }

    /// <summary>
    /// Fills the localized acquired-item template by replacing %ITEM_NAME% with the name wrapped in
    /// a rich-text color tag chosen by entity type. The entry is added with the given icon, which
    /// may be null.
    /// </summary>
    public void AddCombatLogEntryForGameObject(GameObject go, string newName, Texture t3, EntityType eType)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(LanguageManager.GetString("Combat_YouAcquiredItemName"));

        sb.Replace("%ITEM_NAME%", "<color=" + CombatLog.GetHexColorFromEntityType(eType) + ">" + newName + "</color>");
       
        hero.ui.combatLog.AddEntryWithTextures(sb.ToString(), t3, null, null);
    }

    /// <summary>
    /// Picks uniformly among carried weapons; the int overload of Random.Range excludes its upper
    /// bound, so the index runs from 0 to Count-1. Returns null when no weapon is carried.
    /// </summary>
    public Weapon2 GetRandomWeapon()
    {
        List<Weapon2> allWeapons = new List<Weapon2>();

        foreach (InventoryItem item in items)
        {
            Weapon2 w2 = item.gameObject.GetComponent<Weapon2>();

            if (w2 != null)
            {
                allWeapons.Add(w2);
            }
        }

        if (allWeapons.Count > 0)
        {
            return allWeapons[UnityEngine.Random.Range(0, allWeapons.Count)];
        }

        return null;
    }

	/// <summary>
	/// Counts only entries with a Weapon2 component, so potions are excluded.
	/// </summary>
	public int GetWeaponCount()
	{
		int weaponCount = 0;
		for (int i = 0; i < items.Count; i++) 
		{
			Weapon2 w2 = items[i].gameObject.GetComponent<Weapon2>();
			if (w2 != null) 
			{
				weaponCount++;
			}
		}

		return weaponCount;
	}

    /// <summary>
    /// Makes go the held item: puts the previous one away, sets the new one up, then refreshes the
    /// name display and passive gear totals. playSound controls the equip sound and partly whether
    /// the name is shown.
    /// </summary>
    public void Equip(GameObject go, bool playSound)
    {
        // Cancels a pending FadeOutEquipmentText so an earlier timer does not fade the new item's
        // text.
        CancelInvoke();

        Weapon2 w2 = go.GetComponent<Weapon2>();
        Consumable c = go.GetComponent<Consumable>();

        //if we have an item equipped, set it to false.
        FlagBanner lastBanner = null;

        // Only an active previous item is put away, and a flag banner is unequipped through its
        // own routine instead of being deactivated.
        if (equippedItem != null && equippedItem.gameObject.activeSelf == true) 
        {
            lastBanner = equippedItem.GetComponent<FlagBanner>();

            if (lastBanner != null)
            {
                lastBanner.UnequipInit();
            }
            else
            {
                equippedItem.gameObject.SetActive(false);
            }
        }

        //if the item we want to equip is a Weapon2, then equip it.
        if (w2 != null)
        {
            // The three shrine effects on the weapon mirror whatever is globally active at the
            // moment of equipping.
            if (w2.doubleDamageEffect != null)
            {
                w2.doubleDamageEffect.SetActive(ShrineEffectsManager.Global.doubleDamageEffectIsActive);
            }

            if (w2.coldEffect != null)
            {
                w2.coldEffect.SetActive(ShrineEffectsManager.Global.coldEffectIsActive);
            }

            if (w2.fireEffect != null)
            {
                w2.fireEffect.SetActive(ShrineEffectsManager.Global.fireEffectIsActive);
            }

            FlagBanner curBanner = w2.GetComponent<FlagBanner>();

            // Equipping a banner records what was held before; this must run before equippedItem
            // is overwritten below.
            if (curBanner != null)
            {
                hero.inventoryItemHeldBeforePickingUpFlag = equippedItem;
            }

            equippedItem = w2;

            // The weapon's armToUse picks the parent arm, left for anything other than Right.
            if (w2.armToUse == ArmToUse.Right)
            {
                w2.transform.parent = hero.rightArm.transform;
            }
            else
            {
                w2.transform.parent = hero.leftArm.transform;
            }

            // Uses the offset stored on the weapon itself.
            w2.transform.localPosition = w2.localPosition;

            w2.Init(hero);

            //re-acquire the banner reference now that we have initialized the new equipped item.
            lastBanner = equippedItem.GetComponent<FlagBanner>();

            if (lastBanner != null)
            {
                lastBanner.EquipInit();
            }

            if (w2.equipSound != null & playSound) 
            {
                hero.ui.vm.PlaySoundEffect(w2.equipSound);
            }

            switchCount++;

            // Rarities 5, 6 and 7 each send their own achievement message by name; other rarities
            // send nothing.
            if (hero.CanSubmitAchievements())
            {
                EquipmentAttributes ea = w2.GetComponent<EquipmentAttributes>();
                if (ea != null)
                {
                    switch (ea.rarity)
                    {
                        case 5:
                            hero.ui.achievementHelper.SendMessage("LegendaryWeaponry");
                            break;
                        case 6:
                            hero.ui.achievementHelper.SendMessage("MythicalWeaponry");
                            break;
                        case 7:
                            hero.ui.achievementHelper.SendMessage("OtherworldlyWeaponry");
                            break;
                    }
   
                }
            }
        }

        //otherwise, it's a Consumable, so, equip it.
        else if (c != null)
        {
            equippedItem = c;
            c.gameObject.SetActive(true);

            c.Init(hero);

            if (playSound && c.equipSound != null && c.equipSound.clip != null) 
            {
                hero.ui.vm.PlaySoundEffect(c.equipSound);
            }

            switchCount++;
        }

        // On mobile with the menu closed the name is always shown. Otherwise it is shown only when
        // the item was actually equipped and either a sound was requested or it is the only item,
        // as on the silent first pickup.
        if (hero.mobileButtonArea != null && hero.ui.massiveGui.gameObject.activeSelf == false) 
        {
            UpdateEquipmentText(true);
        }
        else if (w2 != null || c != null) 
        {
            if (equippedItem == w2 || equippedItem == c) 
            {
				if (playSound || items.Count == 1) 
				{
                    if (hero.ui.massiveGui.gameObject.activeSelf == false) 
                    {
                        // Passes true for weapons and false for consumables, though
                        // UpdateEquipmentText resets this flag itself.
                        UpdateEquipmentText(c != null ? false : true);
                    }
				}
            }
        }

        // Gear totals are refreshed whatever kind of item was equipped.
        hero.passives.UpdateGearAmounts();
    }
    
    /// <summary>
    /// Run through Invoke after a delay; it also cancels other pending invokes before starting the
    /// fade.
    /// </summary>
    public void FadeOutEquipmentText()
    {
        CancelInvoke();
        
        hero.ui.heroEquipmentTextFadeOut.FadeOut();
    }

    /// <summary>
    /// Lists the wheel's items in slot order, skipping empty slots; this order drives wheel-based
    /// cycling.
    /// </summary>
    public List<InventoryItem> GetListOfAllItemsInWeaponWheel()
    {
        List<InventoryItem> newList = new List<InventoryItem>();

        for (int i = 0; i < hero.ui.weaponWheel.slots.Count; i++)
        {
            WeaponWheelSlot wws = hero.ui.weaponWheel.slots[i];

            if (wws.correspondingInventoryItem != null)
            {
                newList.Add(wws.correspondingInventoryItem);
            }
        }

        return newList;
    }

    /// <summary>
    /// Up moves to the next list entry and Down to the previous, both wrapping. When the wheel
    /// preference is on in a single-hero game and the held item is on the wheel, Up instead moves
    /// to the previous wheel slot and Down to the next.
    /// </summary>
    public void ProcessUpDownInput() 
    {
        // Does nothing while the hero is dead or while time is stopped at a zero time scale.
        if (hero.isAlive == true && Time.timeScale > 0) 
        {
            bool hInput = HeroInput.GetAction(MimAction.ShieldBlock, hero);

            int beforeVisitIndex = 0;
            int afterVisitIndex = 0;

            // Cycling is blocked while shield-blocking, while the hero can't act and while the
            // wheel is open.
            if (!hInput && hero.CanDoStuff() && hero.ui.weaponWheel.IsActive() == false) 
            {
                beforeVisitIndex = items.IndexOf(equippedItem);

				// If the held item is not in the list, there is no position to step from.
				if (beforeVisitIndex != -1) 
                {
                    bool cycleWeaponUp = UserInput.CycleWeaponUp(hero);
                    bool cycleWeaponDown = UserInput.CycleWeaponDown(hero);

                    bool visitedUsingWheel = false;
                    List<InventoryItem> wheelList = null;
                    // Starts below zero so the wheel result below is used only when a wheel step
                    // actually happened.
                    int indexOfWheelListItem = -10;

                    // If both directions are pressed in one frame, Up wins.
                    if (cycleWeaponUp)
                    {
                        //check to see if the wheel pref is enabled and that there are enough items enabled in the wheel.
                        if (hero.ui.gameInfo.heroes.Count == 1 && PlayerPrefs.GetInt("UpDownNavigatesWeaponWheel") == 1) 
                        {
                            wheelList = GetListOfAllItemsInWeaponWheel();

                            if (wheelList.Contains(equippedItem))
                            {
                                visitedUsingWheel = true;
                                indexOfWheelListItem = wheelList.IndexOf(equippedItem);

                                // E.g. wheel [A, B, C] holding A: index 0 becomes -1 and wraps to
                                // 2, so C comes next.
                                indexOfWheelListItem--;

                                if (indexOfWheelListItem < 0)
                                {
                                    indexOfWheelListItem = wheelList.Count - 1;
                                }
                            }
                        }

                        if (visitedUsingWheel == false)
                        {
                            // E.g. with 4 items and index 3 held, Up wraps to 0.
                            if (beforeVisitIndex == (items.Count - 1))
                            {
                                afterVisitIndex = 0;
                            }
                            else
                            {
                                afterVisitIndex = beforeVisitIndex + 1;
                            }
                        }
                    }
                    else if (cycleWeaponDown)
                    {
                        if (hero.ui.gameInfo.heroes.Count == 1 && PlayerPrefs.GetInt("UpDownNavigatesWeaponWheel") == 1) 
                        {
                            wheelList = GetListOfAllItemsInWeaponWheel();

                            if (wheelList.Contains(equippedItem))
                            {
                                visitedUsingWheel = true;
                                indexOfWheelListItem = wheelList.IndexOf(equippedItem);

                                indexOfWheelListItem++;

                                if (indexOfWheelListItem > (wheelList.Count - 1))
                                {
                                    indexOfWheelListItem = 0;
                                }
                            }
                        }

                        if (visitedUsingWheel == false)
                        {
                            // E.g. with 4 items and index 0 held, Down wraps to 3.
                            if (beforeVisitIndex == 0)
                            {
                                afterVisitIndex = items.Count - 1;
                            }
                            else
                            {
                                afterVisitIndex = beforeVisitIndex - 1;
                            }
                        }
                    }

                    if (indexOfWheelListItem >= 0) 
                    {
                        InventoryItem chosenItem = wheelList[indexOfWheelListItem];
                        // The wheel item is mapped back to its place in the full list, so both
                        // paths end in one list index.
                        afterVisitIndex = items.IndexOf(chosenItem);
                    }

					if (cycleWeaponUp || cycleWeaponDown)
					{
                        // Unity reports a destroyed object as null here; such an entry is removed
                        // and the input is handled again against the shorter list.
                        if (items[afterVisitIndex] != null && items[afterVisitIndex].gameObject != null) 
                        {
                            // The equip sound plays only when there is more than one item to
                            // switch between.
                            Equip(items[afterVisitIndex].gameObject, items.Count > 1);
                        }
                        else 
                        {
                            Debug.LogWarning("Destroying a hero.inventory.items entry because its GameObject doesn't exist. Index was " + afterVisitIndex + ".");
                            items.RemoveAt(afterVisitIndex);
                            ProcessUpDownInput();
                        }
					}
				}
			}
		}
    }

    /// <summary>
    /// Polls the cycle input once per frame.
    /// </summary>
    public void Update()
    {
        ProcessUpDownInput();
    }

	/// <summary>
	/// Shows the held item's name. With more than one player name it goes to this hero's HUD pop-up
	/// and returns; otherwise it fills the shared equipment text. equippedItem must be set before
	/// calling.
	/// </summary>
	public void UpdateEquipmentText(bool fadeOut)
    {
        // The flag is always cleared on entry, so the timed fade at the end never runs from this
        // method and callers' values have no effect.
        fadeOut = false;

        if (hero.ui.gameInfo.playerNames.Count > 1)
        {
            // player.number counts from 1, so player 1 uses huds[0].
            PlayerHud curHud = hero.ui.playerHudManager.huds[hero.player.number - 1];

            EquipmentAttributes ea = equippedItem.GetComponent<EquipmentAttributes>();

            // Items with EquipmentAttributes show their final name, rarity color and short
            // description; others show the localized name in white with rarity 0.
            if (ea) 
            {
                curHud.itemPopUp.SetText(ea.GetFinalName(), ea.GetRarityColorColor(), ea.rarity, ea.condensedDescription, ea.gameObject, hero);
            }
            else
            {
                Consumable c = equippedItem.GetComponent<Consumable>();

                curHud.itemPopUp.SetText(LanguageManager.GetString(equippedItem.stringIDForName), Color.white, 0, c != null ? c.description : null, equippedItem.gameObject, hero);
            }
            

            return;
        }

        CancelInvoke();
        
        HeroEquipmentText equipmentText = hero.ui.heroEquipmentText.GetComponent<HeroEquipmentText>();

        Weapon2 w2 = equippedItem.GetComponent<Weapon2>();
        Consumable c2 = equippedItem.GetComponent<Consumable>();

        // A weapon without EquipmentAttributes falls back to its localized name with no
        // description; a consumable shows its own description.
        if (w2 != null) 
        {
            EquipmentAttributes ea = equippedItem.GetComponent<EquipmentAttributes>();

            if (ea != null)
            {
                equipmentText.SetText(ea.GetFinalName(), ea.GetRarityColorColor(), ea.rarity, ea.condensedDescription, ea.gameObject, hero);
            }
            else
            {
                equipmentText.SetText(LanguageManager.GetString(equippedItem.stringIDForName), Color.white, 0, null, equippedItem.gameObject, hero);
            }
        }
        else if (c2 != null)
        {
            equipmentText.SetText(LanguageManager.GetString(c2.stringIDForName), Color.white, 0, c2.description, c2.gameObject, hero);
        }

        //stop the fade out if we are doing that stuff - in case we quickly switch weapons while the text is still fading out.
        hero.ui.heroEquipmentTextFadeOut.StopFading();

        // Reactivates the text object if an earlier fade left it hidden.
        if (equipmentText.gameObject.activeSelf == false) 
        {
            equipmentText.gameObject.SetActive(true);
        }

        if (fadeOut) 
        {
            CancelInvoke();
            Invoke("FadeOutEquipmentText", 4.5f);
        }
    }

    /// <summary>
    /// Called when the held consumable is used up. It equips the next item, wrapping to the first,
    /// before removing the potion, so indices are taken while the potion is still listed. E.g.
    /// [Health, AntiStun, Katana] holding AntiStun at 1 equips Katana at 2 and then removes index
    /// 1, leaving [Health, Katana]. With no other item, nothing is re-equipped.
    /// </summary>
    public void ProcessDepletedConsumable()
    {
        int equippedIndex = items.IndexOf(equippedItem);
        int index = 0;

        // Expects the held item to be in the list and to carry a Consumable.
        Consumable c = items[equippedIndex].GetComponent<Consumable>();
        hero.ui.weaponWheel.RemoveInventoryItemFromWheel(c);

        if (items.Count > 1)
        {
            if (equippedIndex == (items.Count - 1))
            {
                index = 0;
                Equip(items[index].gameObject, true);
            }
            else
            {
                index = equippedIndex + 1;
                Equip(items[index].gameObject, true);
            }
        }

        // equippedIndex still points at the used-up potion because Equip does not change items.
        items.RemoveAt(equippedIndex);

        // The menu entry is removed before the object it belongs to is destroyed.
        hero.ui.massiveGui.potionsCat.DestroyPanelItemBelongingToGameObject(c.gameObject);

        Destroy(c.gameObject);
    }
}
