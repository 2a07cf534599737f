/*
 * Drives the soul and level-up path end to end through the engine loop. Build wires a combat hero
 * with the prefabs and HUD parts that a level-up and a statue visit read. MakeStatue and MakeVial
 * assemble their objects inactive and switch them on once every field is set, and the tests then
 * advance frames and check the hero's stats. The first test chains both stages: it fills souls to
 * a level, then turns the resulting soul group in at a statue. The others check the cap on
 * percentage passives and the punishment gate on red vials.
 */
using UnityEngine;
using Xunit;

public class SoulTests : GameTest
{
    // The fight scene plus what a level-up reads: the soul group and explosion prefabs.
    static Hero Build()
    {
        Hero hero = CombatScene.Build();
        DungeonScene.Fill(hero);
        GameObject group = DungeonScene.Prefab("Prefabs/SoulGroup");
        DungeonScene.Fill(group.AddComponent<SoulGroup>());
        GameObject explosion = DungeonScene.Prefab("Prefabs/SoulLevelUpExplosion");
        DungeonScene.Fill(explosion.AddComponent<SoulLevelUpExplosion>());
        explosion.AddComponent<AudioSource>();
        // The explosion is set on the soul prefab's Soul component, not on a live soul, so souls
        // made from that prefab can reach it.
        hero.ui.prefabMaster.soul.GetComponent<Soul>().levelUpExplosionPrefab = explosion;
        MyUI ui = hero.ui;
        ui.soulIconGlow = DungeonScene.Fill(DungeonScene.Part<GuiIconGlow>(ui.gameObject, "SoulIconGlow"));
        ui.soulIconGlow.hero = hero;
        ui.levelUpSoulExplosion = DungeonScene.Part<LevelUpSoulExplosion>(ui.gameObject, "LevelUpSoulExplosion", false);
        ui.levelUpSoulExplosion.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        DungeonScene.Fill(ui.levelUpSoulExplosion);
        hero.homeTownMerchant = DungeonScene.Part<Merchant>(hero.gameObject, "HomeTownMerchant", false);
        ui.coinIconGlow = DungeonScene.Off<GuiIconGlow>(DungeonScene.Child(ui.gameObject, "CoinIconGlow"));
        ui.keyIconGlow = DungeonScene.Off<GuiIconGlow>(DungeonScene.Child(ui.gameObject, "KeyIconGlow"));
        DungeonScene.Fill(ui.vm);
        hero.soulGroupPoint.AddComponent<SoulGroupPoint>().goingToDoorSound = hero.soulGroupPoint.AddComponent<AudioSource>();
        // The HUD parts the max health and attack power sparkles are placed by.
        DungeonScene.Part<GUITexture>(ui.heroHealthText, "HEART");
        DungeonScene.Part<GUITexture>(ui.heroHealthText, "SWORD");
        DungeonScene.Part<GUIText>(ui.heroHealthText, "HeroAttackPowerText");
        ui.aboveTheGuiCamera = new GameObject("AboveTheGUICamera").AddComponent<Camera>();
        ui.aboveTheGuiCamera.tag = "AboveTheGUICamera";
        return hero;
    }

    static GameObject StatueSoul(string name, int soulType)
    {
        // Each colour of statue soul is its own prefab with a Rigidbody2D and a filled
        // LevelUpStatueSoul; soulType tells them apart, with 1 for red, 2 for green and 3 for
        // purple as MakeStatue passes them.
        GameObject go = DungeonScene.Prefab("Prefabs/" + name);
        go.AddComponent<Rigidbody2D>();
        DungeonScene.Fill(go.AddComponent<LevelUpStatueSoul>()).soulType = soulType;
        return go;
    }

