// Builds the smallest "Dungeon-Day14" scene the game's code needs for one hero, as the engine would
// load it from its scene asset (scenes and prefabs are not written): the game's own components on
// plain objects, with the references their Awake/Start/Update read. Prefabs are templates under an
// inactive "Prefabs" root, put where Resources.Load finds them; Instantiate gives active copies.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class DungeonScene
{
    /// <summary>
    /// The inactive root the prefab templates hang under; Build replaces it, and Prefab needs it
    /// set first.
    /// </summary>
    public static GameObject prefabs;

    // The managers the title carries over, the scene's objects, then one frame (Start).
    public static Hero Build()
    {
        // These managers stand outside the scene object, as if carried over from the title.
        new GameObject("SettingsManager").AddComponent<SettingsManager>();
        new GameObject("LanguageManager").AddComponent<LanguageManager>();
        // Tagged gives each object the tag that game code looks it up by.
        Tagged("VersionChecker", "VersionChecker").AddComponent<VersionChecker>();
        Tagged("ChallengeManager", "ChallengeManager").AddComponent<ChallengeManager>();
        prefabs = new GameObject("Prefabs");
        // Switched off before any template is added, so no template's behaviours ever wake or
        // update.
        prefabs.SetActive(false);
        BuildPrefabs();

        // The scene's roots are all active before any Awake runs, as when the engine loads a scene.
        GameObject scene = new GameObject("Scene");
        // Wiring after creation works only because this root is off; activating it wakes every
        // part at once with its references already set.
        scene.SetActive(false);
        PrefabMaster pm = In(scene, Tagged("PrefabMaster", "PrefabMaster")).AddComponent<PrefabMaster>();
        In(scene, Tagged("ShieldColliders", "SHIELD_COLLIDERS"));
        In(scene, new GameObject("ControllerWasConnectedThisFrame")).AddComponent<ControllerWasConnectedThisFrame>();
        GameObject lcObject = In(scene, Tagged("LevelCreator", "LevelCreator"));
        lcObject.AddComponent<AudioSource>();
        LevelCreator lc = lcObject.AddComponent<LevelCreator>();
        MyUI ui = BuildUI(In(scene, Tagged("UI", "UI")));
        ui.cameraContainer = BuildCamera(scene, ui);
        Hero hero = BuildHero(In(scene, Tagged("Hero", "Hero")));
        // The prefab master and the canvas's hero are assigned after BuildHero but still before
        // activation.
        ui.prefabMaster = pm;
        ui.newCanvas.hero = hero;
        scene.SetActive(true);
        // Each child moves to the top level, keeping its world position; ToList copies the
        // children first because reparenting changes the collection being walked.
        foreach (Transform root in scene.transform.Cast<Transform>().ToList()) root.SetParent(null, true);
        // The emptied wrapper is destroyed at once, leaving the parts as scene roots.
        Object.DestroyImmediate(scene);
        // The level creator's scheduled CreateNewLevel is cancelled, so no level is generated and
        // tests decide what rooms exist.
        lc.CancelInvoke("CreateNewLevel");
        // The punisher stands in the first room; RoomCreator hands it to the UI.
        ui.punisher = Object.Instantiate(pm.punisher).GetComponent<Punisher>();
        ui.punisher.Init(hero);
        EngineLoop.RunFrame();
        return hero;
    }

    // The hero prefab: the behaviours that run only while something happens start disabled.
    public static Hero BuildHero(GameObject go)
    {
        go.layer = 13;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(Vector3.zero, new Vector3(1f, 2f, 0f));
        go.AddComponent<AudioSource>();
        Fill(go.AddComponent<Inventory>());
        // The feet collider is a child on the same layer as the body; walking reads it.
        CircleCollider2D feet = Part<CircleCollider2D>(go, "Feet");
        feet.gameObject.layer = 13;
        Off<HeroIsWalking>(go).feetFloorCollider = feet;
        Off<ObjectIsFlipping>(go);
        Off<HeroHealthWarning>(go);
        Off<HeroIsFlinching>(go);
        Off<HeroIsSpinning>(go);
        Off<HeroIsWaypointing>(go);
        Off<ScreenIsShaking>(go);
        // Fill runs after the behaviours above are added, so the hero's empty engine-part slots
        // get children while its game-part slots are wired below.
        Hero hero = Fill(go.AddComponent<Hero>());
        hero.inventory = go.GetComponent<Inventory>();
        hero.em = go.AddComponent<EquipmentManager>();
        hero.stats = go.AddComponent<HeroStats>();
        hero.buffs = go.AddComponent<HeroBuffs>();
        hero.rateLimiter = go.AddComponent<HeroInputRateLimiter>();
        hero.inputAxisHelper = go.AddComponent<HeroInputAxisHelper>();
        hero.inputAxisHelper.hero = hero;
        hero.vibrator = go.AddComponent<Vibrator>();
        hero.vibrator.hero = hero;
        hero.stealthComponent = Fill(Off<HeroIsStealthed>(go));
        hero.stealthComponent.hero = hero;
        // Reviving stays off until a hero holds interact at a fallen one.
        hero.revivingAHero = Off<RevivingAHero>(go);
        hero.revivingAHero.hero = hero;
        hero.skinSpriteFlasher = go.AddComponent<SpriteHitFlasher>();
        go.GetComponent<HeroIsFlinching>().hero = hero;
        go.GetComponent<HeroIsFlinching>().neck = hero.neck;
        // The neck is a GameObject slot that Fill created inactive; it is switched on here to
        // carry the shoulders.
        hero.neck.SetActive(true);
        hero.neck.AddComponent<CreatureShoulders>();
        // The scene's hero is player one; further players get higher numbers.
        hero.player.number = 1;
        hero.passives.hero = hero;
        // 100 health, with the warning at a quarter, i.e. 25.
        hero.maxHealth = 100;
        hero.healthWarningThreshold = 0.25f;
        return hero;
    }

    /// <summary>
    /// The behaviour is added switched off, so it won't update until game code enables it.
    /// </summary>
    public static T Off<T>(GameObject go) where T : Behaviour
    {
        T behaviour = go.AddComponent<T>();
        behaviour.enabled = false;
        return behaviour;
    }

    static MyUI BuildUI(GameObject go)
    {
        MyUI ui = Fill(go.AddComponent<MyUI>());
        ui.steamManager = null;
        ui.gameInfo = go.AddComponent<GameInfo>();
        // GameInfo starts as a single-player game: one keyboard player named Player 1.
        ui.gameInfo.playerNames.Add("Player 1");
        ui.gameInfo.PlayerInputTypes.Add(LocalCoopSetupInputType.Keyboard);
        ui.vm = go.AddComponent<VolumeManager>();
        ui.poolManager = go.AddComponent<PoolManager>();
        // Screens and effects shown on demand start hidden.
        ui.combatLog = Fill(Part<CombatLog>(go, "CombatLog", false));
        ui.heroBloodRadiusOverlay = Fill(Part<HeroBloodRadiusOverlay>(go, "HeroBloodRadiusOverlay", false));
        ui.highScoresGUI = Fill(Part<HighScoresGUI>(go, "HighScoresGUI", false));
        ui.heroCollectablesInstructions = Fill(Part<GUIText>(go, "HeroCollectablesInstructions").gameObject.AddComponent<HeroCollectablesInstructions>());
        // The instructions behaviour starts disabled; its text object stays active.
        ui.heroCollectablesInstructions.enabled = false;
        ui.bigBlackScreenOverlay = Fill(Part<BigBlackScreenOverlay>(go, "BigBlackScreenOverlay"));
        // heroHealthText is a GameObject slot that Fill created inactive; here it gets its text
        // and is made active.
        ui.heroHealthText.AddComponent<GUIText>();
        Fill(ui.heroHealthText.AddComponent<HeroHealthText>());
        ui.heroHealthText.SetActive(true);
        ui.treasureChestPopUp = Part<GUIText>(go, "TreasureChestPopUp", false).gameObject.AddComponent<TreasureChestPopUp>();
        Fill(ui.treasureChestPopUp);
        // Likewise the equipment text: a Fill-made inactive slot given its text and behaviours;
        // the fade-out starts disabled.
        ui.heroEquipmentText.AddComponent<GUIText>();
        Fill(ui.heroEquipmentText.AddComponent<HeroEquipmentText>());
        ui.heroEquipmentTextFadeOut = Fill(ui.heroEquipmentText.AddComponent<HeroEquipmentTextFadeOut>());
        ui.heroEquipmentTextFadeOut.enabled = false;
        ui.massiveGui = BuildMassiveGui(go);
        ui.weaponWheel = BuildWeaponWheel(go);
        ui.newCanvas = Fill(Part<NewCanvas>(go, "NewCanvas"));
        // The room name slot is also Fill-made and inactive, so it is switched on before getting
        // its text.
        ui.roomName.SetActive(true);
        ui.roomName.AddComponent<GUIText>();
        Fill(ui.roomName.AddComponent<RoomNumber>());
        ui.bigRoomText = Fill(Part<BigRoomText>(go, "BigRoomText", false));
        ui.youHaveDied = Fill(Part<YouHaveDied>(go, "YouHaveDied", false));
        // The red arrows list holds a single arrow.
        ui.redArrows.Add(Part<SpriteRenderer>(go, "RedArrow"));
        ui.devConsole = Fill(Part<DevConsole>(go, "DevConsole"));
        ui.loadingBar = Fill(Part<LoadingBar>(go, "LoadingBar"));
        ui.interactionText = Fill(Part<GUIText>(go, "InteractionText").gameObject.AddComponent<InteractionText>());
        ui.bloodOverlay = Part<GUITexture>(go, "BloodOverlay", false).gameObject.AddComponent<BloodOverlay>();
        ui.damageIndicator = Fill(Part<DamageIndicator>(go, "DamageIndicator", false));
        ui.collectablesText = Fill(Part<GUIText>(go, "CollectablesText").gameObject.AddComponent<HeroCollectablesText>());
        return ui;
    }

    // The pause menu, closed: its categories and items are made from two prefabs.
    static MassiveGui BuildMassiveGui(GameObject parent)
    {
        MassiveGui gui = Fill(Part<MassiveGui>(parent, "MassiveGui", false));
        // The rarity colour list holds one entry.
        gui.panelItemBackgroundRarityColors.Add(Color.white);
        // Fill made the categories container inactive; it is switched on while the GUI itself
        // stays hidden.
        gui.categoriesContainer.SetActive(true);
        // The category template gets its component but is not filled; only the item template is.
        gui.categoryPrefab = Prefab("MassiveGuiCategory");
        gui.categoryPrefab.AddComponent<MassiveGuiCategory>();
        gui.leftPanel = Fill(Part<MassiveGuiPanelLeft>(gui.gameObject, "LeftPanel"));
        gui.leftPanel.massiveGui = gui;
        gui.leftPanel.itemPrefab = Prefab("MassiveGuiPanelItem");
        Fill(gui.leftPanel.itemPrefab.AddComponent<MassiveGuiPanelItem>());
        gui.leftPanel.selector = Fill(Part<MassiveGuiPanelItemSelector>(gui.leftPanel.gameObject, "Selector"));
        gui.leftPanel.selector.panel = gui.leftPanel;
        gui.rightPanel = Part<MassiveGuiPanelRight>(gui.gameObject, "RightPanel");
        // The canvas text is set before Fill, so Fill sees the slot taken and leaves it.
        gui.rightPanel.canvasTextRectTransform = Part<RectTransform>(gui.rightPanel.gameObject, "CanvasText");
        gui.rightPanel.canvasTextRectTransform.gameObject.AddComponent<Text>();
        Fill(gui.rightPanel);
        gui.rightPanel.massiveGui = gui;
        gui.breadcrumbTrail = Fill(Part<MassiveGuiBreadcrumbTrail>(gui.gameObject, "BreadcrumbTrail"));
        gui.breadcrumbTrail.massiveGui = gui;
        gui.alert = Fill(Part<MassiveGuiAlert>(gui.gameObject, "Alert"));
        return gui;
    }

    // The camera container follows its target, which it puts on the hero; the main camera rides in it.
    static CameraContainer BuildCamera(GameObject scene, MyUI ui)
    {
        // The container is a scene root, and its Target child is the point the camera follows.
        GameObject go = In(scene, Tagged("CameraContainer", "CameraContainer"));
        CameraContainer container = go.AddComponent<CameraContainer>();
        container.target = Child(go, "Target");
        // The main camera is a child tagged MainCamera, the tag Camera.main looks for.
        container.cameras.Add(In(go, Tagged("Main Camera", "MainCamera")).AddComponent<Camera>());
        container.stealthKillZoom = Off<StealthKillZoom>(go);
        container.stealthKillZoom.cameraContainer = container;
        container.stealthKillZoom.ui = ui;
        return container;
    }

    // The weapon wheel, closed, with its eight slots.
    static WeaponWheel BuildWeaponWheel(GameObject parent)
    {
        WeaponWheel wheel = Part<WeaponWheel>(parent, "WeaponWheel");
        // The wheel object is set before Fill so Fill leaves it; it starts inactive, which keeps
        // the wheel closed.
        wheel.wheelObjectRectTransform = Part<RectTransform>(wheel.gameObject, "Wheel", false);
        wheel.wheelObject = wheel.wheelObjectRectTransform.gameObject;
        Fill(wheel);
        wheel.allowNewItems = true;
        for (int i = 0; i < 8; i++)
        {
            // Eight slots, each pointing back to its wheel.
            WeaponWheelSlot slot = Part<WeaponWheelSlot>(wheel.wheelObjectRectTransform.gameObject, "Slot" + i);
            slot.weaponWheel = wheel;
            wheel.slots.Add(slot);
        }
        return wheel;
    }

    // The prefabs the scene's code loads: the hero's starting gear (hair, outfit, shield, axe, health
    // potion), the menu's news parser, floating text, and the punisher the first room holds.
    static void BuildPrefabs()
    {
        Garment<Hair>("Prefabs/Equipment/DefaultHair");
        // The outfit's names use the language key prefix Outfit_TreasureHunterOutfit.
        Names(Garment<Outfit>("Prefabs/Equipment/TreasureHunterOutfit").gameObject, "Outfit_TreasureHunterOutfit");
        // The shield is a sprite whose collider is a separate template, with its prefab scale set
        // to one.
        Shield shield = Fill(Prefab("Prefabs/Equipment/DefaultShield").AddComponent<SpriteRenderer>().gameObject.AddComponent<Shield>());
        shield.prefabLocalScale = new Vector3(1f, 1f, 1f);
        shield.shieldColliderPrefab = Prefab("ShieldCollider");
        shield.shieldColliderPrefab.AddComponent<BoxCollider2D>();
        shield.shieldColliderPrefab.AddComponent<ShieldCollider>();
        GameObject slotItem = Prefab("WeaponWheelSlotItem");
        slotItem.AddComponent<RectTransform>();
        // Eight zero positions, one for each wheel slot.
        slotItem.AddComponent<WeaponWheelSlotItem>().localPositions.AddRange(new Vector3[8]);
        // The axe template is tagged Axe, takes its names from Weapon_Axe keys and shows a sprite.
        Item<Axe>(Names(Prefab("Prefabs/Weapons/Axe", "Axe"), "Weapon_Axe"), slotItem).gameObject.AddComponent<SpriteRenderer>();
        Item<HealthPotion>(Prefab("Prefabs/Consumables/HealthPotion", "HealthPotion"), slotItem);
        Prefab("Prefabs/NewsParser").AddComponent<NewsParser>();
        GameObject floating = Prefab("Prefabs/FloatingText");
        FloatingText text = floating.AddComponent<FloatingText>();
        text.text = text.thisGuiText = floating.AddComponent<GUIText>();
        text.rigidbodyPrefab = Prefab("FloatingTextAnchor");
        text.rigidbodyPrefab.AddComponent<Rigidbody2D>();
        Punisher punisher = Prefab("Prefabs/People/Punisher").AddComponent<Punisher>();
        punisher.finalPunishments.punisher = punisher;
        // One punishment for each PunishmentType value, its pref name Punishment_ followed by the
        // value's name.
        foreach (PunishmentType type in Enum.GetValues(typeof(PunishmentType)))
        {
            punisher.punishments.Add(new Punishment { type = type, prefName = "Punishment_" + type });
        }
        // The punisher's conversation is switched off and holds two empty sentences.
        punisher.conversation = Off<Conversation>(Child(punisher.gameObject, "Conversation"));
        punisher.conversation.sentences.Add(new ConversationSentence());
        punisher.conversation.sentences.Add(new ConversationSentence());
    }

    // A garment prefab: a sprite that knows its own prefab (it copies it for its outline).
    public static T Garment<T>(string path) where T : Garment
    {
        GameObject go = Prefab(path);
        go.AddComponent<SpriteRenderer>();
        T garment = go.AddComponent<T>();
        garment.prefab = go;
        return garment;
    }

    // An inventory item and the picture the weapon wheel shows for it.
    public static T Item<T>(GameObject go, GameObject wheelSlotItem) where T : InventoryItem
    {
        T item = go.AddComponent<T>();
        item.weaponWheelSlotItemPrefab = wheelSlotItem;
        return item;
    }

    // The item's names by rarity: language keys <prefix>_<rarity><n>.
    public static GameObject Names(GameObject item, string stringIDPrefix)
    {
        item.AddComponent<RarityNames>().stringIDPrefix = stringIDPrefix;
        return item;
    }

    // A prefab template kept where Resources.Load finds it; Instantiate gives an active copy.
    public static GameObject Prefab(string path, string tag = "Untagged")
    {
        // The template is named after the last path segment: Prefabs/Equipment/DefaultShield gives
        // DefaultShield, and a path with no slash is used whole since LastIndexOf returns -1.
        GameObject go = Child(prefabs, path.Substring(path.LastIndexOf('/') + 1));
        go.tag = tag;
        Resources.Add(path, go);
        return go;
    }

    // Fills a component's empty serialized slots for plain engine parts (texts, textures, sounds,
    // particles, sprites, transforms, objects) with a child holding one, as its prefab would;
    // object slots start inactive. Game parts, physics and prefab slots are wired by the caller.
    public static T Fill<T>(T component) where T : Component
    {
        // Walks up the class chain as far as MonoBehaviour, reading each class's own fields, so
        // inherited slots are filled too.
        for (Type t = component.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Type ft = f.FieldType;
                // Skipped: fields Unity wouldn't serialize, non-object fields, slots already set,
                // and any field whose name ends in Prefab.
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized
                    || !typeof(Object).IsAssignableFrom(ft) || (Object)f.GetValue(component) != null || f.Name.EndsWith("Prefab")) continue;
                // A GameObject slot gets an inactive child named after the field.
                if (ft == typeof(GameObject)) f.SetValue(component, Child(component.gameObject, f.Name, false));
                else if (typeof(Component).IsAssignableFrom(ft) && ft.Assembly == typeof(Component).Assembly
                    && !typeof(Collider2D).IsAssignableFrom(ft) && ft != typeof(Rigidbody2D)) f.SetValue(component, Part(ft, component.gameObject, f.Name));
            }
        }
        return component;
    }

    static GameObject Tagged(string name, string tag)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        return go;
    }

    static GameObject In(GameObject parent, GameObject go)
    {
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = In(parent, new GameObject(name));
        // Inactive children are used for hidden screens and for slots filled by Fill.
        go.SetActive(active);
        return go;
    }

    public static T Part<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return (T)Part(typeof(T), parent, name, active);
    }

    static Component Part(Type type, GameObject parent, string name, bool active = true)
    {
        GameObject go = Child(parent, name, active);
        // Every GameObject already has a Transform, which can't be added twice, so the child's own
        // one is returned.
        if (type == typeof(Transform)) return go.transform;
        // AddComponent<T> is called through reflection because the type is known only at run time.
        return (Component)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(type).Invoke(go, null);
    }
}
