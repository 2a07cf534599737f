/*
 * Exercises the dungeon game end to end: each test builds the scene with DungeonScene.Build,
 * advances it with Frames or Hold, and asserts on the state left behind. Room, Passage and
 * FadeToBlack attach components to plain game objects. LeaveHome combines them so a run starts
 * with a home room whose right exit leads to a forest room template. The tests cover room
 * generation and the six-room limit, enemy stat growth, hero movement and interaction, damage
 * arithmetic, death, camera zoom and HUD text. The GameTest constructor resets the engine for each
 * test, so changes to the hero or level creator do not carry over.
 */
using UnityEngine;
using Xunit;

public class DungeonTests : GameTest
{
    /// <summary>
    /// Keeps the key down for the given number of frames, then releases it and runs one more frame
    /// so the release is seen before the caller asserts. For example, Hold(KeyCode.D, 30) spans 31
    /// frames.
    /// </summary>
    static void Hold(KeyCode key, int frames)
    {
        Input.SetKey(key, true);
        Frames(frames);
        Input.SetKey(key, false);
        EngineLoop.RunFrame();
    }

    // A trigger on the interactables layer where the hero stands; the hero acts on its tag.
    static GameObject Interactable(string tag, Hero hero)
    {
        GameObject go = new GameObject(tag);
        go.tag = tag;
        go.layer = 23;
        go.transform.position = hero.transform.position;
        // As a trigger, the collider reports the overlap with the hero without pushing the hero
        // aside.
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return go;
    }

    // The level creator's room parts, and the run as it stands once the hero leaves home: the home
    // room (with its merchant) whose right-hand passage, where the hero stands, leads to a forest
    // room that has a passage on each side.
    static LevelCreatorPassage LeaveHome(Hero hero)
    {
        LevelCreator lc = hero.levelCreator;
        lc.wallPrefab = DungeonScene.Prefab("Wall", "Block");
        lc.wallPrefab.AddComponent<SpriteRenderer>();
        WallBlock wall = lc.wallPrefab.AddComponent<WallBlock>();
        // The wall prefab gets five box colliders, and only the one at index 0 starts enabled.
        wall.boxColliders = new BoxCollider2D[5];
        for (int i = 0; i < 5; i++)
        {
            wall.boxColliders[i] = lc.wallPrefab.AddComponent<BoxCollider2D>();
            wall.boxColliders[i].enabled = i == 0;
        }
        lc.backgroundRoomTilePrefab = DungeonScene.Prefab("BackgroundTile");
        lc.fadeToBlackPrefab = DungeonScene.Prefab("FadeToBlack");
        lc.fadeToBlackCornerPrefab = DungeonScene.Prefab("FadeToBlackCorner");
        // The passage fade prefab is built by the same FadeToBlack helper as the home exit's fade,
        // so it has a trigger, a SoulPoint child and a LockedBlock child.
        lc.passageFadeToBlackPrefab = FadeToBlack(DungeonScene.Prefab("PassageFadeToBlack")).gameObject;
        DungeonScene.Prefab("Prefabs/InvisibleCoinWall").AddComponent<InvisibleCoinWall>();
        LevelCreatorRoom forest = Room(DungeonScene.Prefab("Prefabs/LevelCreator/Forest/LevelCreatorRoom Forest"), LevelCreatorRoomPrefab.Forest);
        forest.roomType = LevelCreatorRoomType.DrunkenWalk;
        forest.possibleMusicClips.Add(new AudioClip("Forest", 120f));
        forest.requiredObjects.Add(Passage(DungeonScene.Prefab("PassageLeft", "Passage"), LevelCreatorPassageSide.Left).gameObject);
        // Only the left passage asks for a sister passage from the previous room; the first test
        // expects that passage's sisterPassage to be the home exit.
        forest.requiredObjects[0].GetComponent<LevelCreatorPassage>().createSisterPassageFromPreviousRoom = true;
        forest.requiredObjects.Add(Passage(DungeonScene.Prefab("PassageRight", "Passage"), LevelCreatorPassageSide.Right).gameObject);

        LevelCreatorRoom home = Room(new GameObject("Home"), LevelCreatorRoomPrefab.Encampment);
        home.roomName = "Home";
        // Home is registered as the first created room and as the current level container, so a
        // finished build raises roomsCreated to two and swaps the container.
        lc.roomsCreated.Add(home);
        lc.currentLevelContainer = home.gameObject;
        hero.homeTownMerchant = DungeonScene.Child(home.gameObject, "Merchant").AddComponent<Merchant>();
        LevelCreatorPassage exit = Passage(DungeonScene.Child(home.gameObject, "PassageRight"), LevelCreatorPassageSide.Right);
        exit.nextRoom = forest;
        // The exit and its fade are linked both ways: the exit holds the fade and the fade holds
        // the exit.
        exit.fadeToBlack = FadeToBlack(DungeonScene.Child(home.gameObject, "PassageFadeToBlack"));
        exit.fadeToBlack.passage = exit;
        home.passages.Add(exit);
        return exit;
    }

