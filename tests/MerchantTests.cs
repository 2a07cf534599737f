/*
 * Tests buying and selling through a merchant's menu. OpenMerchant gives the hero a set coin count
 * and creates the anti-stun potion prefab. It then builds a home merchant with two conversation
 * sentences and the axe among its possible items, and runs the show-inventory ending until the
 * merchant's main category is open. Choose walks the menu with InventoryTests.Press. Holds picks
 * an entry by the component on the object it stands for.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static InventoryTests;

public class MerchantTests : GameTest
{
    // Moves the selection down until it is on the wanted item, then confirms it.
    static void Choose(MassiveGui gui, Func<MassiveGuiPanelItem, bool> wanted)
    {
        for (int i = 0; i < 20 && !wanted(gui.currentCategory.selectedItem); i++)
        {
            Press(KeyCode.S);
        }
        Press(KeyCode.Return);
    }

    /// <summary>
    /// Entries with no corresponding object never match.
    /// </summary>
    static bool Holds<T>(MassiveGuiPanelItem item) where T : Component
    {
        return item.correspondingGameObject != null && item.correspondingGameObject.GetComponent<T>() != null;
    }

    // A wandering merchant at home, talked to until its wares are shown.
    static Merchant OpenMerchant(Hero hero, int coins)
    {
        hero.ui.playerColumnManager = DungeonScene.Part<PlayerColumnManager>(hero.ui.gameObject, "PlayerColumnManager", false);
        DungeonScene.Item<AntiStunPotion>(DungeonScene.Prefab("Prefabs/Consumables/AntiStunPotion", "AntiStunPotion"), hero.inventory.items[0].weaponWheelSlotItemPrefab);
        GameObject go = new GameObject("Merchant");
        Merchant merchant = go.AddComponent<Merchant>();
        merchant.conversation = DungeonScene.Off<Conversation>(DungeonScene.Child(go, "Conversation"));
        merchant.conversation.sentences.Add(new ConversationSentence());
        merchant.conversation.sentences.Add(new ConversationSentence());
        merchant.possibleItems.Add(hero.ui.prefabMaster.axe);
        hero.coins = coins;
        merchant.InitWithType(MerchantType.Home, hero);
        ShowMerchantInventory ending = go.AddComponent<ShowMerchantInventory>();
        ending.merchant = merchant;
        ending.DoEnding();
        // Thirty frames let the merchant's menu open before the check below.
        Frames(30);
        Assert.Same(merchant.mainCat, hero.ui.massiveGui.currentCategory);
        return merchant;
    }

    [Fact]
    public void BuyingAPotionCostsItsPriceAndSellingOneGivesBackPartOfIt()
    {
        Hero hero = DungeonScene.Build();
        Merchant merchant = OpenMerchant(hero, 1000);
        MassiveGui gui = hero.ui.massiveGui;

        // Opens the merchant's wares, then buys a health potion.
        Choose(gui, item => item.categoryToActivate == merchant.merchantItemsCat);
        Choose(gui, Holds<HealthPotion>);
        HealthPotion potion = hero.inventory.items.OfType<HealthPotion>().Single();
        // The hero's potion stack grows from 1 to 2, and 100 coins are paid.
        Assert.Equal(2, potion.quantity);
        Assert.Equal(900, hero.coins);

        Press(KeyCode.Escape);
        Choose(gui, item => item.categoryToActivate == merchant.heroItemsCat);
        Choose(gui, Holds<HealthPotion>);
        Assert.Equal(1, potion.quantity);
        // Selling gives back 40 of the 100 paid: 900 becomes 940, and each counter rises to 1.
        Assert.Equal(940, hero.coins);
        Assert.Equal(1, hero.stats.itemsPurchased);
        Assert.Equal(1, hero.stats.itemsSold);
    }

    [Fact]
    public void WithoutTheCoinsNothingIsSoldAndTheOnlyWeaponCannotBeSold()
    {
        Hero hero = DungeonScene.Build();
        Merchant merchant = OpenMerchant(hero, 99);
        MassiveGui gui = hero.ui.massiveGui;
        Axe axe = hero.inventory.items.OfType<Axe>().Single();

        Choose(gui, item => item.categoryToActivate == merchant.merchantItemsCat);
        // With 99 coins, one short of the 100 price, the purchase is refused and an alert is
        // shown.
        Choose(gui, Holds<HealthPotion>);
        Assert.Equal(1, hero.inventory.items.OfType<HealthPotion>().Single().quantity);
        Assert.Equal(99, hero.coins);
        Assert.True(gui.alert.gameObject.activeSelf);

        Press(KeyCode.Escape);
        Choose(gui, item => item.categoryToActivate == merchant.heroItemsCat);
        // The axe is the hero's only weapon, so choosing it to sell changes nothing.
        Choose(gui, Holds<Axe>);
        Assert.Contains(axe, hero.inventory.items);
        Assert.Equal(99, hero.coins);
        Assert.Equal(0, hero.stats.itemsSold);
    }
}
