/*
 * Tests local co-op from setup to play. The setup scene is built by hand and driven with Return
 * presses; the choices leave a NewGameInfo object behind and request the dungeon scene. The co-op
 * dungeon is then built on that info. The tests check that a second hero spawns beside the first
 * with its own HUD, indicator and column. They also check that holding interact at a fallen hero
 * revives it once the bar fills, that letting go cancels, and that the HUD manager centres two to
 * four HUDs with 10-pixel gaps.
 */
using UnityEngine;
using Xunit;

public class CoopTests : GameTest
{
    static GUIText Text(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the child's local transform, so it sits at the parent's origin.
            go.transform.SetParent(parent.transform, false);
        }
        return go.AddComponent<GUIText>();
    }

    // The "LocalCoopSetup" scene in its keyboard co-op form (tagged KEYBOARD_COOP).
    static void BuildCoopSetupScene()
    {
        // The managers carried over from the title exist first, as the setup scene reads settings
        // and strings.
        new GameObject("SettingsManager").AddComponent<SettingsManager>();
        new GameObject("LanguageManager").AddComponent<LanguageManager>();
        // This tagged object alone puts the setup into its keyboard co-op form.
        new GameObject("KeyboardCoop").tag = "KEYBOARD_COOP";
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        GameObject go = new GameObject("LocalCoopSetup");
        // Inactive until every text, container and sound is assigned, so LocalCoopSetup wakes with
        // them set.
        go.SetActive(false);
        LocalCoopSetup setup = go.AddComponent<LocalCoopSetup>();
        setup.title = Text("Title");
        setup.directive = Text("Directive");
        setup.connectedGamepads = Text("ConnectedGamepads");
        setup.consoleInstructionText = Text("ConsoleInstructions");
        setup.buttonToPress = Text("ButtonToPress");
        setup.choice0 = Text("Choice0");
        setup.choice1 = Text("Choice1");
        setup.choice2 = Text("Choice2");
        setup.choice3 = Text("Choice3");
        // Each choice gets a TextShadow child under it.
        foreach (GUIText choice in new[] { setup.choice0, setup.choice1, setup.choice2, setup.choice3 })
        {
            Text("TextShadow", choice.gameObject);
        }
        setup.choiceGlow = new GameObject("ChoiceGlow").AddComponent<GUITexture>();
        setup.inputBox = new GameObject("InputBox");
        setup.inputBoxInput = Text("Input", setup.inputBox);
        GameObject keyboard = new GameObject("OnscreenKeyboard");
        // The on-screen keyboard starts hidden.
        keyboard.SetActive(false);
        setup.onscreenKeyboard = keyboard.AddComponent<OnscreenKeyboard>();
        setup.leftWallTileContainer = new GameObject("LeftWallTiles");
        setup.leftWallTileContainer.transform.SetParent(new GameObject("Walls").transform, false);
        setup.leftBlockContainer = new GameObject("LeftBlocks");
        setup.rightBlockContainer = new GameObject("RightBlocks");
        setup.columnsContainer = new GameObject("Columns");
        setup.mainMenu = new GameObject("MainMenu");
        setup.cameraShaker = camera.AddComponent<LocalCoopSetupCameraShaker>();
        setup.confirmSound = go.AddComponent<AudioSource>();
        setup.escapeSound = go.AddComponent<AudioSource>();
        setup.keyDownSound = go.AddComponent<AudioSource>();
        setup.errorSound = go.AddComponent<AudioSource>();
        setup.music = go.AddComponent<AudioSource>();
        setup.letsPlay = go.AddComponent<AudioSource>();
        // Only letsPlay gets a clip, one second long.
        setup.letsPlay.clip = new AudioClip("LetsPlay", 1f);
        go.SetActive(true);
    }

    /// <summary>
    /// A key press as two engine frames: held for one, released for the next.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        EngineLoop.RunFrame();
        Input.SetKey(key, false);
        EngineLoop.RunFrame();
    }

    [Fact]
    public void TwoPlayerSetupLeavesTheNewGameInfoAndLoadsTheDungeon()
    {
        // The name saved from a previous session is offered as player 1's default.
        PlayerPrefs.SetString("PreviousPlayerName1", "Ann");
        BuildCoopSetupScene();
        Frames(2);

        Press(KeyCode.Return); // two players (the first choice)
        Press(KeyCode.Return); // player 1's name as last time
        Press(KeyCode.Return); // player 2's default name
        Press(KeyCode.Return); // player 1 on the keyboard
        Press(KeyCode.Return); // player 2 on the keyboard

        // MissingScene holds the name of the scene the setup asked the engine to load.
        Assert.Equal("Dungeon-Day14", EngineLoop.MissingScene);
        Assert.Null(GameObject.Find("LocalCoopSetup"));
        // The leading slash matches NewGameInfo only as a root object; it remains after the setup
        // object is gone.
        GameInfo info = GameObject.Find("/NewGameInfo").GetComponent<GameInfo>();
        Assert.Equal(GameMode.LocalCoop, info.gameMode);
        Assert.Equal(2, info.totalPlayers);
        // Player 2 gets the localised default name with %NUMBER% replaced by 2.
        Assert.Equal(new[] { "Ann", LanguageManager.GetString("LocalCoop_PlayerX").Replace("%NUMBER%", "2") }, info.playerNames);
        Assert.Equal(new[] { LocalCoopSetupInputType.Keyboard, LocalCoopSetupInputType.Keyboard }, info.PlayerInputTypes);
        Assert.Equal(2, info.playerJoystickKeycodes.Count);
        // The saved name for player 1 is still Ann after the setup.
        Assert.Equal("Ann", PlayerPrefs.GetString("PreviousPlayerName1"));
    }

    // The dungeon's co-op parts: the hero prefab further players are spawned from, the HUD
    // manager with player one's HUD, the indicators and the player columns.
    static Hero BuildCoopDungeon()
    {
        Hero hero = DungeonScene.Build();
        MyUI ui = hero.ui;
        // Further players are instantiated from this prefab, so it gets the same hero parts as the
        // scene's hero.
        GameObject heroPrefab = DungeonScene.Prefab("Prefabs/Hero", "Hero");
        DungeonScene.BuildHero(heroPrefab);
        // The test later expects this listener disabled on the spawned second hero, so only one
        // stays on.
        heroPrefab.AddComponent<AudioListener>();
        // Both the scene's hero and the prefab need the co-op parts, since each spawned hero is a
        // copy of the prefab.
        foreach (Hero h in new[] { hero, heroPrefab.GetComponent<Hero>() })
        {
            h.multiplayerGlow = DungeonScene.Fill(DungeonScene.Part<HeroMultiplayerGlow>(h.gameObject, "MultiplayerGlow", false));
            h.player.indicatorPoint = DungeonScene.Child(h.gameObject, "IndicatorPoint");
            h.player.indicatorPointNonMelee = DungeonScene.Child(h.gameObject, "IndicatorPointNonMelee");
            // The trigger other heroes revive a fallen hero at, on the interactables layer.
            h.reviveTrigger.tag = "DeadHero";
            h.reviveTrigger.layer = 23;
            h.reviveTrigger.AddComponent<BoxCollider2D>().isTrigger = true;
            h.reviveTrigger.AddComponent<AudioSource>();
            h.reviveBar = DungeonScene.Fill(DungeonScene.Part<ReviveBar>(h.gameObject, "ReviveBar", false));
        }
        // The single-player HUD starts shown; with two players in, the test expects it hidden.
        ui.singleplayerHUD = DungeonScene.Child(ui.gameObject, "SingleplayerHUD");
        ui.playerHudManager = DungeonScene.Part<PlayerHudManager>(ui.gameObject, "PlayerHudManager", false);
        // Only player one's HUD is built, named PlayerHud; the test later expects the list to be
        // named Player1HUD and Player2HUD.
        PlayerHud hud = DungeonScene.Fill(DungeonScene.Part<PlayerHud>(ui.playerHudManager.gameObject, "PlayerHud"));
        hud.itemPopUp = DungeonScene.Fill(DungeonScene.Part<GUIText>(hud.gameObject, "ItemPopUp", false).gameObject.AddComponent<PlayerHudItemPopUp>());
        hud.itemPopUp.playerHud = hud;
        hud.interactionText = DungeonScene.Fill(DungeonScene.Part<GUIText>(hud.gameObject, "InteractionText").gameObject.AddComponent<InteractionText>());
        // 200 by 80 pixels; the 200-pixel width is what the layout spaces the HUDs by.
        hud.background.pixelInset = new Rect(0f, 0f, 200f, 80f);
        ui.playerHudManager.huds.Add(hud);
        // Four indicators, one for each possible player, hidden until used.
        for (int i = 0; i < 4; i++)
        {
            ui.playerIndicators.Add(DungeonScene.Fill(DungeonScene.Part<PlayerIndicator>(ui.gameObject, "PlayerIndicator", false)));
        }
        ui.playerColumnManager = DungeonScene.Fill(DungeonScene.Part<PlayerColumnManager>(ui.gameObject, "PlayerColumns"));
        // The template that the further players' columns are made from.
        DungeonScene.Fill(DungeonScene.Prefab("Prefabs/PlayerColumn").AddComponent<PlayerColumn>());
        // The initialiser is added last, and one frame runs so that it starts with all the co-op
        // parts above in place.
        new GameObject("GameModeInitialiser").AddComponent<GameModeInitialiser>();
        EngineLoop.RunFrame();
        return hero;
    }

    // Two players on the keyboard chosen in the setup scene, then the dungeon.
    static Hero StartTwoPlayerDungeon()
    {
        BuildCoopSetupScene();
        Frames(2);
        // Five Return presses make the same choices as the setup test: two players, default names,
        // both on the keyboard.
        for (int i = 0; i < 5; i++)
        {
            Press(KeyCode.Return);
        }
        return BuildCoopDungeon();
    }

    [Fact]
    public void TheDungeonSpawnsTheSecondPlayerWithItsHudIndicatorAndColumn()
    {
        Hero hero = StartTwoPlayerDungeon();
        MyUI ui = hero.ui;

        Assert.Equal(GameMode.LocalCoop, ui.gameInfo.gameMode);
        Assert.Equal(2, ui.gameInfo.heroes.Count);
        Hero second = ui.gameInfo.heroes[1];
        Assert.Equal("Hero2", second.name);
        Assert.Equal(2, second.player.number);
        // The second hero spawns one unit to the right of the first.
        Assert.Equal(hero.transform.position.x + 1f, second.transform.position.x);
        Assert.False(second.GetComponent<AudioListener>().enabled);
        Assert.False(ui.singleplayerHUD.activeSelf);
        Assert.Equal(new[] { "Player1HUD", "Player2HUD" }, ui.playerHudManager.huds.ConvertAll(h => h.name));
        Assert.Same(second.interactionText, ui.playerHudManager.huds[1].interactionText);
        Assert.Same(ui.playerIndicators[1], second.playerIndicator);
        // The indicator's text begins with the player's display name on its own line.
        Assert.StartsWith(second.player.displayName + "\n", ui.playerIndicators[1].text.text);
        Assert.Equal(2, ui.playerColumnManager.columns.Count);
        // Two 200-pixel HUDs either side of a 10-pixel gap at the centre of a 1920-pixel screen.
        Assert.Equal(755f / 1920f, ui.playerHudManager.huds[0].transform.localPosition.x, 4);
        // The pair spans 410 pixels centred on 960, so the first starts at 755 and the second 210
        // further on, at 965; positions are stored as fractions of the screen width.
        Assert.Equal(965f / 1920f, ui.playerHudManager.huds[1].transform.localPosition.x, 4);
    }

    [Fact]
    public void HoldingInteractAtAFallenHeroRevivesItAfterThreePointFourSecondsAndLettingGoCancels()
    {
        Hero hero = StartTwoPlayerDungeon();
        Hero second = hero.ui.gameInfo.heroes[1];
        KeyCode interact = hero.input.interact.keyboardKeyCode;
        // With health at zero the second hero falls and its revive trigger turns on.
        second.health = 0;
        Frames(30); // no interaction until half a second after the hero waypointed in
        Assert.False(second.isAlive);
        Assert.True(second.reviveTrigger.activeSelf);
        Assert.False(hero.ui.youHaveDied.gameObject.activeSelf); // player one lives on

        // Standing on the fallen hero puts the first hero inside its revive trigger.
        hero.transform.position = second.transform.position;
        Input.SetKey(interact, true);
        float start = Time.time;
        Frames(1);
        // The revive bar appears on the first frame interact is held.
        Assert.True(second.reviveBar.gameObject.activeSelf);
        while (Time.time < start + 3.3f) Frames(1);
        Assert.False(second.isAlive);
        // Ten more frames pass the 3.4-second mark, which completes the revive.
        Frames(10);
        Input.SetKey(interact, false);
        Assert.True(second.isAlive);
        // A revived hero gets back a third of max health, rounded up: 100 max gives
        // CeilToInt(33.3) = 34.
        Assert.Equal(Mathf.CeilToInt(second.maxHealth * 0.333f), second.health);
        Assert.False(second.reviveBar.gameObject.activeSelf);
        Assert.False(second.reviveTrigger.activeSelf);

        // Knocked down again, then held for only 60 frames, about a second, well short of the
        // revive time.
        second.health = 0;
        Frames(1);
        hero.transform.position = second.transform.position;
        Input.SetKey(interact, true);
        Frames(60);
        Assert.True(second.reviveBar.gameObject.activeSelf);
        Input.SetKey(interact, false); // let go after a second
        Frames(1);
        Assert.False(second.isAlive);
        Assert.False(second.reviveBar.gameObject.activeSelf);
        // Letting go switches the reviving behaviour off as well as hiding the bar.
        Assert.False(hero.revivingAHero.enabled);
    }

    [Fact]
    public void HudsAreLaidOutSideBySideAroundTheCentreForThreeOrFourPlayers()
    {
        // A bare manager with four HUDs and no scene; the layout runs on its own update.
        PlayerHudManager manager = new GameObject("PlayerHudManager").AddComponent<PlayerHudManager>();
        for (int i = 0; i < 4; i++)
        {
            PlayerHud hud = new GameObject("PlayerHud").AddComponent<PlayerHud>();
            hud.background = hud.gameObject.AddComponent<GUITexture>();
            hud.background.pixelInset = new Rect(0f, 0f, 200f, 80f);
            manager.huds.Add(hud);
        }
        // Each HUD's x, stored as a fraction of the screen, converted back to whole pixels on
        // 1920.
        int[] X() { return manager.huds.ConvertAll(h => Mathf.RoundToInt(h.transform.localPosition.x * 1920f)).ToArray(); }

        Frames(1); // 1920 pixels wide, 200-pixel HUDs 10 pixels apart
        // Four HUDs span 4 × 200 + 3 × 10 = 830 pixels centred on 960, so the first starts at 545
        // and each next one is 210 further.
        Assert.Equal(new[] { 545, 755, 965, 1175 }, X());
        manager.huds.RemoveAt(3);
        Frames(1);
        // Three span 620 pixels, so the first starts at 960 - 310 = 650.
        Assert.Equal(new[] { 650, 860, 1070 }, X());
        manager.huds.RemoveRange(1, 2);
        // With one HUD left the manager moves nothing, so a position set here stays.
        manager.huds[0].transform.localPosition = Vector3.zero;
        Frames(1); // one HUD stays where it is
        Assert.Equal(0f, manager.huds[0].transform.localPosition.x);
    }
}
