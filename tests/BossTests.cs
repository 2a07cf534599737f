/*
 * Runs boss and trap fights on a combat scene: Jazza and hydras damaged through their body parts,
 * spikes under a monster, a fireball and an acid trap's cloud. AddJazza and AddHydra build each
 * boss as an inactive object, fill in its parts with DungeonScene helpers, link each body part
 * back to the boss and then activate it; hydras are also placed in the HydraManager's array. The
 * checks advance the loop with RunFrame or Frames, then read health, flags and tagged objects.
 */
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    // The Jazza as its prefab holds it: three body parts that take hits for it.
    internal static Jazza AddJazza(Hero hero, int health)
    {
        // A SmallKey prefab is registered here; the first test expects exactly one SmallKey once
        // Jazza is slain.
        DungeonScene.Prefab("Prefabs/SmallKey", "SmallKey").AddComponent<SmallKey>();
        hero.levelCreator.currentLevelContainer = new GameObject("Room");
        hero.levelCreator.currentLevelContainer.AddComponent<AudioSource>();
        GameObject go = new GameObject("Jazza");
        // Built inactive, with Init(hero) called before activation, so every field is set before
        // the object is activated.
        go.SetActive(false);
        go.AddComponent<SpriteHitFlasher>();
        go.AddComponent<ObjectAlwaysFacesHero>().enabled = false;
        Jazza jazza = DungeonScene.Fill(go.AddComponent<Jazza>());
        jazza.healthBar = DungeonScene.Part<CreatureHealthBar>(go, "HealthBar", false);
        jazza.shaker = DungeonScene.Part<JazzaShaker>(go, "Shaker");
        jazza.prefabMaster = hero.ui.prefabMaster;
        jazza.head = BodyPart(jazza, "Head");
        jazza.frontBall = BodyPart(jazza, "FrontBall");
        jazza.backBall = BodyPart(jazza, "BackBall");
        // Full health at the given value, such as 30 in the first test.
        jazza.health = jazza.maxHealth = health;
        jazza.isAlive = true;
        jazza.Init(hero);
        go.SetActive(true);
        return jazza;
    }

    static JazzaBossBody BodyPart(Jazza jazza, string name)
    {
        // Each part is tagged BossBody, put on layer 30 and given a kinematic body, collider and
        // renderer, and points back to Jazza through boss, which is how a hit on it lowers Jazza's
        // health.
        JazzaBossBody part = DungeonScene.Fill(DungeonScene.Part<JazzaBossBody>(jazza.gameObject, name));
        part.tag = "BossBody";
        part.gameObject.layer = 30;
        part.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        part.gameObject.AddComponent<BoxCollider2D>();
        part.gameObject.AddComponent<SpriteRenderer>();
        part.boss = jazza;
        return part;
    }

    [Fact]
    public void ABossBodyTakesDamageAndTheBossIsSlainAtZero()
    {
        Hero hero = CombatScene.Build();
        Jazza jazza = AddJazza(hero, 30);
        EngineLoop.RunFrame();

        // 20 on the front ball takes Jazza from 30 to 10 and starts the shaker.
        jazza.frontBall.DealDamageAndStuff(20, jazza.frontBall.transform.position, true, false);
        Assert.Equal(10, jazza.health);
        Assert.True(jazza.isAlive);
        Assert.True(jazza.shaker.isShaking);

        // 30 more against the 10 left ends at 0, not -20; after a frame Jazza is dead and
        // disabled, counted as slain, its head's body no longer kinematic, and one key has
        // dropped.
        jazza.head.DealDamageAndStuff(15, jazza.head.transform.position, true, false);
        jazza.backBall.DealDamageAndStuff(15, jazza.backBall.transform.position, true, false);
        EngineLoop.RunFrame();
        Assert.Equal(0, jazza.health);
        Assert.False(jazza.isAlive);
        Assert.False(jazza.enabled);
        Assert.Equal(1, hero.stats.enemiesSlain);
        Assert.False(jazza.head.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Single(GameObject.FindGameObjectsWithTag("SmallKey"));
    }

    [Fact]
    public void SpikesHitAMonsterStandingOnThemOnceEveryThreeQuartersOfASecond()
    {
        Hero hero = CombatScene.Build();
        GameObject enabler = new GameObject("PrefabEnabler");
        enabler.tag = "PrefabEnabler";
        enabler.AddComponent<PrefabEnabler>().allowSpikes = true;
        // The monster stands at (5, 0) and the spikes half a unit below it.
        Monster monster = CombatScene.AddMonster(hero, new Vector3(5f, 0f, 0f), 20);
        GameObject spikes = new GameObject("Spikes");
        spikes.tag = "Spikes";
        spikes.transform.position = new Vector3(5f, -0.5f, 0f);
        spikes.AddComponent<BoxCollider2D>();
        spikes.AddComponent<Spikes>().damage = 3;

        // Up to 60 frames are allowed for the first puncture; damage 3 takes 20 to 17.
        for (int i = 0; i < 60 && monster.health == 20; i++) EngineLoop.RunFrame();
        Assert.Equal(17, monster.health);
        Assert.Contains(hero.ui.combatLog.events, e => e.description.StartsWith("A <color=#ffffff>spike trap</color> punctured"));
        // Forty more frames bring no second hit, and ten after that do: 17 to 14.
        Frames(40);
        Assert.Equal(17, monster.health);
        Frames(10);
        Assert.Equal(14, monster.health);
    }

    [Fact]
    public void AFireballFliesToItsTargetAndBurstsOnTheMonstersThere()
    {
        Hero hero = CombatScene.Build();
        // The fireball starts 3 units left of the monster at (6, 3) and is aimed at its transform.
        Monster monster = CombatScene.AddMonster(hero, new Vector3(6f, 3f, 0f), 20);
        GameObject go = new GameObject("Fireball");
        go.transform.position = new Vector3(3f, 3f, 0f);
        go.AddComponent<CircleCollider2D>().isTrigger = true;
        Fireball fireball = go.AddComponent<Fireball>();
        fireball.targetTransform = monster.transform;
        fireball.explosionPrefab = DungeonScene.Prefab("Prefabs/FireballExplosion");

        Frames(30);
        // A destroyed object converts to false, so this checks that the fireball is gone within 30
        // frames.
        Assert.False(fireball);
        // The burst took between 1 and 3 health.
        Assert.InRange(monster.health, 17, 19);
    }

    [Fact]
    public void AnAcidTrapSeeingTheHeroSendsACloudThatCorrodesHerOnce()
    {
        Hero hero = CombatScene.Build();
        GameObject enabler = new GameObject("PrefabEnabler");
        enabler.AddComponent<PrefabEnabler>().allowAcidTraps = true;
        GameObject cloud = DungeonScene.Prefab("Prefabs/Traps/PoisonCloud");
        cloud.AddComponent<CircleCollider2D>();
        cloud.AddComponent<Rigidbody2D>().isKinematic = true;
        DungeonScene.Fill(cloud.AddComponent<PoisonCloud>()).childParticleSystem.enableEmission = true;
        cloud.AddComponent<PoisonCloudColliderResizer>();
        DungeonScene.Fill(cloud.AddComponent<PoisonCloudVolumeAdjuster>());

        GameObject go = new GameObject("PoisonTrap");
        go.SetActive(false);
        go.transform.position = new Vector3(-4f, 0f, 0f);
        PoisonTrap trap = DungeonScene.Fill(go.AddComponent<PoisonTrap>());
        trap.poisonCloudPrefab = cloud;
        trap.leftEye = DungeonScene.Fill(DungeonScene.Part<PoisonTrapEye>(go, "LeftEye"));
        trap.rightEye = DungeonScene.Fill(DungeonScene.Part<PoisonTrapEye>(go, "RightEye"));
        trap.mouth.transform.position = go.transform.position;
        trap.endLine.transform.position = hero.transform.position + new Vector3(2f, 0f, 0f);
        trap.damage = 7;
        trap.Init(hero);

        // Within 240 frames the trap must trigger and the cloud hurt the hero; the next 60 frames
        // must bring no further damage, the once in the test's name.
        int health = hero.health;
        Frames(240);
        Assert.True(trap.timeLastTriggered > 0f);
        Assert.True(hero.health < health);
        health = hero.health;
        Frames(60);
        Assert.Equal(health, hero.health);
    }

    // A hydra as its prefab holds it: a head with a jaw, and a neck body that takes hits.
    static HydraBody AddHydra(Hero hero, HydraManager manager, int number)
    {
        GameObject go = new GameObject("Hydra");
        go.SetActive(false);
        go.AddComponent<SpriteHitFlasher>();
        Hydra hydra = DungeonScene.Fill(go.AddComponent<Hydra>());
        hydra.hero = hero;
        hydra.number = number;
        hydra.health = hydra.maxHealth = 10;
        hydra.isAlive = true;
        hydra.healthBar = DungeonScene.Part<CreatureHealthBar>(go, "HealthBar", false);
        hydra.head = DungeonScene.Fill(DungeonScene.Off<HydraHead>(DungeonScene.Child(go, "Head")));
        hydra.head.hydra = hydra;
        hydra.head.jaw = DungeonScene.Fill(DungeonScene.Part<HydraJaw>(hydra.head.gameObject, "Jaw"));
        HydraBody body = DungeonScene.Part<HydraBody>(go, "Neck");
        body.tag = "BossBody";
        body.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        body.boss = hydra;
        // The neck is its own bodyAbove.
        body.bodyAbove = body;
        body.part = HydraBodyPart.Body;
        // number is 1-based: hydra 1 goes in slot 0, so the array needs at least number slots.
        manager.hydras[number - 1] = hydra;
        go.SetActive(true);
        return body;
    }

    [Fact]
    public void AHydraHeadRecoveredFromAFlinchVomitsAtItsOwnPaceAgain()
    {
        Hero hero = CombatScene.Build();
        GameObject managerObject = new GameObject("HydraManager");
        managerObject.tag = "HydraManager";
        HydraManager manager = managerObject.AddComponent<HydraManager>();
        manager.hydras = new Hydra[1];
        Hydra hydra = (Hydra)AddHydra(hero, manager, 1).boss;
        hydra.attackSpeed = 1f;
        HydraHead head = hydra.head;
        head.canVomit = true;
        head.headMovers = new HydraHeadMover[0];
        head.vomitPrefab = DungeonScene.Prefab("Prefabs/HydraVomit", "HydraVomit");
        DungeonScene.Fill(head.vomitPrefab.AddComponent<HydraVomit>());
        // A second HydraBody on the head, marked as the Head part, is the one this test hits.
        HydraBody face = head.gameObject.AddComponent<HydraBody>();
        face.boss = hydra;
        face.bodyAbove = face;
        face.part = HydraBodyPart.Head;
        DungeonScene.Off<HydraHeadFlinch>(head.gameObject).head = head;
        head.enabled = true;
        Frames(1);

        // One point on the head part makes the hydra flinch, and it must have recovered within 120
        // frames.
        face.DealDamageAndStuff(1, face.transform.position, true, false);
        Assert.True(hydra.isFlinching);
        Frames(120);
        Assert.False(hydra.isFlinching);
        Frames(360);
        // One vomit cycle: the first .25-1 s after recovering, then one every 2.3-3.3 s.
        Assert.InRange(GameObject.FindGameObjectsWithTag("HydraVomit").Length, 2, 3);
    }

    [Fact]
    public void OnlyTheLastSlainHydraCompletesTheLairAndDropsItsSouls()
    {
        Hero hero = CombatScene.Build();
        GameObject managerObject = new GameObject("HydraManager");
        managerObject.tag = "HydraManager";
        HydraManager manager = managerObject.AddComponent<HydraManager>();
        manager.hydras = new Hydra[2];
        HydraBody first = AddHydra(hero, manager, 1);
        HydraBody second = AddHydra(hero, manager, 2);
        EngineLoop.RunFrame();

        // 10 on the first hydra's neck kills it (10 health), yet the lair is not complete and no
        // souls drop while the second lives.
        first.DealDamageAndStuff(10, first.transform.position, true, false);
        Assert.False(first.boss.isAlive);
        Assert.Equal(0, hero.eventsCompleted);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Soul"));

        // 4 then 6 takes the second from 10 to 6 to 0; only this last kill completes the event and
        // drops 6 souls plus the hero's two extra-soul passives.
        second.DealDamageAndStuff(4, second.transform.position, true, false);
        Assert.Equal(6, second.boss.health);
        second.DealDamageAndStuff(6, second.transform.position, true, false);
        Assert.False(second.boss.isAlive);
        Assert.Equal(1, hero.eventsCompleted);
        Assert.Equal(2, hero.stats.enemiesSlain);
        Assert.Equal(6 + hero.passives.extraSouls + hero.passives.gear_extraSouls, GameObject.FindGameObjectsWithTag("Soul").Length);
    }
}