    static LevelCreatorRoom Room(GameObject go, LevelCreatorRoomPrefab prefab)
    {
        // The AudioSource is added before LevelCreatorRoom, so each room built here has a source
        // for its music clips.
        go.AddComponent<AudioSource>();
        LevelCreatorRoom room = go.AddComponent<LevelCreatorRoom>();
        room.prefab = prefab;
        return room;
    }

    static LevelCreatorPassage Passage(GameObject go, LevelCreatorPassageSide side)
    {
        LevelCreatorPassage passage = go.AddComponent<LevelCreatorPassage>();
        passage.side = side;
        return passage;
    }

    static PassageFadeToBlack FadeToBlack(GameObject go)
    {
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        PassageFadeToBlack fade = go.AddComponent<PassageFadeToBlack>();
        // Both children are created under the fade object; the second test later expects
        // LockedBlock to be active once the hero can't go back.
        fade.soulPoint = DungeonScene.Child(go, "SoulPoint");
        fade.lockedBlockCantGoBack = DungeonScene.Child(go, "LockedBlock", false);
        return fade;
    }

    [Fact]
    public void WalkingIntoAPassageBuildsTheNextRoomRoomByRoomThenRegistersAndRevealsIt()
    {
        Hero hero = DungeonScene.Build();
        LevelCreator lc = hero.levelCreator;
        LevelCreatorPassage exit = LeaveHome(hero);
        // 150 frames give the level creator time to build the room over several frames and return
        // to Idle.
        Frames(150);

        Assert.Equal(2, lc.roomsCreated.Count);
        LevelCreatorRoom room = lc.roomsCreated[1];
        Assert.Same(room.gameObject, lc.currentLevelContainer);
        // The home exit is deactivated once the next room stands.
        Assert.False(exit.gameObject.activeInHierarchy);
        Assert.Equal(LevelCreatorState.Idle, lc.state);
        Assert.Equal("Room 1", hero.ui.bigRoomText.roomText.text);
        Assert.True(room.GetComponent<AudioSource>().isPlaying);

        // The room's floor is one walk; the spawnable vectors are the floor with nothing beneath;
        // walls close it in, and passages run out three tiles on each side.
        foreach (Vector2 v in room.floorVectors)
        {
            // Every floor tile needs at least one floor tile exactly one unit away; for example,
            // (3,2) needs (2,2), (4,2), (3,1) or (3,3).
            Assert.True(room.floorVectors.Exists(o => Vector2.Distance(o, v) == 1f));
            // A floor tile is spawnable exactly when the tile below it is not floor: (3,2) is
            // spawnable only if (3,1) is missing from the floor.
            Assert.Equal(!room.floorVectors.Contains(v - new Vector2(0f, 1f)), room.spawnableVectors.Contains(v));
        }
        // The level creator's floor holds the room's floor plus six passage tiles, three for each
        // of the room's two passages.
        Assert.Equal(room.floorVectors.Count + 6, lc.floorVectors.Count);
        foreach (Vector2 v in lc.floorVectors)
        {
            Assert.DoesNotContain(v, lc.wallVectors);
            Vector2 above = v + new Vector2(0f, 1f);
            // No level floor tile may have open space directly above it; it must be under more
            // floor or under a wall.
            Assert.True(lc.floorVectors.Contains(above) || lc.wallVectors.Contains(above));
        }

        // The way back leads home, the hero stands in it, and the way on leads to a new room.
        LevelCreatorPassage back = room.passages[0];
        Assert.Same(exit, back.sisterPassage);
        Assert.Same(lc.currentLevelContainer, exit.nextLevelContainer);
        // The hero stands at the back passage's spawn vector scaled by lc.scale and lowered by
        // 0.25. For example, spawn (2,3) at scale 2 gives (4, 5.75).
        Assert.Equal((Vector2)(back.heroSpawnVector * lc.scale) - new Vector2(0f, 0.25f), (Vector2)hero.transform.position);
        Assert.NotNull(room.passages[1].nextRoom);
    }

