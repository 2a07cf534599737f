/*
 * Drives each weapon through real input and frames on a combat hero: the axe swing, the wheel slot
 * keys, a rocket, a bow arrow and a grenade blast. The damage tests zero crit chance, so a hit
 * deals a fixed sum of the hero's base damage, the weapon's base damage and the gear bonuses that
 * weapon reads. Each damage test then checks that the target loses exactly one such hit per
 * attack.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
    // The hero's starting axe, with the blade's ends its prefab holds.
    static Axe HeldAxe(Hero hero)
    {
        Axe axe = hero.inventory.equippedItem.GetComponent<Axe>();
        axe.pointA = DungeonScene.Child(axe.gameObject, "PointA");
        axe.pointB = DungeonScene.Child(axe.gameObject, "PointB");
        // The blade runs from the hero's position 1.5 units to the right. It reaches the monster 1
        // unit away, whose 4 by 4 box covers it, but not the one 6 units away.
        axe.pointA.transform.position = hero.transform.position;
        axe.pointB.transform.position = hero.transform.position + new Vector3(1.5f, 0f, 0f);
        return axe;
    }

    [Fact]
    public void AnAxeSwingDamagesAMonsterInReachOncePerSwing()
    {
        Hero hero = CombatScene.Build();
        Axe axe = HeldAxe(hero);
        Monster near = CombatScene.AddMonster(hero, hero.transform.position + new Vector3(1f, 0f, 0f), 50);
        near.GetComponent<BoxCollider2D>().size = new Vector2(4f, 4f);
        Monster far = CombatScene.AddMonster(hero, hero.transform.position + new Vector3(6f, 0f, 0f), 50);
        hero.passives.critChance = hero.passives.gear_critChance = 0;
        // With crit at 0 a hit deals exactly this sum; a hero base of 2 plus an axe base of 3 with
        // no gear would leave the near monster at 45.
        int damage = hero.baseDamage + axe.baseDamage + hero.passives.gear_axeDamage + hero.passives.gear_baseDamage + hero.passives.gear_meleeDamage;

        Input.SetMouseButton(0, true);
        // The button stays down for ten frames, yet the near monster is hit only once, so one
        // swing deals damage once.
        Frames(10);
        Assert.True(axe.axeIsSwinging);
        Assert.Equal(50 - damage, near.health);
        Assert.Equal(50, far.health);

        Input.SetMouseButton(0, false);
        // Releasing for a frame ends the swing. Pressing again starts a second one, which hits
        // again and counts a second attack.
        Frames(1);
        Assert.False(axe.axeIsSwinging);
        Input.SetMouseButton(0, true);
        Frames(2);
        Assert.Equal(50 - 2 * damage, near.health);
        Assert.Equal(2, hero.stats.attacksPerformed);
    }

    static void Tap(KeyCode key)
    {
        Input.SetKey(key, true);
        EngineLoop.RunFrame();
        Input.SetKey(key, false);
        EngineLoop.RunFrame();
    }

    [Fact]
    public void NumberKeysEquipWheelSlotsAndAltMovesTheHeldItemToASlot()
    {
        Hero hero = CombatScene.Build();
        WeaponWheel wheel = hero.ui.weaponWheel;
        InventoryItem axe = hero.inventory.equippedItem;
        InventoryItem potion = wheel.slots[1].correspondingInventoryItem;
        Assert.Same(axe, wheel.slots[0].correspondingInventoryItem);
        potion.gameObject.AddComponent<SpriteRenderer>();

        // Alpha2 equips the item in slots[1]; Alpha3 then leaves the potion held.
        Tap(KeyCode.Alpha2);
        Assert.Same(potion, hero.inventory.equippedItem);
        Tap(KeyCode.Alpha3);
        Assert.Same(potion, hero.inventory.equippedItem);

        // With LeftAlt held, Alpha4 moves the held potion into slots[3] and empties slots[1]
        // instead of equipping.
        Input.SetKey(KeyCode.LeftAlt, true);
        Tap(KeyCode.Alpha4);
        Input.SetKey(KeyCode.LeftAlt, false);
        Assert.Same(potion, wheel.slots[3].correspondingInventoryItem);
        Assert.Null(wheel.slots[1].correspondingInventoryItem);
        Tap(KeyCode.Alpha1);
        Assert.Same(axe, hero.inventory.equippedItem);
    }

    // A rocket launcher and its rocket, explosion and smoke prefabs, equipped by the hero.
    static RocketLauncher EquipRocketLauncher(Hero hero)
    {
        GameObject rocket = DungeonScene.Prefab("Prefabs/Weapons/Rocket", "RocketLauncherRocket");
        rocket.AddComponent<SpriteRenderer>();
        // The rocket prefab gets a kinematic body and a disabled collider, and its carrot sits 10
        // units ahead on local x.
        rocket.AddComponent<Rigidbody2D>().isKinematic = true;
        rocket.AddComponent<BoxCollider2D>().enabled = false;
        RocketLauncherRocket script = DungeonScene.Fill(DungeonScene.Off<RocketLauncherRocket>(rocket));
        script.carrot.transform.localPosition = new Vector3(10f, 0f, 0f);
        script.explosionPrefab = DungeonScene.Prefab("Prefabs/Weapons/RocketExplosion");
        script.explosionPrefab.AddComponent<AudioSource>();
        DungeonScene.Fill(script.explosionPrefab.AddComponent<RocketLauncherExplosion>());

        GameObject go = DungeonScene.Child(hero.rightArm, "RocketLauncher", false);
        RocketLauncher launcher = DungeonScene.Fill(go.AddComponent<RocketLauncher>());
        // DestroyImmediate removes the launcher's loaded rocket at once rather than at the end of
        // the frame, before the test's rocket prefab is assigned.
        Object.DestroyImmediate(launcher.loadedRocket);
        launcher.rocketPrefab = rocket;
        // The front and back smoke share one prefab.
        launcher.smokeFrontPrefab = launcher.smokeBackPrefab = DungeonScene.Prefab("Prefabs/Weapons/RocketSmoke");
        launcher.smokeFrontPrefab.AddComponent<RocketLauncherSmoke>();
        launcher.baseDamage = 5;
        hero.inventory.Equip(go, false);
        PlayerPrefs.SetInt("AllowScorchMarks", 0);
        return launcher;
    }

    [Fact]
    public void ALaunchedRocketExplodesOnAMonsterAndDamagesItOnce()
    {
        Hero hero = CombatScene.Build();
        RocketLauncher launcher = EquipRocketLauncher(hero);
        hero.passives.critChance = hero.passives.gear_critChance = 0;
        // The monster sits 3 units past the launcher tip with a 2 by 2 box, and one frame runs
        // before firing.
        Monster monster = CombatScene.AddMonster(hero, launcher.tip.transform.position + new Vector3(3f, 0f, 0f), 50);
        monster.GetComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
        EngineLoop.RunFrame();

        Input.SetMouseButton(0, true);
        Frames(30);
        // The expected damage has no gear terms here, only the hero's and the launcher's base
        // damage; thirty frames of held button must give one attack and one hit.
        Assert.Equal(50 - hero.baseDamage - launcher.baseDamage, monster.health);
        Assert.Equal(1, hero.stats.attacksPerformed);
    }

    [Fact]
    public void ABowShootsOnReleaseAndItsArrowWoundsTheFirstMonsterItHits()
    {
        Hero hero = CombatScene.Build();
        new GameObject("OneShotAudioPlayer").AddComponent<OneShotAudioPlayer>();
        GameObject arrow = DungeonScene.Prefab("Prefabs/Weapons/FriendlyArrow");
        FriendlyArrow script = DungeonScene.Fill(arrow.AddComponent<FriendlyArrow>());
        script.thisRigidbody = arrow.AddComponent<Rigidbody2D>();
        script.thisCollider = arrow.AddComponent<BoxCollider2D>();
        script.carrot.localPosition = new Vector3(10f, 0f, 0f);
        script.movespeed = 12f;
        GameObject go = DungeonScene.Child(hero.rightArm, "Bow", false);
        Bow bow = DungeonScene.Fill(go.AddComponent<Bow>());
        bow.arrowPrefab = arrow;
        bow.arrowSpawnPoint.transform.position = hero.transform.position + new Vector3(1.5f, 0f, 0f);
        bow.baseDamage = 4;
        hero.inventory.Equip(go, false);
        hero.passives.critChance = hero.passives.gear_critChance = 0;
        Monster monster = CombatScene.AddMonster(hero, hero.transform.position + new Vector3(5f, 0f, 0f), 50);

        // Holding keeps the bow pulling back, and the arrow flies only on release. It leaves from
        // 1.5 units right at speed 12 toward the monster at 5 units, and the bow returns to
        // IdleWithArrow.
        Input.SetMouseButton(0, true);
        Frames(10);
        Assert.Equal(FriendlyBowState.PullingBack, bow.state);
        Input.SetMouseButton(0, false);
        Frames(60);
        Assert.Equal(50 - hero.baseDamage - bow.baseDamage - hero.passives.gear_bowDamage - hero.passives.gear_baseDamage, monster.health);
        Assert.Equal(FriendlyBowState.IdleWithArrow, bow.state);
    }

    [Fact]
    public void AGrenadeBlastHitsABossOnceHoweverManyOfItsPartsItCovers()
    {
        Hero hero = CombatScene.Build();
        Jazza jazza = BossTests.AddJazza(hero, 30);
        // Jazza's position, origPosition and targetPosition are all set to x = 10, one unit from
        // the grenade at x = 11.
        jazza.transform.position = jazza.origPosition = jazza.targetPosition = new Vector3(10f, 0f, 0f);
        GameObject go = new GameObject("Grenade");
        go.SetActive(false);
        go.transform.position = new Vector3(11f, 0f, 0f);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>();
        BaseballGrenade grenade = go.AddComponent<BaseballGrenade>();
        go.SetActive(true);
        grenade.hero = hero;
        grenade.isThrown = true;
        grenade.baseDamage = 3;
        hero.passives.critChance = hero.passives.gear_critChance = 0;
        PlayerPrefs.SetInt("AllowScorchMarks", 0);
        EngineLoop.RunFrame();

        // Explode is called twice in a row, yet Jazza loses exactly one hit: 30 minus the hero's
        // base damage, the grenade's 3, and the grenade, base and explosion gear bonuses.
        grenade.Explode();
        grenade.Explode();
        int damage = hero.baseDamage + 3 + hero.passives.gear_grenadeDamage + hero.passives.gear_baseDamage + hero.passives.gear_explosionDamage;
        Assert.Equal(30 - damage, jazza.health);
    }
}
