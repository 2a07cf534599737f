/// <summary>
/// Defines the game's shared enumerations and one small interface. They cover challenges, damage
/// and elements, entities, weapons, gear attributes, key bindings, languages, menu actions, co-op
/// setup, sorting layers, save files and many per-object state machines. The types hold no
/// behaviour; their value lies in the fixed integers they attach to names. Most members carry
/// explicit numbers, so reordering members keeps their integers, while renumbering changes what any
/// stored or compared integer means. Enums with no 0 member leave unset fields holding an unnamed
/// value. Parallel enums such as EntityType, WeaponType and MonsterType number the same names
/// differently.
/// </summary>
public enum ChallengeType
{
    /// <summary>
    /// None is 0, so an unset ChallengeType reads as None; the rest fall in hundreds bands: 101 to
    /// 105, 201 to 208, 301 to 309 and 401 to 402.
    /// </summary>
    None = 0,
    ShieldChallenge = 101,
    OneHundredHealthChallenge = 102,
    StunnableChallenge = 103,
    EliteChallenge = 104,
    DoubleSpeedChallenge = 105,
    /// <summary>
    /// This band shares names with WeaponType and EntityType but not their numbers:
    /// IceWandChallenge is 201, WeaponType.IceWand is 5 and EntityType.IceWand is 19, so an integer
    /// cast between them gives the wrong member.
    /// </summary>
    IceWandChallenge = 201,
    AxeChallenge = 202,
    SpikedClubChallenge = 203,
    FlamethrowerChallenge = 204,
    RocketLauncherChallenge = 205,
    EmeraldDaggerChallenge = 206,
    KatanaChallenge = 207,
    GrenadeChallenge = 208,
    OgreChallenge = 301,
    FireMageChallenge = 302,
    ZaerieChallenge = 303,
    FlailKnightChallenge = 304,
    LeaperChallenge = 305,
    ArcherChallenge = 306,
    ConductorChallenge = 307,
    FeelerChallenge = 308,
    BloatChallenge = 309,
    AcidTrapChallenge = 401,
    SpikeChallenge = 402
}

/// <summary>
/// No member is 0, so default(DamageImpactType) is an unnamed value and Enum.IsDefined reports
/// false for it.
/// </summary>
public enum DamageImpactType
{
    Melee = 1,
    Ranged = 2,
    Explosion = 3
}

/// <summary>
/// Backed by a byte, so only 0 to 255 fit; Disk is 0 and therefore the default.
/// </summary>
public enum DataLocation : byte
{
    Disk = 0,
    DataClass = 1
}

/// <summary>
/// States run 1 to 4 in the order Hidden, BecomingShown, Showing, BecomingHidden; 0 names no state,
/// so an unset field holds no named state.
/// </summary>
public enum DevConsoleState
{
    Hidden = 1,
    BecomingShown = 2,
    Showing = 3,
    BecomingHidden = 4
}

/// <summary>
/// This enum has the same four-phase shape as DevConsoleState, but it is byte-backed and starts at
/// 0. An unset field here reads as Hidden, while the console enum reads as an unnamed 0.
/// </summary>
public enum DevOutputLoggerState : byte
{
    Hidden = 0,
    FadingIn = 1,
    Showing = 2,
    FadingOut = 3
}

/// <summary>
/// Value 4 has no member: casting 4 yields an unnamed ElementType, and
/// Enum.IsDefined(typeof(ElementType), 4) is false.
/// </summary>
public enum ElementType
{
    Physical = 1,
    Fire = 2,
    Lightning = 3,
    SacrificialKittens = 5,
    Acid = 6
}

