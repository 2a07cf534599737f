/*
 * Implements a treasure chest that picks, shows and hands over one random loot object. Init runs
 * first: it keeps instantiating random prefabs from possibleContents until one passes the
 * developer-console, challenge, punishment and boss or elite filters. It then parks the item
 * hidden under contents, gives equipment a rarity, and sets up the chest's room. Open and Close
 * enable the component and start a timed lid animation, which Update plays frame by frame and then
 * disables the component again. The static InitLootForHero gives an item to the hero, either from
 * this chest or, with a null chest, from elsewhere, and the three static Init*Vars helpers set up
 * shields, outfits and hats for display inside a chest.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureChest : MonoBehaviour
{
    /// <summary>
    /// Prefab pool that Init draws from at random. Init cannot finish unless at least one entry
    /// passes the filters that apply.
    /// </summary>
    public List<GameObject> possibleContents = new List<GameObject>();
    public SpriteRenderer lid;
    public ParticleSystem sparkles;
    public SpriteRenderer glow;
    /// <summary>
    /// Init overwrites this and lidMaxLocalYPosition, so any Inspector values are replaced before
    /// the first animation.
    /// </summary>
    public float glowAlphaMaxPercentage;
    public float lidMaxLocalYPosition;
    /// <summary>
    /// Chooses the branch Update runs. Only Opening and Closing animate; Open and Closed are
    /// resting states.
    /// </summary>
    public TreasureChestState state;
    public AudioSource openingSound;
    public AudioSource closingSound;
    public SmoothStepHelper ssh;
    /// <summary>
    /// The instantiated item held by the chest, or null once handed over. Update and Close treat
    /// null as an empty chest.
    /// </summary>
    public GameObject loot;
    /// <summary>
    /// Loot scale recorded by Init before Open shrinks the item to zero. Update grows it back
    /// towards these values.
    /// </summary>
    public float lootOrigScaleX;
    public float lootOrigScaleY;
    public TreasureChestContents contents;
    public GameObject sprites;
    /// <summary>
    /// Set when Open finds loot. It lets Closing still fade the glow after the loot has been taken,
    /// and it is cleared once the chest is closed empty.
    /// </summary>
    public bool justHadLoot;
    public ParticleSystem shine2;
    public Hero hero;
    public bool hasBeenOpened;
    public bool lockedByBoss;
    public ParticleSystem bossParticles;
    public ParticleSystem bossParticlesFinale;
    public AudioSource unbossedSound;
    public SpriteRenderer unbossedGlow;
    public bool lockedByElite;
    public static string fontColor = "#af6a37";

    /// <summary>
    /// Gives loot to hero. With equip true the item becomes the active one. With equip false the
    /// item is equipped and then the previously equipped item is equipped again, and equipment is
    /// flagged as new. A null treasureChest is allowed; only the chest's loot pointer depends on
    /// it.
    /// </summary>
    public static void InitLootForHero(TreasureChest treasureChest, GameObject loot, Hero hero, bool equip)
    {
        EquipmentAttributes equipmentAttributes = loot.GetComponent<EquipmentAttributes>();
        InventoryItem inventoryItem = loot.GetComponent<InventoryItem>();
        Garment garment = loot.GetComponent<Garment>();
        Shield shield = loot.GetComponent<Shield>();

        // Inventory items go through the hero's inventory, and the object it returns is used from
        // here on in place of the passed one.
        if (inventoryItem != null)
        {
            loot = hero.inventory.AddItemToInventory(inventoryItem);

            if (hero.mobileButtonArea != null && hero.mobileButtonArea.needToShowHowToSwitchItems)
            {
                // Receiving an item clears the pending mobile hint about switching items, and
                // receiving anything else clears the hint about opening the inventory.
                hero.mobileButtonArea.needToShowHowToSwitchItems = false;
            }
        }
        else
        {
            if (hero.mobileButtonArea != null && hero.mobileButtonArea.needToShowHowToOpenInventory)
            {
                hero.mobileButtonArea.needToShowHowToOpenInventory = false;
            }
        }

        // Keeps the chest's loot field pointing at the object the inventory actually returned, so
        // later chest logic acts on the same object.
        if (treasureChest != null && loot != treasureChest.loot)
        {
            treasureChest.loot = loot;
        }

        // Forces the item's own x scale to be positive, removing any horizontal mirroring it
        // carries.
        Vector3 temp = loot.transform.localScale;
        temp.x = Mathf.Abs(loot.transform.localScale.x);
        loot.transform.localScale = temp;

        // Sets the display name from the tag. For weapons it also re-enables the behaviour
        // component that Open switched off while the item sat in the chest. Tags not listed keep
        // their current name.
        switch (loot.tag)
        {
            case "MrBiggunsWeapon":
                loot.name = "Mr Bigguns Weapon";
                loot.GetComponent<MrBiggunsWeapon>().enabled = true;
                break;
            case "Axe":
                loot.name = "Axe";
                loot.GetComponent<Axe>().enabled = true;
                break;
            case "SpikedClub":
                loot.name = "Spiked Club";
                loot.GetComponent<SpikedClub>().enabled = true;
                break;
            case "RocketLauncher":
                loot.name = "Rocket Launcher";
                loot.GetComponent<RocketLauncher>().enabled = true;
                break;
            case "Katana":
                loot.name = "Katana";
                loot.GetComponent<Katana>().enabled = true;
                break;
            case "BaseballGrenade":
                loot.name = "Grenades";
                loot.GetComponent<BaseballGrenade>().enabled = true;
                break;
            case "HealthPotion":
                loot.name = "Health Potion";
                break;
            case "AntiStunPotion":
                loot.name = "Anti-stun Potion";
                break;
            case "EmeraldDagger":
                loot.name = "Emerald Dagger";
                loot.GetComponent<EmeraldDagger>().enabled = true;
                break;
            case "IceWand":
                loot.name = "Ice Wand";
                break;
            case "Flamethrower":
                loot.name = "Flamethrower";
                break;
            case "FriendlyBow":
                loot.name = "Bow & Arrow";
                break;
        }

        // itemToUnEquip is read before any Equip call, so it is the item equipped before this loot
        // arrived.
        Weapon2 loot2 = loot.GetComponent<Weapon2>();
        Consumable consumable = loot.GetComponent<Consumable>();
        InventoryItem itemToUnEquip = hero.inventory.equippedItem;

        if (loot2 != null)
        {
            // Weapons announce their localised name with "!", while consumables further down get a
            // "+1 " prefix.
            FloatingText.CreateFloatingText(hero.transform.position,
                LanguageManager.GetLocalisedSimpleLootNameFromLootTag(loot.tag) + "!", Color.white,
                FloatingText.TreasureChestLootFontSize, hero);

            if (equip)
            {
                hero.inventory.Equip(loot, true);
            }
            else
            {
                if (equipmentAttributes != null)
                {
                    equipmentAttributes.isNew = true;
                }

                hero.inventory.Equip(loot, false);
                // Equipping the old item last means it is the latest Equip call, after the new
                // weapon has gone through Equip.
                hero.inventory.Equip(itemToUnEquip.gameObject, false);
            }
        }
        else if (consumable != null)
        {
            if (equip)
            {
                hero.inventory.Equip(loot, true);
            }
            else
            {
                // Unlike the weapon branch, a null previous item is checked here, and the old item
                // is equipped again only if there was one.
                hero.inventory.Equip(loot, false);

                if (itemToUnEquip != null)
                {
                    hero.inventory.Equip(itemToUnEquip.gameObject, false);
                    // If whatever ends up equipped is not a consumable, the hero's equipment text
                    // is hidden.
                    if (hero.inventory.equippedItem.GetComponent<Consumable>() == null)
                    {
                        hero.ui.heroEquipmentText.SetActive(false);
                    }
                }
            }

            FloatingText.CreateFloatingText(hero.transform.position,
                "+1 " + LanguageManager.GetLocalisedSimpleLootNameFromLootTag(loot.tag), Color.white,
                FloatingText.TreasureChestLootFontSize, hero);
        }
        else if (garment != null)
        {
            if (equip)
            {
                garment.Equip(hero);
            }
            else
            {
                // Only outfits and hats have a slot to restore. For any other garment
                // itemToUnEquip2 stays null, and the new garment stays equipped even when equip is
                // false.
                Garment itemToUnEquip2 = null;
                if (garment.GetComponent<Outfit>() != null)
                {
                    itemToUnEquip2 = hero.outfit;
                }
                else if (garment.GetComponent<Hat>() != null)
                {
                    itemToUnEquip2 = hero.hat;
                }

                garment.Equip(hero);

                if (itemToUnEquip2 != null)
                {
                    itemToUnEquip2.Equip(hero);

                    // The isNew flag is set only when an old garment was put back on. This differs
                    // from the shield branch, which sets it whenever equip is false.
                    if (equipmentAttributes != null)
                    {
                        equipmentAttributes.isNew = true;
                    }
                }
            }
        }
        else if (shield != null)
        {
            // Puts back the sorting layers that InitShieldVars switched to "Ground" for display in
            // the chest, and re-enables the component it disabled.
            shield.spriteRenderer.sortingLayerName = "PathDwellers1";
            shield.shadow.sortingLayerName = "PathDwellers1";

            // The current shield is captured before Equip replaces it, so that with equip false it
            // can be equipped again afterwards.
            Shield itemToUnEquip2 = hero.shield;
            shield.Equip(hero);
            shield.enabled = true;

            if (!equip)
            {
                if (itemToUnEquip2 != null)
                {
                    itemToUnEquip2.Equip(hero);
                }

                if (equipmentAttributes != null)
                {
                    equipmentAttributes.isNew = true;
                }
            }
        }
    }

    /// <summary>
    /// Needs newHero to have ui, levelCreator, passives and a current challenge in place. It must
    /// run before Open, because Open and Update rely on hero, loot and the stored scales.
    /// </summary>
    public void Init(Hero newHero)
    {
        // Boss and elite chests show their lock particles from the start, before any loot is
        // chosen.
        if (lockedByBoss || lockedByElite)
        {
            bossParticles.enableEmission = true;
        }

        glowAlphaMaxPercentage = 0.12f;
        lidMaxLocalYPosition = 1.1f;
        sparkles.enableEmission = false;
        hero = newHero;

        Weapon2 weapon2 = null;
        Shield shield = null;
        // The challenge type is read once and reused by every filter below.
        ChallengeType challengeType = ChallengeManager.Get().currentChallenge.type;

        // The developer-console flags are checked in this order, and only the first set flag is
        // used. Each one rerolls a random prefab, with Random.Range's upper bound exclusive, and
        // destroys it until it has the wanted component.
        if (hero.ui.devConsole.spawnChestWithShield)
        {
            // The loop runs only while loot is null. A chest that already holds loot keeps it and
            // skips the reroll.
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<Shield>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithKatana)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<Katana>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithIceWand)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<IceWand>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithAxe)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<Axe>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithEmeraldDagger)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<EmeraldDagger>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithFlamethrower)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<Flamethrower>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithGrenades)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<BaseballGrenade>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithRocketLauncher)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<RocketLauncher>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithClub)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<SpikedClub>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithConsumable)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<Consumable>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithHeadgear)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<Hat>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.ui.devConsole.spawnChestWithOutfit)
        {
            while(loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<Outfit>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else if (hero.needToSpawnChestWithWeapon && challengeType != ChallengeType.ShieldChallenge)
        {
            // Rejects anything without Weapon2. Under a weapon challenge it also rejects any
            // weapon other than that challenge's weapon, so only it can come out.
            while (loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                if (loot.GetComponent<Weapon2>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
                else if (challengeType == ChallengeType.AxeChallenge && loot.GetComponent<Axe>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
                else if (challengeType == ChallengeType.EmeraldDaggerChallenge && loot.GetComponent<EmeraldDagger>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
                else if (challengeType == ChallengeType.FlamethrowerChallenge && loot.GetComponent<Flamethrower>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
                else if (challengeType == ChallengeType.GrenadeChallenge && loot.GetComponent<BaseballGrenade>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
                else if (challengeType == ChallengeType.IceWandChallenge && loot.GetComponent<IceWand>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
                else if (challengeType == ChallengeType.KatanaChallenge && loot.GetComponent<Katana>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
                else if (challengeType == ChallengeType.RocketLauncherChallenge && loot.GetComponent<RocketLauncher>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
                else if (challengeType == ChallengeType.SpikedClubChallenge && loot.GetComponent<SpikedClub>() == null)
                {
                    Destroy(loot);
                    loot = null;
                }
            }
        }
        else
        {
            // General pick. Each filter destroys the candidate and sets loot to null, which makes
            // the loop roll again.
            while (loot == null)
            {
                loot = Instantiate(possibleContents[Random.Range(0, possibleContents.Count)], transform.position,
                    Quaternion.identity);

                weapon2 = loot.GetComponent<Weapon2>();

                if (lockedByBoss || lockedByElite)
                {
                    // Boss and elite chests accept only equipment: weapons, shields or garments.
                    // Potions and other items are rerolled.
                    if (loot.GetComponent<Weapon2>() == null && loot.GetComponent<Shield>() == null && loot.GetComponent<Garment>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                        continue;
                    }
                }

                if (loot.GetComponent<AntiStunPotion>() != null)
                {
                    // Anti-stun potions are excluded by the punishment rule or by the stunnable
                    // challenge.
                    if (hero.ui.punisher.finalPunishments.NoAntiStunPotions() ||
                        ChallengeManager.Get().currentChallenge.type == ChallengeType.StunnableChallenge)
                    {
                        Destroy(loot);
                        loot = null;
                        continue;
                    }
                }

                if (loot.GetComponent<HealthPotion>() != null)
                {
                    // Health potions are excluded by the punishment rule or by the
                    // one-hundred-health challenge.
                    if (hero.ui.punisher.finalPunishments.NoHealingPotions() ||
                        ChallengeManager.Get().currentChallenge.type == ChallengeType.OneHundredHealthChallenge)
                    {
                        Destroy(loot);
                        loot = null;
                        continue;
                    }
                }

                if (weapon2 != null)
                {
                    // Weapons follow the same challenge rules as the forced-weapon branch, and a
                    // shield challenge rejects every weapon.
                    if (challengeType == ChallengeType.ShieldChallenge)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                    else if (challengeType == ChallengeType.AxeChallenge && loot.GetComponent<Axe>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                    else if (challengeType == ChallengeType.EmeraldDaggerChallenge && loot.GetComponent<EmeraldDagger>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                    else if (challengeType == ChallengeType.FlamethrowerChallenge && loot.GetComponent<Flamethrower>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                    else if (challengeType == ChallengeType.GrenadeChallenge && loot.GetComponent<BaseballGrenade>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                    else if (challengeType == ChallengeType.IceWandChallenge && loot.GetComponent<IceWand>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                    else if (challengeType == ChallengeType.KatanaChallenge && loot.GetComponent<Katana>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                    else if (challengeType == ChallengeType.RocketLauncherChallenge && loot.GetComponent<RocketLauncher>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                    else if (challengeType == ChallengeType.SpikedClubChallenge && loot.GetComponent<SpikedClub>() == null)
                    {
                        Destroy(loot);
                        loot = null;
                    }
                }
            }
        }

        // The forced-weapon request is cleared whichever branch produced the loot, including the
        // developer ones.
        hero.needToSpawnChestWithWeapon = false;
        // The final scale is stored before anything changes it. Open shrinks the loot to zero and
        // Update grows it back to this size.
        lootOrigScaleX = loot.transform.localScale.x;
        lootOrigScaleY = loot.transform.localScale.y;
        // The loot is parented under contents at its origin and hidden until Open activates it.
        loot.transform.parent = contents.transform;
        loot.transform.localPosition = Vector3.zero;

        if (loot.activeSelf)
        {
            loot.SetActive(false);
        }

        shield = loot.GetComponent<Shield>();
        Outfit outfit = loot.GetComponent<Outfit>();
        Hat headgear = loot.GetComponent<Hat>();

        // Only equipment gets rolled attributes. Rarity rules are checked in priority order: the
        // developer force, then the punishment that forces basic items (rarity 1), then boss or
        // elite, then a default of 0.
        if (loot.GetComponent<Weapon2>() != null || shield != null || loot.GetComponent<Garment>() != null)
        {
            EquipmentAttributes equipmentAttributes = loot.AddComponent<EquipmentAttributes>();
            int minimumItemRarity = 0;

            if (hero.ui.devConsole.forceItemRarity > 0)
            {
                minimumItemRarity = hero.ui.devConsole.forceItemRarity;
            }
            else if (hero.ui.punisher.finalPunishments.ItemRaritiesForcedToBasic())
            {
                minimumItemRarity = 1;
            }
            else if (lockedByBoss || lockedByElite)
            {
                if (lockedByBoss)
                {
                    // A boss chest adds 3 to a random rarity. Example: a roll of 2 gives 5, and a
                    // roll of 6 gives 9, which the check below lowers to 7.
                    minimumItemRarity = hero.passives.GetRandomRarityNumber() + 3;
                }
                else if (lockedByElite)
                {
                    // An elite chest has a 50% chance of rarity 0. Otherwise rarity grows with
                    // progress: with 25 rooms created and none carried over, levelNumber is 24. 24
                    // divided by a value from 10 to 20 gives 1.2 to 2.4, which rounds up to 2 or
                    // 3, so increasedRarity is 3 or 4.
                    equipmentAttributes.restrictRarityByRoomsCreated = true;

                    if (Random.Range(0f, 1f) <= 0.5f)
                    {
                        int levelNumber = hero.levelCreator.roomsCreated.Count +
                                         hero.levelCreator.roomsClearedInPreviousGame - 1;

                        minimumItemRarity = hero.passives.GetRandomRarityNumber();
                        int increasedRarity = 1 + Mathf.CeilToInt(levelNumber / Random.Range(10f, 20f));
                        // With about a one-in-three chance increasedRarity is added to a fresh
                        // random roll. Otherwise the earlier roll is raised to at least
                        // increasedRarity.
                        if (Random.Range(0f, 1f) <= 0.333f)
                        {
                            minimumItemRarity = hero.passives.GetRandomRarityNumber() + increasedRarity;
                        }
                        else if (minimumItemRarity < increasedRarity)
                        {
                            minimumItemRarity = increasedRarity;
                        }
                    }
                    else
                    {
                        minimumItemRarity = 0;
                    }
                }

                // The cap of 7 applies only in the boss and elite branch. A developer-forced
                // rarity is passed on unchanged.
                if (minimumItemRarity > 7)
                {
                    minimumItemRarity = 7;
                }
            }
            else
            {
                // Ordinary chests start from rarity 0 and set restrictRarityByRoomsCreated, which
                // is passed to AssignRandomAttributes together with the hero.
                equipmentAttributes.restrictRarityByRoomsCreated = true;
                minimumItemRarity = 0;
            }

            equipmentAttributes.AssignRandomAttributes(minimumItemRarity, hero);
        }

        // Shields, outfits and hats get display setup, and contents is mirrored on x and
        // reparented to the lid so that it moves with the lid. The contains* flag records which
        // kind of item it holds.
        if (shield != null)
        {
            InitShieldVars(shield);
            Vector3 localScale = contents.transform.localScale;
            localScale.x *= -1;
            contents.transform.localScale = localScale;
            contents.transform.parent = lid.transform;
            contents.containsShield = true;
        }
        else if (outfit != null)
        {
            InitOutfitVars(outfit);
            Vector3 localScale = contents.transform.localScale;
            localScale.x *= -1;
            contents.transform.localScale = localScale;
            contents.transform.parent = lid.transform;
            contents.containsOutfit = true;
        }
        else if (headgear != null)
        {
            InitHeadgearVars(headgear);
            Vector3 localScale = contents.transform.localScale;
            localScale.x *= -1;
            contents.transform.localScale = localScale;
            contents.transform.parent = lid.transform;
            contents.containsHeadgear = true;
            // Hats also get their own vertical offset on contents.
            contents.yOffset = -2.7f;
        }

        // Marks the current level room as holding a chest.
        hero.levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom>().containsATreasureChest = true;
    }

    /// <summary>
    /// Prepares a shield for display in a chest. It turns off its behaviour, applies its colour,
    /// shifts it by its chest x offset, and moves its sprite and shadow to the "Ground" layer.
    /// InitLootForHero undoes the layer and enabled changes.
    /// </summary>
    public static void InitShieldVars(Shield shield)
    {
        shield.enabled = false;
        shield.spriteRenderer.color = shield.color;
        Vector3 localPosition = shield.transform.localPosition;
        localPosition.x += shield.chestXOffset;
        shield.transform.localPosition = localPosition;
        shield.spriteRenderer.sortingLayerName = "Ground";
        shield.shadow.sortingLayerName = "Ground";
    }

    /// <summary>
    /// Hats and outfits are drawn on the "Ground" layer at order -1.
    /// </summary>
    public static void InitHeadgearVars(Hat headgear)
    {
        headgear.GetComponent<SpriteRenderer>().sortingLayerName = "Ground";
        headgear.GetComponent<SpriteRenderer>().sortingOrder = -1;
    }

    public static void InitOutfitVars(Outfit outfit)
    {
        outfit.GetComponent<SpriteRenderer>().sortingLayerName = "Ground";
        outfit.GetComponent<SpriteRenderer>().sortingOrder = -1;
    }

    /// <summary>
    /// Can be called again after Close. The opened-chests stat is counted only on the first call,
    /// but the animation, sound and loot setup run every time.
    /// </summary>
    public void Open()
    {
        if (!hasBeenOpened)
        {
            hasBeenOpened = true;
            hero.stats.treasureChestsOpened += 1;
        }

        state = TreasureChestState.Opening;
        // The glow starts fully transparent, and Update fades it in only when there is loot.
        Color tempColor = glow.color;
        tempColor.a = 0;
        glow.color = tempColor;
        glow.gameObject.SetActive(true);
        ssh = SmoothStepHelper.CreateWithDuration(1.35f);
        // Enabling the component is what makes Update run. Update disables it again when the
        // animation ends.
        GetComponent<TreasureChest>().enabled = true;
        hero.ui.vm.PlaySoundEffect(openingSound);

        if (loot != null)
        {
            // The loot starts at zero scale so that Update can grow it during the 1.35-second
            // animation.
            loot.transform.localScale = new Vector3(0, 0, 1);
            justHadLoot = true;

            // Per tag, this turns off the item's behaviour and sets a fixed local pose for
            // display. Potions are also moved to the "PathDwellers0" layer and renamed. Other tags
            // keep the pose from Init.
            switch (loot.tag)
            {
                case "Axe":
                    loot.GetComponent<Axe>().enabled = false;
                    Vector3 tempLoc1 = loot.transform.localPosition;
                    tempLoc1.x = 0.056f;
                    tempLoc1.y = -0.032f;
                    loot.transform.localPosition = tempLoc1;
                    Vector3 tempRot = loot.transform.localEulerAngles;
                    tempRot.z = 295.5174f;
                    loot.transform.localEulerAngles = tempRot;
                    break;
                case "SpikedClub":
                    loot.GetComponent<SpikedClub>().enabled = false;
                    Vector3 tempLoc2 = loot.transform.localPosition;
                    tempLoc2.x = -0.892f;
                    loot.transform.localPosition = tempLoc2;
                    Vector3 tempRot2 = loot.transform.localEulerAngles;
                    tempRot2.z = 270;
                    loot.transform.localEulerAngles = tempRot2;
                    break;
                case "RocketLauncher":
                    loot.GetComponent<RocketLauncher>().enabled = false;
                    Vector3 tempRot3 = loot.transform.localEulerAngles;
                    tempRot3.z = 0.0f;
                    loot.transform.localEulerAngles = tempRot3;
                    break;
                case "Katana":
                    loot.GetComponent<Katana>().enabled = false;
                    loot.transform.localPosition = new Vector3(-0.938407f, 0, 0);
                    Vector3 tempRot5 = loot.transform.localEulerAngles;
                    tempRot5.z = 270;
                    loot.transform.localEulerAngles = tempRot5;
                    break;
                case "BaseballGrenade":
                    loot.GetComponent<BaseballGrenade>().enabled = false;
                    break;
                case "IceWand":
                    loot.GetComponent<IceWand>().enabled = false;
                    loot.transform.localPosition = new Vector3(-0.06694794f, 0.04729586f, 0);
                    Vector3 tempRot6 = loot.transform.localEulerAngles;
                    tempRot6.z = 270;
                    loot.transform.localEulerAngles = tempRot6;
                    break;
                case "Flamethrower":
                    loot.GetComponent<Flamethrower>().enabled = false;
                    break;
                case "EmeraldDagger":
                    loot.GetComponent<EmeraldDagger>().enabled = false;
                    Vector3 tempRot7 = loot.transform.localEulerAngles;
                    tempRot7.z = 289;
                    loot.transform.localEulerAngles = tempRot7;
                    break;
                case "HealthPotion":
                    loot.GetComponent<HealthPotion>().enabled = false;
                    loot.GetComponent<SpriteRenderer>().sortingLayerName = "PathDwellers0";
                    loot.gameObject.name = "Health Potion";
                    break;
                case "AntiStunPotion":
                    loot.GetComponent<AntiStunPotion>().enabled = false;
                    loot.GetComponent<SpriteRenderer>().sortingLayerName = "PathDwellers0";
                    loot.gameObject.name = "Anti-stun Potion";
                    break;
            }

            // The loot is activated only now, after its scale is zero, and contents.SetMovement is
            // then called.
            loot.SetActive(true);
            contents.SetMovement();
        }
    }

    /// <summary>
    /// Plays the lid animation in reverse. It does not touch the loot, which stays wherever it is.
    /// </summary>
    public void Close()
    {
        state = TreasureChestState.Closing;
        sparkles.enableEmission = false;
        ssh = SmoothStepHelper.CreateWithDuration(1.35f);
        GetComponent<TreasureChest>().enabled = true;
        hero.ui.vm.PlaySoundEffect(closingSound);

        // Once the loot has been taken, closing also stops the shine particles.
        if (loot == null)
        {
            shine2.enableEmission = false;
        }
    }

    public void Update()
    {
        // Does nothing unless an animation is running. The component is normally disabled outside
        // Open and Close anyway.
        if (state == TreasureChestState.Opening || state == TreasureChestState.Closing)
        {
            float percentage = 0;
            Shield shield = null;

            if (loot != null)
            {
                // Shields are found here so that they can skip the grow effect.
                shield = loot.GetComponent<Shield>();
            }

            switch (state)
            {
                case TreasureChestState.Opening:
                    percentage = ssh.GetPercentage();
                    Vector3 tempLoc2 = lid.transform.localPosition;
                    // SmoothStep eases the lid from 0 to lidMaxLocalYPosition. Example: halfway
                    // through, percentage 0.5 gives 0.55 with the 1.1 set in Init, and the glow
                    // alpha is 0.06 out of 0.12.
                    tempLoc2.y = Mathf.SmoothStep(0, lidMaxLocalYPosition, percentage);
                    lid.transform.localPosition = tempLoc2;

                    if (loot != null)
                    {
                        Color tempColor3 = glow.color;
                        tempColor3.a = Mathf.SmoothStep(0, glowAlphaMaxPercentage, percentage);
                        glow.color = tempColor3;
                        if (shield != null)
                        {
                            // A shield appears at full size at once instead of growing.
                            loot.transform.localScale = new Vector3(lootOrigScaleX, lootOrigScaleY, 1);
                        }
                        else
                        {
                            float newScaleX = Mathf.SmoothStep(0, lootOrigScaleX, percentage);
                            float newScaleY = Mathf.SmoothStep(0, lootOrigScaleY, percentage);
                            loot.transform.localScale = new Vector3(newScaleX, newScaleY, 1);
                        }
                    }

                    // At the end the exact target values are written, so the resting pose does not
                    // depend on the last sampled percentage. The chest then settles in Open.
                    if (ssh.IsDone())
                    {
                        Vector3 tempLoc3 = lid.transform.localPosition;
                        tempLoc3.y = lidMaxLocalYPosition;
                        lid.transform.localPosition = tempLoc3;

                        if (loot != null)
                        {
                            Color tempColor2 = glow.color;
                            tempColor2.a = glowAlphaMaxPercentage;
                            glow.color = tempColor2;
                        }

                        state = TreasureChestState.Open;
                        GetComponent<TreasureChest>().enabled = false;
                    }
                    break;
                case TreasureChestState.Closing:
                    percentage = ssh.GetPercentage();
                    Vector3 tempLoc = lid.transform.localPosition;
                    tempLoc.y = Mathf.SmoothStep(lidMaxLocalYPosition, 0, percentage);
                    lid.transform.localPosition = tempLoc;

                    // The glow fades when loot is still inside or was taken since the last Open.
                    // Otherwise the glow is left as it is until the final frame sets it to 0.
                    if (loot != null || justHadLoot)
                    {
                        Color tempColor = glow.color;
                        tempColor.a = Mathf.SmoothStep(glowAlphaMaxPercentage, 0, percentage);
                        glow.color = tempColor;
                    }

                    if (ssh.IsDone())
                    {
                        Vector3 tempLoc3 = lid.transform.localPosition;
                        tempLoc3.y = 0;
                        lid.transform.localPosition = tempLoc3;

                        Color tempColor2 = glow.color;
                        tempColor2.a = 0;
                        glow.color = tempColor2;

                        state = TreasureChestState.Closed;

                        // justHadLoot is kept while loot remains, so a later close still fades the
                        // glow.
                        if (loot == null)
                        {
                            justHadLoot = false;
                        }

                        GetComponent<TreasureChest>().enabled = false;
                    }
                    break;
            }
        }
    }
}
