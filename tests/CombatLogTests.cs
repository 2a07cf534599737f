/*
 * Tests the combat log on its own and in play. It checks that the log timestamps each entry, keeps
 * only the newest 50, renders its text and times, and refuses entries once locked. In a combat
 * scene it checks that coins picked up in a row merge into one line. It also checks that holding
 * the combat-log key shows the log in place of the corner GUIs. The second test wires the coin,
 * its pickup trigger and the log controller onto the UI before any coin is spawned.
 */
using UnityEngine;
using Xunit;

public class CombatLogTests : GameTest
{
    static CombatLog MakeLog()
    {
        GameObject go = new GameObject("CombatLog");
        // Kept inactive so nothing on the log wakes before its texts and icon groups are set.
        go.SetActive(false);
        CombatLog log = go.AddComponent<CombatLog>();
        log.thisGuiText = new GameObject("Text").AddComponent<GUIText>();
        log.times = new GameObject("Times").AddComponent<GUIText>();
        // One icon group for each of the 50 lines the log keeps.
        for (int i = 0; i < 50; i++)
        {
            CombatLogIconGroup group = new GameObject("IconGroup").AddComponent<CombatLogIconGroup>();
            group.icon1 = new GameObject("Icon1").AddComponent<GUITexture>();
            log.iconGroups.Add(group);
        }
        return log;
    }

    [Fact]
    public void EntriesKeepTheirTimeAndTheLogHoldsTheLast50()
    {
        CombatLog log = MakeLog();
        Frames(7450); // 124 s at 60 frames a second
        // 55 entries overflow the 50-line cap by five, so entries 0 to 4 are dropped and the
        // oldest kept is entry 5.
        for (int i = 0; i < 55; i++)
        {
            log.AddEntry("entry " + i);
        }

        Assert.Equal(50, log.events.Count);
        Assert.Equal("entry 5", log.events[0].description);
        Assert.Equal("entry 54", log.GetLastEntry());
        // Each entry records Time.timeSinceLevelLoad at the moment it is added.
        Assert.Equal(Time.timeSinceLevelLoad, log.GetLastEvent().time);

        log.gameObject.SetActive(true);
        // The last line of each text is the newest entry and its time, 124 s formatted as
        // 00:02:04.
        log.UpdateGUIText();
        Assert.EndsWith("\nentry 54", log.thisGuiText.text);
        Assert.EndsWith("\n00:02:04", log.times.text);

        log.isLocked = true;
        // Once locked, AddEntry returns null and leaves the log unchanged.
        Assert.Null(log.AddEntry("after death"));
        Assert.Equal("entry 54", log.GetLastEntry());
    }

    [Fact]
    public void CoinsPickedUpInARowShareOneLineAndTheLogShowsWhileHeld()
    {
        Hero hero = CombatScene.Build();
        MyUI ui = hero.ui;
        ui.coinIconGlow = DungeonScene.Fill(DungeonScene.Off<GuiIconGlow>(DungeonScene.Child(ui.gameObject, "CoinIconGlow")));
        ui.cornerGUIs = DungeonScene.Child(ui.gameObject, "CornerGUIs");
        Coin coin = ui.prefabMaster.coin.GetComponent<Coin>();
        coin.pickupSparklesPrefab = DungeonScene.Prefab("Prefabs/CoinPickupSparkles");
        DungeonScene.Fill(coin.pickupSparklesPrefab.AddComponent<CoinPickupSparkles>());
        // Fill skips physics parts, so the coin's rigidbody slot is set by hand.
        coin.thisRigidbody2D = coin.GetComponent<Rigidbody2D>();
        GameObject trigger = DungeonScene.Child(coin.gameObject, "Trigger");
        trigger.AddComponent<CircleCollider2D>().isTrigger = true;
        // The trigger child detects the hero touching it and passes the pickup to the coin.
        trigger.AddComponent<CoinTriggerHandler>().coin = coin;

        GameObject go = new GameObject("CombatLogController");
        // The controller is built inactive so its references are set before it wakes.
        go.SetActive(false);
        CombatLogController controller = DungeonScene.Fill(go.AddComponent<CombatLogController>());
        controller.combatLog = ui.combatLog;
        ui.combatLog.iconGroupContainer = DungeonScene.Child(go, "IconGroups");
        ui.combatLog.iconGroupPrefab = DungeonScene.Prefab("Prefabs/CombatLogIconGroup");
        DungeonScene.Fill(ui.combatLog.iconGroupPrefab.AddComponent<CombatLogIconGroup>());
        go.SetActive(true);

        // The coin is placed on the hero so the pickup happens within the next two frames.
        ui.poolManager.PutCoinAtPosition(hero.transform.position);
        Frames(2);
        Assert.Equal("You picked up <color=#fbd85a>1 coin</color>.", ui.combatLog.GetLastEntry());
        int lines = ui.combatLog.events.Count;
        ui.poolManager.PutCoinAtPosition(hero.transform.position);
        Frames(2);
        Assert.Equal(2, hero.coins);
        Assert.Equal("You picked up <color=#fbd85a>2 coins</color>.", ui.combatLog.GetLastEntry());
        // The second pickup rewrites the last line to 2 coins instead of adding an event, so the
        // count stays the same.
        Assert.Equal(lines, ui.combatLog.events.Count);

        // The log shows only while the key is held; the corner GUIs hide meanwhile and come back
        // one frame after release.
        Input.SetKey(hero.input.combatLog.keyboardKeyCode, true);
        Frames(2);
        Assert.True(ui.combatLog.gameObject.activeSelf);
        Assert.False(ui.cornerGUIs.activeSelf);
        Assert.EndsWith("\n" + ui.combatLog.GetLastEntry(), ui.combatLog.thisGuiText.text);
        Input.SetKey(hero.input.combatLog.keyboardKeyCode, false);
        Frames(1);
        Assert.False(ui.combatLog.gameObject.activeSelf);
        Assert.True(ui.cornerGUIs.activeSelf);
    }
}