    static LevelUpStatue MakeStatue(Vector3 position)
    {
        GameObject go = new GameObject("LevelUpStatue");
        // The object stays inactive while its parts are added, because Unity runs Awake and
        // OnEnable only on active objects; they run at SetActive(true) below, with every field
        // already set.
        go.SetActive(false);
        go.transform.position = position;
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        LevelUpStatue statue = DungeonScene.Fill(go.AddComponent<LevelUpStatue>());
        statue.spawnRate = 0.1f;
        statue.soulSpawnPoint.SetActive(true);
        statue.soulDoorExplosionPrefab = DungeonScene.Prefab("Prefabs/SoulDoorExplosion");
        statue.redSoulPrefab = StatueSoul("RedSoul", 1);
        statue.greenSoulPrefab = StatueSoul("GreenSoul", 2);
        statue.purpleSoulPrefab = StatueSoul("PurpleSoul", 3);
        statue.leftWing = DungeonScene.Fill(DungeonScene.Part<LevelUpStatueWing>(go, "LeftWing"));
        statue.rightWing = DungeonScene.Fill(DungeonScene.Part<LevelUpStatueWing>(go, "RightWing"));
        statue.leftWing.statue = statue.rightWing.statue = statue;
        go.SetActive(true);
        return statue;
    }

    [Fact]
    public void SoulsFillToALevelWhoseSoulGroupTheStatueTurnsIntoMaxHealthAttackPowerAndAPassive()
    {
        Hero hero = Build();
        // CritChance is added to the hero's passive types, and the end of the test checks that the
        // statue's passive reward landed on critChance.
        hero.passives.passiveTypes.Add(PassiveType.CritChance);
        hero.health = 40;
        // The hero starts one soul short of the cap, so the single soul put at the hero's position
        // fills it within three frames. Afterwards souls restart at 0, the cap becomes 2 *
        // maxSoulsIncrement, health is refilled to max and one soul group is held.
        hero.souls = hero.maxSouls - 1;
        hero.ui.poolManager.PutSoulAtPosition(hero.transform.position, hero);
        Frames(3);

        Assert.Equal(2, hero.level);
        Assert.Equal(0, hero.souls);
        Assert.Equal(2 * Hero.maxSoulsIncrement, hero.maxSouls);
        Assert.Equal(hero.maxHealth, hero.health);
        Assert.Single(hero.soulGroups);
        Assert.Equal(1, hero.mysteryVialMultiplier);
        int crit = hero.passives.critChance, maxHealth = hero.maxHealth, baseDamage = hero.baseDamage;

        LevelUpStatue statue = MakeStatue(hero.transform.position);
        statue.StartSequence(hero);
        // The rewards are drawn when the sequence starts, so they are read now and compared once
        // it has run: health 3 to 10, attack 3 to 6, passive 1 to 5.
        int health = statue.healthToGive, attack = statue.attackPowerToGive, passive = statue.passivesToGive;
        Assert.InRange(health, 3, 10);
        Assert.InRange(attack, 3, 6);
        Assert.InRange(passive, 1, 5);
        // The 60 * 12 frames let the whole statue sequence play out. Each reward must then be
        // added exactly once, the soul group spent, the statue no longer busy and
        // mysteryVialMultiplier back to 0.
        Frames(60 * 12);

        Assert.Equal(maxHealth + health, hero.maxHealth);
        Assert.Equal(baseDamage + attack, hero.baseDamage);
        Assert.Equal(crit + passive, hero.passives.critChance);
        Assert.Empty(hero.soulGroups);
        Assert.Equal(1, hero.soulGroupsTurnedIn);
        Assert.False(statue.isBusy);
        Assert.Equal(0, hero.mysteryVialMultiplier);
    }