/// <summary>
/// Null is 0 and therefore the default; values 1 to 25 run without gaps in one numbering shared by
/// every kind listed.
/// </summary>
public enum EntityType
{
    Null = 0,
    Hydra = 1,
    MrBigguns = 2,
    Archer = 3,
    Bloat = 4,
    Conductor = 5,
    Feeler = 6,
    FlailKnight = 7,
    FireMage = 8,
    Leaper = 9,
    Ogre = 10,
    Zaerie = 11,
    HealthGlobe = 12,
    HealthPotion = 13,
    AntiStunPotion = 14,
    Axe = 15,
    EmeraldDagger = 16,
    Flamethrower = 17,
    Grenades = 18,
    IceWand = 19,
    Katana = 20,
    RocketLauncher = 21,
    SpikedClub = 22,
    LadyTallowmere = 23,
    Versionia = 24,
    SpikeTrap = 25
}

/// <summary>
/// Attributes sit in hundreds bands (101 to 104, 201 to 205, 301 to 309, 401 to 409, 501 to 502),
/// so integer value / 100 gives the band: CritChance 102 / 100 = 1, KatanaDamage 406 / 100 = 4.
/// </summary>
public enum EquipmentAttributeType
{
    BaseDamage = 101,
    CritChance = 102,
    MaxHealth = 103,
    MovementSpeed = 104,
    AllResistances = 201,
    AcidResistance = 202,
    FireResistance = 203,
    LightningResistance = 204,
    PhysicalResistance = 205,
    ExplosionDamage = 301,
    HealthRegen = 302,
    ExtraCoins = 303,
    ExtraHealthDropChance = 304,
    ExtraSouls = 305,
    ReducedStunDuration = 306,
    HealthOnHit = 307,
    MeleeDamage = 308,
    HealthOnKill = 309,
    AxeDamage = 401,
    EmeraldDaggerDamage = 402,
    FlamethrowerDamage = 403,
    GrenadeDamage = 404,
    IceWandDamage = 405,
    KatanaDamage = 406,
    RocketLauncherDamage = 407,
    SpikedClubDamage = 408,
    BowDamage = 409,
    INTERNAL_ItemRarity = 501,
    INTERNAL_TotalAttributePoints = 502
}

/// <summary>
/// FeelerGravityState and FeelerWingState both use GoingUp 1 and GoingDown 2, so their integers
/// match, though as distinct types they need an explicit cast to convert.
/// </summary>
public enum FeelerGravityState
{
    GoingUp = 1,
    GoingDown = 2
}

public enum FeelerState
{
    Wandering = 1,
    ExtendingTongue = 2,
    TongueIsLatched = 3,
    RetractingTongue = 4
}

public enum FeelerWingState
{
    GoingUp = 1,
    GoingDown = 2
}

public enum FlailKnightBallSpinnerState
{
    IdleIn = 1,
    GoingOut = 2,
    SpinningMax = 3,
    GoingIn = 4
}

/// <summary>
/// Null 0 is the default; the other three states run 1 to 3.
/// </summary>
public enum FriendlyBowState
{
    Null = 0,
    IdleWithArrow = 1,
    PullingBack = 2,
    ReleasedAndEmpty = 3
}

public enum GameMode
{
    Singleplayer = 1,
    LocalCoop = 2
}

/// <summary>
/// This enum is byte-backed with Null 0, unlike PlayerGender, which has no 0. Both use Male 1 and
/// Female 2, so a cast between them keeps the name for those two values.
/// </summary>
public enum Gender : byte
{
    Null = 0,
    Male = 1,
    Female = 2
}

public enum HeartStoneState
{
    Null = 0,
    Waiting = 1,
    Expanding = 2,
    Shrinking = 3
}

public enum HydraBodyPart
{
    Head = 1,
    Body = 2
}

public enum HydraFlinchState
{
    Flinching = 1,
    Recovering = 2
}

public enum HydraJawState
{
    Opening = 1,
    Closing = 2
}

/// <summary>
/// Exposes an item's PTBRItemGender and PTBRItemSingularity; backing fields left unset report Male
/// and Singular, the 0 members of both byte enums.
/// </summary>
public interface IPTBRItem
{
    PTBRItemGender PTBRGender { get; }

