/*
 * Tests item prices, the rarity roll and the attributes that a forced rarity rolls. Equipment
 * builds a bare object with an EquipmentAttributes component of the given rarity and one attribute
 * per amount. It sets only the amounts, which the price checks add up. The attribute test builds a
 * real weapon through InventoryTests.Weapon, so its attributes are rolled for the hero.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
    static GameObject Equipment(int rarity, params int[] amounts)
    {
        EquipmentAttributes ea = new GameObject("Item").AddComponent<EquipmentAttributes>();
        ea.rarity = rarity;
        foreach (int amount in amounts)
        {
            // Only the amount is set, and the type keeps its default; amounts 4 and 3 make the 7
            // in the price sum below.
            ea.attributes.Add(new EquipmentAttribute { amount = amount });
        }
        return ea.gameObject;
    }

    [Fact]
    public void PriceComesFromRarityAndAttributesWeaponsCostMoreAndTheJailedMerchantHalvesIt()
    {
        GameObject hat = Equipment(3, 4, 3);
        // 50 * (3 - 1) + 7 * 20 + 100 + (3 - 1)^2 * 70 - 70
        Assert.Equal(550, Merchant.GetPurchasePriceOfObject(hat, MerchantType.Home));
        // The jail merchant halves the home price: 550 becomes 275.
        Assert.Equal(275, Merchant.GetPurchasePriceOfObject(hat, MerchantType.Jail));
        Assert.Equal(200, MassiveGui.GetExtraCoinCostWhenBuyingSomething(hat.GetComponent<EquipmentAttributes>()));

        GameObject basicWeapon = Equipment(1, 1);
        basicWeapon.AddComponent<Weapon2>();
        // The hat's sum would give 50 for rarity 1 with one point (0 + 20 + 100 + 0 - 70); 150 is
        // expected because the item carries a Weapon2.
        Assert.Equal(150, Merchant.GetPurchasePriceOfObject(basicWeapon, MerchantType.Home));

        // A potion has no EquipmentAttributes and is priced by its tag alone: 100 at home, 50 in
        // jail.
        GameObject potion = new GameObject("Potion");
        potion.tag = "HealthPotion";
        Assert.Equal(100, Merchant.GetPurchasePriceOfObject(potion, MerchantType.Home));
        Assert.Equal(50, Merchant.GetPurchasePriceOfObject(potion, MerchantType.Jail));
    }

    [Fact]
    public void RarityRollStaysBetweenBasicAndOtherworldly()
    {
        Passives passives = new Passives();
        // rarityChance 0 gives the lowest rarity, 1, and rarityChance 1 gives the highest, 7.
        passives.rarityChance = 0f;
        Assert.Equal(1, passives.GetRandomRarityNumber());
        passives.rarityChance = 1f;
        Assert.Equal(7, passives.GetRandomRarityNumber());
    }

    [Fact]
    public void ForcedRarityRollsThatManyAttributesWithinTheRarityAndARarityName()
    {
        Hero hero = DungeonScene.Build();
        // Six types are made available; a rarity-4 weapon is expected to get exactly four of them.
        hero.em.equipmentAttributeTypes.AddRange(new[] { EquipmentAttributeType.BaseDamage, EquipmentAttributeType.CritChance,
            EquipmentAttributeType.MaxHealth, EquipmentAttributeType.MovementSpeed, EquipmentAttributeType.KatanaDamage,
            EquipmentAttributeType.HealthRegen });
        Weapon2 katana = InventoryTests.Weapon(hero, "Katana", 4);
        EquipmentAttributes ea = katana.GetComponent<EquipmentAttributes>();

        // A weapon gets no weapon damage attribute and the first room no max health; base damage
        // adds the times enemies levelled up plus rarity - 1.
        Assert.Equal(4, ea.rarity);
        Assert.Equal(new[] { EquipmentAttributeType.BaseDamage, EquipmentAttributeType.CritChance,
            EquipmentAttributeType.MovementSpeed, EquipmentAttributeType.HealthRegen }, ea.attributes.Select(a => a.attributeType).OrderBy(t => t));
        foreach (EquipmentAttribute a in ea.attributes)
        {
            // Base damage gains the level-up count plus 3, which is rarity 4 minus 1; the other
            // types get no bonus, so they must lie within 4 to 8.
            int bonus = a.attributeType == EquipmentAttributeType.BaseDamage ? hero.levelCreator.numberOfTimesEnemiesHaveLevelledUp + 3 : 0;
            Assert.InRange(a.amount, 4 + bonus, 8 + bonus);
        }
        // The name ID is "Weapon_Katana_4" followed by one digit from 0 to 7.
        Assert.Matches("^Weapon_Katana_4[0-7]$", ea.stringIDForName);
        Assert.Contains("Rare", ea.detailedDescription);
        Assert.Equal(LanguageManager.GetString(ea.stringIDForName), katana.GetItemName());

        // A basic weapon's base damage gets the same level-up bonus.
        hero.levelCreator.numberOfTimesEnemiesHaveLevelledUp = 2;
        // Rarity 1 rolls a single attribute, and the expected amount of 3 is 1 plus the two
        // level-ups set above.
        EquipmentAttribute basic = InventoryTests.Weapon(hero, "Katana", 1).GetComponent<EquipmentAttributes>().attributes.Single();
        Assert.Equal(EquipmentAttributeType.BaseDamage, basic.attributeType);
        Assert.Equal(1 + 2, basic.amount);
    }
}