    [Fact]
    public void OnceSixRoomsStandTheOldestButHomeIsEmptiedAndItsPassageStaysShut()
    {
        Hero hero = DungeonScene.Build();
        LevelCreator lc = hero.levelCreator;
        LevelCreatorPassage exit = LeaveHome(hero);
        for (int i = 1; i < 6; i++)
        {
            // Five rooms are added directly, so with home the list holds six. Each gets a Wall
            // child so that emptying it can be seen.
            LevelCreatorRoom old = Room(new GameObject("Room" + i), LevelCreatorRoomPrefab.KidnappingRoom);
            DungeonScene.Child(old.gameObject, "Wall");
            lc.roomsCreated.Add(old);
        }
        lc.EmptyAnOldRoomIfNeeded();
        // The exit is aimed at the room due to be emptied, and its fade is switched off and on so
        // the fade activates afresh with that target.
        exit.nextRoom = lc.roomsCreated[1];
        exit.fadeToBlack.gameObject.SetActive(false);
        exit.fadeToBlack.gameObject.SetActive(true);
        Frames(120);

        Assert.False(lc.roomsCreated[0].hasBeenEmptied);
        Assert.True(lc.roomsCreated[1].hasBeenEmptied);
        // Emptying removes the room's Wall child.
        Assert.Null(lc.roomsCreated[1].transform.Find("Wall"));
        Assert.True(exit.fadeToBlack.lockedBlockCantGoBack.activeSelf);
        Assert.Equal(LevelCreatorState.Idle, lc.state);
        // The count stays at six, so an emptied room keeps its place in the list.
        Assert.Equal(6, lc.roomsCreated.Count);
    }

    [Fact]
    public void EnemyStatsGrowEveryLevelUpAndKeepTheirFloors()
    {
        LevelCreator lc = DungeonScene.Build().levelCreator;
        for (int i = 0; i < 5; i++)
        {
            // Values are read before each level-up, so every single call must strictly raise
            // archer and hydra health and spike-trap damage.
            int archer = lc.archerStats.health, hydra = lc.hydraStats.health, spikes = lc.spikeTrapStats.damage;
            lc.LevelUpEnemyStats();
            Assert.True(lc.archerStats.health > archer && lc.hydraStats.health > hydra && lc.spikeTrapStats.damage > spikes);
            // The zaerie and poison-trap stats keep their floors: health of at least 3 and damage
            // of at least 1.
            Assert.True(lc.zaerieStats.health >= 3 && lc.zaerieStats.damage >= 1 && lc.poisonTrapStats.damage >= 1);
        }
        // After the five calls here the counter reads six.
        Assert.Equal(6, lc.numberOfTimesEnemiesHaveLevelledUp);
        Assert.True(lc.AssignRandomDamage(true, ElementType.Acid) >= 1);
        // Random health comes in steps of 50, such as 150 or 200.
        Assert.Equal(0, lc.AssignRandomHealth(true) % 50);
    }

    [Fact]
    public void HeroSpawnsWithStartingGearWalksJumpsAndInteractsWithATaggedCollider()
    {
        Hero hero = DungeonScene.Build();
        Assert.NotNull(hero.inventory.equippedItem.GetComponent<Axe>());
        Assert.NotNull(hero.inventory.items.Find(item => item is HealthPotion));
        Assert.True(hero.shield && hero.outfit && hero.hair);
        Assert.Equal(100, hero.health);

        Hold(KeyCode.D, 30);
        // The precision argument rounds both values to one decimal place, so the hero must end
        // near x = 3.
        Assert.Equal(3f, hero.transform.position.x, 1);
        GameObject block = new GameObject("Block");
        block.tag = "Block";
        block.transform.position = hero.transform.position;
        // A non-trigger collider tagged Block at the hero's position stops the second walk, so x
        // stays at 3.
        block.AddComponent<BoxCollider2D>();
        Hold(KeyCode.D, 30);
        Assert.Equal(3f, hero.transform.position.x, 1);
        Object.Destroy(block);
        // The terminal's trigger brings up interaction text that mentions VSync. Tapping E then
        // stores EnableVsync as 1 in PlayerPrefs.
        Interactable("VsyncTerminal", hero).AddComponent<VsyncTerminal>();
        EngineLoop.RunFrame();
        Assert.True(hero.interactionText.gameObject.activeSelf);
        Assert.Contains("VSync", hero.interactionText.GetComponent<GUIText>().text);
        Hold(KeyCode.E, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("EnableVsync"));

        // One frame of Space plus two frames count one jump and lift the hero above y = 0.
        Hold(KeyCode.Space, 1);
        Frames(2);
        Assert.Equal(1, hero.stats.jumps);
        Assert.True(hero.transform.position.y > 0f);
    }