    PTBRItemSingularity PTBRSingularity { get; }
}

/// <summary>
/// Weapon 1 and Consumable 2 line up with InventoryType Weapons 1 and Consumables 2, while
/// MrBigguns 3 has no InventoryType counterpart.
/// </summary>
public enum InventoryItemType
{
    Null = 0,
    Weapon = 1,
    Consumable = 2,
    MrBigguns = 3
}

public enum InventoryType
{
    Weapons = 1,
    Consumables = 2
}

/// <summary>
/// Values 1 to 36 mix keyboard and Player1 controller actions. Players 2 to 4 each take a block
/// starting at 100, 200 and 300 with the same offsets, so value = (N - 1) * 100 + offset: Player3
/// Attack is 200 + 4 = 204, matching Player2 Attack 104.
/// </summary>
public enum KeyBind
{
    MoveLeft = 1,
    MoveRight = 2,
    Jump = 3,
    Interact = 4,
    Attack = 5,
    Block = 6,
    SwitchWeaponUp = 7,
    SwitchWeaponDown = 8,
    ResetToDefaults = 9,
    SwitchInventoryType = 10,
    /// <summary>
    /// Player1 controller members do not follow the block layout: Player1 Jump is 13, not 2, so the
    /// (N - 1) * 100 formula holds only for Players 2 to 4.
    /// </summary>
    Player1_Controller_MoveLeft = 11,
    Player1_Controller_MoveRight = 12,
    Player1_Controller_Jump = 13,
    Player1_Controller_Interact = 14,
    Player1_Controller_Attack = 15,
    Player1_Controller_Block = 16,
    Player1_Controller_SwitchWeaponUp = 17,
    Player1_Controller_SwitchWeaponDown = 18,
    Player1_Controller_SwitchInventoryType = 19,
    Player1_Controller_Start = 20,
    Player1_Controller_Confirm = 21,
    Player1_Controller_Cancel = 22,
    Player1_Controller_Up = 23,
    Player1_Controller_Down = 24,
    /// <summary>
    /// SwitchInputType 25 and SwitchInputDriver 28 sit among Player1 controller values, so the 11
    /// to 36 range is not Player1-only.
    /// </summary>
    SwitchInputType = 25,
    Player1_Controller_Left = 26,
    Player1_Controller_Right = 27,
    SwitchInputDriver = 28,
    ShowCombatLog = 29,
    Player1_Controller_ShowCombatLog = 30,
    ShowInventory = 31,
    Player1_Controller_ShowInventory = 32,
    ShowWeaponWheel = 33,
    Player1_Controller_ShowWeaponWheel = 34,
    DevConsole = 35,
    Player1_Controller_DevConsole = 36,
    /// <summary>
    /// Player2 block: offsets 0 to 19 in a fixed order that the Player3 and Player4 blocks repeat
    /// exactly.
    /// </summary>
    Player2_Controller_MoveLeft = 100,
    Player2_Controller_MoveRight = 101,
    Player2_Controller_Jump = 102,
    Player2_Controller_Interact = 103,
    Player2_Controller_Attack = 104,
    Player2_Controller_Block = 105,
    Player2_Controller_SwitchWeaponUp = 106,
    Player2_Controller_SwitchWeaponDown = 107,
    Player2_Controller_SwitchInventoryType = 108,
    Player2_Controller_Start = 109,
    Player2_Controller_Confirm = 110,
    Player2_Controller_Cancel = 111,
    Player2_Controller_Up = 112,
    Player2_Controller_Down = 113,
    Player2_Controller_Left = 114,
    Player2_Controller_Right = 115,
    Player2_Controller_ShowCombatLog = 116,
    Player2_Controller_ShowInventory = 117,
    Player2_Controller_ShowWeaponWheel = 118,
    Player2_Controller_DevConsole = 119,
    Player3_Controller_MoveLeft = 200,
    Player3_Controller_MoveRight = 201,
    Player3_Controller_Jump = 202,
    Player3_Controller_Interact = 203,
    Player3_Controller_Attack = 204,
    Player3_Controller_Block = 205,
    Player3_Controller_SwitchWeaponUp = 206,
    Player3_Controller_SwitchWeaponDown = 207,
    Player3_Controller_SwitchInventoryType = 208,
    Player3_Controller_Start = 209,
    Player3_Controller_Confirm = 210,
    Player3_Controller_Cancel = 211,
    Player3_Controller_Up = 212,
    Player3_Controller_Down = 213,
    Player3_Controller_Left = 214,
    Player3_Controller_Right = 215,
    Player3_Controller_ShowCombatLog = 216,
    Player3_Controller_ShowInventory = 217,
    Player3_Controller_ShowWeaponWheel = 218,
    Player3_Controller_DevConsole = 219,
    Player4_Controller_MoveLeft = 300,
    Player4_Controller_MoveRight = 301,
    Player4_Controller_Jump = 302,
    Player4_Controller_Interact = 303,
    Player4_Controller_Attack = 304,
    Player4_Controller_Block = 305,
    Player4_Controller_SwitchWeaponUp = 306,
    Player4_Controller_SwitchWeaponDown = 307,
    Player4_Controller_SwitchInventoryType = 308,
    Player4_Controller_Start = 309,
    Player4_Controller_Confirm = 310,
    Player4_Controller_Cancel = 311,
    Player4_Controller_Up = 312,
    Player4_Controller_Down = 313,
    Player4_Controller_Left = 314,
    Player4_Controller_Right = 315,
    Player4_Controller_ShowCombatLog = 316,
    Player4_Controller_ShowInventory = 317,
    Player4_Controller_ShowWeaponWheel = 318,
    Player4_Controller_DevConsole = 319
}

