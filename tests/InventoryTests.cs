/*
 * Tests inventory sorting, potion drinking and outfit swapping, each on a hero from
 * DungeonScene.Build that is driven by simulated input and frames. Press holds a key for one frame
 * and releases it for one, so each call is a single separate press. Drink does the same with the
 * left mouse button, then runs 240 frames so the potion's use has finished before the checks.
 * Weapon builds a tagged weapon whose rarity and attributes are rolled for the given hero.
 * ItemTests and MerchantTests reuse Weapon and Press.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
    public static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Frames(1);
        Input.SetKey(key, false);
        Frames(1);
    }

    // A weapon as a chest gives it: the weapon's tag, its names and a rolled rarity.
    public static Weapon2 Weapon(Hero hero, string tag, int rarity)
    {
        // The object is named "Weapon_" plus the tag, e.g. "Weapon_Katana".
        GameObject go = DungeonScene.Names(new GameObject(tag), "Weapon_" + tag);
        go.tag = tag;
        // The weapon-wheel slot prefab is borrowed from the hero's first inventory item, so the
        // built hero must already hold at least one item.
        Weapon2 weapon = DungeonScene.Item<Weapon2>(go, hero.inventory.items[0].weaponWheelSlotItemPrefab);
        // The roll is given the hero; ItemTests shows that the room and the enemy level-up count
        // change what is rolled.
        go.AddComponent<EquipmentAttributes>().AssignRandomAttributes(rarity, hero);
        return weapon;
    }

    [Fact]
    public void PotionsGoFirstAndWeaponsOfOneTypeStayTogetherRarestFirst()
    {
        Hero hero = DungeonScene.Build();
        Inventory inventory = hero.inventory;
        // The katanas are added in rarity order 1, 3, 2, so the expected order 3, 2, 1 must come
        // from sorting and not from insertion order.
        Weapon2 katana1 = Weapon(hero, "Katana", 1);
        Weapon2 katana3 = Weapon(hero, "Katana", 3);
        Weapon2 katana2 = Weapon(hero, "Katana", 2);
        inventory.AddItemToInventory(katana1);
        inventory.AddItemToInventory(katana3);
        inventory.AddItemToInventory(katana2);
        GameObject antiStun = new GameObject("AntiStun");
        antiStun.tag = "AntiStunPotion";
        // The anti-stun potion is added last, yet it is expected right after the health potion and
        // ahead of every weapon.
        inventory.AddItemToInventory(DungeonScene.Item<AntiStunPotion>(antiStun, katana1.weaponWheelSlotItemPrefab));

        // The built hero already holds a health potion and an axe, which is why four additions
        // give six entries.
        Assert.Equal(new[] { "HealthPotion", "AntiStunPotion", "Axe", "Katana", "Katana", "Katana" },
            inventory.items.Select(i => i.tag));
        // Skip(3) drops the two potions and the axe; the katanas are then compared by identity,
        // rarest first.
        Assert.Equal(new InventoryItem[] { katana3, katana2, katana1 }, inventory.items.Skip(3));
    }

    static void Drink()
    {
        Input.SetMouseButton(0, true);
        Frames(2);
        Input.SetMouseButton(0, false);
        Frames(240);
    }

    [Fact]
    public void DrinkingPotionsGivesTheirEffectAndUsesThemUp()
    {
        Hero hero = DungeonScene.Build();
        // Single() also checks that the built hero starts with exactly one health potion.
        HealthPotion potion = hero.inventory.items.OfType<HealthPotion>().Single();
        potion.healthPotionEffectPrefab = DungeonScene.Prefab("HealthPotionEffect");
        potion.healthPotionEffectPrefab.AddComponent<HealthPotionEffect>();
        potion.gameObject.AddComponent<SpriteRenderer>();
        DungeonScene.Fill(potion);
        // Potions come disabled from their prefabs; Init enables the one equipped.
        potion.enabled = false;
        // The anti-stun potion is configured on a prefab, and a clone of that prefab is what goes
        // into the inventory.
        GameObject antiStun = DungeonScene.Prefab("AntiStunPotion", "AntiStunPotion");
        antiStun.AddComponent<SpriteRenderer>();
        AntiStunPotion antiStunPotion = DungeonScene.Fill(DungeonScene.Item<AntiStunPotion>(antiStun, potion.weaponWheelSlotItemPrefab));
        antiStunPotion.spriteRenderer = antiStun.GetComponent<SpriteRenderer>();
        antiStunPotion.enabled = false;
        hero.inventory.AddItemToInventory(Object.Instantiate(antiStun).GetComponent<AntiStunPotion>());
        // Drinking reaches the arm, the neck, the GUI effect's audio and the swirl and glow
        // objects, so each of them is attached here, pointing back at the hero.
        hero.rightArm.SetActive(true);
        hero.neck.AddComponent<CreatureNeck>().hero = hero;
        hero.ui.healthPotionEffectForGui.gameObject.AddComponent<AudioSource>();
        hero.healthPotionSwirls = DungeonScene.Fill(DungeonScene.Off<HealthPotionSwirls>(DungeonScene.Child(hero.gameObject, "Swirls")));
        hero.healthPotionSwirls.hero = hero;
        hero.healthPotionSwirls.glow = DungeonScene.Fill(DungeonScene.Off<HealthPotionEffectGlow>(DungeonScene.Child(hero.gameObject, "Glow")));
        hero.healthPotionSwirls.glow.hero = hero;
        // Health starts at 20 so that a gain of at least 33 (to 53) stays below the maximum of 100
        // seen in the outfit test.
        hero.health = 20;

        // Cycling down from the axe selects the potion before it; attacking drinks it, and the
        // empty bottle hands over to the next item.
        Press(hero.input.nextItem.keyboardKeyCode);
        Assert.IsType<AntiStunPotion>(hero.inventory.equippedItem);
        Drink();
        Assert.True(hero.buffs.antiStunPotionEnabled);
        // The buff should end 295 to 300 seconds ahead; the margin covers the time used up by
        // Drink's frames.
        Assert.InRange(hero.buffs.antiStunPotionEndTime - Time.time, 295f, 300f);
        // The used potion leaves the list, and the axe is equipped again.
        Assert.Equal(new[] { "HealthPotion", "Axe" }, hero.inventory.items.Select(i => i.tag));
        Assert.Equal("Axe", hero.inventory.equippedItem.tag);

        Press(hero.input.nextItem.keyboardKeyCode);
        Assert.Same(potion, hero.inventory.equippedItem);
        Drink();
        // Only a lower bound is checked: at least 33 health must have been added.
        Assert.True(hero.health >= 20 + 33);
        Assert.Equal(new[] { "Axe" }, hero.inventory.items.Select(i => i.tag));
        Assert.Equal("Axe", hero.inventory.equippedItem.tag);
    }

    [Fact]
    public void ARarerOutfitIsListedFirstAndItsMaxHealthCountsOnlyWhileWorn()
    {
        Hero hero = DungeonScene.Build();
        Outfit worn = hero.outfit;
        // The outfit is cloned from the loaded garment prefab and then given rarity 3 and a +15
        // max health attribute.
        GameObject prefab = DungeonScene.Garment<Outfit>("Prefabs/Equipment/KnightOutfit").gameObject;
        Outfit outfit = Object.Instantiate(prefab).GetComponent<Outfit>();
        EquipmentAttributes ea = outfit.gameObject.AddComponent<EquipmentAttributes>();
        ea.rarity = 3;
        ea.attributes.Add(new EquipmentAttribute { attributeType = EquipmentAttributeType.MaxHealth, amount = 15 });

        // Equipping the rarer outfit puts it first in the list, deactivates the worn one and
        // raises max health from 100 to 115.
        outfit.Equip(hero);
        Assert.Same(outfit, hero.outfit);
        Assert.Equal(new[] { outfit, worn }, hero.em.outfits);
        Assert.False(worn.gameObject.activeSelf);
        Assert.Equal(115, hero.maxHealth);

        // Putting the old outfit back drops max health to 100, while the list stays rarer-first.
        worn.Equip(hero);
        Assert.Equal(100, hero.maxHealth);
        Assert.Equal(new[] { outfit, worn }, hero.em.outfits);
    }
}
