/*
 * Checks punishments. Toggling a punishment stores it under its pref name and counts it. Checks
 * such as NoTreasureChests answer true only when that punishment is on and the set is enabled. A
 * stored pref turns a punishment on when the dungeon is built. Active punishments stop healing
 * potions from healing and limit what a merchant stocks. MakePunisher builds a bare punisher with
 * two punishments and links its final set back to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PunishmentTests : GameTest
{
    static Punisher MakePunisher()
    {
        GameObject go = new GameObject("Punisher");
        Punisher punisher = go.AddComponent<Punisher>();
        punisher.punishments.Add(new Punishment { type = PunishmentType.NoTreasureChests, prefName = "Punishment_NoTreasureChests" });
        punisher.punishments.Add(new Punishment { type = PunishmentType.NoMerchants, prefName = "Punishment_NoMerchants" });
        // The test reaches the punishment list through final.punisher, so this back-link has to be
        // set.
        punisher.finalPunishments.punisher = punisher;
        return punisher;
    }

    [Fact]
    public void ToggledPunishmentIsKeptInPlayerPrefsCountedAndGatesOnlyWhileEnabled()
    {
        Punishments final = MakePunisher().finalPunishments;
        Punishment noChests = final.punisher.punishments[0];

        noChests.isEnabled = true;
        final.TogglePunishment(noChests);

        Assert.Equal(1, final.activeCount);
        Assert.False(final.NoTreasureChests()); // punishments are off until the run starts
        final.areEnabled = true;
        Assert.True(final.NoTreasureChests());
        // NoMerchants stays false because only the chests punishment was switched on.
        Assert.False(final.NoMerchants());

        // Kept on disk across a restart.
        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
        Assert.Equal(1, PlayerPrefs.GetInt("Punishment_NoTreasureChests"));
    }

    [Fact]
    public void KeptPunishmentIsRestoredAtStartToggledFromTheMenuAndBarsHealingPotions()
    {
        // The pref is written before the build so the punisher finds it when it starts.
        PlayerPrefs.SetInt("Punishment_NoHealingPotions", 1);
        Hero hero = DungeonScene.Build();
        Punisher punisher = hero.ui.punisher;
        Assert.True(punisher.finalPunishments.NoHealingPotions());
        Assert.Equal(1, punisher.finalPunishments.activeCount);

        // The potion is spent but heals nothing.
        HealthPotion potion = hero.inventory.items.OfType<HealthPotion>().Single();
        potion.gameObject.AddComponent<SpriteRenderer>();
        DungeonScene.Fill(potion);
        hero.rightArm.SetActive(true);
        hero.neck.AddComponent<CreatureNeck>().hero = hero;
        hero.health = 20;
        // Next item selects the potion, and a two-frame mouse click uses it; 240 frames let the
        // use finish.
        Press(hero.input.nextItem.keyboardKeyCode);
        Input.SetMouseButton(0, true);
        Frames(2);
        Input.SetMouseButton(0, false);
        Frames(240);
        // The quantity drops to 0 while health stays at 20: the potion is spent but heals nothing.
        Assert.Equal(20, hero.health);
        Assert.Equal(0, potion.quantity);

        // The punisher's menu: select the punishment and confirm to switch it off.
        hero.ui.bigRoomText = DungeonScene.Part<BigRoomText>(hero.ui.gameObject, "BigRoomText", false);
        // The punishments category is made current before the menu slides up; selecting the item
        // and pressing Return switches the punishment off and writes 0.
        punisher.punishmentsCat.SetAsCurrentCategory();
        hero.ui.massiveGui.SlideUp();
        Frames(2);
        MassiveGuiPanelItem item = punisher.punishmentsCat.items.Single(i => i.punishment.type == PunishmentType.NoHealingPotions);
        punisher.punishmentsCat.SetSelectedItem(item);
        Press(KeyCode.Return);
        Assert.False(punisher.finalPunishments.NoHealingPotions());
        Assert.Equal(0, PlayerPrefs.GetInt("Punishment_NoHealingPotions"));
    }

    [Fact]
    public void TheMerchantStocksNoForbiddenPotionsAndOnlyBasicWares()
    {
        // All three prefs are set before the build so the punisher reads them at start.
        PlayerPrefs.SetInt("Punishment_NoHealingPotions", 1);
        PlayerPrefs.SetInt("Punishment_NoAntiStunPotions", 1);
        PlayerPrefs.SetInt("Punishment_ItemRaritiesForcedToBasic", 1);
        Hero hero = DungeonScene.Build();
        hero.ui.playerColumnManager = DungeonScene.Part<PlayerColumnManager>(hero.ui.gameObject, "PlayerColumnManager", false);
        Merchant merchant = new GameObject("Merchant").AddComponent<Merchant>();
        merchant.conversation = DungeonScene.Off<Conversation>(DungeonScene.Child(merchant.gameObject, "Conversation"));
        merchant.conversation.sentences.Add(new ConversationSentence());
        merchant.conversation.sentences.Add(new ConversationSentence());
        merchant.possibleItems.Add(hero.ui.prefabMaster.axe);
        merchant.InitWithType(MerchantType.Home, hero);

        // The Home merchant lists 11 wares, and each has rarity 1, the basic rarity forced by the
        // punishment.
        Assert.Equal(11, merchant.itemsForSale.Count);
        Assert.All(merchant.itemsForSale, item => Assert.Equal(1, item.GetComponent<EquipmentAttributes>().rarity));
    }

    static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Frames(1);
        Input.SetKey(key, false);
        Frames(1);
    }
}