/// <summary>
/// Null 0 is the default; languages run 1 to 28 with no gaps, so a value v is named when 1 &lt;= v
/// &lt;= 28.
/// </summary>
public enum Language
{
    Null = 0,
    English = 1,
    Spanish = 2,
    French = 3,
    PortugueseBrazil = 4,
    Japanese = 5,
    German = 6,
    Turkish = 7,
    Italian = 8,
    Dutch = 9,
    Danish = 10,
    Finnish = 11,
    Bulgarian = 12,
    Czech = 13,
    Greek = 14,
    Hungarian = 15,
    Korean = 16,
    Norwegian = 17,
    Polish = 18,
    Portuguese = 19,
    Russian = 20,
    Romanian = 21,
    Swedish = 22,
    ChineseSimplified = 23,
    ChineseTraditional = 24,
    Thai = 25,
    Ukrainian = 26,
    Slovenian = 27,
    Latin = 28
}

public enum LevelCreatorPassageSide
{
    Top = 1,
    Right = 2,
    Bottom = 3,
    Left = 4
}

/// <summary>
/// Room prefabs run 1 to 13 with no 0 member, so default(LevelCreatorRoomPrefab) names no prefab.
/// </summary>
public enum LevelCreatorRoomPrefab
{
    Encampment = 1,
    Forest = 2,
    HydraLair = 3,
    CTF = 4,
    JazzaLair = 5,
    KidnappingRoom = 6,
    KidnappingBoss = 7,
    ScreenShotSaturday = 8,
    AttackOfTheZaeries = 9,
    TimeFlux = 10,
    Vials = 11,
    TreasureShop = 12,
    Finale = 13
}

public enum LevelCreatorRoomType
{
    DrunkenWalk = 1,
    HomeTown = 2,
    PoisonTest = 3
}

public enum LevelCreatorState
{
    Idle = 1,
    CreatingLevel = 2
}

public enum LevelUpVialState
{
    Idle = 1,
    Uncorking = 2,
    LiningUpStraw = 3,
    InsertingStraw = 4,
    Drinking1 = 5,
    Drinking2 = 6,
    Drinking3 = 7
}

