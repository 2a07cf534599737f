/*
 * Spawns pickups through the hero's pool manager and checks what they do. Coins and hearts add to
 * the hero's coins and health. Health globes heal within a range and stop at 100. A small key is
 * spent when the hero opens a locked block. Each test builds the dungeon first, then wires by hand
 * the prefabs, HUD glows and triggers that the pickups need.
 */
using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
    // The hero's HUD icons that glow on a pickup.
    static void Glows(Hero hero)
    {
        hero.ui.coinIconGlow = DungeonScene.Fill(DungeonScene.Off<GuiIconGlow>(DungeonScene.Child(hero.ui.gameObject, "CoinIconGlow")));
        hero.ui.keyIconGlow = DungeonScene.Fill(DungeonScene.Off<GuiIconGlow>(DungeonScene.Child(hero.ui.gameObject, "KeyIconGlow")));
        hero.ui.soulIconGlow = DungeonScene.Fill(DungeonScene.Off<GuiIconGlow>(DungeonScene.Child(hero.ui.gameObject, "SoulIconGlow")));
    }

    // A pickup prefab: a body with a trigger of its own.
    static GameObject Pickup(string path)
    {
        GameObject prefab = DungeonScene.Prefab(path);
        prefab.AddComponent<Rigidbody2D>();
        CircleCollider2D trigger = prefab.AddComponent<CircleCollider2D>();
        trigger.isTrigger = true;
        // A radius of 0.5 gives a trigger one unit across.
        trigger.radius = 0.5f;
        return prefab;
    }

    [Fact]
    public void TouchingCoinsHeartsAndHealthGlobesPaysAndHealsUpToTheMaximum()
    {
        Hero hero = DungeonScene.Build();
        Glows(hero);
        // The pickups' sounds need a OneShotAudioPlayer object with an AudioSource assigned before
        // the first pickup is touched.
        new GameObject("OneShotAudioPlayer").AddComponent<OneShotAudioPlayer>().audioSource = new GameObject("Audio").AddComponent<AudioSource>();
        ChestTests.Room(hero);
        Coin coin = DungeonScene.Fill(Pickup("Prefabs/Coin").AddComponent<Coin>());
        // The Rigidbody2D that Pickup added is handed to the coin by hand.
        coin.thisRigidbody2D = coin.GetComponent<Rigidbody2D>();
        coin.pickupSparklesPrefab = DungeonScene.Prefab("CoinPickupSparkles");
        DungeonScene.Fill(coin.pickupSparklesPrefab.AddComponent<CoinPickupSparkles>());
        // The trigger handler points back to its coin, so a touch on the coin's trigger reaches
        // the coin.
        coin.gameObject.AddComponent<CoinTriggerHandler>().coin = coin;
        Heart heart = DungeonScene.Fill(Pickup("Prefabs/Heart").AddComponent<Heart>());
        heart.pickupPrefab = DungeonScene.Prefab("HeartPickup");
        heart.pickupPrefab.AddComponent<ParticleSystem>();
        HealthGlobe globe = DungeonScene.Fill(DungeonScene.Prefab("Prefabs/HealthGlobe").AddComponent<HealthGlobe>());
        globe.gameObject.AddComponent<Rigidbody2D>();
        // Unlike coins and hearts, the globe's trigger is a child object; parenting with false
        // keeps its local position, so it moves with the globe.
        GameObject globeTrigger = Pickup("GlobeTrigger");
        globeTrigger.transform.SetParent(globe.transform, false);
        globeTrigger.AddComponent<HealthGlobeTrigger>().globe = globe;

        // With health at 10, one heart raises it to 11 and a coin call of value 10 adds 10 coins;
        // two frames let the triggers fire.
        hero.health = 10;
        hero.ui.poolManager.PutCoinAtPosition(hero.transform.position, 10);
        hero.ui.poolManager.PutHeartAtPosition(hero.transform.position);
        Frames(2);
        Assert.Equal(10, hero.coins);
        Assert.Equal(11, hero.health);
        // Each pool still lists one object after the pickup, so a picked-up item stays in its pool
        // list.
        Assert.Single(hero.ui.poolManager.coins);
        Assert.Single(hero.ui.poolManager.hearts);

        hero.ui.poolManager.PutHealthGlobeAtPosition(hero.transform.position);
        Frames(2);
        // The test only bounds the globe's heal: between 25 and 34 on top of the 11 health.
        Assert.InRange(hero.health, 11 + 25, 11 + 34);
        // From 95, a heal of at least 25 would pass 100, so the result shows that health is capped
        // at 100.
        hero.health = 95;
        hero.ui.poolManager.PutHealthGlobeAtPosition(hero.transform.position);
        Frames(2);
        Assert.Equal(100, hero.health);
    }

    [Fact]
    public void APickedUpKeyOpensALockedBlockAndWithoutOneItStaysShut()
    {
        Hero hero = DungeonScene.Build();
        Glows(hero);
        hero.ui.homeTownManager = new GameObject("HomeTownManager").AddComponent<HomeTownManager>();
        ChestTests.Room(hero);
        SmallKey keyPrefab = DungeonScene.Fill(Pickup("Prefabs/SmallKey").AddComponent<SmallKey>());
        keyPrefab.pickupSparklesPrefab = DungeonScene.Prefab("SmallKeyPickupSparkles");
        keyPrefab.pickupSparklesPrefab.AddComponent<SmallKeyPickupSparkles>();
        GameObject door = new GameObject("LockedBlock");
        // The durations are set on the prefab, then a copy is instantiated; the copy carries the
        // prefab's values, and the test checks the copy.
        GameObject lockPrefab = ChestTests.Interactive("LockedBlockTrigger", "LockedBlock");
        LockedBlockTrigger lockTrigger = DungeonScene.Fill(lockPrefab.AddComponent<LockedBlockTrigger>());
        lockTrigger.duration0 = 0.5f;
        lockTrigger.duration3 = 1f;
        lockTrigger = Object.Instantiate(lockPrefab).GetComponent<LockedBlockTrigger>();
        lockTrigger.transform.SetParent(door.transform, false);
        // Thirty frames let the hero and the lock finish their start-up and physics steps before
        // the first interaction.
        Frames(30);

        InventoryTests.Press(hero.input.interact.keyboardKeyCode);
        // Without a key, interacting leaves the lock in phase 0.
        Assert.Equal(0, lockTrigger.phase);

        // The key is spawned on the hero from the prefab master and initialised with the hero, so
        // it is picked up within two frames.
        Object.Instantiate(hero.ui.prefabMaster.smallKey, hero.transform.position, Quaternion.identity).GetComponent<SmallKey>().Init(hero);
        Frames(2);
        Assert.Equal(1, hero.smallKeys);
        InventoryTests.Press(hero.input.interact.keyboardKeyCode);
        // Interacting with a key in hand spends it at once, before the animation plays.
        Assert.Equal(0, hero.smallKeys);
        Frames(15); // the key grows in front of the door before it turns
        Assert.True(lockTrigger.key.transform.localScale.y > 0.5f);
        Frames(120);
        // After the animation the door is at y 2.66, checked to two decimals, and the trigger has
        // switched itself off.
        Assert.Equal(2.66f, door.transform.position.y, 2);
        Assert.False(lockTrigger.enabled);
    }
}