    [Fact]
    public void PercentagePassivesStopAt100()
    {
        Passives passives = DungeonScene.Build().passives;
        passives.hero.mysteryVialMultiplier = 1;
        passives.critChance = 99; // rolls 1 to 5
        // 98 + 5 = 103, so these two show that the sum is clamped to 100 rather than kept; 99 plus
        // any roll from 1 to 5 clamps the same way.
        passives.extraHealthDropChance = passives.reducedStunDuration = 98; // add 5
        foreach (PassiveType type in new[] { PassiveType.CritChance, PassiveType.ExtraHealthDropChance, PassiveType.ReducedStunDuration })
        {
            // Leaving a single type in the list on each pass makes it the passive under test.
            passives.passiveTypes.Clear();
            passives.passiveTypes.Add(type);
            string[] texts = passives.UpgradeRandomPassive();
            // The first text reports the rolled amount stored in purpleSoulsToSpawn, not the
            // clamped rise, with a minus sign for reduced stun duration and a plus for the others.
            Assert.StartsWith((type == PassiveType.ReducedStunDuration ? "-" : "+") + passives.purpleSoulsToSpawn + "% ", texts[0]);
        }
        Assert.Equal(100, passives.critChance);
        Assert.Equal(100, passives.extraHealthDropChance);
        Assert.Equal(100, passives.reducedStunDuration);
    }

    // A red vial as its prefab holds it, on the interactables' layer.
    static LevelUpVial MakeVial(Vector3 position)
    {
        GameObject go = new GameObject("LevelUpVial");
        // Kept inactive for the same reason as the statue, so the vial's components start only
        // once its fields are set.
        go.SetActive(false);
        go.tag = "LevelUpVial";
        go.layer = 23;
        go.transform.position = position;
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        go.AddComponent<Rigidbody2D>();
        LevelUpVial vial = DungeonScene.Fill(go.AddComponent<LevelUpVial>());
        vial.cork.AddComponent<SpriteRenderer>();
        DungeonScene.Fill(vial.cork.AddComponent<LevelUpVialCork>());
        vial.strawTop.AddComponent<SpriteRenderer>();
        vial.vialType = LevelUpVialType.MaxHealth;
        vial.state = LevelUpVialState.Idle;
        // Disabling the LevelUpVial component stops Unity calling its Update.
        vial.enabled = false;
        go.SetActive(true);
        return vial;
    }

    [Fact]
    public void DrinkingARedVialRaisesMaxHealthUnlessThePunishmentForbidsIt()
    {
        Hero hero = Build();
        hero.levelCreator.currentLevelContainer = new GameObject("Room");
        LevelUpVial vial = MakeVial(hero.transform.position);
        Punishments punishments = hero.ui.punisher.finalPunishments;
        // Punishments are switched on with red level-up vials forbidden, so the first interact
        // must leave the vial Idle.
        punishments.areEnabled = punishments.noRedLevelUpVials = true;
        Frames(40); // interacting waits half a second into the level

        Press(hero.input.interact.keyboardKeyCode);
        Assert.Equal(LevelUpVialState.Idle, vial.state);

        punishments.noRedLevelUpVials = false;
        int maxHealth = hero.maxHealth;
        // With the ban lifted, the same key starts drinking: the hero holds the vial and cannot
        // act until it is consumed.
        Press(hero.input.interact.keyboardKeyCode);
        Assert.Same(vial, hero.drinkingVial);
        Assert.False(hero.CanDoStuff());
        Frames(60 * 6);

        Assert.True(vial.hasBeenConsumed);
        Assert.Null(hero.drinkingVial);
        // The gain is 1 to 5 and health is refilled to the new max. The combat log line is the
        // language string with %NUMBER% replaced by that gain; a rise from 50 to 53 logs it with
        // 3.
        Assert.InRange(hero.maxHealth - maxHealth, 1, 5);
        Assert.Equal(hero.maxHealth, hero.health);
        Assert.Equal(LanguageManager.GetString("Vial_YouGainedXMaximumHealth").Replace("%NUMBER%", (hero.maxHealth - maxHealth).ToString()), hero.ui.combatLog.GetLastEntry());
    }

    static void Press(KeyCode key)
    {
        // The key is held for one frame, then released for one more, so two Presses in a row reach
        // the game as two separate presses, as the vial test needs.
        Input.SetKey(key, true);
        Frames(1);
        Input.SetKey(key, false);
        Frames(1);
    }
}