public enum LevelUpVialType
{
    MaxHealth = 1,
    AttackPower = 2,
    Mystery = 3
}

public enum LocalCoopSetupInputType
{
    Keyboard = 1,
    PlayStation = 2,
    Xbox = 3,
    WiiU = 4
}

/// <summary>
/// Value 4 is skipped, so adding 1 to PlayerChooseInputType 3 gives an unnamed 4 rather than
/// PlayerMapButtons 5.
/// </summary>
public enum LocalCoopSetupStep
{
    HowManyPlayers = 1,
    PlayerEnterName = 2,
    PlayerChooseInputType = 3,
    PlayerMapButtons = 5,
    LoadingDungeon = 6,
    PlayerColumns = 7
}

/// <summary>
/// None is 0 and therefore the default; actions run without gaps from 0 to 77, so a value v is
/// named when 0 &lt;= v &lt;= 77.
/// </summary>
public enum MassiveGuiPanelItemAction
{
    None = 0,
    CreateNewGame = 1,
    ExitGame = 2,
    ReturnToParentMenu = 3,
    RaiseMusicLevel = 4,
    LowerMusicLevel = 5,
    RaiseSfxLevel = 6,
    LowerSfxLevel = 7,
    Purchase = 8,
    Sell = 9,
    SlideDown = 10,
    SetResolution = 11,
    ToggleFullScreen = 12,
    ShowTutorial = 13,
    ShowHighScores = 14,
    EditControls = 15,
    Equip = 16,
    TogglePunishment = 17,
    CreateNewLocalCoopGame = 18,
    ShowPlayerColumns = 19,
    UseKeyboard = 20,
    UseXboxGamepad = 21,
    UsePlayStationGamepad = 22,
    ShowIosLeaderboards = 23,
    ShowIosAchievements = 24,
    ChangeFontSize = 25,
    ShowSteamLeaderboards = 26,
    SellAllJunk = 27,
    ToggleAutoEquipOnOrOff = 28,
    SelectAttributeForItemComparison = 29,
    ToggleAutomaticControllerInputSelection = 30,
    ToggleUpDownNavigatesWeaponWheel = 31,
    ResetIosAchievements = 32,
    CreateNewKeyboardCoopGame = 33,
    EditControlsForKeyboardCoopPlayer = 34,
    SetAntiAliasing = 35,
    AllowVibration = 36,
    ReassignController = 37,
    InvertDPadXAxis = 38,
    InvertDPadYAxis = 39,
    InvertThumbstickXAxis = 40,
    InvertThumbstickYAxis = 41,
    StartChallenge = 42,
    RepositionMobileButtons = 43,
    ToggleXInput = 44,
    ToggleFpsCounter = 45,
    SetTargetFps_NegativeOne = 46,
    SetTargetFps_Thirty = 47,
    SetTargetFps_Sixty = 48,
    WiiUSaveGame = 49,
    ToggleScorchMarks = 50,
    ToggleAllowBlood = 51,
    SkipRoom = 52,
    ForceItemRarity5 = 53,
    ForceItemRarity6 = 54,
    ForceItemRarity7 = 55,
    SetRoomKidnapping = 56,
    SetRoomHydra = 57,
    SetRoomJazza = 58,
    GiveAllWeapons = 59,
    SpawnChestWithHeadgear = 60,
    SpawnChestWithOutfit = 61,
    SpawnChestWithShield = 62,
    SpawnChestWithAxe = 63,
    SetRoomCTF = 64,
    ChangeMobileMovementType = 65,
    SetLanguage = 66,
    RestartTallowmere = 67,
    ForceItemRarity3 = 68,
    ForceItemRarity4 = 69,
    SpawnChestWithClub = 70,
    MaxSouls = 71,
    SetRoomZaeries = 72,
    MaxHealthUp = 73,
    SetMonsterDensity = 74,
    ToggleLockCursorToWindow = 75,
    Resume = 76,
    MobileCoop_EditPlayerName = 77
}

