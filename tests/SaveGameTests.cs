/*
 * Checks saved games on disk. A missing or unreadable save reads as a game with no heroes. Each
 * hero count has its own save file. A run saved when a new room starts comes back with its stats,
 * items and equipment after a restart. SavePath saves settings once if needed to learn the file
 * ending, then reuses it for the game file. BuildWithSaver builds the dungeon, garment ids, two
 * locked blocks and two rooms, then adds a GameSaver and runs one frame so it starts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveGameTests : GameTest
{
    // A saved game's path, with the file ending that SettingsManager's file shows.
    string SavePath(int heroes)
    {
        if (Directory.GetFiles(dataFolder, "SavedSettings.*").Length == 0)
        {
            new GameObject("SettingsManager").AddComponent<SettingsManager>().SaveSettings();
        }
        // The ending is whatever follows SavedSettings in the settings file's name, dot included.
        string ending = Path.GetFileName(Directory.GetFiles(dataFolder, "SavedSettings.*")[0]).Substring("SavedSettings".Length);
        // One hero gives SavedGame_1Player plus the ending, and two heroes give
        // SavedGame_2Players.
        return Path.Combine(dataFolder, "SavedGame_" + heroes + (heroes == 1 ? "Player" : "Players") + ending);
    }

    [Fact]
    public void MissingOrUnreadableSaveGivesAnEmptyGameAndDeletingKeepsOtherHeroCounts()
    {
        // Nothing saved: an empty game, which LoadGame takes as "start afresh".
        Assert.Empty(FileLoader.GetSavedGame(1, DataLocation.Disk).savedHeroes);

        File.WriteAllText(SavePath(1), "not a saved game");
        // A file that cannot be read also comes back as an empty game rather than an error.
        Assert.Empty(FileLoader.GetSavedGame(1, DataLocation.Disk).savedHeroes);

        // A file of the other hero count is not read nor deleted.
        SavedGame two = new SavedGame { roomsCleared = 4 };
        two.savedHeroes.Add(new SavedHero());
        two.savedHeroes.Add(new SavedHero());
        // SaveFile reports success by returning true.
        Assert.True(SaveLoad.SaveFile(SavePath(2), two));
        // DeleteSavedGameFile takes a hero count and removes only the file for that count.
        GameSaver.DeleteSavedGameFile(1);
        Assert.False(File.Exists(SavePath(1)));
        Assert.Equal(4, FileLoader.GetSavedGame(2, DataLocation.Disk).roomsCleared);
    }

    // The dungeon with its GameSaver, the room the hero stands in and the first room's two locked
    // blocks, whose second one a resumed game opens.
    static Hero BuildWithSaver(LevelCreatorRoomPrefab previousRoom)
    {
        Hero hero = DungeonScene.Build();
        // Created inactive; the load switches it on to show success.
        hero.ui.savedGameLoadedOkay = DungeonScene.Child(hero.ui.gameObject, "SavedGameLoadedOkay", false);
        hero.ui.prefabMaster.healthPotion.AddComponent<SpriteRenderer>();
        // The garments' ids, as their prefabs hold them, on the prefabs and on what the hero wears.
        hero.ui.prefabMaster.defaultShield.GetComponent<Shield>().textID = hero.shield.textID = "DefaultShield";
        hero.ui.prefabMaster.treasureHunterOutfit.GetComponent<Outfit>().textID = hero.outfit.textID = "TreasureHunterOutfit";
        for (int i = 0; i < 2; i++)
        {
            // Each locked block is a parent object with a tagged trigger child that holds the
            // LockedBlockTrigger.
            GameObject trigger = DungeonScene.Child(new GameObject("LockedBlock"), "Trigger");
            trigger.tag = "LockedBlock";
            trigger.AddComponent<BoxCollider2D>();
            DungeonScene.Fill(DungeonScene.Off<LockedBlockTrigger>(trigger));
        }
        LevelCreator lc = hero.levelCreator;
        // Both rooms are registered inactive, and the loop leaves the second one, Vials, as the
        // current container, so previousRoom is the room before it.
        foreach (LevelCreatorRoomPrefab prefab in new[] { previousRoom, LevelCreatorRoomPrefab.Vials })
        {
            GameObject room = new GameObject("Room");
            room.SetActive(false);
            room.AddComponent<AudioSource>();
            room.AddComponent<LevelCreatorRoom>().prefab = prefab;
            lc.roomsCreated.Add(room.GetComponent<LevelCreatorRoom>());
            lc.currentLevelContainer = room;
        }
        new GameObject("GameSaver").AddComponent<GameSaver>();
        // One frame lets the GameSaver run its start-up before the test goes on.
        EngineLoop.RunFrame();
        return hero;
    }

    [Fact]
    public void ARunSavedAfterACompletedRoomResumesWithItsStatsAndItems()
    {
        Hero hero = BuildWithSaver(LevelCreatorRoomPrefab.Vials);
        hero.coins = 42;
        hero.maxHealth = 120;
        hero.health = 77;
        hero.baseDamage = 5;
        hero.stats.enemiesSlain = 7;
        hero.passives.critChance = 9;
        // The axe's rarity and attribute count are recorded to compare against the loaded copy.
        EquipmentAttributes axe = hero.inventory.items.Single(i => i.tag == "Axe").GetComponent<EquipmentAttributes>();
        int rarity = axe.rarity;
        int attributes = axe.attributes.Count;
        // A carried banner is not saved, and the items after it still are.
        GameObject banner = new GameObject("FlagBanner");
        banner.SetActive(false);
        hero.inventory.items.Insert(0, banner.AddComponent<FlagBanner>());
        // Activating the inactive current room counts as the start of the next room.
        hero.levelCreator.currentLevelContainer.SetActive(true); // the next room starts: saved
        Frames(1);
        Assert.True(File.Exists(SavePath(1)));

        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
        // This build uses a different previous room from the saved run, so the Vials sequence
        // found later comes from the save.
        hero = BuildWithSaver(LevelCreatorRoomPrefab.Encampment);
        GameSaver.global.LoadGame();
        Frames(2);

        Assert.True(hero.wasLoadedFromSave);
        Assert.True(hero.ui.savedGameLoadedOkay.activeSelf);
        Assert.Equal(42, hero.coins);
        Assert.Equal(120, hero.maxHealth);
        Assert.Equal(77, hero.health);
        Assert.Equal(5, hero.baseDamage);
        Assert.Equal(7, hero.stats.enemiesSlain);
        Assert.Equal(9, hero.passives.critChance);
        Assert.Contains("VialsRoomSequence", hero.ui.gameInfo.roomSequencesCompleted);
        // The banner is gone, and the saved items keep their order: potion, then axe.
        Assert.Equal(new[] { "HealthPotion", "Axe" }, hero.inventory.items.Select(i => i.tag));
        axe = hero.inventory.items.Single(i => i.tag == "Axe").GetComponent<EquipmentAttributes>();
        Assert.Equal(rarity, axe.rarity);
        Assert.Equal(attributes, axe.attributes.Count);
        Assert.Equal("Axe", hero.inventory.equippedItem.tag);
        Assert.Single(hero.em.shields);
        Assert.Single(hero.em.outfits);
    }
}
