/*
 * Tests a treasure chest that owes the hero a weapon. The chest prefab is assembled by hand and
 * instantiated at the hero, and Init must roll an axe and clear the hero's flag. The hero then
 * presses interact twice, once to open the chest and once to take the loot. The test checks that
 * the loot reaches the inventory and that the stats count it. Room and Interactive are public
 * helpers that set up the room container and an interactable prefab.
 */
using UnityEngine;
using Xunit;

public class ChestTests : GameTest
{
    // The room the hero stands in, which keeps what is spawned in it.
    public static void Room(Hero hero)
    {
        // Spawned objects go under the level creator's current container; the LevelCreatorRoom on
        // it makes that container a room.
        hero.levelCreator.currentLevelContainer = new GameObject("Room");
        hero.levelCreator.currentLevelContainer.AddComponent<LevelCreatorRoom>();
    }

    // The prefab of something the hero interacts with: its tag, on the interactive layer, a trigger.
    public static GameObject Interactive(string name, string tag)
    {
        GameObject prefab = DungeonScene.Prefab(name, tag);
        prefab.layer = 23;
        prefab.AddComponent<BoxCollider2D>().isTrigger = true;
        return prefab;
    }

    [Fact]
    public void ChestHoldsAWeaponWhenOneIsOwedAndHandsItToTheHeroOnceOpened()
    {
        Hero hero = DungeonScene.Build();
        Room(hero);
        GameObject prefab = Interactive("TreasureChest", "TreasureChest");
        TreasureChest chest = DungeonScene.Fill(prefab.AddComponent<TreasureChest>());
        // Fill gave the empty loot slot a placeholder child; removing it leaves the slot for Init
        // to fill with the rolled item.
        Object.DestroyImmediate(chest.loot);
        chest.contents = DungeonScene.Part<TreasureChestContents>(prefab, "Contents");
        chest.contents.tag = "TreasureChestContents";
        chest.state = TreasureChestState.Closed;
        chest.possibleContents.Add(DungeonScene.Prefab("Prefabs/Equipment/Pebble"));
        chest.possibleContents.Add(hero.ui.prefabMaster.axe);
        // From here the test works on an active copy at the hero's position, not on the inactive
        // template.
        chest = Object.Instantiate(prefab, hero.transform.position, Quaternion.identity).GetComponent<TreasureChest>();
        hero.needToSpawnChestWithWeapon = true;
        chest.Init(hero);

        // The owed weapon is rolled no rarer than the rooms made so far allow.
        Assert.NotNull(chest.loot.GetComponent<Axe>());
        Assert.Equal(1, chest.loot.GetComponent<EquipmentAttributes>().rarity);
        Assert.False(hero.needToSpawnChestWithWeapon);
        GameObject loot = chest.loot;
        Frames(30);

        InventoryTests.Press(hero.input.interact.keyboardKeyCode);
        // Ninety frames give the opening time to finish before the state is checked.
        Frames(90);
        Assert.Equal(TreasureChestState.Open, chest.state);
        Assert.True(loot.activeSelf);
        // The second press takes the loot: the chest's loot slot is cleared and the same object
        // becomes an inventory item.
        InventoryTests.Press(hero.input.interact.keyboardKeyCode);

        Assert.Null(chest.loot);
        Assert.Contains(loot.GetComponent<InventoryItem>(), hero.inventory.items);
        Assert.Equal(1, hero.stats.treasureChestsOpened);
        Assert.Equal(1, hero.stats.itemsGainedFromChests);
    }
}
