/*
 * A typed cheat console for the running game. Update fades a set of GUI textures and texts in or
 * out, collects key presses into an input line, and on Return matches the lowercased, trimmed text
 * against a fixed set of commands. The state field runs through the cycle 2 (fading in), 3 (open),
 * 4 (fading out) and 1 (closed). ShowConsole and HideConsole each start a 0.2 second
 * SmoothStepHelper, and the title object's active flag tells Update whether the console is on
 * screen. Commands either act at once on the heroes, camera, level or saved data, or only set
 * public fields such as forceItemRarity, forceElites or the spawnChestWith flags, which nothing
 * else in this class reads. Start must run before Update, because Update dereferences the hero and
 * fades toward the alphas Start records.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Public fields of Unity-serializable types are shown and saved in the Inspector, so the sounds,
/// colours, GUI references and inputKeyCodes are expected to be assigned there rather than in code.
/// </summary>
public class DevConsole : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake to the instance that woke last. With more than one DevConsole in
    /// a scene, each later Awake overwrites the earlier value.
    /// </summary>
    public static DevConsole Global;

    [Header("Dev Console")]
    public bool doSetItemRarity3;

    /// <summary>
    /// Assigned in Start from Hero.GetHero(). Commands such as 'deal damage', 'max health down' and
    /// the damage commands change only this hero, while others loop over hero.ui.gameInfo.heroes.
    /// </summary>
    public Hero hero;
    
    /// <summary>
    /// The title's active flag doubles as the on-screen marker: Update toggles by it and reads keys
    /// only while it is active. The input text holds the typed command and is cleared when a
    /// fade-out finishes.
    /// </summary>
    public GUIText title,
              input,
              output;
    public GUITexture inputBorder;

    /// <summary>
    /// Timer for the 0.5 second green flash started by ExecuteGreenBorder. It is read only while
    /// executingGreenBorder is true, so it may stay null until the first accepted command.
    /// </summary>
    public SmoothStepHelper sshBorder;
    /// <summary>
    /// The border colour runs from inputBorderGreen back to inputBorderNormal, so the normal colour
    /// is where every flash ends.
    /// </summary>
    public Color inputBorderNormal,
                 inputBorderGreen;
    public bool executingGreenBorder;

    private void Awake()
    {
        // Set in Awake rather than Start so that other components' Start methods can already reach
        // the console through Global.
        Global = this;
    }

    public void Start()
    {
        // Starts with no rarity forced, the same -1 that 'item rarity 0' restores.
        forceItemRarity = -1;
        hero = Hero.GetHero();
        input.text = "";
        output.text = "";

        // GetComponentsInChildren with no argument skips inactive objects, so only elements active
        // at this point take part in the fade. The title is deactivated only after this
        // collection, so it is included when it starts active.
        Component[] components = null;
        components = gameObject.GetComponentsInChildren<GUITexture>();
        foreach (GUITexture textureComp in components)
        {
            GUITexture tex = textureComp.GetComponent<GUITexture>();
            // guiElements and guiElementAlphas are parallel lists: entry i of the second holds the
            // alpha that element i had here, and the fade uses it as full visibility. A texture
            // that starts at alpha 0.6 fades between 0 and 0.6, never up to 1.
            guiElements.Add(tex);
            guiElementAlphas.Add(tex.color.a);
        }

        // Texts are appended after all textures, so both lists hold every texture first and then
        // every text, and the indices stay aligned.
        components = gameObject.GetComponentsInChildren<GUIText>();
        foreach (GUIText textComp in components)
        {
            GUIText text = textComp.GetComponent<GUIText>();
            guiElements.Add(text);
            guiElementAlphas.Add(text.color.a);
        }

        // Hidden from the start; from here on an active title means the console is fading in,
        // open, or fading out.
        title.gameObject.SetActive(false);

        // The component disables itself, so Update never runs, unless an object tagged IS_DESKTOP
        // or FORCE_DEV_CONSOLE_ENABLED exists when Start runs. A tagged object added later does
        // not turn the console back on.
        if (GameObject.FindWithTag("IS_DESKTOP") == null && GameObject.FindWithTag("FORCE_DEV_CONSOLE_ENABLED") == null) { enabled = false; }
    }
    
    /// <summary>
    /// Fade timer for the current show or hide. It is replaced on every ShowConsole or HideConsole,
    /// so toggling in the middle of a fade starts the new fade from 0 with the full 0.2 seconds.
    /// </summary>
    public SmoothStepHelper ssh;
    /// <summary>
    /// 1 closed, 2 fading in, 3 open, 4 fading out. It begins at 0, which the switch in Update
    /// ignores, so nothing fades until ShowConsole or HideConsole sets a value.
    /// </summary>
    public int state;
    /// <summary>
    /// Time of the last fresh Backspace press. Once it is 0.3 seconds old, holding the key deletes
    /// one character every frame.
    /// </summary>
    public float timeLastPressedBackspace;

    public AudioSource invalidSound,
                       keyDownSound,
                       showConsoleSound,
                       hideConsoleSound,
                       confirmSound;

    public List<GUIElement> guiElements = new List<GUIElement>();
    public List<float> guiElementAlphas = new List<float>();
    /// <summary>
    /// Keys accepted as typed characters, checked in list order. At most one character is appended
    /// per frame, because the loop breaks on the first listed key pressed this frame.
    /// </summary>
    public List<KeyCode> inputKeyCodes = new List<KeyCode>();

    /// <summary>
    /// Written by SetMonsterDensity and the 'monsters N' commands; this class never reads it.
    /// </summary>
    public int monstersToSpawn;
    public string nextRoomSequenceName;

    /// <summary>
    /// Activated on the first accepted command and never hidden again by this class. Its activation
    /// also shifts the loading bar once.
    /// </summary>
    public GameObject cheatLines;

    #region Fields used for spawning treasure chests with specific weapons

    /// <summary>
    /// Each flag is true only while its spawn-chest command runs TreasureChest.Init, and is set
    /// back to false before the chest joins the level. Any chest created later by another path
    /// therefore sees it false.
    /// </summary>
    public bool spawnChestWithShield;
    public bool spawnChestWithAxe;
    public bool spawnChestWithEmeraldDagger;
    public bool spawnChestWithFlamethrower;
    public bool spawnChestWithGrenades;
    public bool spawnChestWithConsumable;
    public bool spawnChestWithHeadgear;
    public bool spawnChestWithOutfit;
    public bool spawnChestWithRocketLauncher;
    public bool spawnChestWithClub;
    public bool spawnChestWithIceWand;
    public bool spawnChestWithKatana;

    #endregion

    /// <summary>
    /// The text of the last accepted command, which Up Arrow recalls. It stores the text after
    /// rewriting, so 'spawn random monster' is saved as the concrete pick, such as 'spawn ogre',
    /// and recalling it repeats that monster.
    /// </summary>
    public string lastEntry;
    /// <summary>
    /// Set to 1–7 by the 'item rarity N' commands, and to -1 by 'item rarity 0' and Start; this
    /// class does not read it.
    /// </summary>
    public int forceItemRarity;

    /// <summary>
    /// True only while fading in or fully open. A console that is fading out, closed, or still in
    /// the initial state 0 returns false, even while it is still drawn during the fade-out.
    /// </summary>
    public bool IsOpen()
    {
        if (state == 2 || state == 3)
        {
            return true;
        }

        return false;
    }

    public void ShowConsole()
    {
        // Called before the dead-hero check, so it runs even when the console then refuses to
        // open.
        hero.ui.gameInfo.ResetInputForThisFrame();

        // make sure there's at least one living hero.
        bool allHeroesDead = true;
        // An empty heroes list leaves allHeroesDead true, so the console never opens without at
        // least one living hero; the first living hero found ends the scan.
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
        {
            if (hero.ui.gameInfo.heroes[i].isAlive == true) { allHeroesDead = false; break; }
        }
        if (allHeroesDead == true) { return; }

        // A fresh 0.2 second timer together with state 2 makes Update fade every element from
        // alpha 0 up to its recorded alpha and activate the title.
        ssh = SmoothStepHelper.CreateWithDuration(0.2f);
        state = 2;
        hero.ui.vm.PlaySoundEffect(showConsoleSound);
    }

    public void HideConsole()
    {
        // Starts the 0.2 second fade-out from any state, even an already closed console. When the
        // timer ends, Update sets state 1, clears the input and hides the title.
        ssh = SmoothStepHelper.CreateWithDuration(0.2f);
        state = 4;
        hero.ui.vm.PlaySoundEffect(hideConsoleSound);
    }

    public void ExecuteGreenBorder()
    {
        // Each call restarts the timer, so a second accepted command within 0.5 seconds restarts
        // the flash from full green.
        sshBorder = SmoothStepHelper.CreateWithDuration(0.5f);
        executingGreenBorder = true;
    }

    public void SetRoomKidnapping(Hero hero)
    {
        // Replaces the whole upcoming-room queue with exactly two entries, the kidnapping room and
        // then its boss room, in that list order. The hero parameter hides the field of the same
        // name, so the queue of the passed hero is the one changed.
        hero.levelCreator.upcomingRoomsToCreate.Clear();
        hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.kidnappingRoom);
        hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.kidnappingBossRoom);
    }

    public Shrine CreateShrine()
    {
        // Loads the prefab by path from a Resources folder on every call, parents the shrine to
        // the current level container, and places it 0.75 units below the hero. Choosing the stone
        // is left to the caller.
        Shrine shrine = ((GameObject)Instantiate(Resources.Load("Prefabs/Shrine"))).GetComponent<Shrine>();
        shrine.transform.parent = hero.levelCreator.currentLevelContainer.transform;
        shrine.transform.position = hero.transform.position - new Vector3(0f, 0.75f, 0f);
        return shrine;
    }

    public void SkipRoom()
    {
        // Only the first tagged object named 'PassageFadeToBlack Right' is used, and every hero is
        // moved 1.5 units to its right. A border at (20, 3) puts all heroes at (21.5, 3); with no
        // such object, nothing moves.
        GameObject[] passageFadeOutBorders = GameObject.FindGameObjectsWithTag("PassageFadeToBlack");
        foreach (GameObject passageFadeOutBorder in passageFadeOutBorders)
        {
            if (passageFadeOutBorder.name == "PassageFadeToBlack Right")
            {
                for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
                {
                    hero.ui.gameInfo.heroes[i].transform.position = passageFadeOutBorder.transform.position + (Vector3)new Vector2(1.5f, 0f);
                }
                break;
            }
        }
    }

    public void SetMonsterDensity(int newAmount)
    {
        monstersToSpawn = newAmount;
    }

    public void SetRoomHydra()
    {
        // Clearing first makes the hydra lair the only queued room. The same pattern is used by
        // SetRoomJazza, SetRoomCTF and SetRoomZaeries.
        hero.levelCreator.upcomingRoomsToCreate.Clear();
        hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.hydraLairRoom.GetComponent<LevelCreatorRoom>());
    }

    public void SetRoomJazza()
    {
        hero.levelCreator.upcomingRoomsToCreate.Clear();
        hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.jazzaRoom.GetComponent<LevelCreatorRoom>());
    }

    public void GiveAllWeapons()
    {
        // Collects every Weapon2 among the chest prefab's possible contents that the hero does not
        // already hold. Ownership is judged by tag: any inventory item sharing the weapon's tag
        // counts as owned, and null inventory slots are skipped.
        List<GameObject> myWeapons = new List<GameObject>();
        List<GameObject> chestContents = hero.ui.prefabMaster.treasureChest.GetComponent<TreasureChest>().possibleContents;
        for (int i = 0; i < chestContents.Count; i++)
        {
            Weapon2 w = chestContents[i].GetComponent<Weapon2>();
            if (w != null)
            {
                bool alreadyOwned = false;
                for (int j = 0; j < hero.inventory.items.Count; j++)
                {
                    InventoryItem item = hero.inventory.items[j];
                    if (item != null && item.gameObject.CompareTag(w.tag))
                    {
                        alreadyOwned = true;
                        break;
                    }
                }

                if (!alreadyOwned)
                {
                    myWeapons.Add(w.gameObject);
                }
            }
        }

        // Grants the remaining weapons in random order, removing each pick so that no weapon is
        // granted twice; three unowned weapons give exactly three instances. Each instance gets
        // EquipmentAttributes with argument 0 before being handed to the hero through
        // InitLootForHero.
        if (myWeapons.Count > 0)
        {
            while (myWeapons.Count > 0)
            {
                int r = Random.Range(0, myWeapons.Count);
                GameObject obj = myWeapons[r];
                myWeapons.RemoveAt(r);

                obj = Instantiate(obj, hero.transform.position, Quaternion.identity) as GameObject;
                obj.gameObject.AddComponent<EquipmentAttributes>().AssignRandomAttributes(0, hero);
                TreasureChest.InitLootForHero(null, obj, hero, true);
            }
        }
    }

    public void SpawnChestWithHeadgear()
    {
        // The flag brackets only the Init call. The chest appears 1 unit below the hero and is
        // registered with the current level after Init. SpawnChestWithOutfit,
        // SpawnChestWithShield, SpawnChestWithAxe and SpawnChestWithClub follow the same steps
        // with their own flags.
        spawnChestWithHeadgear = true;
        GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
        chestGo.GetComponent<TreasureChest>().Init(hero);
        spawnChestWithHeadgear = false;

        hero.levelCreator.AddToCurrentLevel(chestGo);
    }

    public void SpawnChestWithOutfit()
    {
        spawnChestWithOutfit = true;
        GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
        chestGo.GetComponent<TreasureChest>().Init(hero);
        spawnChestWithOutfit = false;

        hero.levelCreator.AddToCurrentLevel(chestGo);
    }

    public void SpawnChestWithShield()
    {
        spawnChestWithShield = true;
        GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
        chestGo.GetComponent<TreasureChest>().Init(hero);
        spawnChestWithShield = false;

        hero.levelCreator.AddToCurrentLevel(chestGo);
    }

    public void SpawnChestWithAxe()
    {
        spawnChestWithAxe = true;
        GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
        chestGo.GetComponent<TreasureChest>().Init(hero);
        spawnChestWithAxe = false;

        hero.levelCreator.AddToCurrentLevel(chestGo);
    }

    public void SpawnChestWithClub()
    {
        spawnChestWithClub = true;
        GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
        chestGo.GetComponent<TreasureChest>().Init(hero);
        spawnChestWithClub = false;

        hero.levelCreator.AddToCurrentLevel(chestGo);
    }

    public void SetRoomCTF()
    {
        hero.levelCreator.upcomingRoomsToCreate.Clear();
        hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.ctfRoom.GetComponent<LevelCreatorRoom>());
    }

    public void SetRoomZaeries()
    {
        hero.levelCreator.upcomingRoomsToCreate.Clear();
        hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.attackOfTheZaeriesRoom.GetComponent<LevelCreatorRoom>());
    }

    /// <summary>
    /// Raises both max and current health by 10 for every hero, so a hero at 30 of 50 ends at 40 of
    /// 60. Sparkles are emitted twice per hero, and one sound plays, using the console hero's clip.
    /// </summary>
    public void MaxHealthUp()
    {
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
        {
            Hero h = hero.ui.gameInfo.heroes[i];
            h.maxHealth += 10;
            h.health += 10;
            h.ui.EmitMaxHealthIncreasedSparkles();
            h.ui.EmitMaxHealthIncreasedSparkles();
        }
        hero.ui.vm.PlaySoundEffect(hero.maxHealthIncreaseSound);
    }

    /// <summary>
    /// Used by 'item rarity 3'; the other rarity commands write the field directly, with the same
    /// effect.
    /// </summary>
    private void ForceItemRarity(int rarity)
    {
        forceItemRarity = rarity;
    }

    /// <summary>
    /// Each is set true by its command and never set back by this class, which also does not read
    /// them.
    /// </summary>
    public bool forceElites;
    public bool tankyMonsters;
    public bool forceShrines;

    /// <summary>
    /// Sets each hero one soul below maxSouls, then drops one soul at that hero's position through
    /// the console hero's pool manager, which serves all heroes.
    /// </summary>
    public void MaxSouls()
    {
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
        {
            Hero h = hero.ui.gameInfo.heroes[i];
            h.souls = h.maxSouls - 1;

            hero.ui.poolManager.PutSoulAtPosition(h.transform.position, h);
        }
    }

    /// <summary>
    /// Weapons, shields and garments are granted seven times each, with AssignRandomAttributes
    /// called with 1 through 7 in turn. Everything else in the chest's contents is granted once,
    /// without EquipmentAttributes and with false as the last InitLootForHero argument. For
    /// example, 4 equipment prefabs and 2 others yield 4×7+2 = 30 items.
    /// </summary>
    private void GiveEverything()
    {
        GameObject item = null;

        foreach (GameObject obj in hero.ui.prefabMaster.treasureChest.GetComponent<TreasureChest>().possibleContents)
        {
            if (obj.GetComponent<Weapon2>() != null || obj.GetComponent<Shield>() != null || obj.GetComponent<Garment>() != null)
            {
                for (int x = 1; x <= 7; x++)
                {
                    item = Instantiate(obj, hero.transform.position, Quaternion.identity) as GameObject;
                    item.AddComponent<EquipmentAttributes>().AssignRandomAttributes(x, hero);
                    TreasureChest.InitLootForHero(null, item, hero, true);
                }
            }
            else
            {
                item = Instantiate(obj, hero.transform.position, Quaternion.identity) as GameObject;
                TreasureChest.InitLootForHero(null, item, hero, false);
            }
        }
    }

    /// <summary>
    /// Each frame advances the border flash, detects a toggle, and advances the fade. Then, if the
    /// console is fading in or open, it handles exactly one of Return, Up Arrow, Escape, Backspace
    /// or a typed key, in that order of priority.
    /// </summary>
    public void Update()
    {
        GameObject spawnedItem = null;

		if (executingGreenBorder)
		{
			// SmoothStep eases the 0..1 timer before the Lerp, so the colour changes slowly at the
			// start and end of the 0.5 seconds and fastest in the middle.
			inputBorder.color = Color.Lerp(inputBorderGreen, inputBorderNormal, Mathf.SmoothStep(0f, 1f, sshBorder.GetPercentage()));
			if (sshBorder.IsDone())
			{
				executingGreenBorder = false;
			}
		}

        // Becomes true when there are several heroes and at least one uses the keyboard. In that
        // case the back-quote fallback below is skipped, and keyboard players toggle through their
        // own DevConsole action.
        bool allHeroDevConsole = false;
        bool doToggle = false;
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
        {
            Hero h = hero.ui.gameInfo.heroes[i];
            // A hero's DevConsole action toggles only while time is running and the massive GUI is
            // hidden. Several heroes pressing it in the same frame still toggle once, because
            // doToggle is only a flag.
            if (HeroInput.GetActionDown(MimAction.DevConsole, h) && Time.timeScale > 0f && hero.ui.massiveGui.gameObject.activeSelf == false)
            {
                doToggle = true;
            }

            if (hero.ui.gameInfo.heroes.Count > 1 && h.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard)
            {
                allHeroDevConsole = true;
            }
        }

        // With several heroes and none on the keyboard, back-quote toggles the console, and this
        // path does not check Time.timeScale or the massive GUI. With a single hero this path is
        // never taken.
        if (hero.ui.gameInfo.heroes.Count > 1 && allHeroDevConsole == false && Input.GetKeyDown(KeyCode.BackQuote))
        {
            doToggle = true;
        }

        if (doToggle)
        {
            // The toggle goes by the title, not by state. During either fade the title is active,
            // so a toggle then always calls HideConsole and restarts the fade-out.
            if (title.gameObject.activeSelf)
            {
                HideConsole();
            }
            else
            {
                ShowConsole();
            }
        }

        float percentage = 0f;
        GUITexture texture = null;
        GUIText text = null;
        switch (state)
        {
            // Each element's alpha eases from 0 to the alpha recorded in Start. A stored 0.8 at
            // 50% progress gives 0.4, since SmoothStep maps the midpoint to the midpoint. IndexOf
            // returns i here because each component was added once.
            case 2: // Showing.
                {
                    percentage = ssh.GetPercentage();
                    for (int i = 0; i < guiElements.Count; i++)
                    {
                        GUIElement element = guiElements[i];
                        texture = element.GetComponent<GUITexture>();
                        text = element.GetComponent<GUIText>();
                        if (texture != null)
                        {
                            Color c = texture.color;
                            c.a = Mathf.SmoothStep(0f, (float)guiElementAlphas[guiElements.IndexOf(element)], percentage);
                            texture.color = c;
                        }
                        else if (text != null)
                        {
                            Color c = text.color;
                            c.a = Mathf.SmoothStep(0f, (float)guiElementAlphas[guiElements.IndexOf(element)], percentage);
                            text.color = c;
                        }
                    }

                    // The title becomes active on the first frame of fading in, and that is what
                    // both the toggle check and the input block test.
                    if (!title.gameObject.activeSelf)
                    {
                        title.gameObject.SetActive(true);
                    }

                    // After the 0.2 seconds the state becomes 3. No case runs in state 3, so every
                    // alpha keeps the value set on this last fade frame.
                    if (ssh.IsDone())
                    {
                        state = 3;
                    }
                    break;
                }
            // The same loop in reverse: alphas ease from the recorded value down to 0.
            case 4: // Hiding.
                {
                    percentage = ssh.GetPercentage();
                    for (int i = 0; i < guiElements.Count; i++)
                    {
                        GUIElement element = guiElements[i];
                        texture = element.GetComponent<GUITexture>();
                        text = element.GetComponent<GUIText>();
                        if (texture != null)
                        {
                            Color c = texture.color;
                            c.a = Mathf.SmoothStep((float)guiElementAlphas[guiElements.IndexOf(element)], 0f, percentage);
                            texture.color = c;
                        }
                        else if (text != null)
                        {
                            Color c = text.color;
                            c.a = Mathf.SmoothStep((float)guiElementAlphas[guiElements.IndexOf(element)], 0f, percentage);
                            text.color = c;
                        }
                    }

                    // HideConsole can start while the title is inactive, for example when it is
                    // called while closed, so the title is activated for the length of the fade.
                    if (!title.gameObject.activeSelf)
                    {
                        title.gameObject.SetActive(true);
                    }

                    if (ssh.IsDone())
                    {
                        // Clearing the input here means a reopened console always starts blank;
                        // typed text survives only while the console stays open.
                        state = 1; // Closed.
                        input.text = "";
                        title.gameObject.SetActive(false);
                    }
                    break;
                }
            case 1: // Closed.
                {
                    break;
                }
        }

        // Keys are processed only while the title is active and the state is 2 or 3, so typing is
        // ignored during a fade-out even though the console is still visible.
        if (title.gameObject.activeSelf)
        {
            if (state == 2 || state == 3)
            {
                // Lowercased and trimmed copy used for matching; the displayed text is untouched,
                // so an input of 'Heal ' matches 'heal'.
                string inputText = input.text.ToLower().Trim();
                // Return is first in this else-if chain, so a frame with Return and any other key
                // only executes the command.
                if (Input.GetKeyDown(Game.GetReturnKeyCode()))
                {
                    // valid chooses between accept feedback and reject feedback; success only
                    // decides whether the input line is cleared. Commands that leave success
                    // false, such as spawning a shrine or a monster, are accepted but keep their
                    // text in the line so Return can repeat them.
                    bool success = false;
                    bool valid = true;
                    GameObject givenItem = null,
                               spawnedMonster = null;
                    // -1 means no monster-count command was entered; any 'monsters N' case sets
                    // it, and it is applied after the switch.
                    int newMonsterCount = -1;



                    Monster spawnedMonsterScript = null;
                    // Three units ahead along the hero's facing, read from the sign of
                    // localScale.x, where zero counts as facing right. A hero at (5, 2) with scale
                    // x of -1 gives (2, 2); the z value is dropped by the Vector2.
                    Vector2 heroSlightlyInFrontOfHero = hero.transform.position + new Vector3(hero.transform.localScale.x >= 0 ? 3 : -3, 0);

                    // Rewrites the text to one of eight monster commands before the switch, so the
                    // chosen monster goes through its normal spawn case; 'spawn bloat' and 'spawn
                    // shade' are not in this list.
                    if (inputText == "spawn random monster")
                    {
                        List<string> spawnMonsterChoices = new List<string>();
                        spawnMonsterChoices.Add("archer");
                        spawnMonsterChoices.Add("conductor");
                        spawnMonsterChoices.Add("fire mage");
                        spawnMonsterChoices.Add("leaper");
                        spawnMonsterChoices.Add("ogre");
                        spawnMonsterChoices.Add("zaerie");
                        spawnMonsterChoices.Add("flail knight");
                        spawnMonsterChoices.Add("feeler");
                        inputText = "spawn " + spawnMonsterChoices[Random.Range(0, spawnMonsterChoices.Count)];
                    }

                    float newCameraSize = 0f;

                    switch (inputText)
                    {
                        case "give everything":
                            {
                                GiveEverything();
                                success = true;
                                break;
                            }
                        case "show controller names":
                            {
                                // Instantiates the Resources prefab every time, so repeating the
                                // command adds another copy.
                                Instantiate(Resources.Load("ControllerNameDebugger"));
                                success = true;
                                break;
                            }
                        case "spawn fire shrine":
                            {
                                // The shrine commands are accepted but leave success false, so the
                                // text stays in the line after the shrine appears.
                                Shrine shrine = CreateShrine();
                                shrine.InitStone(shrine.fireStone);
                                break;
                            }
                        case "spawn cold shrine":
                            {
                                Shrine shrine = CreateShrine();
                                shrine.InitStone(shrine.coldStone);
                                break;
                            }
                        case "spawn wealth shrine":
                            {
                                Shrine shrine = CreateShrine();
                                shrine.InitStone(shrine.wealthStone);
                                break;
                            }
                        case "spawn haste shrine":
                            {
                                Shrine shrine = CreateShrine();
                                shrine.InitStone(shrine.hasteStone);
                                break;
                            }
                        case "spawn double damage shrine":
                            {
                                Shrine shrine = CreateShrine();
                                shrine.InitStone(shrine.doubleDamageStone);
                                break;
                            }
                        case "spawn health regen shrine":
                            {
                                Shrine shrine = CreateShrine();
                                shrine.InitStone(shrine.healthRegenStone);
                                break;
                            }
                        case "hero always crits":
                            {
                                // Uses GameInfo.global rather than hero.ui.gameInfo, and sets the
                                // crit chance of every hero in that list to 100.
                                for (int i = 0; i < GameInfo.global.heroes.Count; i++)
                                {
                                    GameInfo.global.heroes[i].passives.critChance = 100;
                                }
                                success = true;
                                break;
                            }
                        case "tanky monsters":
                            {
                                tankyMonsters = true;
                                success = true;
                                break;
                            }
                        case "show decal counter":
                            {
                                hero.ui.decalCounter.SetActive(true);
                                success = true;
                                break;
                            }
                        case "respawn monsters":
                            {
                                FlagBanner.RespawnMobs(hero);
                                break;
                            }
                        case "slay all monsters":
                            {
                                // Finds only monsters under the current level container, and only
                                // active ones, because GetComponentsInChildren skips inactive
                                // objects by default. Each one gets a blood splat at its position
                                // before Slay is called with an explosion impact.
                                Component[] monsters = hero.levelCreator.currentLevelContainer.GetComponentsInChildren<Monster>();
                                foreach (Component comp in monsters)
                                {
                                    hero.ui.prefabMaster.CreateBloodSplat(comp.transform.position);
                                    comp.GetComponent<Monster>().Slay(DamageImpactType.Explosion);
                                }

                                success = true;
                                break;
                            }
                        case "revive fallen":
                            {
                                // With one hero this does nothing but still reports success. Each
                                // fallen hero returns with health ceil(0.333 × max), so a max of
                                // 100 gives 34. The hero is set upright, lifted one unit, and has
                                // its revive trigger and bar hidden, while the splash is moved 1.5
                                // below it and emits 100 particles.
                                if (hero.ui.gameInfo.heroes.Count > 1)
                                {
                                    for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
                                    {
                                        Hero h = hero.ui.gameInfo.heroes[i];
                                        if (h.isAlive == false)
                                        {
                                            h.isAlive = true;
                                            h.health = Mathf.CeilToInt(h.maxHealth * 0.333f);
                                            h.transform.localRotation = Quaternion.identity;
                                            Vector3 pos = h.transform.position;
                                            pos.y++;
                                            h.transform.position = pos;
                                            hero.ui.revivalSplash.transform.position = h.transform.position - (Vector3)new Vector2(0f, 1.5f);
                                            hero.ui.revivalSplash.Emit(100);
                                            h.reviveTrigger.SetActive(false);
                                            h.reviveBar.gameObject.SetActive(false);
                                        }
                                    }
                                }
                                success = true;
                                break;
                            }
                        case "reset achievements":
                            {
                                // SendMessage resolves the method by name at runtime on the
                                // achievement helper's GameObject, so renaming that method breaks
                                // this command without a compile error.
                                hero.ui.achievementHelper.SendMessage("ResetAchievements");
                                success = true;
                                break;
                            }
                        case "force elites":
                            {
                                forceElites = true;
                                success = true;
                                break;
                            }
                        case "force shrines":
                            {
                                forceShrines = true;
                                success = true;
                                break;
                            }
                        case "start tutorial":
                            {
                                hero.ui.tutorial.BeginTutorial();
                                success = true;
                                break;
                            }
                        case "debug right trigger":
                            {
                                hero.ui.debugRightTrigger.gameObject.SetActive(!hero.ui.debugRightTrigger.gameObject.activeSelf);
                                success = true;
                                break;
                            }
                        case "item rarity 0":
                            {
                                // 'item rarity 0' stores -1, not 0, which is the value Start sets.
                                forceItemRarity = -1;
                                success = true;
                                break;
                            }
                        case "item rarity 1":
                            {
                                forceItemRarity = 1;
                                success = true;
                                break;
                            }
                        case "item rarity 2":
                            {
                                forceItemRarity = 2;
                                success = true;
                                break;
                            }
                        case "item rarity 3":
                            {
                                ForceItemRarity(3);
                                success = true;
                                break;
                            }
                        case "item rarity 4":
                            {
                                forceItemRarity = 4;
                                success = true;
                                break;
                            }
                        case "item rarity 5":
                            {
                                forceItemRarity = 5;
                                success = true;
                                break;
                            }
                        case "item rarity 6":
                            {
                                forceItemRarity = 6;
                                success = true;
                                break;
                            }
                        case "item rarity 7":
                            {
                                forceItemRarity = 7;
                                success = true;
                                break;
                            }
                        case "delete high scores":
                            {
                                // Loops over indices 0 through 9 inclusive and deletes two
                                // file-name variants for each, 20 delete calls in total, then
                                // clears the high-score screen's cache.
                                for (int i = 0; i <= 9; i++)
                                {
                                    SaveLoad.DeleteFile(Application.persistentDataPath + "/HighScoreList_KittensSacrificed_" + i.ToString() + ".tallowmere");
                                    SaveLoad.DeleteFile(Application.persistentDataPath + "/HighScoreList_KittensSacrificed_" + i.ToString() + "." + SaveLoad.FileExtension + ".tallowmere");
                                }
                                hero.ui.highScoresGUI.ClearCache();
                                success = true;
                                break;
                            }
                        case "delete player prefs":
                            {
                                PlayerPrefs.DeleteAll();
                                // The save call runs before Application.Quit is requested. success
                                // stays false, so the input is not cleared.
                                PlayerPrefsManager.SavePlayerPrefs();
                                Application.Quit();
                                break;
                            }
                        case "camera stop":
                            {
                                // Changes only the camera container's enabled flag; 'camera start'
                                // sets it back.
                                hero.ui.cameraContainer.enabled = false;
                                success = true;
                                break;
                            }
                        case "camera start":
                            {
                                hero.ui.cameraContainer.enabled = true;
                                success = true;
                                break;
                            }
                        case "camera zoom in":
                            {
                                // The size steps by 1 from the first camera's orthographic size,
                                // so 5 becomes 4 for zoom in, and the result goes to SetSize
                                // without a bound check here; zoom in and zoom out leave success
                                // false.
                                newCameraSize = hero.ui.cameraContainer.cameras[0].orthographicSize - 1f;
                                hero.ui.cameraContainer.SetSize(newCameraSize);
                                break;
                            }
                        case "camera zoom out":
                            {
                                newCameraSize = hero.ui.cameraContainer.cameras[0].orthographicSize + 1f;
                                hero.ui.cameraContainer.SetSize(newCameraSize);
                                break;
                            }
                        case "give coins":
                            {
                                // Placed at the hero's own position with 100 as the amount
                                // argument, whereas 'spawn coin' uses 1 and places the coin ahead
                                // of the hero.
                                hero.ui.poolManager.PutCoinAtPosition(hero.transform.position, 100);
                                break;
                            }
                        case "deal damage":
                            {
                                // Deals 1 physical damage to the console hero only.
                                hero.DealDamage(1, ElementType.Physical);
                                break;
                            }
                        case "attack power up":
                            {
                                // Not clamped here, whereas 'damage down' floors baseDamage at 1,
                                // so 'attack power down' can take baseDamage to 0 or below.
                                hero.baseDamage++;
                                break;
                            }
                        case "attack power down":
                            {
                                hero.baseDamage--;
                                break;
                            }
                        case "spawn coin":
                            {
                                hero.ui.poolManager.PutCoinAtPosition(heroSlightlyInFrontOfHero, 1);
                                break;
                            }
                        case "spawn key":
                            {
                                // The key is initialised for the console hero and registered with
                                // the current level through AddToCurrentLevel.
                                GameObject key = (GameObject)Instantiate(hero.ui.prefabMaster.smallKey, heroSlightlyInFrontOfHero, Quaternion.identity);
                                key.GetComponent<SmallKey>().Init(hero);
                                hero.levelCreator.AddToCurrentLevel(key);
                                break;
                            }
                        case "spawn heart":
                            {
                                hero.ui.poolManager.PutHeartAtPosition(heroSlightlyInFrontOfHero);
                                break;
                            }
                        case "spawn health globe":
                            {
                                hero.ui.poolManager.PutHealthGlobeAtPosition(heroSlightlyInFrontOfHero);
                                break;
                            }
                        case "spawn chest":
                            {
                                success = true;
                                // No flag is set, so this chest's Init runs with every
                                // spawnChestWith flag false.
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with shield":
                            {
                                success = true;
                                SpawnChestWithShield();
                                break;
                            }
                        case "spawn chest with katana":
                            {
                                success = true;
                                // Sets the flag inline around Init, the same pattern the
                                // SpawnChestWith methods use.
                                spawnChestWithKatana = true;
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);
                                spawnChestWithKatana = false;

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with ice wand":
                            {
                                success = true;
                                spawnChestWithIceWand = true;
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);
                                spawnChestWithIceWand = false;

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with axe":
                            {
                                success = true;
                                SpawnChestWithAxe();
                                break;
                            }
                        case "spawn chest with emerald dagger":
                            {
                                success = true;
                                spawnChestWithEmeraldDagger = true;
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);
                                spawnChestWithEmeraldDagger = false;

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with flamethrower":
                            {
                                success = true;
                                spawnChestWithFlamethrower = true;
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);
                                spawnChestWithFlamethrower = false;

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with grenades":
                            {
                                success = true;
                                spawnChestWithGrenades = true;
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);
                                spawnChestWithGrenades = false;

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with rocket launcher":
                            {
                                success = true;
                                spawnChestWithRocketLauncher = true;
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);
                                spawnChestWithRocketLauncher = false;

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with club":
                            {
                                success = true;
                                spawnChestWithClub = true;
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);
                                spawnChestWithClub = false;

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with consumable":
                            {
                                success = true;
                                spawnChestWithConsumable = true;
                                GameObject chestGo = Instantiate(hero.ui.prefabMaster.treasureChest, hero.transform.position - (Vector3)new Vector2(0f, 1f), Quaternion.identity) as GameObject;
                                chestGo.GetComponent<TreasureChest>().Init(hero);
                                spawnChestWithConsumable = false;

                                hero.levelCreator.AddToCurrentLevel(chestGo);
                                break;
                            }
                        case "spawn chest with headgear":
                            {
                                success = true;
                                SpawnChestWithHeadgear();
                                break;
                            }
                        case "spawn chest with outfit":
                            {
                                success = true;
                                SpawnChestWithOutfit();
                                break;
                            }
                        case "spawn archer":
                            {
                                // The monster cases only instantiate. InitMonster and registration
                                // with the level happen after the switch for whichever monster was
                                // made.
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.archer, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn conductor":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.conductor, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn fire mage":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.fireMage, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn leaper":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.leaper, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn ogre":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.ogre, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn zaerie":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.zaerie, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn flail knight":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.flailKnight, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn feeler":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.feeler, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn bloat":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.bloat, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "spawn shade":
                            {
                                spawnedMonsterScript = ((GameObject)Instantiate(hero.ui.prefabMaster.shade, heroSlightlyInFrontOfHero, Quaternion.identity)).GetComponent<Monster>();
                                break;
                            }
                        case "set room vials":
                            {
                                // Makes the vials room the only queued room, the same
                                // clear-then-add pattern as the SetRoom methods.
                                hero.levelCreator.upcomingRoomsToCreate.Clear();
                                hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.vialsRoom.GetComponent<LevelCreatorRoom>());
                                success = true;
                                break;
                            }
                        case "set room doubletrouble":
                            {
                                hero.levelCreator.upcomingRoomsToCreate.Clear();
                                hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.screenShotSaturdayRoom.GetComponent<LevelCreatorRoom>());
                                success = true;
                                break;
                            }
                        case "set room ctf":
                            {
                                SetRoomCTF();
                                success = true;
                                break;
                            }
                        case "set room jazza":
                            {
                                SetRoomJazza();
                                success = true;
                                break;
                            }
                        case "set room hydra":
                            {
                                SetRoomHydra();
                                success = true;
                                break;
                            }
                        case "set room timeflux":
                            {
                                hero.levelCreator.upcomingRoomsToCreate.Clear();
                                hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.timeFluxRoom);
                                success = true;
                                break;
                            }
                        case "set room zaeries":
                            {
                                hero.levelCreator.upcomingRoomsToCreate.Clear();
                                hero.levelCreator.upcomingRoomsToCreate.Add(hero.ui.prefabMaster.attackOfTheZaeriesRoom);
                                success = true;
                                break;
                            }
                        case "set room kidnapping":
                            {
                                SetRoomKidnapping(hero);
                                success = true;
                                break;
                            }
                        case "timescale 1":
                            {
                                // 1 is normal speed and 2 doubles it; while timeScale is 0 the
                                // per-hero toggle above is blocked, but typing into an open
                                // console still works.
                                Time.timeScale = 1f;
                                success = true;
                                break;
                            }
                        case "timescale 2":
                            {
                                Time.timeScale = 2f;
                                success = true;
                                break;
                            }
                        case "skip room":
                            {
                                // Accepted with success false, so the text stays in the line and
                                // Return repeats the skip.
                                SkipRoom();
                                break;
                            }
                        case "spawn flag":
                            {
                                // The banner is created 2 units above the hero and added to the
                                // level before Init, the reverse of the chest commands, which call
                                // Init first.
                                FlagBanner banner = ((GameObject)Instantiate(hero.ui.prefabMaster.flagBanner, hero.transform.position + (Vector3)new Vector2(0f, 2f), Quaternion.identity)).GetComponent<FlagBanner>();
                                hero.levelCreator.AddToCurrentLevel(banner.gameObject);
                                banner.Init(hero);
                                break;
                            }
                        case "give all weapons":
                            {
                                // Uses the same selection and random grant as GiveAllWeapons. An
                                // empty list falls through to valid = false, so a hero who owns
                                // every weapon gets the reject feedback.
                                List<GameObject> myWeapons = new List<GameObject>();
                                List<GameObject> chestContents = hero.ui.prefabMaster.treasureChest.GetComponent<TreasureChest>().possibleContents;
                                for (int i = 0; i < chestContents.Count; i++)
                                {
                                    Weapon2 w = chestContents[i].GetComponent<Weapon2>();
                                    if (w != null)
                                    {
                                        bool alreadyOwned = false;
                                        for (int j = 0; j < hero.inventory.items.Count; j++)
                                        {
                                            InventoryItem item = hero.inventory.items[j];
                                            if (item != null && item.gameObject.CompareTag(w.tag))
                                            {
                                                alreadyOwned = true;
                                                break;
                                            }
                                        }

                                        if (!alreadyOwned)
                                        {
                                            myWeapons.Add(w.gameObject);
                                        }
                                    }
                                }

                                if (myWeapons.Count > 0)
                                {
                                    while (myWeapons.Count > 0)
                                    {
                                        int r = Random.Range(0, myWeapons.Count);
                                        GameObject obj = myWeapons[r];
                                        myWeapons.RemoveAt(r);

                                        obj = Instantiate(obj, hero.transform.position, Quaternion.identity) as GameObject;
                                        obj.gameObject.AddComponent<EquipmentAttributes>().AssignRandomAttributes(0, hero);
                                        TreasureChest.InitLootForHero(null, obj, hero, true);
                                    }

                                    success = true;
                                    break;
                                }

                                valid = false;
                                break;
                            }
                        case "heal":
                            {
                                // GiveSuperHeart is called for the console hero, then every hero's
                                // health is set to its maximum.
                                HealHero.GiveSuperHeart(hero);
                                for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
                                {
                                    Hero h = hero.ui.gameInfo.heroes[i];
                                    h.health = h.maxHealth;
                                }
                                success = true;
                                break;
                            }
                        case "give bow":
                            {
                                // The give cases only choose a prefab. Instantiation and one copy
                                // per hero happen after the switch.
                                givenItem = (GameObject)Resources.Load("Prefabs/Weapons/Bow");
                                success = true;
                                break;
                            }
                        case "give mr bigguns":
                            {
                                givenItem = hero.ui.prefabMaster.mrBiggunsWeapon;
                                success = true;
                                break;
                            }
                        case "give axe":
                            {
                                givenItem = hero.ui.prefabMaster.axe;
                                success = true;
                                break;
                            }
                        case "give emerald dagger":
                            {
                                givenItem = hero.ui.prefabMaster.emeraldDagger;
                                success = true;
                                break;
                            }
                        case "give flamethrower":
                            {
                                givenItem = hero.ui.prefabMaster.flamethrower;
                                success = true;
                                break;
                            }
                        case "give grenades":
                            {
                                givenItem = hero.ui.prefabMaster.baseballGrenade;
                                success = true;
                                break;
                            }
                        case "give ice wand":
                            {
                                givenItem = hero.ui.prefabMaster.iceWand;
                                success = true;
                                break;
                            }
                        case "give katana":
                            {
                                givenItem = hero.ui.prefabMaster.katana;
                                success = true;
                                break;
                            }
                        case "give rocket launcher":
                            {
                                givenItem = hero.ui.prefabMaster.rocketLauncher;
                                success = true;
                                break;
                            }
                        case "give club":
                            {
                                givenItem = hero.ui.prefabMaster.spikedClub;
                                success = true;
                                break;
                            }
                        case "give antistun potion":
                            {
                                givenItem = hero.ui.prefabMaster.antiStunPotion;
                                success = true;
                                break;
                            }
                        case "give health potion":
                            {
                                givenItem = hero.ui.prefabMaster.healthPotion;
                                success = true;
                                break;
                            }
                        case "give key":
                            {
                                // Created at the hero's position and initialised, but not added to
                                // the level, and success stays false.
                                GameObject key = (GameObject)Instantiate(hero.ui.prefabMaster.smallKey, hero.transform.position, Quaternion.identity);
                                key.GetComponent<SmallKey>().Init(hero);
                                break;
                            }
                        case "kill":
                            {
                                for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
                                {
                                    Hero h = hero.ui.gameInfo.heroes[i];
                                    // Health is set to 1 first, so DealDamage then deals exactly 1
                                    // to each hero, whatever its health was before.
                                    h.health = 1;
                                    h.DealDamage(h.health, ElementType.Physical);
                                }
                                success = true;
                                break;
                            }
                        case "max health up":
                            {
                                MaxHealthUp();
                                break;
                            }
                        case "max health down":
                            {
                                // Changes only the console hero and floors both values at 1:
                                // health 5 and max 12 become -5 and 2, and health is then raised
                                // to 1.
                                hero.health -= 10;
                                hero.maxHealth -= 10;
                                if (hero.health < 1)
                                {
                                    hero.health = 1;
                                }
                                if (hero.maxHealth < 1)
                                {
                                    hero.maxHealth = 1;
                                }
                                break;
                            }
                        case "damage up":
                            {
                                hero.baseDamage++;
                                break;
                            }
                        case "damage down":
                            {
                                // Floored at 1, so from 1 the command leaves baseDamage unchanged.
                                hero.baseDamage--;
                                if (hero.baseDamage < 1)
                                {
                                    hero.baseDamage = 1;
                                }
                                break;
                            }
                        case "max souls":
                            {
                                MaxSouls();
                                break;
                            }
                        case "monsters 10":
                            {
                                // The ten monster-count cases only record their number;
                                // monstersToSpawn and success are set once after the switch.
                                newMonsterCount = 10;
                                break;
                            }
                        case "monsters 20":
                            {
                                newMonsterCount = 20;
                                break;
                            }
                        case "monsters 30":
                            {
                                newMonsterCount = 30;
                                break;
                            }
                        case "monsters 40":
                            {
                                newMonsterCount = 40;
                                break;
                            }
                        case "monsters 50":
                            {
                                newMonsterCount = 50;
                                break;
                            }
                        case "monsters 60":
                            {
                                newMonsterCount = 60;
                                break;
                            }
                        case "monsters 70":
                            {
                                newMonsterCount = 70;
                                break;
                            }
                        case "monsters 80":
                            {
                                newMonsterCount = 80;
                                break;
                            }
                        case "monsters 90":
                            {
                                newMonsterCount = 90;
                                break;
                            }
                        case "monsters 100":
                            {
                                newMonsterCount = 100;
                                break;
                            }
                        default:
                            {
                                // Unknown text, including an empty line, is rejected with a screen
                                // shake and the invalid sound.
                                valid = false;
                                break;
                            }
                    }

                    // Runs for every spawn-monster case, including the one picked by 'spawn random
                    // monster'; InitMonster runs before the monster is added to the level.
                    if (spawnedMonsterScript != null)
                    {
                        Monster.InitMonster(spawnedMonsterScript, hero, false);
                        hero.levelCreator.AddToCurrentLevel(spawnedMonsterScript.gameObject);
                    }

                    // For example 'monsters 30' sets monstersToSpawn to 30 and marks success, so
                    // the line is cleared.
                    if (newMonsterCount > -1) { monstersToSpawn = newMonsterCount; success = true; }

                    // givenItem is a prefab reference. The instance made here only serves as a
                    // template for the per-hero copies below.
                    if (givenItem != null)
                    {
                        if (valid)
                        {
                            spawnedItem = (GameObject)Instantiate(givenItem, hero.transform.position, Quaternion.identity);
                        }
                    }

                    if (valid)
                    {
                        // Stored before the feedback runs, so Up Arrow can recall any accepted
                        // command, including those that left the text in the line.
                        lastEntry = inputText;

                        if (spawnedItem != null)
                        {
                            for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
                            {
                                Hero h = hero.ui.gameInfo.heroes[i];
                                // Each hero receives its own clone of the template; with 2 heroes
                                // that makes 3 instances, and the template is destroyed after the
                                // loop. Consumables get no EquipmentAttributes.
                                GameObject item = (GameObject)Instantiate(spawnedItem); //give a copy of the spawned item to each player
                                if (item.gameObject.GetComponent<Consumable>() == null) //if not a consumable
                                {
                                    item.AddComponent<EquipmentAttributes>().AssignRandomAttributes(0, h);
                                }
                                TreasureChest.InitLootForHero(null, item, h, true);
                            }
                            Destroy(spawnedItem.gameObject);
                        }

                        hero.ui.vm.PlaySoundEffect(confirmSound);
                        // Accept feedback: the confirm sound plus the 0.5 second green border
                        // flash.
                        ExecuteGreenBorder();

                        //  Enlarge loading bar to account for addition of cheat lines
                        if (!cheatLines.activeSelf)
                        {
                            // Runs once. After the first accepted command cheatLines stays active,
                            // so the loading bar's inset y is set to 7 only at that moment.
                            cheatLines.SetActive(true);
                            Rect rect = hero.ui.loadingBar.bar.pixelInset;
                            rect.y = 7f; //shift loading bar up a little bit to account for added line
                            hero.ui.loadingBar.bar.pixelInset = rect;
                        }
                    }
                    else
                    {
                        // Reject feedback; forcing success to false keeps the rejected text in the
                        // line so it can be corrected.
                        hero.ShakeScreen();
                        hero.ui.vm.PlaySoundEffect(invalidSound);
                        success = false;
                    }

                    if (success)
                    {
                        // Cleared only on success, so an accepted command with success false keeps
                        // its text.
                        input.text = "";
                    }
                }
                else if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    // Replaces the whole input with lastEntry. With an empty lastEntry nothing is
                    // recalled and no sound plays.
                    if (lastEntry.Length > 0)
                    {
                        input.text = lastEntry;
                        hero.ui.vm.PlaySoundEffect(keyDownSound);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // Starts the fade-out; the typed text is cleared when that fade finishes.
                    HideConsole();
                }
                else if (Input.GetKeyDown(KeyCode.Backspace) || (Input.GetKey(KeyCode.Backspace) && Time.time >= timeLastPressedBackspace + 0.3f))
                {
                    // Only a fresh press resets the timer. Pressed at 10.0 s, it deletes one
                    // character at once; if the key is held, deletion resumes at 10.3 s and then
                    // repeats every frame, because holding never updates the timer.
                    if (Input.GetKeyDown(KeyCode.Backspace))
                    {
                        timeLastPressedBackspace = Time.time;
                    }

                    if (input.text.Length > 0)
                    {
                        input.text = input.text.Substring(0, input.text.Length - 1);
                        hero.ui.vm.PlaySoundEffect(keyDownSound);
                    }
                }
                else
                {
                    // Only keys listed in inputKeyCodes are typed. Keys not in the list, such as
                    // Return or Escape, are handled above or ignored.
                    for (int i = 0; i < inputKeyCodes.Count; i++)
                    {
                        KeyCode k = inputKeyCodes[i];
                        if (Input.GetKeyDown(k))
                        {
                            string addition = "";
                            switch (k)
                            {
                                case KeyCode.Space:
                                    {
                                        // Space must be mapped, because its KeyCode name would add
                                        // the word 'space'.
                                        addition = " ";
                                        break;
                                    }
                                case KeyCode.Alpha0:
                                    {
                                        // Digit keys are mapped explicitly, because
                                        // KeyCode.ToString gives names such as 'Alpha1'.
                                        addition = "0";
                                        break;
                                    }
                                case KeyCode.Alpha1:
                                    {
                                        addition = "1";
                                        break;
                                    }
                                case KeyCode.Alpha2:
                                    {
                                        addition = "2";
                                        break;
                                    }
                                case KeyCode.Alpha3:
                                    {
                                        addition = "3";
                                        break;
                                    }
                                case KeyCode.Alpha4:
                                    {
                                        addition = "4";
                                        break;
                                    }
                                case KeyCode.Alpha5:
                                    {
                                        addition = "5";
                                        break;
                                    }
                                case KeyCode.Alpha6:
                                    {
                                        addition = "6";
                                        break;
                                    }
                                case KeyCode.Alpha7:
                                    {
                                        addition = "7";
                                        break;
                                    }
                                case KeyCode.Alpha8:
                                    {
                                        addition = "8";
                                        break;
                                    }
                                case KeyCode.Alpha9:
                                    {
                                        addition = "9";
                                        break;
                                    }
                                default:
                                    {
                                        // Other keys add their enum name, so letter keys give 'A'
                                        // to 'Z', which is lowercased below. A key with a longer
                                        // name, such as Minus, would add the whole word 'minus'.
                                        addition = k.ToString();
                                        break;
                                    }
                            }

                            // Lowercasing the addition keeps the line in the same case as the
                            // commands, so no letter typed through this loop needs case folding at
                            // Return.
                            input.text += addition.ToLower();
                            hero.ui.vm.PlaySoundEffect(keyDownSound);

                            break;
                        }
                    }
                }
            }
        }
    }
}