    [Fact]
    public void DamageTakesHalfTheResistanceIsAtLeastOneAtMostAQuarterAndFollowsPunishments()
    {
        Hero hero = DungeonScene.Build();
        hero.passives.physicalResistance = 4;
        hero.passives.gear_resistAll = 2;
        Assert.Equal(7, hero.DealDamage(10, ElementType.Physical));   // 10 - ceil(6 / 2)
        Assert.Equal(9, hero.DealDamage(10, ElementType.Fire));       // 10 - ceil(2 / 2)
        // 2 - ceil(6 / 2) = -1, and that is raised to the minimum of 1.
        Assert.Equal(1, hero.DealDamage(2, ElementType.Physical));
        Assert.Equal(10, hero.DealDamage(10, ElementType.SacrificialKittens)); // no resistance
        // The 80 acid damage is held to 25, which is a quarter of 100.
        Assert.Equal(25, hero.DealDamage(80, ElementType.Acid));
        // The five hits total 52, which leaves 48 health.
        Assert.Equal(100 - 7 - 9 - 1 - 10 - 25, hero.health);

        Punishments punishments = hero.ui.punisher.finalPunishments;
        foreach (Punishment p in hero.ui.punisher.punishments)
        {
            // Every punishment is passed to TogglePunishment, and only the double-damage and
            // nulled-resistance ones are enabled.
            p.isEnabled = p.type == PunishmentType.EnemiesDealDoubleDamage || p.type == PunishmentType.ResistancesAreNulled;
            punishments.TogglePunishment(p);
        }
        // With resistance nulled, nothing is subtracted, and the damage is doubled: 10 × 2 = 20.
        Assert.Equal(20, hero.DealDamage(10, ElementType.Physical));

        hero.isWaypointing = true;
        // A waypointing hero takes no damage at all.
        Assert.Equal(0, hero.DealDamage(10, ElementType.Physical));
    }

    [Fact]
    public void DeathOpensTheDeathScreen()
    {
        Hero hero = DungeonScene.Build();
        for (int i = 0; i < 4; i++)
        {
            // Four hits of 100 are enough even if each is held to 25, since 4 × 25 = 100.
            hero.DealDamage(100, ElementType.Physical);
        }
        EngineLoop.RunFrame();

        Assert.False(hero.isAlive);
        Assert.True(hero.ui.youHaveDied.gameObject.activeSelf);
        Assert.Equal("You have died.", hero.ui.youHaveDied.youHaveDiedTextComponent.text);
        Frames(130);
        // After 130 more frames the death screen's phase reads -1.
        Assert.Equal(-1, hero.ui.youHaveDied.phase);
    }

    [Fact]
    public void CameraFollowsTheHeroAndZoomsAndTheHudShowsHealthKeysAndItemComparison()
    {
        Hero hero = DungeonScene.Build();
        CameraContainer container = hero.ui.cameraContainer;
        Hold(KeyCode.D, 60);
        // 300 idle frames let the camera settle on the hero before x is compared to one decimal
        // place.
        Frames(300);
        Assert.Equal(hero.transform.position.x, Camera.main.transform.position.x, 1);

        container.targetSize = 8f;
        container.stealthKillZoom.zoomedInCameraSize = 5f;
        // The zoom eases toward zoomedInCameraSize over frames; zooming out returns the camera to
        // targetSize.
        container.stealthKillZoom.Zoom(true);
        Frames(120);
        Assert.Equal(5f, Camera.main.orthographicSize, 2);
        container.stealthKillZoom.Zoom(false);
        Frames(180);
        Assert.Equal(8f, Camera.main.orthographicSize, 2);

        // An open chest where the hero stands offers a rarer axe: the pop-up marks it better.
        GameObject axe = Object.Instantiate(hero.ui.prefabMaster.axe);
        // Attributes rolled with argument 3 make the axe an upgrade over the starting axe, shown
        // as "Fabled" in the equip prompt.
        axe.AddComponent<EquipmentAttributes>().AssignRandomAttributes(3, hero);
        TreasureChest chest = DungeonScene.Fill(Interactable("TreasureChest", hero).AddComponent<TreasureChest>());
        chest.state = TreasureChestState.Open;
        chest.loot = axe;
        EngineLoop.RunFrame();
        Assert.True(hero.ui.treasureChestPopUp.lootIsAnUpgrade);
        Assert.Contains("▲", hero.ui.treasureChestPopUp.stars.text);
        Assert.Contains("[E]</color> Equip Fabled Axe", hero.interactionText.GetComponent<GUIText>().text);

        hero.DealDamage(10, ElementType.Physical);
        hero.smallKeys = 2;
        // The key count reaches the HUD only after UpdateCollectablesText is called.
        hero.UpdateCollectablesText();
        EngineLoop.RunFrame();
        // Ten physical damage with no resistance leaves 90 of 100.
        Assert.Equal("90 / 100", hero.ui.newCanvas.singleplayerHealthText.text);
        Assert.Equal("2", hero.ui.collectablesText.GetComponent<GUIText>().text);
    }
}