public enum MerchantType
{
    Home = 1,
    Jail = 2
}

/// <summary>
/// Actions run 1 to 17; MoveLeft 6 and MoveRight 7 differ from KeyBind MoveLeft 1 and MoveRight 2,
/// so the two do not convert by cast.
/// </summary>
public enum MimAction
{
    None = 0,
    Pause = 1,
    MoveUp = 2,
    MoveDown = 3,
    Confirm = 4,
    GoBack = 5,
    MoveLeft = 6,
    MoveRight = 7,
    Jump = 8,
    Attack = 9,
    PrevItem = 10,
    NextItem = 11,
    ShieldBlock = 12,
    Interact = 13,
    ShowInventory = 14,
    CombatLog = 15,
    DevConsole = 16,
    ShowWeaponWheel = 17
}

public enum MobileButtonPositionEditorMode
{
    Paused = 1,
    Unpaused = 2
}

public enum MobileInputType
{
    None = 0,
    Touch = 1,
    Controller = 2,
    Keyboard = 3
}

/// <summary>
/// Slider is 0, so an unset MobileMovementTouchType reads as Slider.
/// </summary>
public enum MobileMovementTouchType
{
    Slider = 0,
    Static = 1
}

public enum MonsterExclamationState
{
    Zooming = 1,
    Fading = 2
}

/// <summary>
/// Numbers differ from EntityType for the same names: Archer is 4 here and 3 there, Ogre 8 against
/// 10, so a cast between them mislabels the creature.
/// </summary>
public enum MonsterType
{
    Bat = 1,
    Slime = 2,
    Dwarf = 3,
    Archer = 4,
    RedBandit = 5,
    Conductor = 6,
    FireMage = 7,
    Ogre = 8,
    Zaerie = 9,
    Leaper = 10,
    FlailKnight = 11,
    Feeler = 12,
    Bloat = 13,
    Shade = 14
}

public enum OgreThrowingState
{
    WindingUp = 1,
    Releasing = 2
}

public enum PTBRItemGender : byte
{
    Male = 0,
    Female = 1
}

public enum PTBRItemSingularity : byte
{
    Singular = 0,
    Plural = 1
}

/// <summary>
/// Numbers 1 to 14 differ from EquipmentAttributeType for the same names: CritChance is 1 here but
/// 102 there, and PoisonResistance has no attribute counterpart.
/// </summary>
public enum PassiveType
{
    CritChance = 1,
    ExtraCoins = 2,
    ExtraHealthDropChance = 3,
    ExtraSouls = 4,
    ReducedStunDuration = 5,
    FireResistance = 6,
    LightningResistance = 7,
    PhysicalResistance = 8,
    PoisonResistance = 9,
    HealthOnHit = 10,
    HealthRegen = 11,
    ResistAll = 12,
    AcidResistance = 13,
    HealthOnKill = 14
}

/// <summary>
/// Eight colors numbered 1 to 8; no 0 member, so default(PlayerColor) is unnamed.
/// </summary>
public enum PlayerColor
{
    Green = 1,
    Red = 2,
    Blue = 3,
    Pink = 4,
    Purple = 5,
    Turquoise = 6,
    Orange = 7,
    Yellow = 8
}

public enum PlayerColumnOptionType
{
    Name = 1,
    Color = 2,
    Gender = 3,
    Skin = 4,
    Ready = 5
}

public enum PlayerGender
{
    Male = 1,
    Female = 2
}

public enum PlayerPrefsManagerState
{
    Null = 0,
    InitialWaitingDelay = 1,
    Writing = 2,
    DisplayingDoneMessage = 3,
    FadingOut = 4
}

public enum PooledObjectType
{
    Null = 0,
    Coin = 1,
    FloatingText = 2,
    HealthGlobe = 3,
    Soul = 4,
    ZaerieExplosion = 5,
    Heart = 6
}

