/*
 * Tests monster damage, death drops, elite rules and coins from crits. CombatScene.Build extends
 * the dungeon scene with drop prefabs, particle, game, shrine and sound managers, the tutorial and
 * the coin, key and soul icon glows, turns blood off and activates both arms. AddMonster assembles
 * a slime while it is inactive, gives it a tag, layer, physics and stats, then activates it and
 * calls Monster.InitMonster for the hero. Whether the slime becomes elite or tanky depends on
 * canBeElite and the dev console flags.
 */
using UnityEngine;
using Xunit;

// The dungeon scene plus what a fight reads: the drop prefabs the pool makes, and monsters.
public static class CombatScene
{
    public static Hero Build()
    {
        Hero hero = DungeonScene.Build();
        MyUI ui = hero.ui;
        Drop<Coin>("Coin");
        Drop<Soul>("Soul");
        Drop<Heart>("Heart");
        Drop<HealthGlobe>("HealthGlobe");
        FloatingText text = Drop<FloatingText>("FloatingText");
        // The floating text's anchor is destroyed, and a prefab with a Rigidbody2D is given as its
        // rigidbodyPrefab.
        Object.DestroyImmediate(text.anchor);
        text.rigidbodyPrefab = DungeonScene.Prefab("FloatingTextAnchor");
        text.rigidbodyPrefab.AddComponent<Rigidbody2D>();
        DungeonScene.Fill(new GameObject("ParticleManager").AddComponent<ParticleManager>());
        new GameObject("Game").AddComponent<Game>();
        new GameObject("ShrineEffectsManager").AddComponent<ShrineEffectsManager>();
        ui.soundHelper = DungeonScene.Fill(DungeonScene.Part<SoundHelper>(ui.gameObject, "SoundHelper"));
        ui.tutorial = DungeonScene.Part<Tutorial>(ui.gameObject, "Tutorial", false);
        ui.coinIconGlow = Glow(ui, "CoinIconGlow");
        ui.keyIconGlow = Glow(ui, "KeyIconGlow");
        ui.soulIconGlow = Glow(ui, "SoulIconGlow");
        SettingsManager.Global.savedSettings.allowBlood = false;
        hero.rightArm.SetActive(true);
        hero.leftArm.SetActive(true);
        return hero;
    }

    static GuiIconGlow Glow(MyUI ui, string name)
    {
        return DungeonScene.Fill(DungeonScene.Off<GuiIconGlow>(DungeonScene.Child(ui.gameObject, name)));
    }

    static T Drop<T>(string name) where T : Component
    {
        // Each drop is loaded from "Prefabs/" plus its name and given a Rigidbody2D.
        GameObject go = DungeonScene.Prefab("Prefabs/" + name, name);
        go.AddComponent<Rigidbody2D>();
        return DungeonScene.Fill(go.AddComponent<T>());
    }

    // A monster as its prefab holds it, on the monster layer, started for the hero.
    public static Monster AddMonster(Hero hero, Vector3 position, int health = 10, bool canBeElite = false)
    {
        GameObject go = new GameObject("Slime");
        // Inactive while it is built, so the monster is complete before its components start.
        go.SetActive(false);
        go.tag = "Monster";
        go.layer = 8;
        go.transform.position = position;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        Monster monster = DungeonScene.Fill(go.AddComponent<Monster>());
        monster.monsterType = MonsterType.Slime;
        monster.eliteHealthBar = DungeonScene.Part<CreatureHealthBar>(go, "EliteHealthBar", false);
        // Health and max health start equal, so elite or tanky scaling starts from the given
        // value.
        monster.health = monster.maxHealth = health;
        monster.baseDamage = 3;
        go.SetActive(true);
        // Called after activation; the elite test shows it can multiply health by nine and double
        // base damage.
        Monster.InitMonster(monster, hero, canBeElite);
        return monster;
    }
}

public class MonsterTests : GameTest
{
    [Fact]
    public void DamageToZeroSlaysTheMonsterAndDropsCoinsAndSouls()
    {
        Hero hero = CombatScene.Build();
        Monster monster = CombatScene.AddMonster(hero, new Vector3(3f, 0f, 0f));
        // One frame lets the monster start before it is hit.
        EngineLoop.RunFrame();

        monster.DealDamage(4, DamageImpactType.Melee, hero.gameObject);
        Assert.Equal(6, monster.health);
        Assert.True(monster.isAlive);

        // Six more damage brings health to exactly 0; the frame after lets the destroyed monster
        // compare as null.
        monster.DealDamage(6, DamageImpactType.Melee, hero.gameObject);
        EngineLoop.RunFrame();
        Assert.False(monster);
        Assert.Equal(1, hero.stats.enemiesSlain);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Coin"));
        // One soul, plus both extra-soul passives.
        Assert.Equal(1 + hero.passives.extraSouls + hero.passives.gear_extraSouls, GameObject.FindGameObjectsWithTag("Soul").Length);
    }

    [Fact]
    public void EarlyRoomsHaveNoElitesAndAForcedEliteHasNineTimesTheHealth()
    {
        Hero hero = CombatScene.Build();
        Monster early = CombatScene.AddMonster(hero, Vector3.zero, 10, true);
        // Even with canBeElite, this early room gives no elite.
        Assert.False(early.isElite);
        Assert.Equal(10, early.health);

        hero.ui.devConsole.forceElites = true;
        Monster elite = CombatScene.AddMonster(hero, Vector3.zero, 10);
        Assert.True(elite.isElite);
        // Health 10 × 9 = 90, and base damage 3 × 2 = 6.
        Assert.Equal(90, elite.health);
        Assert.Equal(6, elite.baseDamage);
        Assert.True(elite.eliteHealthBar.gameObject.activeSelf);

        hero.ui.devConsole.forceElites = false;
        hero.ui.devConsole.tankyMonsters = true;
        Monster tanky = CombatScene.AddMonster(hero, Vector3.zero, 10);
        Assert.False(tanky.isElite);
        // tankyMonsters gives the same ninefold health without elite status.
        Assert.Equal(90, tanky.maxHealth);
    }

    [Fact]
    public void ACritDropsACoinUnlessThePunishmentForbidsCoins()
    {
        Hero hero = CombatScene.Build();
        Monster monster = CombatScene.AddMonster(hero, Vector3.zero, 20);
        // Coin passives are zeroed so that the crit's coin is the only one.
        hero.passives.extraCoins = hero.passives.gear_extraCoins = 0;
        monster.DealDamage(4, DamageImpactType.Melee, hero.gameObject, true, hero);
        Assert.Equal(16, monster.health);
        Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));

        Punishments punishments = hero.ui.punisher.finalPunishments;
        punishments.areEnabled = punishments.noCoinsFromSlainEnemies = true;
        // With the punishment on, a second crit and a killing blow (20 − 4 − 4 − 12 = 0) add no
        // coin.
        monster.DealDamage(4, DamageImpactType.Melee, hero.gameObject, true, hero);
        monster.DealDamage(12, DamageImpactType.Melee, hero.gameObject);
        Assert.False(monster.isAlive);
        Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));
    }
}