public enum RhinoCatSpikeProjectileMode
{
    DirectHoming = 1,
    RotateHoming = 2,
    HardAngle = 3
}

/// <summary>
/// Default is 0 and so the default value; file types run 0 to 7 without gaps.
/// </summary>
public enum SavedFileType
{
    Default = 0,
    SavedGame = 1,
    SavedChallenges = 2,
    SavedLocalAchievements = 3,
    HeroInput = 4,
    HighScoreList = 5,
    WiiUData = 6,
    SavedSettings = 7
}

/// <summary>
/// Idle is 0, so an unset ShadeState reads as Idle.
/// </summary>
public enum ShadeState
{
    Idle = 0,
    Patrolling = 1,
    TurningAround = 2,
    Exclaiming = 3,
    MovingTowardsHero = 4,
    Suiciding = 5
}

/// <summary>
/// Lowered is 0, so an unset ShieldState reads as Lowered.
/// </summary>
public enum ShieldState
{
    Lowered = 0,
    Raised = 1
}

public enum ShrineStoneType
{
    Null = 0,
    DoubleDamage = 1,
    Haste = 2,
    Wealth = 3,
    Regen = 4,
    Cold = 5,
    Fire = 6
}

/// <summary>
/// This enum is declared out of numeric order, and 7 is unused. Enum.GetValues sorts members by
/// value, not by this listing, so iteration yields Default 0, Creatures 1, CreaturesFront 2,
/// CreaturesBack 3, Background 4 and so on.
/// </summary>
public enum SortingLayer
{
    Background = 4,
    DroppedLoot = 6,
    CreaturesBack = 3,
    Default = 0,
    Creatures = 1,
    CreaturesFront = 2,
    Foreground = 5,
    Backdrop = 21,
    BackdropDecals = 22,
    Ground = 8,
    Path = 12,
    Blood = 13,
    Shadows = 14,
    GroundObjects1 = 9,
    GroundObjects2 = 10,
    GroundObjects3 = 11,
    /// <summary>
    /// PathDwellers0 is 23, above PathDwellers1 15, so by value it comes after PathDweller3 17 and
    /// after every other member.
    /// </summary>
    PathDwellers0 = 23,
    PathDwellers1 = 15,
    PathDwellers2 = 16,
    PathDweller3 = 17,
    GroundObjects4 = 18,
    GroundObjects5 = 19,
    GroundObjects6 = 20
}

public enum TreasureChestState
{
    Closed = 1,
    Opening = 2,
    Open = 3,
    Closing = 4
}

/// <summary>
/// Byte-backed with Null 0 as default; only 0 to 255 fit.
/// </summary>
public enum UiArea : byte
{
    Null = 0,
    LeftSide = 1,
    RightSide = 2,
    Bottom = 3,
    Bottom_MassiveGuiButtons = 4,
    Bottom_YouHaveDiedMobileButtons = 5
}

/// <summary>
/// Null 0 is the default; weapons run 1 to 11, numbered apart from EntityType, where Axe is 15 and
/// Bow has no member.
/// </summary>
public enum WeaponType
{
    Null = 0,
    Axe = 1,
    BaseballGrenade = 2,
    EmeraldDagger = 3,
    Flamethrower = 4,
    IceWand = 5,
    Katana = 6,
    MrBiggunsWeapon = 7,
    RocketLauncher = 8,
    SpikedClub = 9,
    FlagBanner = 10,
    Bow = 11
}

public enum WeaponWheelMode
{
    Normal = 1,
    Edit = 2
}

public enum WiiUControllerType
{
    Null = 0,
    GamePad = 1,
    ClassicController = 2,
    ProController = 3
}

/// <summary>
/// Null 0 is the default; the message states run 1 to 4 in the order listed.
/// </summary>
public enum WiiUDataSaverState
{
    Null = 0,
    MakingMessageAppear = 1,
    WaitingBeforeWriting = 2,
    WaitingBeforeFadingOut = 3,
    FadingOutMessage = 4
}
