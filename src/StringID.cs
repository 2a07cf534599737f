/// <summary>
/// Defines every text key the game uses as a public const string whose value spells out its own
/// identifier exactly, so StringID.Hero_Open, the literal "Hero_Open" and
/// nameof(StringID.Hero_Open) are all the same key. The class has no methods, no instance fields
/// and no state. Callers read these constants and pass them to the code that turns a key into shown
/// text, which lives outside this class. Keys are grouped by the word before the first underscore,
/// and trailing parts such as _Caps, _Dots, _Title or a two-digit number mark separate entries
/// within a group. Because C# inlines const values into every place that references them, each
/// key's spelling is fixed into callers when they compile.
/// </summary>
[System.Serializable]
public class StringID
{
    /// <summary>
    /// Every constant below follows the same rule: the string equals the identifier, character for
    /// character. Renaming an identifier without changing its literal still compiles, but code then
    /// asks for the old key under a new name. Changing only the literal silently changes the key
    /// for every caller at their next compile. Because each value matches a unique C# member name,
    /// all values in this class are distinct for as long as that rule holds.
    /// </summary>
    public const string TitleScreen_VersionNumber = "TitleScreen_VersionNumber";
    /// <summary>
    /// Language_Language and Language_Language_Dots are two independent keys. No suffix is derived
    /// from a base key anywhere in this class, so each variant needs its own entry wherever keys
    /// are resolved.
    /// </summary>
    public const string Language_Language = "Language_Language";
    public const string Language_Language_Dots = "Language_Language_Dots";
    /// <summary>
    /// Language_ChangeTheLanguage, Language_ChangeLanguage and Language_ChangeLanguage_Caps share
    /// one stem but are three keys. Editing the text behind one of them has no effect on the other
    /// two.
    /// </summary>
    public const string Language_ChangeTheLanguage = "Language_ChangeTheLanguage";
    public const string Language_ChangeLanguage = "Language_ChangeLanguage";
    public const string Language_ChangeLanguage_Caps = "Language_ChangeLanguage_Caps";
    /// <summary>
    /// The trailing word Language is part of the key's spelling only. This class substitutes
    /// nothing into any string, so whatever fills the shown sentence is supplied by the caller
    /// after lookup.
    /// </summary>
    public const string Language_PlayTallowmereInLanguage = "Language_PlayTallowmereInLanguage";
    /// <summary>
    /// TranslatorName is spelled into the key. Any name that appears in the displayed text is
    /// inserted outside this class, if at all.
    /// </summary>
    public const string Language_TranslatedByTranslatorName = "Language_TranslatedByTranslatorName";
    /// <summary>
    /// The keys from here to Language_RestartToFullyApply are plain text constants. Whatever
    /// restart, apply or save step their wording refers to is carried out by other code, and
    /// nothing here enforces the order those texts describe.
    /// </summary>
    public const string Language_YouWillNeedToRestartTallowmereToApply = "Language_YouWillNeedToRestartTallowmereToApply";
    public const string Language_ApplyAndRestart = "Language_ApplyAndRestart";
    public const string Language_ApplyTheSelectedLanguageAndRestart = "Language_ApplyTheSelectedLanguageAndRestart";
    public const string Language_AnyUnsavedProgressWillBeLost = "Language_AnyUnsavedProgressWillBeLost";
    /// <summary>
    /// Language_LanguageSet and Language_RestartToFullyApply are separate keys. A caller that wants
    /// to show both must look up each one.
    /// </summary>
    public const string Language_LanguageSet = "Language_LanguageSet";
    public const string Language_RestartToFullyApply = "Language_RestartToFullyApply";
    /// <summary>
    /// The language names run from here to Language_Latin, 28 keys in source order. Nothing in this
    /// class maps a system language or culture code to one of them. Their order means nothing to
    /// the compiler, so any list that presents languages in this order must build that list itself.
    /// </summary>
    public const string Language_English = "Language_English";
    public const string Language_Spanish = "Language_Spanish";
    public const string Language_French = "Language_French";
    /// <summary>
    /// Language_PortugueseBrazil and Language_Portuguese, further down, are two distinct keys with
    /// no link between them.
    /// </summary>
    public const string Language_PortugueseBrazil = "Language_PortugueseBrazil";
    public const string Language_Japanese = "Language_Japanese";
    public const string Language_German = "Language_German";
    public const string Language_Turkish = "Language_Turkish";
    public const string Language_Italian = "Language_Italian";
    public const string Language_Dutch = "Language_Dutch";
    public const string Language_Danish = "Language_Danish";
    public const string Language_Finnish = "Language_Finnish";
    public const string Language_Bulgarian = "Language_Bulgarian";
    public const string Language_Czech = "Language_Czech";
    public const string Language_Greek = "Language_Greek";
    public const string Language_Hungarian = "Language_Hungarian";
    public const string Language_Korean = "Language_Korean";
    public const string Language_Norwegian = "Language_Norwegian";
    public const string Language_Polish = "Language_Polish";
    public const string Language_Portuguese = "Language_Portuguese";
    public const string Language_Russian = "Language_Russian";
    public const string Language_Romanian = "Language_Romanian";
    public const string Language_Swedish = "Language_Swedish";
    /// <summary>
    /// Language_ChineseSimplified and Language_ChineseTraditional are two unrelated keys. Their
    /// shared prefix is only part of the spelling.
    /// </summary>
    public const string Language_ChineseSimplified = "Language_ChineseSimplified";
    public const string Language_ChineseTraditional = "Language_ChineseTraditional";
    public const string Language_Thai = "Language_Thai";
    public const string Language_Ukrainian = "Language_Ukrainian";
    public const string Language_Slovenian = "Language_Slovenian";
    public const string Language_Latin = "Language_Latin";
    /// <summary>
    /// Language_TranslationMayNotBeAccurate sits after the 28 language names but is not a language
    /// name. Any code that gathers keys by the Language_ prefix would also pick this one up, along
    /// with the menu keys above.
    /// </summary>
    public const string Language_TranslationMayNotBeAccurate = "Language_TranslationMayNotBeAccurate";
    /// <summary>
    /// The 22 Character_ keys follow. Several of their stems, such as Archer, Leaper, Zaerie, Ogre,
    /// Bloat, Feeler, Conductor, FireMage and FlailKnight, also appear in the Challenge_ and Tip_
    /// groups. Those are separate strings, so renaming one here leaves the others unchanged.
    /// </summary>
    public const string Character_SamuelKeeperOfChallenges = "Character_SamuelKeeperOfChallenges";
    /// <summary>
    /// Character_SamuelKeeperOfChallenges and Character_SamuelKeeperOfConquests differ only in
    /// their last word. The matching menu pairs are MassiveGui_Challenges and MassiveGui_Conquests,
    /// and StringManager_Challenge and StringManager_Conquest.
    /// </summary>
    public const string Character_SamuelKeeperOfConquests = "Character_SamuelKeeperOfConquests";
    /// <summary>
    /// Character_LadyTallowmere is one of several keys built on this name. Others live in the
    /// Tallowmere_, LadyTallowmere_ and Cutscene_Tallowmere_ groups, and each of those prefixes is
    /// a different key family.
    /// </summary>
    public const string Character_LadyTallowmere = "Character_LadyTallowmere";
    public const string Character_ThePunisher = "Character_ThePunisher";
    public const string Character_WanderingMerchant = "Character_WanderingMerchant";
    public const string Character_OldManMazaar = "Character_OldManMazaar";
    public const string Character_Esmerelda = "Character_Esmerelda";
    /// <summary>
    /// Character_MrBigguns is a name key. The same stem also appears in Weapon_MrBigguns_,
    /// Cutscene_MrBigguns_, MrBigguns_ and WeaponWheel_AssignMrBiggunsToASlot, each with its own
    /// spelling.
    /// </summary>
    public const string Character_MrBigguns = "Character_MrBigguns";
    public const string Character_TirelessGuard = "Character_TirelessGuard";
    public const string Character_ApparitionOfTallowmere = "Character_ApparitionOfTallowmere";
    public const string Character_Versionia = "Character_Versionia";
    public const string Character_Archer = "Character_Archer";
    public const string Character_Leaper = "Character_Leaper";
    public const string Character_Zaerie = "Character_Zaerie";
    public const string Character_Ogre = "Character_Ogre";
    public const string Character_Bloat = "Character_Bloat";
    public const string Character_Feeler = "Character_Feeler";
    public const string Character_Conductor = "Character_Conductor";
    public const string Character_FireMage = "Character_FireMage";
    public const string Character_FlailKnight = "Character_FlailKnight";
    public const string Character_Jazza = "Character_Jazza";
    public const string Character_Hydra = "Character_Hydra";
    /// <summary>
    /// Seven rarity keys appear in this source order: Basic, Uncommon, Fabled, Rare, Legendary,
    /// Mythical, Otherworldly. Their order is only the order of declaration, and nothing in this
    /// class ranks them or ties them to numbers.
    /// </summary>
    public const string Rarity_Basic = "Rarity_Basic";
    public const string Rarity_Uncommon = "Rarity_Uncommon";
    public const string Rarity_Fabled = "Rarity_Fabled";
    public const string Rarity_Rare = "Rarity_Rare";
    public const string Rarity_Legendary = "Rarity_Legendary";
    public const string Rarity_Mythical = "Rarity_Mythical";
    public const string Rarity_Otherworldly = "Rarity_Otherworldly";
    /// <summary>
    /// Rarity_RarityItemType shares the Rarity_ prefix but is not one of the seven levels above.
    /// Code that gathers keys by that prefix would get eight entries, not seven.
    /// </summary>
    public const string Rarity_RarityItemType = "Rarity_RarityItemType";
    /// <summary>
    /// Five item-type keys: Weapon, Consumable, Shield, Headgear and Outfit. Potion_Consumable,
    /// further down, is a different key from ItemType_Consumable even though its last word is the
    /// same.
    /// </summary>
    public const string ItemType_Weapon = "ItemType_Weapon";
    public const string ItemType_Consumable = "ItemType_Consumable";
    public const string ItemType_Shield = "ItemType_Shield";
    public const string ItemType_Headgear = "ItemType_Headgear";
    public const string ItemType_Outfit = "ItemType_Outfit";
    /// <summary>
    /// The Hero_ group holds prompts and messages about the player character.
    /// Hero_EditControlsForPlayerX, MassiveGui_EditControlsForPlayerX and
    /// EditControls_EditControlsForPlayerName are three distinct keys, so changing one entry's text
    /// leaves the others as they were.
    /// </summary>
    public const string Hero_EditControlsForPlayerX = "Hero_EditControlsForPlayerX";
    public const string Hero_EditTheKeyboardMappingsForPlayerX = "Hero_EditTheKeyboardMappingsForPlayerX";
    /// <summary>
    /// The _Action suffix produces a third key beside the two above. Three keys on one stem mean
    /// three entries to keep in step.
    /// </summary>
    public const string Hero_EditControlsForPlayerX_Action = "Hero_EditControlsForPlayerX_Action";
    public const string Hero_EditControls = "Hero_EditControls";
    /// <summary>
    /// The trailing X is part of the spelling. No formatting happens here, so the version text that
    /// appears is supplied by whoever builds the message.
    /// </summary>
    public const string Hero_WelcomeToTallowmereVersionX = "Hero_WelcomeToTallowmereVersionX";
    public const string Hero_PleaseEnjoyYourStay = "Hero_PleaseEnjoyYourStay";
    /// <summary>
    /// Keys ending in ForXDamage appear across the Hero_, Combat_, Hydra_, Jazza_ and IceWand_
    /// groups. They share only a naming pattern, and each must exist on its own.
    /// </summary>
    public const string Hero_FeelerTongueConstrictedYouForXDamage = "Hero_FeelerTongueConstrictedYouForXDamage";
    /// <summary>
    /// Hero_NoRedVialsAllowed and Hero_RedVialsNotAllowed, further down, are distinct keys with
    /// near-identical stems, and the same is true of the green and purple pairs. Passing the wrong
    /// one compiles cleanly and only shows as different text at run time.
    /// </summary>
    public const string Hero_NoRedVialsAllowed = "Hero_NoRedVialsAllowed";
    public const string Hero_NoGreenVialsAllowed = "Hero_NoGreenVialsAllowed";
    public const string Hero_NoPurpleVialsAllowed = "Hero_NoPurpleVialsAllowed";
    public const string Hero_Interact = "Hero_Interact";
    /// <summary>
    /// Hero_AssignItemToANewSlot, Hero_AssignYourItemToANewSlot and Hero_AssignItemToSlot are three
    /// independent keys about slot assignment. None of them is produced from another.
    /// </summary>
    public const string Hero_AssignItemToANewSlot = "Hero_AssignItemToANewSlot";
    public const string Hero_AssignYourItemToANewSlot = "Hero_AssignYourItemToANewSlot";
    public const string Hero_AssignItemToSlot = "Hero_AssignItemToSlot";
    /// <summary>
    /// Hero_FinishEditingSlotAssignment and Hero_FinishEditing are a long and a short key for the
    /// same action. Both must be present as separate entries.
    /// </summary>
    public const string Hero_FinishEditingSlotAssignment = "Hero_FinishEditingSlotAssignment";
    public const string Hero_FinishEditing = "Hero_FinishEditing";
    /// <summary>
    /// Hero_ActivateShrineName carries a Name part in its spelling and Hero_ActivateShrine does
    /// not. A caller choosing the first is responsible for supplying any name itself.
    /// </summary>
    public const string Hero_ActivateShrineName = "Hero_ActivateShrineName";
    public const string Hero_ActivateShrine = "Hero_ActivateShrine";
    public const string Hero_ActivateStatue = "Hero_ActivateStatue";
    /// <summary>
    /// Hero_SoulGroupRequired and Hero_SoulGroupRequired_Caps, two lines down, are separate keys.
    /// Here the _Caps variants are declared after the next statue key instead of next to their base
    /// keys, so declaration order does not keep pairs together.
    /// </summary>
    public const string Hero_SoulGroupRequired = "Hero_SoulGroupRequired";
    public const string Hero_ActivateStatue_Caps = "Hero_ActivateStatue_Caps";
    public const string Hero_SoulGroupRequired_Caps = "Hero_SoulGroupRequired_Caps";
    /// <summary>
    /// Hero_RevivePressAndHold and Hero_Revive are a long and a short label. Nothing in this class
    /// decides which one is shown.
    /// </summary>
    public const string Hero_RevivePressAndHold = "Hero_RevivePressAndHold";
    public const string Hero_Revive = "Hero_Revive";
    /// <summary>
    /// This key is only text. Checking whether a challenge is active before refusing a sacrifice
    /// happens outside this class, and Hero_CantSacrifice is the shorter, separate form.
    /// </summary>
    public const string Hero_CantSacrificeWithChallengeActive = "Hero_CantSacrificeWithChallengeActive";
    public const string Hero_CantSacrifice = "Hero_CantSacrifice";
    /// <summary>
    /// Hero_SacrificeAKitten and Hero_SacrificeAKitten_Caps are a pair. Later groups such as
    /// Esmerelda_, Combat_ and HighScores_ refer to the same act under their own keys.
    /// </summary>
    public const string Hero_SacrificeAKitten = "Hero_SacrificeAKitten";
    public const string Hero_SacrificeAKitten_Caps = "Hero_SacrificeAKitten_Caps";
    /// <summary>
    /// Hero_DisableVSync and Hero_EnableVSync are prompt keys. The VSync_ group further down holds
    /// four more vertical-sync messages under a different prefix.
    /// </summary>
    public const string Hero_DisableVSync = "Hero_DisableVSync";
    public const string Hero_EnableVSync = "Hero_EnableVSync";
    /// <summary>
    /// Hero_Unlock, Hero_KeyRequiredToUnlock and Hero_KeyRequired are three separate keys. Whether
    /// the player holds a key is decided elsewhere.
    /// </summary>
    public const string Hero_Unlock = "Hero_Unlock";
    public const string Hero_KeyRequiredToUnlock = "Hero_KeyRequiredToUnlock";
    public const string Hero_KeyRequired = "Hero_KeyRequired";
    public const string Hero_Investigate = "Hero_Investigate";
    public const string Hero_PushTheButton = "Hero_PushTheButton";
    public const string Hero_PushTheButton_Caps = "Hero_PushTheButton_Caps";
    /// <summary>
    /// These three *NotAllowed keys are distinct from the No*VialsAllowed keys above. The matching
    /// punishment keys, punishment_noRedLevelUpVials and its siblings, use yet another spelling.
    /// </summary>
    public const string Hero_RedVialsNotAllowed = "Hero_RedVialsNotAllowed";
    public const string Hero_GreenVialsNotAllowed = "Hero_GreenVialsNotAllowed";
    public const string Hero_PurpleVialsNotAllowed = "Hero_PurpleVialsNotAllowed";
    /// <summary>
    /// Hero_Consume is distinct from Touchscreen_Consume and EditControls_AttackConsume, even
    /// though all three relate to the same action.
    /// </summary>
    public const string Hero_Consume = "Hero_Consume";
    /// <summary>
    /// Hero_AdministerLaxative and Hero_GiveLaxative are a long and a short form of one prompt,
    /// kept as two keys.
    /// </summary>
    public const string Hero_AdministerLaxative = "Hero_AdministerLaxative";
    public const string Hero_GiveLaxative = "Hero_GiveLaxative";
    /// <summary>
    /// Hero_TalkToMrBigguns names one character in its spelling, while Hero_TalkToPersonName
    /// carries a Name part meant to be filled by a caller. Hero_Talk is the bare form.
    /// </summary>
    public const string Hero_TalkToMrBigguns = "Hero_TalkToMrBigguns";
    public const string Hero_Talk = "Hero_Talk";
    public const string Hero_TalkToPersonName = "Hero_TalkToPersonName";
    /// <summary>
    /// The boss and elite door keys each come as a plain form and a _Caps form. That makes four
    /// keys, and none is derived from another.
    /// </summary>
    public const string Hero_DefeatBossToOpen = "Hero_DefeatBossToOpen";
    public const string Hero_DefeatBossToOpen_Caps = "Hero_DefeatBossToOpen_Caps";
    public const string Hero_DefeatEliteToOpen = "Hero_DefeatEliteToOpen";
    public const string Hero_DefeatEliteToOpen_Caps = "Hero_DefeatEliteToOpen_Caps";
    public const string Hero_Open = "Hero_Open";
    public const string Hero_Close = "Hero_Close";
    /// <summary>
    /// The Equip and Take keys come in two styles: with ItemName in the spelling (EquipItemName,
    /// TakeItemName) and without it (EquipLoot, TakeLoot). Choosing between them is up to the
    /// caller.
    /// </summary>
    public const string Hero_EquipItemName = "Hero_EquipItemName";
    public const string Hero_TakeItemName = "Hero_TakeItemName";
    public const string Hero_EquipLoot = "Hero_EquipLoot";
    public const string Hero_TakeLoot = "Hero_TakeLoot";
    public const string Hero_UseWaypoint = "Hero_UseWaypoint";
    public const string Hero_UseWaypoint_Caps = "Hero_UseWaypoint_Caps";
    /// <summary>
    /// The Lady Tallowmere flag prompts run from here to Hero_PickUp. Each has its own key, and
    /// only the rescue prompt has a _Caps twin.
    /// </summary>
    public const string Hero_RescueLadyTallowmereFirst = "Hero_RescueLadyTallowmereFirst";
    public const string Hero_RescueLadyTallowmereFirst_Caps = "Hero_RescueLadyTallowmereFirst_Caps";
    public const string Hero_LadyTallowmereWouldLikeHerFlagBack = "Hero_LadyTallowmereWouldLikeHerFlagBack";
    public const string Hero_ReturnFlagToTallowmere = "Hero_ReturnFlagToTallowmere";
    public const string Hero_PickUpLadyTallowmereFlag = "Hero_PickUpLadyTallowmereFlag";
    public const string Hero_PickUp = "Hero_PickUp";
    /// <summary>
    /// Hero_LowHealth is a separate key from Warning_YourHealthIsLow and
    /// Warning_PlayerNameHealthIsLow, which are declared near the end.
    /// </summary>
    public const string Hero_LowHealth = "Hero_LowHealth";
    /// <summary>
    /// MassiveGui_ is the largest group and runs to MassiveGui_InsufficientFunds; one more
    /// MassiveGui_ key is declared near the end of the class. Menu entries often come as families,
    /// such as a sentence, a short title and its _Caps form. Each member is its own string.
    /// </summary>
    public const string MassiveGui_TipsAndTricks_Caps_Dots = "MassiveGui_TipsAndTricks_Caps_Dots";
    /// <summary>
    /// NumberNew carries the word Number in its spelling only. No count is inserted here.
    /// </summary>
    public const string MassiveGui_NumberNew = "MassiveGui_NumberNew";
    public const string MassiveGui_Controls = "MassiveGui_Controls";
    /// <summary>
    /// MassiveGui_EditControls_Dots is one of several EditControls keys in this group.
    /// MassiveGui_EditControls, MassiveGui_EditControls_Small and the PlayerX forms are all
    /// separate keys.
    /// </summary>
    public const string MassiveGui_EditControls_Dots = "MassiveGui_EditControls_Dots";
    public const string MassiveGui_EditTheKeyboardMappingsForAPlayer = "MassiveGui_EditTheKeyboardMappingsForAPlayer";
    /// <summary>
    /// MassiveGui_ChooseAPlayer_Dots and MassiveGui_ChooseAPlayer are two keys, and a third,
    /// MassiveGui_ChooseAPlayer_Caps_Dots, appears later in the input-device block.
    /// </summary>
    public const string MassiveGui_ChooseAPlayer_Dots = "MassiveGui_ChooseAPlayer_Dots";
    public const string MassiveGui_ChooseAPlayer = "MassiveGui_ChooseAPlayer";
    /// <summary>
    /// This _Caps key is declared before its plain form, two lines further down. Source order gives
    /// no guarantee that a base key comes first.
    /// </summary>
    public const string MassiveGui_EditControlsForPlayerX_Caps = "MassiveGui_EditControlsForPlayerX_Caps";
    public const string MassiveGui_EditTheKeyboardMappingsForPlayerX = "MassiveGui_EditTheKeyboardMappingsForPlayerX";
    public const string MassiveGui_EditControlsForPlayerX = "MassiveGui_EditControlsForPlayerX";
    public const string MassiveGui_EditControls = "MassiveGui_EditControls";
    /// <summary>
    /// MassiveGui_DeviceType_Dots and MassiveGui_DeviceType, further down, differ only by suffix
    /// and are separate entries.
    /// </summary>
    public const string MassiveGui_DeviceType_Dots = "MassiveGui_DeviceType_Dots";
    public const string MassiveGui_ChooseBetween = "MassiveGui_ChooseBetween";
    /// <summary>
    /// The three device-type labels here do not share strings with LocalCoop_KeyboardAndMouse or
    /// the other LocalCoop_ device labels further down, so each must be edited on its own.
    /// </summary>
    public const string MassiveGui_KeyboardAndMouse = "MassiveGui_KeyboardAndMouse";
    public const string MassiveGui_XboxGamepad = "MassiveGui_XboxGamepad";
    public const string MassiveGui_PlayStationGamepad = "MassiveGui_PlayStationGamepad";
    public const string MassiveGui_ChooseDeviceType = "MassiveGui_ChooseDeviceType";
    public const string MassiveGui_ChooseDeviceType_Caps = "MassiveGui_ChooseDeviceType_Caps";
    /// <summary>
    /// MassiveGui_EditYourFireGameControllerButtonActions and
    /// MassiveGui_EditYourKeyBindingsOrGamepadButtonActions are two description keys for the same
    /// menu entry. Picking one is done by the caller.
    /// </summary>
    public const string MassiveGui_EditYourFireGameControllerButtonActions = "MassiveGui_EditYourFireGameControllerButtonActions";
    public const string MassiveGui_EditYourKeyBindingsOrGamepadButtonActions = "MassiveGui_EditYourKeyBindingsOrGamepadButtonActions";
    public const string MassiveGui_EditControls_Small = "MassiveGui_EditControls_Small";
    /// <summary>
    /// The Challenges and Conquests menu entries each have a title, a Start key and a Start _Caps
    /// key, which makes three keys per mode.
    /// </summary>
    public const string MassiveGui_Challenges = "MassiveGui_Challenges";
    public const string MassiveGui_StartChallenge = "MassiveGui_StartChallenge";
    public const string MassiveGui_StartChallenge_Caps = "MassiveGui_StartChallenge_Caps";
    public const string MassiveGui_Conquests = "MassiveGui_Conquests";
    public const string MassiveGui_StartConquest = "MassiveGui_StartConquest";
    public const string MassiveGui_StartConquest_Caps = "MassiveGui_StartConquest_Caps";
    /// <summary>
    /// MassiveGui_MainMenu is a single key with no _Caps or _Dots twin.
    /// </summary>
    public const string MassiveGui_MainMenu = "MassiveGui_MainMenu";
    /// <summary>
    /// MassiveGui_Options_Dots here and MassiveGui_Options, further down, are unrelated entries
    /// with a shared stem.
    /// </summary>
    public const string MassiveGui_Options_Dots = "MassiveGui_Options_Dots";
    public const string MassiveGui_AdjustYourGamePreferences = "MassiveGui_AdjustYourGamePreferences";
    public const string MassiveGui_EditGameOptions = "MassiveGui_EditGameOptions";
    public const string MassiveGui_EditGameOptions_Caps = "MassiveGui_EditGameOptions_Caps";
    /// <summary>
    /// The high-score menu keys (MassiveGui_HighScores, the sentence key, ViewHighScores and its
    /// _Caps form) are separate from HighScores_HighScores in the HighScores_ group.
    /// </summary>
    public const string MassiveGui_HighScores = "MassiveGui_HighScores";
    public const string MassiveGui_ViewTheStatsOfYourBestRuns = "MassiveGui_ViewTheStatsOfYourBestRuns";
    public const string MassiveGui_ViewHighScores = "MassiveGui_ViewHighScores";
    public const string MassiveGui_ViewHighScores_Caps = "MassiveGui_ViewHighScores_Caps";
    /// <summary>
    /// MassiveGui_ViewYourLocalAchievements and the ShowAchievements keys below are different
    /// strings. The first describes the in-game list, and the second pair goes with the
    /// platform-service descriptions.
    /// </summary>
    public const string MassiveGui_Achievements = "MassiveGui_Achievements";
    public const string MassiveGui_ViewYourLocalAchievements = "MassiveGui_ViewYourLocalAchievements";
    public const string MassiveGui_ViewAchievements = "MassiveGui_ViewAchievements";
    public const string MassiveGui_ViewAchievements_Caps = "MassiveGui_ViewAchievements_Caps";
    /// <summary>
    /// The tutorial family has four keys: a title, a sentence, DisplayTutorial and
    /// DisplayTutorial_Caps.
    /// </summary>
    public const string MassiveGui_Tutorial = "MassiveGui_Tutorial";
    public const string MassiveGui_DisplayTutorialText = "MassiveGui_DisplayTutorialText";
    public const string MassiveGui_DisplayTutorial = "MassiveGui_DisplayTutorial";
    public const string MassiveGui_DisplayTutorial_Caps = "MassiveGui_DisplayTutorial_Caps";
    /// <summary>
    /// There is one description key per service, a Game Center one and a Steam one, for both
    /// leaderboards and achievements. The title keys ShowLeaderboards and ShowAchievements are
    /// shared, and choosing which description goes with them happens outside this class.
    /// </summary>
    public const string MassiveGui_Leaderboards = "MassiveGui_Leaderboards";
    public const string MassiveGui_DisplayTallowmereGameCenterLeaderboards = "MassiveGui_DisplayTallowmereGameCenterLeaderboards";
    public const string MassiveGui_ShowLeaderboards = "MassiveGui_ShowLeaderboards";
    public const string MassiveGui_ShowLeaderboards_Caps = "MassiveGui_ShowLeaderboards_Caps";
    /// <summary>
    /// Only leaderboards have a Steam-specific description key in this run. The achievement
    /// descriptions here are limited to the Game Center one on the next line.
    /// </summary>
    public const string MassiveGui_DisplayTallowmereSteamLeaderboards = "MassiveGui_DisplayTallowmereSteamLeaderboards";
    public const string MassiveGui_DisplayTallowmereGameCenterAchievements = "MassiveGui_DisplayTallowmereGameCenterAchievements";
    public const string MassiveGui_ShowAchievements = "MassiveGui_ShowAchievements";
    public const string MassiveGui_ShowAchievements_Caps = "MassiveGui_ShowAchievements_Caps";
    public const string MassiveGui_ViewGameplayTipsAndTricks = "MassiveGui_ViewGameplayTipsAndTricks";
    /// <summary>
    /// MassiveGui_ViewTipsAndTricks_Small and MassiveGui_ViewTipsAndTricks differ only by suffix.
    /// The _Small key is an independent entry.
    /// </summary>
    public const string MassiveGui_ViewTipsAndTricks_Small = "MassiveGui_ViewTipsAndTricks_Small";
    public const string MassiveGui_ViewTipsAndTricks = "MassiveGui_ViewTipsAndTricks";
    /// <summary>
    /// CreatedByX and BuiltOnDate carry placeholder-like words in their spelling. This class
    /// formats nothing, so any name or date shown comes from the caller.
    /// </summary>
    public const string MassiveGui_CreatedByX = "MassiveGui_CreatedByX";
    public const string MassiveGui_BuiltOnDate = "MassiveGui_BuiltOnDate";
    public const string MassiveGui_About = "MassiveGui_About";
    /// <summary>
    /// The _Long and plain YourGameIsAutomaticallySaved keys are two entries. Saving itself happens
    /// elsewhere, and Saving_SavingData and Saving_DataSaved near the end are yet other keys.
    /// </summary>
    public const string MassiveGui_YourGameIsAutomaticallySaved_Long = "MassiveGui_YourGameIsAutomaticallySaved_Long";
    public const string MassiveGui_YourGameIsAutomaticallySaved = "MassiveGui_YourGameIsAutomaticallySaved";
    public const string MassiveGui_SaveGame = "MassiveGui_SaveGame";
    /// <summary>
    /// These three save-file sentences are plain constants. Whatever loading, saving or deleting
    /// they describe is not done here.
    /// </summary>
    public const string MassiveGui_SavingAndLoadingIsHandledAutomatically = "MassiveGui_SavingAndLoadingIsHandledAutomatically";
    public const string MassiveGui_YourSaveFileIsLoadedWheneverTallowmereStarts = "MassiveGui_YourSaveFileIsLoadedWheneverTallowmereStarts";
    public const string MassiveGui_YourSaveFileWillBeDeletedIfYouDie = "MassiveGui_YourSaveFileWillBeDeletedIfYouDie";
    /// <summary>
    /// MassiveGui_NewGame and MassiveGui_NewGame_Dots are separate keys. So are ChooseAGameType and
    /// ChooseGameType below, whose spellings differ only by the article.
    /// </summary>
    public const string MassiveGui_NewGame = "MassiveGui_NewGame";
    public const string MassiveGui_NewGame_Dots = "MassiveGui_NewGame_Dots";
    public const string MassiveGui_SelectWhichGameMode = "MassiveGui_SelectWhichGameMode";
    public const string MassiveGui_ChooseAGameType = "MassiveGui_ChooseAGameType";
    public const string MassiveGui_ChooseGameType = "MassiveGui_ChooseGameType";
    /// <summary>
    /// Two platform keys, AndroidEnvironment and Desktop. Nothing here detects the platform;
    /// callers pick the key.
    /// </summary>
    public const string MassiveGui_Platform_AndroidEnvironment = "MassiveGui_Platform_AndroidEnvironment";
    public const string MassiveGui_Platform_Desktop = "MassiveGui_Platform_Desktop";
    public const string MassiveGui_ExitTallowmere = "MassiveGui_ExitTallowmere";
    public const string MassiveGui_ExitTheDungeonsAndReturn = "MassiveGui_ExitTheDungeonsAndReturn";
    public const string MassiveGui_Note = "MassiveGui_Note";
    /// <summary>
    /// The singleplayer family has four keys: a start label, a sentence, a create label and its
    /// _Caps form.
    /// </summary>
    public const string MassiveGui_StartSingleplayerGame = "MassiveGui_StartSingleplayerGame";
    public const string MassiveGui_CreateAGameForOnePlayer = "MassiveGui_CreateAGameForOnePlayer";
    public const string MassiveGui_CreateSingleplayerGame = "MassiveGui_CreateSingleplayerGame";
    public const string MassiveGui_CreateSingleplayerGame_Caps = "MassiveGui_CreateSingleplayerGame_Caps";
    /// <summary>
    /// This sentence names two, three or four players. MassiveGui_CreateLocalGameForTwoPlayers,
    /// declared near the end of the class, is a separate key for a two-player-only wording, and the
    /// caller chooses between them.
    /// </summary>
    public const string MassiveGui_CreateLocalGameForTwoThreeOrFourPlayers = "MassiveGui_CreateLocalGameForTwoThreeOrFourPlayers";
    /// <summary>
    /// MassiveGui_Note_Colon is distinct from MassiveGui_Note, declared a few keys earlier. The
    /// colon exists only in the key's spelling.
    /// </summary>
    public const string MassiveGui_Note_Colon = "MassiveGui_Note_Colon";
    public const string MassiveGui_AtLeastOneGamepadControllerIsRequired = "MassiveGui_AtLeastOneGamepadControllerIsRequired";
    public const string MassiveGui_OnePersonCanUseAKeyboardIfNeeded = "MassiveGui_OnePersonCanUseAKeyboardIfNeeded";
    public const string MassiveGui_YoullShareTheSameScreen = "MassiveGui_YoullShareTheSameScreen";
    /// <summary>
    /// MassiveGui_OneControllerTypeIsRequired and MassiveGui_UpToThreeControllerTypesAndOr are two
    /// sentences about controller types. Neither limit is checked here.
    /// </summary>
    public const string MassiveGui_OneControllerTypeIsRequired = "MassiveGui_OneControllerTypeIsRequired";
    public const string MassiveGui_UpToThreeControllerTypesAndOr = "MassiveGui_UpToThreeControllerTypesAndOr";
    /// <summary>
    /// Local co-op and keyboard co-op each have a start key, a create key and a create _Caps key.
    /// The keyboard form adds two notes above its own keys.
    /// </summary>
    public const string MassiveGui_StartLocalCoopGame = "MassiveGui_StartLocalCoopGame";
    public const string MassiveGui_CreateLocalCoopGame = "MassiveGui_CreateLocalCoopGame";
    public const string MassiveGui_CreateLocalCoopGame_Caps = "MassiveGui_CreateLocalCoopGame_Caps";
    public const string MassiveGui_KeyboardInputOnly = "MassiveGui_KeyboardInputOnly";
    public const string MassiveGui_EachPlayerWillNeedToEditTheirControls = "MassiveGui_EachPlayerWillNeedToEditTheirControls";
    public const string MassiveGui_StartKeyboardCoopGame = "MassiveGui_StartKeyboardCoopGame";
    public const string MassiveGui_CreateKeyboardCoopGame = "MassiveGui_CreateKeyboardCoopGame";
    public const string MassiveGui_CreateKeyboardCoopGame_Caps = "MassiveGui_CreateKeyboardCoopGame_Caps";
    /// <summary>
    /// MassiveGui_DeviceType, without _Dots, is the second of two DeviceType keys.
    /// </summary>
    public const string MassiveGui_DeviceType = "MassiveGui_DeviceType";
    /// <summary>
    /// These two controller notices are plain text. Watching a controller for power loss during
    /// play happens outside this class.
    /// </summary>
    public const string MassiveGui_PleaseEnsureYourControllerIsTurnedOn = "MassiveGui_PleaseEnsureYourControllerIsTurnedOn";
    public const string MassiveGui_IfYourControllerTurnsOffDuringPlay = "MassiveGui_IfYourControllerTurnsOffDuringPlay";
    /// <summary>
    /// MassiveGui_KeyboardAndMouse_Title is a separate key from the plain
    /// MassiveGui_KeyboardAndMouse above. Each device choice here gets a title, a sentence and a
    /// Use key with its _Caps form.
    /// </summary>
    public const string MassiveGui_KeyboardAndMouse_Title = "MassiveGui_KeyboardAndMouse_Title";
    public const string MassiveGui_UseAKeyboardAndMouseToControlYourPlayer = "MassiveGui_UseAKeyboardAndMouseToControlYourPlayer";
    public const string MassiveGui_UseKeyboardAndMouse = "MassiveGui_UseKeyboardAndMouse";
    public const string MassiveGui_UseKeyboardAndMouse_Caps = "MassiveGui_UseKeyboardAndMouse_Caps";
    /// <summary>
    /// The gamepad-type labels follow the same four-key shape as the keyboard-and-mouse block
    /// above: a _Caps title, a sentence, a Use key and a Use _Caps key.
    /// </summary>
    public const string MassiveGui_XboxGamepad_Caps = "MassiveGui_XboxGamepad_Caps";
    public const string MassiveGui_UseAnXboxlikeGameToControlYourPlayer = "MassiveGui_UseAnXboxlikeGameToControlYourPlayer";
    public const string MassiveGui_UseXboxGamepad = "MassiveGui_UseXboxGamepad";
    public const string MassiveGui_UseXboxGamepad_Caps = "MassiveGui_UseXboxGamepad_Caps";
    public const string MassiveGui_PlayStationGamepad_Caps = "MassiveGui_PlayStationGamepad_Caps";
    public const string MassiveGui_UseAPlayStationlikeGameToControlYourPlayer = "MassiveGui_UseAPlayStationlikeGameToControlYourPlayer";
    public const string MassiveGui_UsePlayStationGamepad = "MassiveGui_UsePlayStationGamepad";
    public const string MassiveGui_UsePlayStationGamepad_Caps = "MassiveGui_UsePlayStationGamepad_Caps";
    /// <summary>
    /// MassiveGui_Options is a single word. The option sections that follow each have their own
    /// keys.
    /// </summary>
    public const string MassiveGui_Options = "MassiveGui_Options";
    /// <summary>
    /// Video, Audio, Input and Game options each use the same five-key shape: a _Caps title, a
    /// one-word label, _Caps_Dots, an EditThe… sentence and _Dots. A new options section that
    /// follows this menu style would need all five.
    /// </summary>
    public const string MassiveGui_VideoOptions_Caps = "MassiveGui_VideoOptions_Caps";
    public const string MassiveGui_Video = "MassiveGui_Video";
    public const string MassiveGui_VideoOptions_Caps_Dots = "MassiveGui_VideoOptions_Caps_Dots";
    public const string MassiveGui_EditTheVideoOptions = "MassiveGui_EditTheVideoOptions";
    public const string MassiveGui_VideoOptions_Dots = "MassiveGui_VideoOptions_Dots";
    public const string MassiveGui_AudioOptions_Caps = "MassiveGui_AudioOptions_Caps";
    public const string MassiveGui_Audio = "MassiveGui_Audio";
    public const string MassiveGui_AudioOptions_Caps_Dots = "MassiveGui_AudioOptions_Caps_Dots";
    public const string MassiveGui_EditTheAudioOptions = "MassiveGui_EditTheAudioOptions";
    public const string MassiveGui_AudioOptions_Dots = "MassiveGui_AudioOptions_Dots";
    public const string MassiveGui_InputOptions_Caps = "MassiveGui_InputOptions_Caps";
    public const string MassiveGui_Input = "MassiveGui_Input";
    public const string MassiveGui_InputOptions_Caps_Dots = "MassiveGui_InputOptions_Caps_Dots";
    public const string MassiveGui_EditTheInputOptions = "MassiveGui_EditTheInputOptions";
    public const string MassiveGui_InputOptions_Dots = "MassiveGui_InputOptions_Dots";
    public const string MassiveGui_GameOptions_Caps = "MassiveGui_GameOptions_Caps";
    public const string MassiveGui_Game = "MassiveGui_Game";
    public const string MassiveGui_GameOptions_Caps_Dots = "MassiveGui_GameOptions_Caps_Dots";
    public const string MassiveGui_EditTheGameOptions = "MassiveGui_EditTheGameOptions";
    public const string MassiveGui_GameOptions_Dots = "MassiveGui_GameOptions_Dots";
    /// <summary>
    /// The movement-type family includes MassiveGui_SLIDER and MassiveGui_STATIC, whose uppercase
    /// words are part of their spelling. PanelLeft_Slider and PanelLeft_Static, further down, are
    /// different keys.
    /// </summary>
    public const string MassiveGui_MovementType_Colon = "MassiveGui_MovementType_Colon";
    public const string MassiveGui_ChangeYourMovementInputType = "MassiveGui_ChangeYourMovementInputType";
    public const string MassiveGui_SLIDER = "MassiveGui_SLIDER";
    public const string MassiveGui_STATIC = "MassiveGui_STATIC";
    public const string MassiveGui_ChangeMovementType = "MassiveGui_ChangeMovementType";
    public const string MassiveGui_ChangeMovementType_Caps = "MassiveGui_ChangeMovementType_Caps";
    /// <summary>
    /// The button-position family has four keys: _Caps_Dots, a sentence, _Dots and an
    /// EditButtonPositions _Caps key.
    /// </summary>
    public const string MassiveGui_ButtonPositions_Caps_Dots = "MassiveGui_ButtonPositions_Caps_Dots";
    public const string MassiveGui_RepositionTheInteractShieldEtcButtons = "MassiveGui_RepositionTheInteractShieldEtcButtons";
    public const string MassiveGui_ButtonPositions_Dots = "MassiveGui_ButtonPositions_Dots";
    public const string MassiveGui_EditButtonPositions_Caps = "MassiveGui_EditButtonPositions_Caps";
    /// <summary>
    /// The audio keys use two spellings for the same setting: SoundEffectVolume in the title and
    /// sentence, and Sfx in the AdjustSfxVolume pair. All six keys in this block are independent.
    /// </summary>
    public const string MassiveGui_MusicVolume_Caps = "MassiveGui_MusicVolume_Caps";
    public const string MassiveGui_AdjustTheMusicVolume = "MassiveGui_AdjustTheMusicVolume";
    public const string MassiveGui_SoundEffectVolume_Caps = "MassiveGui_SoundEffectVolume_Caps";
    public const string MassiveGui_AdjustTheSoundEffectVolume = "MassiveGui_AdjustTheSoundEffectVolume";
    public const string MassiveGui_AdjustMusicVolume = "MassiveGui_AdjustMusicVolume";
    public const string MassiveGui_AdjustMusicVolume_Caps = "MassiveGui_AdjustMusicVolume_Caps";
    public const string MassiveGui_AdjustSfxVolume = "MassiveGui_AdjustSfxVolume";
    public const string MassiveGui_AdjustSfxVolume_Caps = "MassiveGui_AdjustSfxVolume_Caps";
    /// <summary>
    /// The resolution keys split into a _Caps_Dots title, a sentence, a ViewResolutions pair, a
    /// fullscreen toggle pair, a second _Caps title and a ChangeResolution set.
    /// </summary>
    public const string MassiveGui_ScreenResolution_Caps_Dots = "MassiveGui_ScreenResolution_Caps_Dots";
    public const string MassiveGui_AdjustTheScreenResolution = "MassiveGui_AdjustTheScreenResolution";
    public const string MassiveGui_ViewResolutions = "MassiveGui_ViewResolutions";
    public const string MassiveGui_ViewResolutions_Caps = "MassiveGui_ViewResolutions_Caps";
    public const string MassiveGui_ToggleFullscreen_Caps = "MassiveGui_ToggleFullscreen_Caps";
    public const string MassiveGui_SwitchBetweenFullscreenAndWindowedMode = "MassiveGui_SwitchBetweenFullscreenAndWindowedMode";
    public const string MassiveGui_ScreenResolution_Caps = "MassiveGui_ScreenResolution_Caps";
    /// <summary>
    /// RESOLUTION is capitalised inside the key's spelling. No resolution text is inserted by this
    /// class.
    /// </summary>
    public const string MassiveGui_ChangeScreenResolutionToRESOLUTION = "MassiveGui_ChangeScreenResolutionToRESOLUTION";
    public const string MassiveGui_ChangeResolution = "MassiveGui_ChangeResolution";
    public const string MassiveGui_ChangeResolution_Caps = "MassiveGui_ChangeResolution_Caps";
    /// <summary>
    /// The text-size family has four keys. The first two are a title and one sentence, and the last
    /// two are a second sentence and a _Caps action key.
    /// </summary>
    public const string MassiveGui_TextScreenSize_Caps = "MassiveGui_TextScreenSize_Caps";
    public const string MassiveGui_ThisWillChangeTheTextSize = "MassiveGui_ThisWillChangeTheTextSize";
    public const string MassiveGui_AdjustTheTextScreenSize = "MassiveGui_AdjustTheTextScreenSize";
    public const string MassiveGui_AdjustTextScreenSize_Caps = "MassiveGui_AdjustTextScreenSize_Caps";
    /// <summary>
    /// The framerate block has eleven keys. The 60 in MassiveGui_60FPS and in the sentence after it
    /// is fixed in the spelling, so changing the frame rate that is actually applied elsewhere
    /// would leave these keys unchanged.
    /// </summary>
    public const string MassiveGui_TargetFramerate_Caps = "MassiveGui_TargetFramerate_Caps";
    public const string MassiveGui_TargetFramerate_Caps_Dots = "MassiveGui_TargetFramerate_Caps_Dots";
    public const string MassiveGui_SetTheTargetFramerate = "MassiveGui_SetTheTargetFramerate";
    public const string MassiveGui_SetTargetFramerate_Dots = "MassiveGui_SetTargetFramerate_Dots";
    public const string MassiveGui_SetTargetFramerate_Caps_Dots = "MassiveGui_SetTargetFramerate_Caps_Dots";
    public const string MassiveGui_60FPS = "MassiveGui_60FPS";
    public const string MassiveGui_SetTheTargetFramerateTo60FramesPerSecond = "MassiveGui_SetTheTargetFramerateTo60FramesPerSecond";
    public const string MassiveGui_SetTargetFramerate = "MassiveGui_SetTargetFramerate";
    public const string MassiveGui_SetTargetFramerate_Caps = "MassiveGui_SetTargetFramerate_Caps";
    /// <summary>
    /// MassiveGui_MaximumFPS and its sentence sit beside the 60 FPS pair.
    /// PanelLeft_TargetFramerateMaximum, PanelLeft_TargetFramerate30FPS and
    /// PanelLeft_TargetFramerate60FPS are separate panel labels further down.
    /// </summary>
    public const string MassiveGui_MaximumFPS = "MassiveGui_MaximumFPS";
    public const string MassiveGui_SetTheTargetFramerateToTheMaximumAmount = "MassiveGui_SetTheTargetFramerateToTheMaximumAmount";
    /// <summary>
    /// The anti-aliasing block has nine keys. Amount appears in three of their names as spelling
    /// only, so any amount shown is supplied outside this class.
    /// </summary>
    public const string MassiveGui_AntiAliasing = "MassiveGui_AntiAliasing";
    public const string MassiveGui_AntiAliasing_Dots = "MassiveGui_AntiAliasing_Dots";
    public const string MassiveGui_SetTheAntiAliasingAmount = "MassiveGui_SetTheAntiAliasingAmount";
    public const string MassiveGui_SetAntiAliasing_Dots = "MassiveGui_SetAntiAliasing_Dots";
    public const string MassiveGui_SetAntiAliasing_Caps_Dots = "MassiveGui_SetAntiAliasing_Caps_Dots";
    public const string MassiveGui_AmountAntiAliasing = "MassiveGui_AmountAntiAliasing";
    public const string MassiveGui_UseAmountAntiAliasing_Period = "MassiveGui_UseAmountAntiAliasing_Period";
    public const string MassiveGui_UseAmountAntiAliasing = "MassiveGui_UseAmountAntiAliasing";
    public const string MassiveGui_UseAmountAntiAliasing_Caps = "MassiveGui_UseAmountAntiAliasing_Caps";
    /// <summary>
    /// The decal-limit keys here pair with PanelRight_MaxVisibleDecalsAndBodyParts_Caps_Colon and
    /// the two PanelRight_ decal sentences, all of which are separate keys.
    /// </summary>
    public const string MassiveGui_DecalsAndBodyParts_Caps = "MassiveGui_DecalsAndBodyParts_Caps";
    public const string MassiveGui_AdjustMaxDecalsAndBodyParts = "MassiveGui_AdjustMaxDecalsAndBodyParts";
    public const string MassiveGui_AdjustDecalLimit = "MassiveGui_AdjustDecalLimit";
    public const string MassiveGui_AdjustDecalLimit_Caps = "MassiveGui_AdjustDecalLimit_Caps";
    /// <summary>
    /// The scorch-mark family has four keys here. The toast keys MassiveGui_ScorchMarksOFF and
    /// MassiveGui_ScorchMarksON, and PanelLeft_ScorchMarks_Colon, are more keys for the same
    /// setting.
    /// </summary>
    public const string MassiveGui_ScorchMarks_Caps = "MassiveGui_ScorchMarks_Caps";
    public const string MassiveGui_AllowScorchMarkWallDecalsSentence = "MassiveGui_AllowScorchMarkWallDecalsSentence";
    public const string MassiveGui_ToggleScorchMarks = "MassiveGui_ToggleScorchMarks";
    public const string MassiveGui_ToggleScorchMarks_Caps = "MassiveGui_ToggleScorchMarks_Caps";
    /// <summary>
    /// The auto-equip block starts with a _Caps title and a _Caps_Dots title, then three sentences,
    /// a ViewAndAdjust pair, a toggle pair and a Select label.
    /// </summary>
    public const string MassiveGui_AutoEquipAndItemComparison_Caps = "MassiveGui_AutoEquipAndItemComparison_Caps";
    public const string MassiveGui_AutoEquipAndItemComparison_Caps_Dots = "MassiveGui_AutoEquipAndItemComparison_Caps_Dots";
    public const string MassiveGui_ToggleAutoEquipOnOrOffAndChoose = "MassiveGui_ToggleAutoEquipOnOrOffAndChoose";
    public const string MassiveGui_ViewAndAdjust = "MassiveGui_ViewAndAdjust";
    public const string MassiveGui_ViewAndAdjust_Caps = "MassiveGui_ViewAndAdjust_Caps";
    public const string MassiveGui_ChooseWhetherOrNotToAutomaticallyEquip = "MassiveGui_ChooseWhetherOrNotToAutomaticallyEquip";
    public const string MassiveGui_LootUpgradesAreComparedBy = "MassiveGui_LootUpgradesAreComparedBy";
    public const string MassiveGui_ToggleOnOff = "MassiveGui_ToggleOnOff";
    public const string MassiveGui_ToggleOnOff_Caps = "MassiveGui_ToggleOnOff_Caps";
    public const string MassiveGui_Select = "MassiveGui_Select";
    /// <summary>
    /// The compare-by options follow: ItemRarity and TotalAttributePoints each have a _Caps title
    /// and a sentence.
    /// </summary>
    public const string MassiveGui_CompareBy_Colon = "MassiveGui_CompareBy_Colon";
    public const string MassiveGui_ItemRarity_Caps = "MassiveGui_ItemRarity_Caps";
    public const string MassiveGui_CompareItemsByNumberOfStars = "MassiveGui_CompareItemsByNumberOfStars";
    public const string MassiveGui_TotalAttributePoints_Caps = "MassiveGui_TotalAttributePoints_Caps";
    public const string MassiveGui_CompareItemsByAttributePoints = "MassiveGui_CompareItemsByAttributePoints";
    /// <summary>
    /// ATTRIBUTE_TYPE is uppercase inside the spelling. This class substitutes nothing, so the
    /// attribute name shown comes from the caller.
    /// </summary>
    public const string MassiveGui_CompareItemsByATTRIBUTE_TYPE = "MassiveGui_CompareItemsByATTRIBUTE_TYPE";
    /// <summary>
    /// Attribute labels run from here to MassiveGui_SpikedClubDamage_Caps, 24 keys, all ending in
    /// _Caps. The PanelRight_ stat keys use shorter stems, such as PanelRight_PhysicalResist
    /// against MassiveGui_PhysicalResistance_Caps, so the two sets cannot be matched by stem.
    /// </summary>
    public const string MassiveGui_BaseDamage_Caps = "MassiveGui_BaseDamage_Caps";
    public const string MassiveGui_CritChance_Caps = "MassiveGui_CritChance_Caps";
    public const string MassiveGui_MaxHealth_Caps = "MassiveGui_MaxHealth_Caps";
    public const string MassiveGui_MovementSpeed_Caps = "MassiveGui_MovementSpeed_Caps";
    public const string MassiveGui_AllResistances_Caps = "MassiveGui_AllResistances_Caps";
    public const string MassiveGui_AcidResistance_Caps = "MassiveGui_AcidResistance_Caps";
    public const string MassiveGui_FireResistance_Caps = "MassiveGui_FireResistance_Caps";
    public const string MassiveGui_LightningResistance_Caps = "MassiveGui_LightningResistance_Caps";
    public const string MassiveGui_PhysicalResistance_Caps = "MassiveGui_PhysicalResistance_Caps";
    public const string MassiveGui_ExplosionDamage_Caps = "MassiveGui_ExplosionDamage_Caps";
    public const string MassiveGui_MeleeDamage_Caps = "MassiveGui_MeleeDamage_Caps";
    public const string MassiveGui_HealthRegen_Caps = "MassiveGui_HealthRegen_Caps";
    public const string MassiveGui_CoinFind_Caps = "MassiveGui_CoinFind_Caps";
    public const string MassiveGui_HealthFind_Caps = "MassiveGui_HealthFind_Caps";
    /// <summary>
    /// MassiveGui_ReducedStunDuration_Caps, PanelRight_StunDurations and Passive_StunDuration are
    /// three spellings of one stat. Each is looked up on its own.
    /// </summary>
    public const string MassiveGui_ReducedStunDuration_Caps = "MassiveGui_ReducedStunDuration_Caps";
    public const string MassiveGui_HealthOnKill_Caps = "MassiveGui_HealthOnKill_Caps";
    /// <summary>
    /// The eight weapon-damage labels name the same weapons as the Weapon_ item families. However,
    /// MassiveGui_GrenadeDamage_Caps is singular, while the item family prefix is Weapon_Grenades_.
    /// </summary>
    public const string MassiveGui_AxeDamage_Caps = "MassiveGui_AxeDamage_Caps";
    public const string MassiveGui_EmeraldDaggerDamage_Caps = "MassiveGui_EmeraldDaggerDamage_Caps";
    public const string MassiveGui_FlamethrowerDamage_Caps = "MassiveGui_FlamethrowerDamage_Caps";
    public const string MassiveGui_GrenadeDamage_Caps = "MassiveGui_GrenadeDamage_Caps";
    public const string MassiveGui_IceWandDamage_Caps = "MassiveGui_IceWandDamage_Caps";
    public const string MassiveGui_KatanaDamage_Caps = "MassiveGui_KatanaDamage_Caps";
    public const string MassiveGui_RocketLauncherDamage_Caps = "MassiveGui_RocketLauncherDamage_Caps";
    public const string MassiveGui_SpikedClubDamage_Caps = "MassiveGui_SpikedClubDamage_Caps";
    /// <summary>
    /// The input-device assignment block has nine keys. Its _Dots and _Caps_Dots variants are
    /// separate entries, and MassiveGui_ChooseAPlayer_Caps_Dots joins the two ChooseAPlayer keys
    /// declared earlier.
    /// </summary>
    public const string MassiveGui_InputDeviceAssignment_Caps = "MassiveGui_InputDeviceAssignment_Caps";
    public const string MassiveGui_AssignInputDevices_Dots = "MassiveGui_AssignInputDevices_Dots";
    public const string MassiveGui_ReassignInputDevicesForSpecificPlayers = "MassiveGui_ReassignInputDevicesForSpecificPlayers";
    public const string MassiveGui_ChooseAPlayer_Caps_Dots = "MassiveGui_ChooseAPlayer_Caps_Dots";
    /// <summary>
    /// PlayerX and PlayerXName are parts of the spelling in these two keys. Any player number or
    /// name is inserted by the caller.
    /// </summary>
    public const string MassiveGui_AssignInputDeviceForPlayerX_Dots = "MassiveGui_AssignInputDeviceForPlayerX_Dots";
    public const string MassiveGui_ChooseWhichInputDevicePlayerXNameWillUse = "MassiveGui_ChooseWhichInputDevicePlayerXNameWillUse";
    public const string MassiveGui_AssignInputDevice_Dots = "MassiveGui_AssignInputDevice_Dots";
    public const string MassiveGui_AssignInputDevice_Caps_Dots = "MassiveGui_AssignInputDevice_Caps_Dots";
    public const string MassiveGui_AutomaticDeviceSelection_Caps = "MassiveGui_AutomaticDeviceSelection_Caps";
    /// <summary>
    /// MassiveGui_UpDownBehaviour_Caps is spelled with "our". Because key and identifier must
    /// match, a respelling would have to change both.
    /// </summary>
    public const string MassiveGui_UpDownBehaviour_Caps = "MassiveGui_UpDownBehaviour_Caps";
    public const string MassiveGui_Toggle = "MassiveGui_Toggle";
    /// <summary>
    /// The XInput block has six keys. The toggle is described here, while MassiveGui_XInputENABLED
    /// and MassiveGui_XInputDISABLED, declared later, are the matching status keys.
    /// </summary>
    public const string MassiveGui_UseTheXInputAPI = "MassiveGui_UseTheXInputAPI";
    public const string MassiveGui_RequiredForControllerVibration = "MassiveGui_RequiredForControllerVibration";
    public const string MassiveGui_YouMayNeedToDisableXInput = "MassiveGui_YouMayNeedToDisableXInput";
    public const string MassiveGui_EnableXInput = "MassiveGui_EnableXInput";
    public const string MassiveGui_YouMustRestartTallowmereAfterToggling = "MassiveGui_YouMustRestartTallowmereAfterToggling";
    public const string MassiveGui_ToggleXInput = "MassiveGui_ToggleXInput";
    /// <summary>
    /// The vibration option has two sentences, a requirement note and two separate _Caps titles:
    /// UseRumbleFeature_Caps and AllowControllerVibration_Caps. Nothing here says which title goes
    /// with which sentence.
    /// </summary>
    public const string MassiveGui_UseRumbleFeatureIfAvailable = "MassiveGui_UseRumbleFeatureIfAvailable";
    public const string MassiveGui_UseControllerVibrationIfAvailable = "MassiveGui_UseControllerVibrationIfAvailable";
    public const string MassiveGui_XInputMustBeEnabled = "MassiveGui_XInputMustBeEnabled";
    public const string MassiveGui_UseRumbleFeature_Caps = "MassiveGui_UseRumbleFeature_Caps";
    public const string MassiveGui_AllowControllerVibration_Caps = "MassiveGui_AllowControllerVibration_Caps";
    /// <summary>
    /// The axis options come in four pairs: D-pad X, D-pad Y, thumbstick X and thumbstick Y. Each
    /// has a short key and a _Sentence key, so adding a fifth axis option would follow the same
    /// two-key shape.
    /// </summary>
    public const string MassiveGui_InvertDPadXAxis = "MassiveGui_InvertDPadXAxis";
    public const string MassiveGui_InvertDPadXAxis_Sentence = "MassiveGui_InvertDPadXAxis_Sentence";
    public const string MassiveGui_InvertDPadYAxis = "MassiveGui_InvertDPadYAxis";
    public const string MassiveGui_InvertDPadYAxis_Sentence = "MassiveGui_InvertDPadYAxis_Sentence";
    public const string MassiveGui_InvertThumbstickXAxis = "MassiveGui_InvertThumbstickXAxis";
    public const string MassiveGui_InvertThumbstickXAxis_Sentence = "MassiveGui_InvertThumbstickXAxis_Sentence";
    public const string MassiveGui_InvertThumbstickYAxis = "MassiveGui_InvertThumbstickYAxis";
    public const string MassiveGui_InvertThumbstickYAxis_Sentence = "MassiveGui_InvertThumbstickYAxis_Sentence";
    /// <summary>
    /// The blood option has a _Caps title, three sentences and a toggle pair.
    /// MassiveGui_BloodDISABLED, MassiveGui_BloodENABLED and PanelLeft_Blood_Colon are more keys
    /// for this setting, declared elsewhere in the class.
    /// </summary>
    public const string MassiveGui_AllowBlood_Caps = "MassiveGui_AllowBlood_Caps";
    public const string MassiveGui_AllowBloodOrNot = "MassiveGui_AllowBloodOrNot";
    public const string MassiveGui_IfEnabledBloodWillBeEmitted = "MassiveGui_IfEnabledBloodWillBeEmitted";
    public const string MassiveGui_IfDisabledNoBloodWillBeEmitted = "MassiveGui_IfDisabledNoBloodWillBeEmitted";
    public const string MassiveGui_ToggleBlood = "MassiveGui_ToggleBlood";
    public const string MassiveGui_ToggleBlood_Caps = "MassiveGui_ToggleBlood_Caps";
    /// <summary>
    /// The reset-achievements block has four keys. MassiveGui_Warning_Caps_Colon is a generic word
    /// that other screens may also use, and nothing ties it to this block.
    /// </summary>
    public const string MassiveGui_ResetAchievements_Caps = "MassiveGui_ResetAchievements_Caps";
    public const string MassiveGui_Warning_Caps_Colon = "MassiveGui_Warning_Caps_Colon";
    public const string MassiveGui_ThisWillResetYourGameCenterAchievements = "MassiveGui_ThisWillResetYourGameCenterAchievements";
    public const string MassiveGui_ResetAchievements = "MassiveGui_ResetAchievements";
    /// <summary>
    /// MassiveGui_Inventory is followed by five category blocks (weapons, potions, shields,
    /// outfits, headgear), each with four keys: _Dots, a _Period sentence, a plain View key and a
    /// _Caps key.
    /// </summary>
    public const string MassiveGui_Inventory = "MassiveGui_Inventory";
    public const string MassiveGui_Weapons_Dots = "MassiveGui_Weapons_Dots";
    public const string MassiveGui_ViewYourWeapons_Period = "MassiveGui_ViewYourWeapons_Period";
    public const string MassiveGui_ViewYourWeapons = "MassiveGui_ViewYourWeapons";
    public const string MassiveGui_ViewYourWeapons_Caps = "MassiveGui_ViewYourWeapons_Caps";
    public const string MassiveGui_Potions_Dots = "MassiveGui_Potions_Dots";
    public const string MassiveGui_ViewYourPotions_Period = "MassiveGui_ViewYourPotions_Period";
    public const string MassiveGui_ViewYourPotions = "MassiveGui_ViewYourPotions";
    public const string MassiveGui_ViewYourPotions_Caps = "MassiveGui_ViewYourPotions_Caps";
    public const string MassiveGui_Shields_Dots = "MassiveGui_Shields_Dots";
    public const string MassiveGui_ViewYourShields_Period = "MassiveGui_ViewYourShields_Period";
    public const string MassiveGui_ViewYourShields = "MassiveGui_ViewYourShields";
    public const string MassiveGui_ViewYourShields_Caps = "MassiveGui_ViewYourShields_Caps";
    public const string MassiveGui_Outfits_Dots = "MassiveGui_Outfits_Dots";
    public const string MassiveGui_ViewYourOutfits_Period = "MassiveGui_ViewYourOutfits_Period";
    public const string MassiveGui_ViewYourOutfits = "MassiveGui_ViewYourOutfits";
    public const string MassiveGui_ViewYourOutfits_Caps = "MassiveGui_ViewYourOutfits_Caps";
    public const string MassiveGui_Headgear_Dots = "MassiveGui_Headgear_Dots";
    public const string MassiveGui_ViewYourHeadgear_Period = "MassiveGui_ViewYourHeadgear_Period";
    public const string MassiveGui_ViewYourHeadgear = "MassiveGui_ViewYourHeadgear";
    public const string MassiveGui_ViewYourHeadgear_Caps = "MassiveGui_ViewYourHeadgear_Caps";
    /// <summary>
    /// MassiveGui_Traits and MassiveGui_Statistics each have one title and one sentence.
    /// </summary>
    public const string MassiveGui_Traits = "MassiveGui_Traits";
    public const string MassiveGui_TheseAreYourTraits = "MassiveGui_TheseAreYourTraits";
    public const string MassiveGui_Statistics = "MassiveGui_Statistics";
    public const string MassiveGui_StatisticsForYourCurrentRun = "MassiveGui_StatisticsForYourCurrentRun";
    /// <summary>
    /// The five plain category names appear again here in a different order: weapons, shields,
    /// outfits, headgear, potions. Code that relies on the order of the blocks above must not
    /// assume this run matches it.
    /// </summary>
    public const string MassiveGui_Weapons = "MassiveGui_Weapons";
    public const string MassiveGui_Shields = "MassiveGui_Shields";
    public const string MassiveGui_Outfits = "MassiveGui_Outfits";
    public const string MassiveGui_Headgear = "MassiveGui_Headgear";
    public const string MassiveGui_Potions = "MassiveGui_Potions";
    public const string MassiveGui_Equip = "MassiveGui_Equip";
    /// <summary>
    /// The shop keys place XCoins in four spellings: PurchaseForXCoins_Caps, SellOneForXCoins and
    /// SellForXCoins carry it, while Purchase, SellOne and Sell do not. Coin amounts are supplied
    /// outside this class.
    /// </summary>
    public const string MassiveGui_PurchaseForXCoins_Caps = "MassiveGui_PurchaseForXCoins_Caps";
    public const string MassiveGui_Purchase = "MassiveGui_Purchase";
    public const string MassiveGui_SellOneForXCoins = "MassiveGui_SellOneForXCoins";
    public const string MassiveGui_SellForXCoins = "MassiveGui_SellForXCoins";
    public const string MassiveGui_SellOne = "MassiveGui_SellOne";
    public const string MassiveGui_Sell = "MassiveGui_Sell";
    /// <summary>
    /// The navigation labels (Left, Right, Confirm, Back, Esc, Navigate, Up, Down) are single
    /// words. Keyboard_ and DPad_ have their own Up, Down, Left and Right keys.
    /// </summary>
    public const string MassiveGui_Left = "MassiveGui_Left";
    public const string MassiveGui_Right = "MassiveGui_Right";
    public const string MassiveGui_Confirm = "MassiveGui_Confirm";
    public const string MassiveGui_Back = "MassiveGui_Back";
    public const string MassiveGui_Esc = "MassiveGui_Esc";
    public const string MassiveGui_Navigate = "MassiveGui_Navigate";
    public const string MassiveGui_Up = "MassiveGui_Up";
    public const string MassiveGui_Down = "MassiveGui_Down";
    public const string MassiveGui_NoControllerConnected = "MassiveGui_NoControllerConnected";
    /// <summary>
    /// Status toasts follow. Some pairs are declared off before on and some on before off, and that
    /// order means nothing.
    /// </summary>
    public const string MassiveGui_StaticMovementEnabled_Caps = "MassiveGui_StaticMovementEnabled_Caps";
    public const string MassiveGui_SliderMovementEnabled_Caps = "MassiveGui_SliderMovementEnabled_Caps";
    public const string MassiveGui_BloodDISABLED = "MassiveGui_BloodDISABLED";
    public const string MassiveGui_BloodENABLED = "MassiveGui_BloodENABLED";
    public const string MassiveGui_ScorchMarksOFF = "MassiveGui_ScorchMarksOFF";
    public const string MassiveGui_ScorchMarksON = "MassiveGui_ScorchMarksON";
    public const string MassiveGui_XInputENABLED = "MassiveGui_XInputENABLED";
    public const string MassiveGui_XInputDISABLED = "MassiveGui_XInputDISABLED";
    /// <summary>
    /// MassiveGui_RestartTallowmereToApply is distinct from Language_RestartToFullyApply and
    /// Language_YouWillNeedToRestartTallowmereToApply, although all three concern a restart.
    /// </summary>
    public const string MassiveGui_RestartTallowmereToApply = "MassiveGui_RestartTallowmereToApply";
    public const string MassiveGui_PlayerXPressAnyButtonOnTheController = "MassiveGui_PlayerXPressAnyButtonOnTheController";
    /// <summary>
    /// There are two login error keys, one per platform service. The login state is checked outside
    /// this class.
    /// </summary>
    public const string MassiveGui_ErrorNotLoggedIntoAppleGameCenter = "MassiveGui_ErrorNotLoggedIntoAppleGameCenter";
    public const string MassiveGui_ErrorNotLoggedIntoSteam = "MassiveGui_ErrorNotLoggedIntoSteam";
    /// <summary>
    /// MassiveGui_PunishmentACTIVATED and MassiveGui_PunishmentDEACTIVATED pair with
    /// Punisher_Activate and Punisher_Deactivate, which are declared later under a different
    /// prefix.
    /// </summary>
    public const string MassiveGui_PunishmentACTIVATED = "MassiveGui_PunishmentACTIVATED";
    public const string MassiveGui_PunishmentDEACTIVATED = "MassiveGui_PunishmentDEACTIVATED";
    /// <summary>
    /// Only weapon, shield and outfit have a CantSellYourOnly key. Refusing a sale of an item type
    /// with no key here would need a new key.
    /// </summary>
    public const string MassiveGui_CantSellYourOnlyWeapon = "MassiveGui_CantSellYourOnlyWeapon";
    public const string MassiveGui_CantSellYourOnlyShield = "MassiveGui_CantSellYourOnlyShield";
    public const string MassiveGui_CantSellYourOnlyOutfit = "MassiveGui_CantSellYourOnlyOutfit";
    public const string MassiveGui_TransactionComplete = "MassiveGui_TransactionComplete";
    /// <summary>
    /// The equip confirmations cover outfit, shield and headgear, plus a generic
    /// MassiveGui_ItemEquipped key.
    /// </summary>
    public const string MassiveGui_OutfitEquipped = "MassiveGui_OutfitEquipped";
    public const string MassiveGui_ShieldEquipped = "MassiveGui_ShieldEquipped";
    public const string MassiveGui_HeadgearEquipped = "MassiveGui_HeadgearEquipped";
    public const string MassiveGui_ItemEquipped = "MassiveGui_ItemEquipped";
    /// <summary>
    /// MassiveGui_NoHealingPotionsAllowed and Potion_NoHealingPotionsAllowed, declared later, are
    /// two separate keys with one stem.
    /// </summary>
    public const string MassiveGui_NoAntiStunPotionsAllowed = "MassiveGui_NoAntiStunPotionsAllowed";
    public const string MassiveGui_NoHealingPotionsAllowed = "MassiveGui_NoHealingPotionsAllowed";
    public const string MassiveGui_PurchaseComplete = "MassiveGui_PurchaseComplete";
    public const string MassiveGui_InsufficientFunds = "MassiveGui_InsufficientFunds";
    /// <summary>
    /// PanelLeft_ has thirteen keys: four option labels, framerate choices, enabled and disabled
    /// words, movement-type words and PanelLeft_Equipped.
    /// </summary>
    public const string PanelLeft_AutoEquipBetterLoot = "PanelLeft_AutoEquipBetterLoot";
    public const string PanelLeft_ShowFramerate = "PanelLeft_ShowFramerate";
    public const string PanelLeft_TargetFramerateMaximum = "PanelLeft_TargetFramerateMaximum";
    public const string PanelLeft_TargetFramerate30FPS = "PanelLeft_TargetFramerate30FPS";
    public const string PanelLeft_TargetFramerate60FPS = "PanelLeft_TargetFramerate60FPS";
    public const string PanelLeft_ScorchMarks_Colon = "PanelLeft_ScorchMarks_Colon";
    public const string PanelLeft_Blood_Colon = "PanelLeft_Blood_Colon";
    /// <summary>
    /// PanelLeft_Enabled and PanelLeft_Disabled are not the same keys as PanelRight_On and
    /// PanelRight_Off, though both pairs label a two-state setting.
    /// </summary>
    public const string PanelLeft_Enabled = "PanelLeft_Enabled";
    public const string PanelLeft_Disabled = "PanelLeft_Disabled";
    public const string PanelLeft_MovementType_Caps_Colon = "PanelLeft_MovementType_Caps_Colon";
    public const string PanelLeft_Slider = "PanelLeft_Slider";
    public const string PanelLeft_Static = "PanelLeft_Static";
    public const string PanelLeft_Equipped = "PanelLeft_Equipped";
    /// <summary>
    /// The two StringManager_ keys are single words for the two game modes. Their prefix names no
    /// screen.
    /// </summary>
    public const string StringManager_Challenge = "StringManager_Challenge";
    public const string StringManager_Conquest = "StringManager_Conquest";
    /// <summary>
    /// Shield_Shield shares the Shield_ prefix with the DarsonShield, DefaultShield and
    /// GhoulhideShield item families. Gathering keys by that prefix would mix this single word with
    /// item text.
    /// </summary>
    public const string Shield_Shield = "Shield_Shield";
    /// <summary>
    /// PanelRight_ has 48 keys: option descriptions, run statistics, character stats, achievement
    /// and challenge notes, and an empty-category message.
    /// PanelRight_DuringSingleplayerGameAutoSelectInputDevice, a few keys below, has a
    /// near-identical stem but is a separate key.
    /// </summary>
    public const string PanelRight_DuringSingleplayerAutoSelectWhichInputDevice = "PanelRight_DuringSingleplayerAutoSelectWhichInputDevice";
    public const string PanelRight_On = "PanelRight_On";
    public const string PanelRight_Off = "PanelRight_Off";
    /// <summary>
    /// Three sentences describe the up/down switch behaviour with different wording, followed by
    /// two keys for the item order choice. Each is an independent key.
    /// </summary>
    public const string PanelRight_WhenPressingUpOrDownToQuicklySwitchItems = "PanelRight_WhenPressingUpOrDownToQuicklySwitchItems";
    public const string PanelRight_WhenPressingControlPadToSwitchItems = "PanelRight_WhenPressingControlPadToSwitchItems";
    public const string PanelRight_WhenPressingUpDownToSwitchItems = "PanelRight_WhenPressingUpDownToSwitchItems";
    public const string PanelRight_UseWeaponWheelItemOrder = "PanelRight_UseWeaponWheelItemOrder";
    public const string PanelRight_UseDefaultInventoryItemOrder = "PanelRight_UseDefaultInventoryItemOrder";
    public const string PanelRight_DuringSingleplayerGameAutoSelectInputDevice = "PanelRight_DuringSingleplayerGameAutoSelectInputDevice";
    /// <summary>
    /// The decal panel text has three keys: a _Caps_Colon title and two sentences.
    /// </summary>
    public const string PanelRight_MaxVisibleDecalsAndBodyParts_Caps_Colon = "PanelRight_MaxVisibleDecalsAndBodyParts_Caps_Colon";
    public const string PanelRight_DecalsAndBodyPartsConsistOfBloodSplats = "PanelRight_DecalsAndBodyPartsConsistOfBloodSplats";
    public const string PanelRight_IfYourFramerateIsStutteringTryLowering = "PanelRight_IfYourFramerateIsStutteringTryLowering";
    /// <summary>
    /// The run statistics follow, 14 keys from AttacksBlocked to SoulsAcquired. They are separate
    /// from the YouHaveDied_ and HighScores_ keys that name some of the same figures, such as
    /// EnemiesSlain and SoulsAcquired.
    /// </summary>
    public const string PanelRight_AttacksBlocked = "PanelRight_AttacksBlocked";
    public const string PanelRight_AttacksPerformed = "PanelRight_AttacksPerformed";
    public const string PanelRight_ChestsOpened = "PanelRight_ChestsOpened";
    public const string PanelRight_CoinsEarned = "PanelRight_CoinsEarned";
    public const string PanelRight_CoinsSpent = "PanelRight_CoinsSpent";
    public const string PanelRight_DamageDealt = "PanelRight_DamageDealt";
    public const string PanelRight_DamageReceived = "PanelRight_DamageReceived";
    public const string PanelRight_EnemiesSlain = "PanelRight_EnemiesSlain";
    public const string PanelRight_JumpsPerformed = "PanelRight_JumpsPerformed";
    public const string PanelRight_HealthRecovered = "PanelRight_HealthRecovered";
    public const string PanelRight_ItemsFromChests = "PanelRight_ItemsFromChests";
    public const string PanelRight_ItemsPurchased = "PanelRight_ItemsPurchased";
    public const string PanelRight_ItemsSold = "PanelRight_ItemsSold";
    public const string PanelRight_SoulsAcquired = "PanelRight_SoulsAcquired";
    /// <summary>
    /// The character stat labels follow, 12 keys. Each stem differs from its MassiveGui_ …_Caps
    /// counterpart: resistances end in Resist here, and the stun figure is StunDurations.
    /// </summary>
    public const string PanelRight_MaxHealth = "PanelRight_MaxHealth";
    public const string PanelRight_BaseDamage = "PanelRight_BaseDamage";
    public const string PanelRight_CoinFind = "PanelRight_CoinFind";
    public const string PanelRight_CritChance = "PanelRight_CritChance";
    public const string PanelRight_HealthFind = "PanelRight_HealthFind";
    public const string PanelRight_HealthRegen = "PanelRight_HealthRegen";
    public const string PanelRight_StunDurations = "PanelRight_StunDurations";
    public const string PanelRight_HealthOnKill = "PanelRight_HealthOnKill";
    public const string PanelRight_PhysicalResist = "PanelRight_PhysicalResist";
    public const string PanelRight_AcidResist = "PanelRight_AcidResist";
    public const string PanelRight_FireResist = "PanelRight_FireResist";
    public const string PanelRight_LightningResist = "PanelRight_LightningResist";
    /// <summary>
    /// EarnedOnDATE, and CompletedOnDATE further down, spell DATE in capitals. Dates are formatted
    /// outside this class, and the Date_ month keys near the end are a different group.
    /// </summary>
    public const string PanelRight_EarnedOnDATE = "PanelRight_EarnedOnDATE";
    public const string PanelRight_NotYetEarned = "PanelRight_NotYetEarned";
    /// <summary>
    /// The four challenge notes here are text only. Restricting leaderboards or achievements during
    /// a challenge is handled elsewhere.
    /// </summary>
    public const string PanelRight_LeaderboardSubmissionsWillBeRestricted = "PanelRight_LeaderboardSubmissionsWillBeRestricted";
    public const string PanelRight_SelectingThisChallengeWillBeginANewGame = "PanelRight_SelectingThisChallengeWillBeginANewGame";
    public const string PanelRight_TheOnlyAchievementThatCanBeEarnedThisRun = "PanelRight_TheOnlyAchievementThatCanBeEarnedThisRun";
    public const string PanelRight_AchievementsWillNotBeEarnedDuringChallenge = "PanelRight_AchievementsWillNotBeEarnedDuringChallenge";
    /// <summary>
    /// PanelRight_HighestRoomReached is the only room-based figure in this group. Room counts for
    /// the end screen and high scores use RoomsCleared keys instead.
    /// </summary>
    public const string PanelRight_HighestRoomReached = "PanelRight_HighestRoomReached";
    public const string PanelRight_CompletedOnDATE = "PanelRight_CompletedOnDATE";
    public const string PanelRight_NotYetCompleted = "PanelRight_NotYetCompleted";
    public const string PanelRight_ThisCategoryIsEmpty = "PanelRight_ThisCategoryIsEmpty";
    /// <summary>
    /// The Room_ group has 17 keys. Room_RoomAndNumber and Room_RoomAndNumber_Colon, further down,
    /// are separate keys, and the number in either is supplied by a caller.
    /// </summary>
    public const string Room_RoomAndNumber = "Room_RoomAndNumber";
    public const string Room_WelcomeToTheDungeon = "Room_WelcomeToTheDungeon";
    /// <summary>
    /// Room_Home is followed by nine named room keys. The same rooms use other stems in other
    /// groups: Apparition_CTF against Room_CaptureTheFlag, Apparition_Vials against
    /// Room_MysteriousVials, and Tip_HydraLair against Apparition_Hydra. A room's stem cannot be
    /// reused across groups.
    /// </summary>
    public const string Room_Home = "Room_Home";
    public const string Room_CaptureTheFlag = "Room_CaptureTheFlag";
    public const string Room_HydraLair = "Room_HydraLair";
    public const string Room_JazzaHideout = "Room_JazzaHideout";
    public const string Room_TheKidnapping = "Room_TheKidnapping";
    public const string Room_SaveTallowmere = "Room_SaveTallowmere";
    public const string Room_DoubleTrouble = "Room_DoubleTrouble";
    public const string Room_TimeFlux = "Room_TimeFlux";
    public const string Room_MysteriousVials = "Room_MysteriousVials";
    public const string Room_AttackOfTheZaeries = "Room_AttackOfTheZaeries";
    public const string Room_RoomAndNumber_Colon = "Room_RoomAndNumber_Colon";
    /// <summary>
    /// Room_YouReturnedHome, Room_YouReturnedToRoomName and Room_YouEnteredRoomName are three keys.
    /// The two with RoomName leave the room name to the caller.
    /// </summary>
    public const string Room_YouReturnedHome = "Room_YouReturnedHome";
    public const string Room_YouReturnedToRoomName = "Room_YouReturnedToRoomName";
    public const string Room_YouEnteredRoomName = "Room_YouEnteredRoomName";
    public const string Room_Complete = "Room_Complete";

    /// <summary>
    /// Achievement_AchievementEarned is followed by 28 achievements, each with an adjacent _Title
    /// key and then a _Description key. Adding an achievement means adding both.
    /// </summary>
    public const string Achievement_AchievementEarned = "Achievement_AchievementEarned";
    /// <summary>
    /// The room-milestone achievements use six thresholds, 10 through 60 in steps of 10. The
    /// numbers are part of each key's spelling only; the room count that earns one is decided
    /// elsewhere.
    /// </summary>
    public const string Achievement_Room10_Title = "Achievement_Room10_Title";
    public const string Achievement_Room10_Description = "Achievement_Room10_Description";
    public const string Achievement_Room20_Title = "Achievement_Room20_Title";
    public const string Achievement_Room20_Description = "Achievement_Room20_Description";
    public const string Achievement_Room30_Title = "Achievement_Room30_Title";
    public const string Achievement_Room30_Description = "Achievement_Room30_Description";
    public const string Achievement_Room40_Title = "Achievement_Room40_Title";
    public const string Achievement_Room40_Description = "Achievement_Room40_Description";
    public const string Achievement_Room50_Title = "Achievement_Room50_Title";
    public const string Achievement_Room50_Description = "Achievement_Room50_Description";
    public const string Achievement_Room60_Title = "Achievement_Room60_Title";
    public const string Achievement_Room60_Description = "Achievement_Room60_Description";
    /// <summary>
    /// DeathByGrenades uses the plural stem and DeathByRocketLauncher the weapon's full stem.
    /// Achievement stems are not built from the weapon item prefixes.
    /// </summary>
    public const string Achievement_DeathByGrenades_Title = "Achievement_DeathByGrenades_Title";
    public const string Achievement_DeathByGrenades_Description = "Achievement_DeathByGrenades_Description";
    public const string Achievement_DeathByRocketLauncher_Title = "Achievement_DeathByRocketLauncher_Title";
    public const string Achievement_DeathByRocketLauncher_Description = "Achievement_DeathByRocketLauncher_Description";
    public const string Achievement_StealthyBackstab_Title = "Achievement_StealthyBackstab_Title";
    public const string Achievement_StealthyBackstab_Description = "Achievement_StealthyBackstab_Description";
    public const string Achievement_HydraSlayer_Title = "Achievement_HydraSlayer_Title";
    public const string Achievement_HydraSlayer_Description = "Achievement_HydraSlayer_Description";
    public const string Achievement_NightmareBegone_Title = "Achievement_NightmareBegone_Title";
    public const string Achievement_NightmareBegone_Description = "Achievement_NightmareBegone_Description";
    public const string Achievement_FlagFetcher_Title = "Achievement_FlagFetcher_Title";
    public const string Achievement_FlagFetcher_Description = "Achievement_FlagFetcher_Description";
    public const string Achievement_FlagRunner_Title = "Achievement_FlagRunner_Title";
    public const string Achievement_FlagRunner_Description = "Achievement_FlagRunner_Description";
    public const string Achievement_RescueLadyTallowmere_Title = "Achievement_RescueLadyTallowmere_Title";
    public const string Achievement_RescueLadyTallowmere_Description = "Achievement_RescueLadyTallowmere_Description";
    /// <summary>
    /// Rarity achievements cover three of the seven rarity words (Legendary, Mythical,
    /// Otherworldly) across four equipment words (Weaponry, Shieldbearer, Headgear, Outfit), giving
    /// twelve Title/Description pairs in rarity-major order.
    /// </summary>
    public const string Achievement_LegendaryWeaponry_Title = "Achievement_LegendaryWeaponry_Title";
    public const string Achievement_LegendaryWeaponry_Description = "Achievement_LegendaryWeaponry_Description";
    public const string Achievement_LegendaryShieldbearer_Title = "Achievement_LegendaryShieldbearer_Title";
    public const string Achievement_LegendaryShieldbearer_Description = "Achievement_LegendaryShieldbearer_Description";
    public const string Achievement_LegendaryHeadgear_Title = "Achievement_LegendaryHeadgear_Title";
    public const string Achievement_LegendaryHeadgear_Description = "Achievement_LegendaryHeadgear_Description";
    public const string Achievement_LegendaryOutfit_Title = "Achievement_LegendaryOutfit_Title";
    public const string Achievement_LegendaryOutfit_Description = "Achievement_LegendaryOutfit_Description";
    public const string Achievement_MythicalWeaponry_Title = "Achievement_MythicalWeaponry_Title";
    public const string Achievement_MythicalWeaponry_Description = "Achievement_MythicalWeaponry_Description";
    public const string Achievement_MythicalShieldbearer_Title = "Achievement_MythicalShieldbearer_Title";
    public const string Achievement_MythicalShieldbearer_Description = "Achievement_MythicalShieldbearer_Description";
    public const string Achievement_MythicalHeadgear_Title = "Achievement_MythicalHeadgear_Title";
    public const string Achievement_MythicalHeadgear_Description = "Achievement_MythicalHeadgear_Description";
    public const string Achievement_MythicalOutfit_Title = "Achievement_MythicalOutfit_Title";
    public const string Achievement_MythicalOutfit_Description = "Achievement_MythicalOutfit_Description";
    public const string Achievement_OtherworldlyWeaponry_Title = "Achievement_OtherworldlyWeaponry_Title";
    public const string Achievement_OtherworldlyWeaponry_Description = "Achievement_OtherworldlyWeaponry_Description";
    public const string Achievement_OtherworldlyShieldbearer_Title = "Achievement_OtherworldlyShieldbearer_Title";
    public const string Achievement_OtherworldlyShieldbearer_Description = "Achievement_OtherworldlyShieldbearer_Description";
    public const string Achievement_OtherworldlyHeadgear_Title = "Achievement_OtherworldlyHeadgear_Title";
    public const string Achievement_OtherworldlyHeadgear_Description = "Achievement_OtherworldlyHeadgear_Description";
    public const string Achievement_OtherworldlyOutfit_Title = "Achievement_OtherworldlyOutfit_Title";
    public const string Achievement_OtherworldlyOutfit_Description = "Achievement_OtherworldlyOutfit_Description";
    /// <summary>
    /// Achievement_HealPlease and Achievement_MmmTasty are the last two pairs. Like all the others,
    /// each keeps its title key before its description key.
    /// </summary>
    public const string Achievement_HealPlease_Title = "Achievement_HealPlease_Title";
    public const string Achievement_HealPlease_Description = "Achievement_HealPlease_Description";
    public const string Achievement_MmmTasty_Title = "Achievement_MmmTasty_Title";
    public const string Achievement_MmmTasty_Description = "Achievement_MmmTasty_Description";

    /// <summary>
    /// There are two potions. Each has a name key here and a _Flavour key a few keys below, but the
    /// flavour keys list the anti-stun potion first, in the opposite order.
    /// </summary>
    public const string Potion_HealthPotion = "Potion_HealthPotion";
    public const string Potion_AntiStunPotion = "Potion_AntiStunPotion";
    /// <summary>
    /// Potion_Quantity_Colon is a label only. The quantity shown is supplied by a caller.
    /// </summary>
    public const string Potion_Quantity_Colon = "Potion_Quantity_Colon";
    /// <summary>
    /// Amount is part of this key's spelling. The restored figure is not computed or inserted here.
    /// </summary>
    public const string Potion_RestoresAmountHealth = "Potion_RestoresAmountHealth";
    public const string Potion_GivesImmunityAgainstParalysingStuns = "Potion_GivesImmunityAgainstParalysingStuns";
    /// <summary>
    /// The 5 in Potion_Lasts5Minutes is fixed in the spelling. Changing how long the potion's
    /// effect actually lasts, elsewhere, would leave this key as it is.
    /// </summary>
    public const string Potion_Lasts5Minutes = "Potion_Lasts5Minutes";
    /// <summary>
    /// Potion_Consumable is distinct from ItemType_Consumable. They are two entries even if their
    /// texts end up the same.
    /// </summary>
    public const string Potion_Consumable = "Potion_Consumable";
    public const string Potion_NoHealingPotionsAllowed = "Potion_NoHealingPotionsAllowed";
    /// <summary>
    /// Potion_RestoringHealth_Dots and Potion_Unstunnable are status keys with no timing attached
    /// here.
    /// </summary>
    public const string Potion_RestoringHealth_Dots = "Potion_RestoringHealth_Dots";
    public const string Potion_Unstunnable = "Potion_Unstunnable";

    /// <summary>
    /// Item families use the suffix _Flavour for their flavour key. Every numbered family below has
    /// one, except Weapon_Flag, which has only its _10 key.
    /// </summary>
    public const string Potion_AntiStunPotion_Flavour = "Potion_AntiStunPotion_Flavour";
    public const string Potion_HealthPotion_Flavour = "Potion_HealthPotion_Flavour";

    /// <summary>
    /// Weapon_Axe has a _Flavour key, a single _10 key, then _20 through _79 with no gaps: ten keys
    /// for each tens digit from 2 to 7, which makes 61 numbered keys. Other families keep the tens
    /// digits 1 to 7 but stop their units digit earlier, so a loop written for one family asks for
    /// keys that do not exist in another.
    /// </summary>
    public const string Weapon_Axe_Flavour = "Weapon_Axe_Flavour";
    /// <summary>
    /// _10 is the only key with tens digit 1 in the Axe family. Units digits 1 to 9 are never used
    /// with tens digit 1 here.
    /// </summary>
    public const string Weapon_Axe_10 = "Weapon_Axe_10";
    public const string Weapon_Axe_20 = "Weapon_Axe_20";
    public const string Weapon_Axe_21 = "Weapon_Axe_21";
    public const string Weapon_Axe_22 = "Weapon_Axe_22";
    public const string Weapon_Axe_23 = "Weapon_Axe_23";
    public const string Weapon_Axe_24 = "Weapon_Axe_24";
    public const string Weapon_Axe_25 = "Weapon_Axe_25";
    public const string Weapon_Axe_26 = "Weapon_Axe_26";
    public const string Weapon_Axe_27 = "Weapon_Axe_27";
    public const string Weapon_Axe_28 = "Weapon_Axe_28";
    public const string Weapon_Axe_29 = "Weapon_Axe_29";
    /// <summary>
    /// Weapon_Axe_30 starts tens group 3. As in every Axe group, its units digit runs from 0 to 9.
    /// </summary>
    public const string Weapon_Axe_30 = "Weapon_Axe_30";
    public const string Weapon_Axe_31 = "Weapon_Axe_31";
    public const string Weapon_Axe_32 = "Weapon_Axe_32";
    public const string Weapon_Axe_33 = "Weapon_Axe_33";
    public const string Weapon_Axe_34 = "Weapon_Axe_34";
    public const string Weapon_Axe_35 = "Weapon_Axe_35";
    public const string Weapon_Axe_36 = "Weapon_Axe_36";
    public const string Weapon_Axe_37 = "Weapon_Axe_37";
    public const string Weapon_Axe_38 = "Weapon_Axe_38";
    public const string Weapon_Axe_39 = "Weapon_Axe_39";
    public const string Weapon_Axe_40 = "Weapon_Axe_40";
    public const string Weapon_Axe_41 = "Weapon_Axe_41";
    public const string Weapon_Axe_42 = "Weapon_Axe_42";
    public const string Weapon_Axe_43 = "Weapon_Axe_43";
    public const string Weapon_Axe_44 = "Weapon_Axe_44";
    public const string Weapon_Axe_45 = "Weapon_Axe_45";
    public const string Weapon_Axe_46 = "Weapon_Axe_46";
    public const string Weapon_Axe_47 = "Weapon_Axe_47";
    public const string Weapon_Axe_48 = "Weapon_Axe_48";
    public const string Weapon_Axe_49 = "Weapon_Axe_49";
    public const string Weapon_Axe_50 = "Weapon_Axe_50";
    public const string Weapon_Axe_51 = "Weapon_Axe_51";
    public const string Weapon_Axe_52 = "Weapon_Axe_52";
    public const string Weapon_Axe_53 = "Weapon_Axe_53";
    public const string Weapon_Axe_54 = "Weapon_Axe_54";
    public const string Weapon_Axe_55 = "Weapon_Axe_55";
    public const string Weapon_Axe_56 = "Weapon_Axe_56";
    public const string Weapon_Axe_57 = "Weapon_Axe_57";
    public const string Weapon_Axe_58 = "Weapon_Axe_58";
    public const string Weapon_Axe_59 = "Weapon_Axe_59";
    /// <summary>
    /// Weapon_Axe_60 starts tens group 6, which is complete from 60 to 69 like the groups around
    /// it.
    /// </summary>
    public const string Weapon_Axe_60 = "Weapon_Axe_60";
    public const string Weapon_Axe_61 = "Weapon_Axe_61";
    public const string Weapon_Axe_62 = "Weapon_Axe_62";
    public const string Weapon_Axe_63 = "Weapon_Axe_63";
    public const string Weapon_Axe_64 = "Weapon_Axe_64";
    public const string Weapon_Axe_65 = "Weapon_Axe_65";
    public const string Weapon_Axe_66 = "Weapon_Axe_66";
    public const string Weapon_Axe_67 = "Weapon_Axe_67";
    public const string Weapon_Axe_68 = "Weapon_Axe_68";
    public const string Weapon_Axe_69 = "Weapon_Axe_69";
    public const string Weapon_Axe_70 = "Weapon_Axe_70";
    public const string Weapon_Axe_71 = "Weapon_Axe_71";
    public const string Weapon_Axe_72 = "Weapon_Axe_72";
    public const string Weapon_Axe_73 = "Weapon_Axe_73";
    public const string Weapon_Axe_74 = "Weapon_Axe_74";
    public const string Weapon_Axe_75 = "Weapon_Axe_75";
    public const string Weapon_Axe_76 = "Weapon_Axe_76";
    public const string Weapon_Axe_77 = "Weapon_Axe_77";
    public const string Weapon_Axe_78 = "Weapon_Axe_78";
    /// <summary>
    /// Weapon_Axe_79 is the highest number in the family. Only the Axe family and the Emerald
    /// Dagger's seventh group reach units digit 9.
    /// </summary>
    public const string Weapon_Axe_79 = "Weapon_Axe_79";

    /// <summary>
    /// The grenade family's prefix is Weapon_Grenades_, plural. Each tens group from 2 to 7 runs 0
    /// to 6, seven keys, so with _10 there are 43 numbered keys.
    /// </summary>
    public const string Weapon_Grenades_Flavour = "Weapon_Grenades_Flavour";
    /// <summary>
    /// Weapon_Grenade, singular, is not part of the numbered set above. A key built from the
    /// Weapon_Grenades_ prefix never produces it.
    /// </summary>
    public const string Weapon_Grenade = "Weapon_Grenade";
    public const string Weapon_Grenades_10 = "Weapon_Grenades_10";
    public const string Weapon_Grenades_20 = "Weapon_Grenades_20";
    public const string Weapon_Grenades_21 = "Weapon_Grenades_21";
    public const string Weapon_Grenades_22 = "Weapon_Grenades_22";
    public const string Weapon_Grenades_23 = "Weapon_Grenades_23";
    public const string Weapon_Grenades_24 = "Weapon_Grenades_24";
    public const string Weapon_Grenades_25 = "Weapon_Grenades_25";
    public const string Weapon_Grenades_26 = "Weapon_Grenades_26";
    /// <summary>
    /// The run jumps from 26 to 30. No grenade key ends in 7, 8 or 9 in any tens group.
    /// </summary>
    public const string Weapon_Grenades_30 = "Weapon_Grenades_30";
    public const string Weapon_Grenades_31 = "Weapon_Grenades_31";
    public const string Weapon_Grenades_32 = "Weapon_Grenades_32";
    public const string Weapon_Grenades_33 = "Weapon_Grenades_33";
    public const string Weapon_Grenades_34 = "Weapon_Grenades_34";
    public const string Weapon_Grenades_35 = "Weapon_Grenades_35";
    public const string Weapon_Grenades_36 = "Weapon_Grenades_36";
    public const string Weapon_Grenades_40 = "Weapon_Grenades_40";
    public const string Weapon_Grenades_41 = "Weapon_Grenades_41";
    public const string Weapon_Grenades_42 = "Weapon_Grenades_42";
    public const string Weapon_Grenades_43 = "Weapon_Grenades_43";
    public const string Weapon_Grenades_44 = "Weapon_Grenades_44";
    public const string Weapon_Grenades_45 = "Weapon_Grenades_45";
    public const string Weapon_Grenades_46 = "Weapon_Grenades_46";
    public const string Weapon_Grenades_50 = "Weapon_Grenades_50";
    public const string Weapon_Grenades_51 = "Weapon_Grenades_51";
    public const string Weapon_Grenades_52 = "Weapon_Grenades_52";
    public const string Weapon_Grenades_53 = "Weapon_Grenades_53";
    public const string Weapon_Grenades_54 = "Weapon_Grenades_54";
    public const string Weapon_Grenades_55 = "Weapon_Grenades_55";
    public const string Weapon_Grenades_56 = "Weapon_Grenades_56";
    public const string Weapon_Grenades_60 = "Weapon_Grenades_60";
    public const string Weapon_Grenades_61 = "Weapon_Grenades_61";
    public const string Weapon_Grenades_62 = "Weapon_Grenades_62";
    public const string Weapon_Grenades_63 = "Weapon_Grenades_63";
    public const string Weapon_Grenades_64 = "Weapon_Grenades_64";
    public const string Weapon_Grenades_65 = "Weapon_Grenades_65";
    public const string Weapon_Grenades_66 = "Weapon_Grenades_66";
    /// <summary>
    /// Weapon_Grenades_70 starts the last group, which ends at 76 like the others.
    /// </summary>
    public const string Weapon_Grenades_70 = "Weapon_Grenades_70";
    public const string Weapon_Grenades_71 = "Weapon_Grenades_71";
    public const string Weapon_Grenades_72 = "Weapon_Grenades_72";
    public const string Weapon_Grenades_73 = "Weapon_Grenades_73";
    public const string Weapon_Grenades_74 = "Weapon_Grenades_74";
    public const string Weapon_Grenades_75 = "Weapon_Grenades_75";
    public const string Weapon_Grenades_76 = "Weapon_Grenades_76";

    /// <summary>
    /// In the Emerald Dagger family, tens groups 2 to 6 run 0 to 8 (nine keys each), while group 7
    /// runs 0 to 9 (ten keys). With _10 that makes 1 + 45 + 10 = 56 numbered keys.
    /// </summary>
    public const string Weapon_EmeraldDagger_Flavour = "Weapon_EmeraldDagger_Flavour";
    public const string Weapon_EmeraldDagger_10 = "Weapon_EmeraldDagger_10";
    public const string Weapon_EmeraldDagger_20 = "Weapon_EmeraldDagger_20";
    public const string Weapon_EmeraldDagger_21 = "Weapon_EmeraldDagger_21";
    public const string Weapon_EmeraldDagger_22 = "Weapon_EmeraldDagger_22";
    public const string Weapon_EmeraldDagger_23 = "Weapon_EmeraldDagger_23";
    public const string Weapon_EmeraldDagger_24 = "Weapon_EmeraldDagger_24";
    public const string Weapon_EmeraldDagger_25 = "Weapon_EmeraldDagger_25";
    public const string Weapon_EmeraldDagger_26 = "Weapon_EmeraldDagger_26";
    public const string Weapon_EmeraldDagger_27 = "Weapon_EmeraldDagger_27";
    public const string Weapon_EmeraldDagger_28 = "Weapon_EmeraldDagger_28";
    /// <summary>
    /// Weapon_EmeraldDagger_30 follows 28. The units digit 9 is skipped in groups 2 to 6.
    /// </summary>
    public const string Weapon_EmeraldDagger_30 = "Weapon_EmeraldDagger_30";
    public const string Weapon_EmeraldDagger_31 = "Weapon_EmeraldDagger_31";
    public const string Weapon_EmeraldDagger_32 = "Weapon_EmeraldDagger_32";
    public const string Weapon_EmeraldDagger_33 = "Weapon_EmeraldDagger_33";
    public const string Weapon_EmeraldDagger_34 = "Weapon_EmeraldDagger_34";
    public const string Weapon_EmeraldDagger_35 = "Weapon_EmeraldDagger_35";
    public const string Weapon_EmeraldDagger_36 = "Weapon_EmeraldDagger_36";
    public const string Weapon_EmeraldDagger_37 = "Weapon_EmeraldDagger_37";
    public const string Weapon_EmeraldDagger_38 = "Weapon_EmeraldDagger_38";
    public const string Weapon_EmeraldDagger_40 = "Weapon_EmeraldDagger_40";
    public const string Weapon_EmeraldDagger_41 = "Weapon_EmeraldDagger_41";
    public const string Weapon_EmeraldDagger_42 = "Weapon_EmeraldDagger_42";
    public const string Weapon_EmeraldDagger_43 = "Weapon_EmeraldDagger_43";
    public const string Weapon_EmeraldDagger_44 = "Weapon_EmeraldDagger_44";
    public const string Weapon_EmeraldDagger_45 = "Weapon_EmeraldDagger_45";
    public const string Weapon_EmeraldDagger_46 = "Weapon_EmeraldDagger_46";
    public const string Weapon_EmeraldDagger_47 = "Weapon_EmeraldDagger_47";
    public const string Weapon_EmeraldDagger_48 = "Weapon_EmeraldDagger_48";
    public const string Weapon_EmeraldDagger_50 = "Weapon_EmeraldDagger_50";
    public const string Weapon_EmeraldDagger_51 = "Weapon_EmeraldDagger_51";
    public const string Weapon_EmeraldDagger_52 = "Weapon_EmeraldDagger_52";
    public const string Weapon_EmeraldDagger_53 = "Weapon_EmeraldDagger_53";
    public const string Weapon_EmeraldDagger_54 = "Weapon_EmeraldDagger_54";
    public const string Weapon_EmeraldDagger_55 = "Weapon_EmeraldDagger_55";
    public const string Weapon_EmeraldDagger_56 = "Weapon_EmeraldDagger_56";
    public const string Weapon_EmeraldDagger_57 = "Weapon_EmeraldDagger_57";
    public const string Weapon_EmeraldDagger_58 = "Weapon_EmeraldDagger_58";
    public const string Weapon_EmeraldDagger_60 = "Weapon_EmeraldDagger_60";
    public const string Weapon_EmeraldDagger_61 = "Weapon_EmeraldDagger_61";
    public const string Weapon_EmeraldDagger_62 = "Weapon_EmeraldDagger_62";
    public const string Weapon_EmeraldDagger_63 = "Weapon_EmeraldDagger_63";
    public const string Weapon_EmeraldDagger_64 = "Weapon_EmeraldDagger_64";
    public const string Weapon_EmeraldDagger_65 = "Weapon_EmeraldDagger_65";
    public const string Weapon_EmeraldDagger_66 = "Weapon_EmeraldDagger_66";
    public const string Weapon_EmeraldDagger_67 = "Weapon_EmeraldDagger_67";
    public const string Weapon_EmeraldDagger_68 = "Weapon_EmeraldDagger_68";
    /// <summary>
    /// Weapon_EmeraldDagger_70 starts the only group in this family that reaches units digit 9,
    /// ending at 79.
    /// </summary>
    public const string Weapon_EmeraldDagger_70 = "Weapon_EmeraldDagger_70";
    public const string Weapon_EmeraldDagger_71 = "Weapon_EmeraldDagger_71";
    public const string Weapon_EmeraldDagger_72 = "Weapon_EmeraldDagger_72";
    public const string Weapon_EmeraldDagger_73 = "Weapon_EmeraldDagger_73";
    public const string Weapon_EmeraldDagger_74 = "Weapon_EmeraldDagger_74";
    public const string Weapon_EmeraldDagger_75 = "Weapon_EmeraldDagger_75";
    public const string Weapon_EmeraldDagger_76 = "Weapon_EmeraldDagger_76";
    public const string Weapon_EmeraldDagger_77 = "Weapon_EmeraldDagger_77";
    public const string Weapon_EmeraldDagger_78 = "Weapon_EmeraldDagger_78";
    public const string Weapon_EmeraldDagger_79 = "Weapon_EmeraldDagger_79";

    /// <summary>
    /// Weapon_Flag_10 is a single numbered key with no _Flavour key and no groups 2 to 7. Code that
    /// expects every weapon to have a flavour key or a _20 key finds neither for Flag.
    /// </summary>
    public const string Weapon_Flag_10 = "Weapon_Flag_10";

    /// <summary>
    /// The flamethrower family has six keys per tens group, 0 to 5, for groups 2 to 7. With _10
    /// that makes 37 numbered keys.
    /// </summary>
    public const string Weapon_Flamethrower_Flavour = "Weapon_Flamethrower_Flavour";
    public const string Weapon_Flamethrower_10 = "Weapon_Flamethrower_10";
    public const string Weapon_Flamethrower_20 = "Weapon_Flamethrower_20";
    public const string Weapon_Flamethrower_21 = "Weapon_Flamethrower_21";
    public const string Weapon_Flamethrower_22 = "Weapon_Flamethrower_22";
    public const string Weapon_Flamethrower_23 = "Weapon_Flamethrower_23";
    public const string Weapon_Flamethrower_24 = "Weapon_Flamethrower_24";
    public const string Weapon_Flamethrower_25 = "Weapon_Flamethrower_25";
    /// <summary>
    /// Weapon_Flamethrower_30 follows 25, so units digits 6 to 9 never occur in this family.
    /// </summary>
    public const string Weapon_Flamethrower_30 = "Weapon_Flamethrower_30";
    public const string Weapon_Flamethrower_31 = "Weapon_Flamethrower_31";
    public const string Weapon_Flamethrower_32 = "Weapon_Flamethrower_32";
    public const string Weapon_Flamethrower_33 = "Weapon_Flamethrower_33";
    public const string Weapon_Flamethrower_34 = "Weapon_Flamethrower_34";
    public const string Weapon_Flamethrower_35 = "Weapon_Flamethrower_35";
    public const string Weapon_Flamethrower_40 = "Weapon_Flamethrower_40";
    public const string Weapon_Flamethrower_41 = "Weapon_Flamethrower_41";
    public const string Weapon_Flamethrower_42 = "Weapon_Flamethrower_42";
    public const string Weapon_Flamethrower_43 = "Weapon_Flamethrower_43";
    public const string Weapon_Flamethrower_44 = "Weapon_Flamethrower_44";
    public const string Weapon_Flamethrower_45 = "Weapon_Flamethrower_45";
    public const string Weapon_Flamethrower_50 = "Weapon_Flamethrower_50";
    public const string Weapon_Flamethrower_51 = "Weapon_Flamethrower_51";
    public const string Weapon_Flamethrower_52 = "Weapon_Flamethrower_52";
    public const string Weapon_Flamethrower_53 = "Weapon_Flamethrower_53";
    public const string Weapon_Flamethrower_54 = "Weapon_Flamethrower_54";
    public const string Weapon_Flamethrower_55 = "Weapon_Flamethrower_55";
    public const string Weapon_Flamethrower_60 = "Weapon_Flamethrower_60";
    public const string Weapon_Flamethrower_61 = "Weapon_Flamethrower_61";
    public const string Weapon_Flamethrower_62 = "Weapon_Flamethrower_62";
    public const string Weapon_Flamethrower_63 = "Weapon_Flamethrower_63";
    public const string Weapon_Flamethrower_64 = "Weapon_Flamethrower_64";
    public const string Weapon_Flamethrower_65 = "Weapon_Flamethrower_65";
    public const string Weapon_Flamethrower_70 = "Weapon_Flamethrower_70";
    public const string Weapon_Flamethrower_71 = "Weapon_Flamethrower_71";
    public const string Weapon_Flamethrower_72 = "Weapon_Flamethrower_72";
    public const string Weapon_Flamethrower_73 = "Weapon_Flamethrower_73";
    public const string Weapon_Flamethrower_74 = "Weapon_Flamethrower_74";
    public const string Weapon_Flamethrower_75 = "Weapon_Flamethrower_75";

    /// <summary>
    /// The ice wand family has nine keys per tens group, 0 to 8, for groups 2 to 7, group 7
    /// included. With _10 that makes 55 numbered keys.
    /// </summary>
    public const string Weapon_IceWand_Flavour = "Weapon_IceWand_Flavour";
    public const string Weapon_IceWand_10 = "Weapon_IceWand_10";
    public const string Weapon_IceWand_20 = "Weapon_IceWand_20";
    public const string Weapon_IceWand_21 = "Weapon_IceWand_21";
    public const string Weapon_IceWand_22 = "Weapon_IceWand_22";
    public const string Weapon_IceWand_23 = "Weapon_IceWand_23";
    public const string Weapon_IceWand_24 = "Weapon_IceWand_24";
    public const string Weapon_IceWand_25 = "Weapon_IceWand_25";
    public const string Weapon_IceWand_26 = "Weapon_IceWand_26";
    public const string Weapon_IceWand_27 = "Weapon_IceWand_27";
    public const string Weapon_IceWand_28 = "Weapon_IceWand_28";
    public const string Weapon_IceWand_30 = "Weapon_IceWand_30";
    public const string Weapon_IceWand_31 = "Weapon_IceWand_31";
    public const string Weapon_IceWand_32 = "Weapon_IceWand_32";
    public const string Weapon_IceWand_33 = "Weapon_IceWand_33";
    public const string Weapon_IceWand_34 = "Weapon_IceWand_34";
    public const string Weapon_IceWand_35 = "Weapon_IceWand_35";
    public const string Weapon_IceWand_36 = "Weapon_IceWand_36";
    public const string Weapon_IceWand_37 = "Weapon_IceWand_37";
    public const string Weapon_IceWand_38 = "Weapon_IceWand_38";
    /// <summary>
    /// Weapon_IceWand_40 starts the third of the six nine-key groups.
    /// </summary>
    public const string Weapon_IceWand_40 = "Weapon_IceWand_40";
    public const string Weapon_IceWand_41 = "Weapon_IceWand_41";
    public const string Weapon_IceWand_42 = "Weapon_IceWand_42";
    public const string Weapon_IceWand_43 = "Weapon_IceWand_43";
    public const string Weapon_IceWand_44 = "Weapon_IceWand_44";
    public const string Weapon_IceWand_45 = "Weapon_IceWand_45";
    public const string Weapon_IceWand_46 = "Weapon_IceWand_46";
    public const string Weapon_IceWand_47 = "Weapon_IceWand_47";
    public const string Weapon_IceWand_48 = "Weapon_IceWand_48";
    public const string Weapon_IceWand_50 = "Weapon_IceWand_50";
    public const string Weapon_IceWand_51 = "Weapon_IceWand_51";
    public const string Weapon_IceWand_52 = "Weapon_IceWand_52";
    public const string Weapon_IceWand_53 = "Weapon_IceWand_53";
    public const string Weapon_IceWand_54 = "Weapon_IceWand_54";
    public const string Weapon_IceWand_55 = "Weapon_IceWand_55";
    public const string Weapon_IceWand_56 = "Weapon_IceWand_56";
    public const string Weapon_IceWand_57 = "Weapon_IceWand_57";
    public const string Weapon_IceWand_58 = "Weapon_IceWand_58";
    public const string Weapon_IceWand_60 = "Weapon_IceWand_60";
    public const string Weapon_IceWand_61 = "Weapon_IceWand_61";
    public const string Weapon_IceWand_62 = "Weapon_IceWand_62";
    public const string Weapon_IceWand_63 = "Weapon_IceWand_63";
    public const string Weapon_IceWand_64 = "Weapon_IceWand_64";
    public const string Weapon_IceWand_65 = "Weapon_IceWand_65";
    public const string Weapon_IceWand_66 = "Weapon_IceWand_66";
    public const string Weapon_IceWand_67 = "Weapon_IceWand_67";
    public const string Weapon_IceWand_68 = "Weapon_IceWand_68";
    public const string Weapon_IceWand_70 = "Weapon_IceWand_70";
    public const string Weapon_IceWand_71 = "Weapon_IceWand_71";
    public const string Weapon_IceWand_72 = "Weapon_IceWand_72";
    public const string Weapon_IceWand_73 = "Weapon_IceWand_73";
    public const string Weapon_IceWand_74 = "Weapon_IceWand_74";
    public const string Weapon_IceWand_75 = "Weapon_IceWand_75";
    public const string Weapon_IceWand_76 = "Weapon_IceWand_76";
    public const string Weapon_IceWand_77 = "Weapon_IceWand_77";
    /// <summary>
    /// Weapon_IceWand_78 ends the family. Unlike the Emerald Dagger, group 7 here stops at 8.
    /// </summary>
    public const string Weapon_IceWand_78 = "Weapon_IceWand_78";

    /// <summary>
    /// The katana family has eight keys per tens group, 0 to 7, for groups 2 to 7. With _10 that
    /// makes 49 numbered keys.
    /// </summary>
    public const string Weapon_Katana_Flavour = "Weapon_Katana_Flavour";
    public const string Weapon_Katana_10 = "Weapon_Katana_10";
    public const string Weapon_Katana_20 = "Weapon_Katana_20";
    public const string Weapon_Katana_21 = "Weapon_Katana_21";
    public const string Weapon_Katana_22 = "Weapon_Katana_22";
    public const string Weapon_Katana_23 = "Weapon_Katana_23";
    public const string Weapon_Katana_24 = "Weapon_Katana_24";
    public const string Weapon_Katana_25 = "Weapon_Katana_25";
    public const string Weapon_Katana_26 = "Weapon_Katana_26";
    public const string Weapon_Katana_27 = "Weapon_Katana_27";
    /// <summary>
    /// Weapon_Katana_30 follows 27, so units digits 8 and 9 never occur for the katana.
    /// </summary>
    public const string Weapon_Katana_30 = "Weapon_Katana_30";
    public const string Weapon_Katana_31 = "Weapon_Katana_31";
    public const string Weapon_Katana_32 = "Weapon_Katana_32";
    public const string Weapon_Katana_33 = "Weapon_Katana_33";
    public const string Weapon_Katana_34 = "Weapon_Katana_34";
    public const string Weapon_Katana_35 = "Weapon_Katana_35";
    public const string Weapon_Katana_36 = "Weapon_Katana_36";
    public const string Weapon_Katana_37 = "Weapon_Katana_37";
    public const string Weapon_Katana_40 = "Weapon_Katana_40";
    public const string Weapon_Katana_41 = "Weapon_Katana_41";
    public const string Weapon_Katana_42 = "Weapon_Katana_42";
    public const string Weapon_Katana_43 = "Weapon_Katana_43";
    public const string Weapon_Katana_44 = "Weapon_Katana_44";
    public const string Weapon_Katana_45 = "Weapon_Katana_45";
    public const string Weapon_Katana_46 = "Weapon_Katana_46";
    public const string Weapon_Katana_47 = "Weapon_Katana_47";
    public const string Weapon_Katana_50 = "Weapon_Katana_50";
    public const string Weapon_Katana_51 = "Weapon_Katana_51";
    public const string Weapon_Katana_52 = "Weapon_Katana_52";
    public const string Weapon_Katana_53 = "Weapon_Katana_53";
    public const string Weapon_Katana_54 = "Weapon_Katana_54";
    public const string Weapon_Katana_55 = "Weapon_Katana_55";
    public const string Weapon_Katana_56 = "Weapon_Katana_56";
    public const string Weapon_Katana_57 = "Weapon_Katana_57";
    public const string Weapon_Katana_60 = "Weapon_Katana_60";
    public const string Weapon_Katana_61 = "Weapon_Katana_61";
    public const string Weapon_Katana_62 = "Weapon_Katana_62";
    public const string Weapon_Katana_63 = "Weapon_Katana_63";
    public const string Weapon_Katana_64 = "Weapon_Katana_64";
    public const string Weapon_Katana_65 = "Weapon_Katana_65";
    public const string Weapon_Katana_66 = "Weapon_Katana_66";
    public const string Weapon_Katana_67 = "Weapon_Katana_67";
    public const string Weapon_Katana_70 = "Weapon_Katana_70";
    public const string Weapon_Katana_71 = "Weapon_Katana_71";
    public const string Weapon_Katana_72 = "Weapon_Katana_72";
    public const string Weapon_Katana_73 = "Weapon_Katana_73";
    public const string Weapon_Katana_74 = "Weapon_Katana_74";
    public const string Weapon_Katana_75 = "Weapon_Katana_75";
    public const string Weapon_Katana_76 = "Weapon_Katana_76";
    public const string Weapon_Katana_77 = "Weapon_Katana_77";

    /// <summary>
    /// The Weapon_MrBigguns family is only a _Flavour key and a _10 key, with no tens groups 2 to
    /// 7.
    /// </summary>
    public const string Weapon_MrBigguns_Flavour = "Weapon_MrBigguns_Flavour";
    public const string Weapon_MrBigguns_10 = "Weapon_MrBigguns_10";

    /// <summary>
    /// The rocket launcher family has nine keys per tens group, 0 to 8, for groups 2 to 7. With _10
    /// that makes 55 numbered keys, the same shape as the ice wand.
    /// </summary>
    public const string Weapon_RocketLauncher_Flavour = "Weapon_RocketLauncher_Flavour";
    public const string Weapon_RocketLauncher_10 = "Weapon_RocketLauncher_10";
    public const string Weapon_RocketLauncher_20 = "Weapon_RocketLauncher_20";
    public const string Weapon_RocketLauncher_21 = "Weapon_RocketLauncher_21";
    public const string Weapon_RocketLauncher_22 = "Weapon_RocketLauncher_22";
    public const string Weapon_RocketLauncher_23 = "Weapon_RocketLauncher_23";
    public const string Weapon_RocketLauncher_24 = "Weapon_RocketLauncher_24";
    public const string Weapon_RocketLauncher_25 = "Weapon_RocketLauncher_25";
    public const string Weapon_RocketLauncher_26 = "Weapon_RocketLauncher_26";
    public const string Weapon_RocketLauncher_27 = "Weapon_RocketLauncher_27";
    public const string Weapon_RocketLauncher_28 = "Weapon_RocketLauncher_28";
    public const string Weapon_RocketLauncher_30 = "Weapon_RocketLauncher_30";
    public const string Weapon_RocketLauncher_31 = "Weapon_RocketLauncher_31";
    public const string Weapon_RocketLauncher_32 = "Weapon_RocketLauncher_32";
    public const string Weapon_RocketLauncher_33 = "Weapon_RocketLauncher_33";
    public const string Weapon_RocketLauncher_34 = "Weapon_RocketLauncher_34";
    public const string Weapon_RocketLauncher_35 = "Weapon_RocketLauncher_35";
    public const string Weapon_RocketLauncher_36 = "Weapon_RocketLauncher_36";
    public const string Weapon_RocketLauncher_37 = "Weapon_RocketLauncher_37";
    public const string Weapon_RocketLauncher_38 = "Weapon_RocketLauncher_38";
    public const string Weapon_RocketLauncher_40 = "Weapon_RocketLauncher_40";
    public const string Weapon_RocketLauncher_41 = "Weapon_RocketLauncher_41";
    public const string Weapon_RocketLauncher_42 = "Weapon_RocketLauncher_42";
    public const string Weapon_RocketLauncher_43 = "Weapon_RocketLauncher_43";
    public const string Weapon_RocketLauncher_44 = "Weapon_RocketLauncher_44";
    public const string Weapon_RocketLauncher_45 = "Weapon_RocketLauncher_45";
    public const string Weapon_RocketLauncher_46 = "Weapon_RocketLauncher_46";
    public const string Weapon_RocketLauncher_47 = "Weapon_RocketLauncher_47";
    public const string Weapon_RocketLauncher_48 = "Weapon_RocketLauncher_48";
    /// <summary>
    /// Weapon_RocketLauncher_50 starts the fourth nine-key group.
    /// </summary>
    public const string Weapon_RocketLauncher_50 = "Weapon_RocketLauncher_50";
    public const string Weapon_RocketLauncher_51 = "Weapon_RocketLauncher_51";
    public const string Weapon_RocketLauncher_52 = "Weapon_RocketLauncher_52";
    public const string Weapon_RocketLauncher_53 = "Weapon_RocketLauncher_53";
    public const string Weapon_RocketLauncher_54 = "Weapon_RocketLauncher_54";
    public const string Weapon_RocketLauncher_55 = "Weapon_RocketLauncher_55";
    public const string Weapon_RocketLauncher_56 = "Weapon_RocketLauncher_56";
    public const string Weapon_RocketLauncher_57 = "Weapon_RocketLauncher_57";
    public const string Weapon_RocketLauncher_58 = "Weapon_RocketLauncher_58";
    public const string Weapon_RocketLauncher_60 = "Weapon_RocketLauncher_60";
    public const string Weapon_RocketLauncher_61 = "Weapon_RocketLauncher_61";
    public const string Weapon_RocketLauncher_62 = "Weapon_RocketLauncher_62";
    public const string Weapon_RocketLauncher_63 = "Weapon_RocketLauncher_63";
    public const string Weapon_RocketLauncher_64 = "Weapon_RocketLauncher_64";
    public const string Weapon_RocketLauncher_65 = "Weapon_RocketLauncher_65";
    public const string Weapon_RocketLauncher_66 = "Weapon_RocketLauncher_66";
    public const string Weapon_RocketLauncher_67 = "Weapon_RocketLauncher_67";
    public const string Weapon_RocketLauncher_68 = "Weapon_RocketLauncher_68";
    public const string Weapon_RocketLauncher_70 = "Weapon_RocketLauncher_70";
    public const string Weapon_RocketLauncher_71 = "Weapon_RocketLauncher_71";
    public const string Weapon_RocketLauncher_72 = "Weapon_RocketLauncher_72";
    public const string Weapon_RocketLauncher_73 = "Weapon_RocketLauncher_73";
    public const string Weapon_RocketLauncher_74 = "Weapon_RocketLauncher_74";
    public const string Weapon_RocketLauncher_75 = "Weapon_RocketLauncher_75";
    public const string Weapon_RocketLauncher_76 = "Weapon_RocketLauncher_76";
    public const string Weapon_RocketLauncher_77 = "Weapon_RocketLauncher_77";
    public const string Weapon_RocketLauncher_78 = "Weapon_RocketLauncher_78";

    /// <summary>
    /// The spiked club family has the same shape as the rocket launcher: _Flavour, _10, then 0 to 8
    /// in each of groups 2 to 7, for 55 numbered keys.
    /// </summary>
    public const string Weapon_SpikedClub_Flavour = "Weapon_SpikedClub_Flavour";
    public const string Weapon_SpikedClub_10 = "Weapon_SpikedClub_10";
    public const string Weapon_SpikedClub_20 = "Weapon_SpikedClub_20";
    public const string Weapon_SpikedClub_21 = "Weapon_SpikedClub_21";
    public const string Weapon_SpikedClub_22 = "Weapon_SpikedClub_22";
    public const string Weapon_SpikedClub_23 = "Weapon_SpikedClub_23";
    public const string Weapon_SpikedClub_24 = "Weapon_SpikedClub_24";
    public const string Weapon_SpikedClub_25 = "Weapon_SpikedClub_25";
    public const string Weapon_SpikedClub_26 = "Weapon_SpikedClub_26";
    public const string Weapon_SpikedClub_27 = "Weapon_SpikedClub_27";
    public const string Weapon_SpikedClub_28 = "Weapon_SpikedClub_28";
    public const string Weapon_SpikedClub_30 = "Weapon_SpikedClub_30";
    public const string Weapon_SpikedClub_31 = "Weapon_SpikedClub_31";
    public const string Weapon_SpikedClub_32 = "Weapon_SpikedClub_32";
    public const string Weapon_SpikedClub_33 = "Weapon_SpikedClub_33";
    public const string Weapon_SpikedClub_34 = "Weapon_SpikedClub_34";
    public const string Weapon_SpikedClub_35 = "Weapon_SpikedClub_35";
    public const string Weapon_SpikedClub_36 = "Weapon_SpikedClub_36";
    public const string Weapon_SpikedClub_37 = "Weapon_SpikedClub_37";
    public const string Weapon_SpikedClub_38 = "Weapon_SpikedClub_38";
    public const string Weapon_SpikedClub_40 = "Weapon_SpikedClub_40";
    public const string Weapon_SpikedClub_41 = "Weapon_SpikedClub_41";
    public const string Weapon_SpikedClub_42 = "Weapon_SpikedClub_42";
    public const string Weapon_SpikedClub_43 = "Weapon_SpikedClub_43";
    public const string Weapon_SpikedClub_44 = "Weapon_SpikedClub_44";
    public const string Weapon_SpikedClub_45 = "Weapon_SpikedClub_45";
    public const string Weapon_SpikedClub_46 = "Weapon_SpikedClub_46";
    public const string Weapon_SpikedClub_47 = "Weapon_SpikedClub_47";
    public const string Weapon_SpikedClub_48 = "Weapon_SpikedClub_48";
    /// <summary>
    /// Weapon_SpikedClub_50 follows 48 and continues the nine-key pattern.
    /// </summary>
    public const string Weapon_SpikedClub_50 = "Weapon_SpikedClub_50";
    public const string Weapon_SpikedClub_51 = "Weapon_SpikedClub_51";
    public const string Weapon_SpikedClub_52 = "Weapon_SpikedClub_52";
    public const string Weapon_SpikedClub_53 = "Weapon_SpikedClub_53";
    public const string Weapon_SpikedClub_54 = "Weapon_SpikedClub_54";
    public const string Weapon_SpikedClub_55 = "Weapon_SpikedClub_55";
    public const string Weapon_SpikedClub_56 = "Weapon_SpikedClub_56";
    public const string Weapon_SpikedClub_57 = "Weapon_SpikedClub_57";
    public const string Weapon_SpikedClub_58 = "Weapon_SpikedClub_58";
    public const string Weapon_SpikedClub_60 = "Weapon_SpikedClub_60";
    public const string Weapon_SpikedClub_61 = "Weapon_SpikedClub_61";
    public const string Weapon_SpikedClub_62 = "Weapon_SpikedClub_62";
    public const string Weapon_SpikedClub_63 = "Weapon_SpikedClub_63";
    public const string Weapon_SpikedClub_64 = "Weapon_SpikedClub_64";
    public const string Weapon_SpikedClub_65 = "Weapon_SpikedClub_65";
    public const string Weapon_SpikedClub_66 = "Weapon_SpikedClub_66";
    public const string Weapon_SpikedClub_67 = "Weapon_SpikedClub_67";
    public const string Weapon_SpikedClub_68 = "Weapon_SpikedClub_68";
    public const string Weapon_SpikedClub_70 = "Weapon_SpikedClub_70";
    public const string Weapon_SpikedClub_71 = "Weapon_SpikedClub_71";
    public const string Weapon_SpikedClub_72 = "Weapon_SpikedClub_72";
    public const string Weapon_SpikedClub_73 = "Weapon_SpikedClub_73";
    public const string Weapon_SpikedClub_74 = "Weapon_SpikedClub_74";
    public const string Weapon_SpikedClub_75 = "Weapon_SpikedClub_75";
    public const string Weapon_SpikedClub_76 = "Weapon_SpikedClub_76";
    public const string Weapon_SpikedClub_77 = "Weapon_SpikedClub_77";
    /// <summary>
    /// Weapon_SpikedClub_78 is the last weapon key in this run. The Headgear_, Outfit_ and Shield_
    /// families follow.
    /// </summary>
    public const string Weapon_SpikedClub_78 = "Weapon_SpikedClub_78";

    /// <summary>
    /// The headgear families use the Headgear_ prefix. The Adventurer hat has five keys per tens
    /// group, 0 to 4, for groups 2 to 7, so with _10 it has 31 numbered keys.
    /// </summary>
    public const string Headgear_AdventurerHat_Flavour = "Headgear_AdventurerHat_Flavour";
    public const string Headgear_AdventurerHat_10 = "Headgear_AdventurerHat_10";
    public const string Headgear_AdventurerHat_20 = "Headgear_AdventurerHat_20";
    public const string Headgear_AdventurerHat_21 = "Headgear_AdventurerHat_21";
    public const string Headgear_AdventurerHat_22 = "Headgear_AdventurerHat_22";
    public const string Headgear_AdventurerHat_23 = "Headgear_AdventurerHat_23";
    public const string Headgear_AdventurerHat_24 = "Headgear_AdventurerHat_24";
    public const string Headgear_AdventurerHat_30 = "Headgear_AdventurerHat_30";
    public const string Headgear_AdventurerHat_31 = "Headgear_AdventurerHat_31";
    public const string Headgear_AdventurerHat_32 = "Headgear_AdventurerHat_32";
    public const string Headgear_AdventurerHat_33 = "Headgear_AdventurerHat_33";
    public const string Headgear_AdventurerHat_34 = "Headgear_AdventurerHat_34";
    public const string Headgear_AdventurerHat_40 = "Headgear_AdventurerHat_40";
    public const string Headgear_AdventurerHat_41 = "Headgear_AdventurerHat_41";
    public const string Headgear_AdventurerHat_42 = "Headgear_AdventurerHat_42";
    public const string Headgear_AdventurerHat_43 = "Headgear_AdventurerHat_43";
    public const string Headgear_AdventurerHat_44 = "Headgear_AdventurerHat_44";
    public const string Headgear_AdventurerHat_50 = "Headgear_AdventurerHat_50";
    public const string Headgear_AdventurerHat_51 = "Headgear_AdventurerHat_51";
    public const string Headgear_AdventurerHat_52 = "Headgear_AdventurerHat_52";
    public const string Headgear_AdventurerHat_53 = "Headgear_AdventurerHat_53";
    public const string Headgear_AdventurerHat_54 = "Headgear_AdventurerHat_54";
    public const string Headgear_AdventurerHat_60 = "Headgear_AdventurerHat_60";
    public const string Headgear_AdventurerHat_61 = "Headgear_AdventurerHat_61";
    public const string Headgear_AdventurerHat_62 = "Headgear_AdventurerHat_62";
    public const string Headgear_AdventurerHat_63 = "Headgear_AdventurerHat_63";
    public const string Headgear_AdventurerHat_64 = "Headgear_AdventurerHat_64";
    public const string Headgear_AdventurerHat_70 = "Headgear_AdventurerHat_70";
    public const string Headgear_AdventurerHat_71 = "Headgear_AdventurerHat_71";
    public const string Headgear_AdventurerHat_72 = "Headgear_AdventurerHat_72";
    public const string Headgear_AdventurerHat_73 = "Headgear_AdventurerHat_73";
    public const string Headgear_AdventurerHat_74 = "Headgear_AdventurerHat_74";

    /// <summary>
    /// The Adventurer outfit has four keys per tens group, 0 to 3, for groups 2 to 7. With _10 that
    /// makes 25 numbered keys.
    /// </summary>
    public const string Outfit_AdventurerOutfit_Flavour = "Outfit_AdventurerOutfit_Flavour";
    public const string Outfit_AdventurerOutfit_10 = "Outfit_AdventurerOutfit_10";
    public const string Outfit_AdventurerOutfit_20 = "Outfit_AdventurerOutfit_20";
    public const string Outfit_AdventurerOutfit_21 = "Outfit_AdventurerOutfit_21";
    public const string Outfit_AdventurerOutfit_22 = "Outfit_AdventurerOutfit_22";
    public const string Outfit_AdventurerOutfit_23 = "Outfit_AdventurerOutfit_23";
    public const string Outfit_AdventurerOutfit_30 = "Outfit_AdventurerOutfit_30";
    public const string Outfit_AdventurerOutfit_31 = "Outfit_AdventurerOutfit_31";
    public const string Outfit_AdventurerOutfit_32 = "Outfit_AdventurerOutfit_32";
    public const string Outfit_AdventurerOutfit_33 = "Outfit_AdventurerOutfit_33";
    public const string Outfit_AdventurerOutfit_40 = "Outfit_AdventurerOutfit_40";
    public const string Outfit_AdventurerOutfit_41 = "Outfit_AdventurerOutfit_41";
    public const string Outfit_AdventurerOutfit_42 = "Outfit_AdventurerOutfit_42";
    public const string Outfit_AdventurerOutfit_43 = "Outfit_AdventurerOutfit_43";
    public const string Outfit_AdventurerOutfit_50 = "Outfit_AdventurerOutfit_50";
    public const string Outfit_AdventurerOutfit_51 = "Outfit_AdventurerOutfit_51";
    public const string Outfit_AdventurerOutfit_52 = "Outfit_AdventurerOutfit_52";
    public const string Outfit_AdventurerOutfit_53 = "Outfit_AdventurerOutfit_53";
    public const string Outfit_AdventurerOutfit_60 = "Outfit_AdventurerOutfit_60";
    public const string Outfit_AdventurerOutfit_61 = "Outfit_AdventurerOutfit_61";
    public const string Outfit_AdventurerOutfit_62 = "Outfit_AdventurerOutfit_62";
    public const string Outfit_AdventurerOutfit_63 = "Outfit_AdventurerOutfit_63";
    public const string Outfit_AdventurerOutfit_70 = "Outfit_AdventurerOutfit_70";
    public const string Outfit_AdventurerOutfit_71 = "Outfit_AdventurerOutfit_71";
    public const string Outfit_AdventurerOutfit_72 = "Outfit_AdventurerOutfit_72";
    public const string Outfit_AdventurerOutfit_73 = "Outfit_AdventurerOutfit_73";
    /// <summary>
    /// The Darson outfit follows with no blank line before it. It has two keys per tens group, 0
    /// and 1, for groups 2 to 7, so with _10 it has 13 numbered keys.
    /// </summary>
    public const string Outfit_DarsonOutfit_Flavour = "Outfit_DarsonOutfit_Flavour";
    public const string Outfit_DarsonOutfit_10 = "Outfit_DarsonOutfit_10";
    public const string Outfit_DarsonOutfit_20 = "Outfit_DarsonOutfit_20";
    public const string Outfit_DarsonOutfit_21 = "Outfit_DarsonOutfit_21";
    public const string Outfit_DarsonOutfit_30 = "Outfit_DarsonOutfit_30";
    public const string Outfit_DarsonOutfit_31 = "Outfit_DarsonOutfit_31";
    public const string Outfit_DarsonOutfit_40 = "Outfit_DarsonOutfit_40";
    public const string Outfit_DarsonOutfit_41 = "Outfit_DarsonOutfit_41";
    public const string Outfit_DarsonOutfit_50 = "Outfit_DarsonOutfit_50";
    public const string Outfit_DarsonOutfit_51 = "Outfit_DarsonOutfit_51";
    public const string Outfit_DarsonOutfit_60 = "Outfit_DarsonOutfit_60";
    public const string Outfit_DarsonOutfit_61 = "Outfit_DarsonOutfit_61";
    public const string Outfit_DarsonOutfit_70 = "Outfit_DarsonOutfit_70";
    public const string Outfit_DarsonOutfit_71 = "Outfit_DarsonOutfit_71";

    /// <summary>
    /// The Darson helm matches the Adventurer hat's shape: _10 plus five keys, 0 to 4, in each of
    /// groups 2 to 7, for 31 numbered keys.
    /// </summary>
    public const string Headgear_DarsonHelm_Flavour = "Headgear_DarsonHelm_Flavour";
    public const string Headgear_DarsonHelm_10 = "Headgear_DarsonHelm_10";
    public const string Headgear_DarsonHelm_20 = "Headgear_DarsonHelm_20";
    public const string Headgear_DarsonHelm_21 = "Headgear_DarsonHelm_21";
    public const string Headgear_DarsonHelm_22 = "Headgear_DarsonHelm_22";
    public const string Headgear_DarsonHelm_23 = "Headgear_DarsonHelm_23";
    public const string Headgear_DarsonHelm_24 = "Headgear_DarsonHelm_24";
    public const string Headgear_DarsonHelm_30 = "Headgear_DarsonHelm_30";
    public const string Headgear_DarsonHelm_31 = "Headgear_DarsonHelm_31";
    public const string Headgear_DarsonHelm_32 = "Headgear_DarsonHelm_32";
    public const string Headgear_DarsonHelm_33 = "Headgear_DarsonHelm_33";
    public const string Headgear_DarsonHelm_34 = "Headgear_DarsonHelm_34";
    public const string Headgear_DarsonHelm_40 = "Headgear_DarsonHelm_40";
    public const string Headgear_DarsonHelm_41 = "Headgear_DarsonHelm_41";
    public const string Headgear_DarsonHelm_42 = "Headgear_DarsonHelm_42";
    public const string Headgear_DarsonHelm_43 = "Headgear_DarsonHelm_43";
    public const string Headgear_DarsonHelm_44 = "Headgear_DarsonHelm_44";
    public const string Headgear_DarsonHelm_50 = "Headgear_DarsonHelm_50";
    public const string Headgear_DarsonHelm_51 = "Headgear_DarsonHelm_51";
    public const string Headgear_DarsonHelm_52 = "Headgear_DarsonHelm_52";
    public const string Headgear_DarsonHelm_53 = "Headgear_DarsonHelm_53";
    public const string Headgear_DarsonHelm_54 = "Headgear_DarsonHelm_54";
    public const string Headgear_DarsonHelm_60 = "Headgear_DarsonHelm_60";
    public const string Headgear_DarsonHelm_61 = "Headgear_DarsonHelm_61";
    public const string Headgear_DarsonHelm_62 = "Headgear_DarsonHelm_62";
    public const string Headgear_DarsonHelm_63 = "Headgear_DarsonHelm_63";
    public const string Headgear_DarsonHelm_64 = "Headgear_DarsonHelm_64";
    public const string Headgear_DarsonHelm_70 = "Headgear_DarsonHelm_70";
    public const string Headgear_DarsonHelm_71 = "Headgear_DarsonHelm_71";
    public const string Headgear_DarsonHelm_72 = "Headgear_DarsonHelm_72";
    public const string Headgear_DarsonHelm_73 = "Headgear_DarsonHelm_73";
    public const string Headgear_DarsonHelm_74 = "Headgear_DarsonHelm_74";

    /// <summary>
    /// The Darson shield has three keys per tens group, 0 to 2, for groups 2 to 7. With _10 that
    /// makes 19 numbered keys.
    /// </summary>
    public const string Shield_DarsonShield_Flavour = "Shield_DarsonShield_Flavour";
    public const string Shield_DarsonShield_10 = "Shield_DarsonShield_10";
    public const string Shield_DarsonShield_20 = "Shield_DarsonShield_20";
    public const string Shield_DarsonShield_21 = "Shield_DarsonShield_21";
    public const string Shield_DarsonShield_22 = "Shield_DarsonShield_22";
    public const string Shield_DarsonShield_30 = "Shield_DarsonShield_30";
    public const string Shield_DarsonShield_31 = "Shield_DarsonShield_31";
    public const string Shield_DarsonShield_32 = "Shield_DarsonShield_32";
    public const string Shield_DarsonShield_40 = "Shield_DarsonShield_40";
    public const string Shield_DarsonShield_41 = "Shield_DarsonShield_41";
    public const string Shield_DarsonShield_42 = "Shield_DarsonShield_42";
    public const string Shield_DarsonShield_50 = "Shield_DarsonShield_50";
    public const string Shield_DarsonShield_51 = "Shield_DarsonShield_51";
    public const string Shield_DarsonShield_52 = "Shield_DarsonShield_52";
    public const string Shield_DarsonShield_60 = "Shield_DarsonShield_60";
    public const string Shield_DarsonShield_61 = "Shield_DarsonShield_61";
    public const string Shield_DarsonShield_62 = "Shield_DarsonShield_62";
    public const string Shield_DarsonShield_70 = "Shield_DarsonShield_70";
    public const string Shield_DarsonShield_71 = "Shield_DarsonShield_71";
    public const string Shield_DarsonShield_72 = "Shield_DarsonShield_72";

    /// <summary>
    /// The default shield is the only shield family with more than _10 in tens group 1. It has four
    /// keys, 0 to 3, in every group from 1 to 7, which makes 28 numbered keys.
    /// </summary>
    public const string Shield_DefaultShield_Flavour = "Shield_DefaultShield_Flavour";
    /// <summary>
    /// Shield_DefaultShield_10 to _13 form a full group at tens digit 1. A loop that starts groups
    /// at 2 would skip them here but nowhere else.
    /// </summary>
    public const string Shield_DefaultShield_10 = "Shield_DefaultShield_10";
    public const string Shield_DefaultShield_11 = "Shield_DefaultShield_11";
    public const string Shield_DefaultShield_12 = "Shield_DefaultShield_12";
    public const string Shield_DefaultShield_13 = "Shield_DefaultShield_13";
    public const string Shield_DefaultShield_20 = "Shield_DefaultShield_20";
    public const string Shield_DefaultShield_21 = "Shield_DefaultShield_21";
    public const string Shield_DefaultShield_22 = "Shield_DefaultShield_22";
    public const string Shield_DefaultShield_23 = "Shield_DefaultShield_23";
    public const string Shield_DefaultShield_30 = "Shield_DefaultShield_30";
    public const string Shield_DefaultShield_31 = "Shield_DefaultShield_31";
    public const string Shield_DefaultShield_32 = "Shield_DefaultShield_32";
    public const string Shield_DefaultShield_33 = "Shield_DefaultShield_33";
    public const string Shield_DefaultShield_40 = "Shield_DefaultShield_40";
    public const string Shield_DefaultShield_41 = "Shield_DefaultShield_41";
    public const string Shield_DefaultShield_42 = "Shield_DefaultShield_42";
    public const string Shield_DefaultShield_43 = "Shield_DefaultShield_43";
    public const string Shield_DefaultShield_50 = "Shield_DefaultShield_50";
    public const string Shield_DefaultShield_51 = "Shield_DefaultShield_51";
    public const string Shield_DefaultShield_52 = "Shield_DefaultShield_52";
    public const string Shield_DefaultShield_53 = "Shield_DefaultShield_53";
    public const string Shield_DefaultShield_60 = "Shield_DefaultShield_60";
    public const string Shield_DefaultShield_61 = "Shield_DefaultShield_61";
    public const string Shield_DefaultShield_62 = "Shield_DefaultShield_62";
    public const string Shield_DefaultShield_63 = "Shield_DefaultShield_63";
    public const string Shield_DefaultShield_70 = "Shield_DefaultShield_70";
    public const string Shield_DefaultShield_71 = "Shield_DefaultShield_71";
    public const string Shield_DefaultShield_72 = "Shield_DefaultShield_72";
    public const string Shield_DefaultShield_73 = "Shield_DefaultShield_73";

    /// <summary>
    /// The Ghoulhide outfit's prefix, Outfit_Ghoulhide, does not contain the word Outfit in its
    /// stem, unlike Outfit_AdventurerOutfit. It has five keys per group, 0 to 4, in groups 2 to 7,
    /// for 31 numbered keys.
    /// </summary>
    public const string Outfit_Ghoulhide_Flavour = "Outfit_Ghoulhide_Flavour";
    public const string Outfit_Ghoulhide_10 = "Outfit_Ghoulhide_10";
    public const string Outfit_Ghoulhide_20 = "Outfit_Ghoulhide_20";
    public const string Outfit_Ghoulhide_21 = "Outfit_Ghoulhide_21";
    public const string Outfit_Ghoulhide_22 = "Outfit_Ghoulhide_22";
    public const string Outfit_Ghoulhide_23 = "Outfit_Ghoulhide_23";
    public const string Outfit_Ghoulhide_24 = "Outfit_Ghoulhide_24";
    public const string Outfit_Ghoulhide_30 = "Outfit_Ghoulhide_30";
    public const string Outfit_Ghoulhide_31 = "Outfit_Ghoulhide_31";
    public const string Outfit_Ghoulhide_32 = "Outfit_Ghoulhide_32";
    public const string Outfit_Ghoulhide_33 = "Outfit_Ghoulhide_33";
    public const string Outfit_Ghoulhide_34 = "Outfit_Ghoulhide_34";
    public const string Outfit_Ghoulhide_40 = "Outfit_Ghoulhide_40";
    public const string Outfit_Ghoulhide_41 = "Outfit_Ghoulhide_41";
    public const string Outfit_Ghoulhide_42 = "Outfit_Ghoulhide_42";
    public const string Outfit_Ghoulhide_43 = "Outfit_Ghoulhide_43";
    public const string Outfit_Ghoulhide_44 = "Outfit_Ghoulhide_44";
    public const string Outfit_Ghoulhide_50 = "Outfit_Ghoulhide_50";
    public const string Outfit_Ghoulhide_51 = "Outfit_Ghoulhide_51";
    public const string Outfit_Ghoulhide_52 = "Outfit_Ghoulhide_52";
    public const string Outfit_Ghoulhide_53 = "Outfit_Ghoulhide_53";
    public const string Outfit_Ghoulhide_54 = "Outfit_Ghoulhide_54";
    public const string Outfit_Ghoulhide_60 = "Outfit_Ghoulhide_60";
    public const string Outfit_Ghoulhide_61 = "Outfit_Ghoulhide_61";
    public const string Outfit_Ghoulhide_62 = "Outfit_Ghoulhide_62";
    public const string Outfit_Ghoulhide_63 = "Outfit_Ghoulhide_63";
    public const string Outfit_Ghoulhide_64 = "Outfit_Ghoulhide_64";
    public const string Outfit_Ghoulhide_70 = "Outfit_Ghoulhide_70";
    public const string Outfit_Ghoulhide_71 = "Outfit_Ghoulhide_71";
    public const string Outfit_Ghoulhide_72 = "Outfit_Ghoulhide_72";
    public const string Outfit_Ghoulhide_73 = "Outfit_Ghoulhide_73";
    public const string Outfit_Ghoulhide_74 = "Outfit_Ghoulhide_74";

    /// <summary>
    /// The Ghoulhide mask uses the prefix Headgear_GhoulhideMask_, with the same shape as the
    /// Ghoulhide outfit: _10 plus 0 to 4 in groups 2 to 7.
    /// </summary>
    public const string Headgear_GhoulhideMask_Flavour = "Headgear_GhoulhideMask_Flavour";
    public const string Headgear_GhoulhideMask_10 = "Headgear_GhoulhideMask_10";
    public const string Headgear_GhoulhideMask_20 = "Headgear_GhoulhideMask_20";
    public const string Headgear_GhoulhideMask_21 = "Headgear_GhoulhideMask_21";
    public const string Headgear_GhoulhideMask_22 = "Headgear_GhoulhideMask_22";
    public const string Headgear_GhoulhideMask_23 = "Headgear_GhoulhideMask_23";
    public const string Headgear_GhoulhideMask_24 = "Headgear_GhoulhideMask_24";
    public const string Headgear_GhoulhideMask_30 = "Headgear_GhoulhideMask_30";
    public const string Headgear_GhoulhideMask_31 = "Headgear_GhoulhideMask_31";
    public const string Headgear_GhoulhideMask_32 = "Headgear_GhoulhideMask_32";
    public const string Headgear_GhoulhideMask_33 = "Headgear_GhoulhideMask_33";
    public const string Headgear_GhoulhideMask_34 = "Headgear_GhoulhideMask_34";
    public const string Headgear_GhoulhideMask_40 = "Headgear_GhoulhideMask_40";
    public const string Headgear_GhoulhideMask_41 = "Headgear_GhoulhideMask_41";
    public const string Headgear_GhoulhideMask_42 = "Headgear_GhoulhideMask_42";
    public const string Headgear_GhoulhideMask_43 = "Headgear_GhoulhideMask_43";
    public const string Headgear_GhoulhideMask_44 = "Headgear_GhoulhideMask_44";
    public const string Headgear_GhoulhideMask_50 = "Headgear_GhoulhideMask_50";
    public const string Headgear_GhoulhideMask_51 = "Headgear_GhoulhideMask_51";
    public const string Headgear_GhoulhideMask_52 = "Headgear_GhoulhideMask_52";
    public const string Headgear_GhoulhideMask_53 = "Headgear_GhoulhideMask_53";
    public const string Headgear_GhoulhideMask_54 = "Headgear_GhoulhideMask_54";
    public const string Headgear_GhoulhideMask_60 = "Headgear_GhoulhideMask_60";
    public const string Headgear_GhoulhideMask_61 = "Headgear_GhoulhideMask_61";
    public const string Headgear_GhoulhideMask_62 = "Headgear_GhoulhideMask_62";
    public const string Headgear_GhoulhideMask_63 = "Headgear_GhoulhideMask_63";
    public const string Headgear_GhoulhideMask_64 = "Headgear_GhoulhideMask_64";
    public const string Headgear_GhoulhideMask_70 = "Headgear_GhoulhideMask_70";
    public const string Headgear_GhoulhideMask_71 = "Headgear_GhoulhideMask_71";
    public const string Headgear_GhoulhideMask_72 = "Headgear_GhoulhideMask_72";
    public const string Headgear_GhoulhideMask_73 = "Headgear_GhoulhideMask_73";
    public const string Headgear_GhoulhideMask_74 = "Headgear_GhoulhideMask_74";

    /// <summary>
    /// The Ghoulhide shield repeats the five-key shape: _10 plus 0 to 4 in each of groups 2 to 7,
    /// for 31 numbered keys.
    /// </summary>
    public const string Shield_GhoulhideShield_Flavour = "Shield_GhoulhideShield_Flavour";
    public const string Shield_GhoulhideShield_10 = "Shield_GhoulhideShield_10";
    public const string Shield_GhoulhideShield_20 = "Shield_GhoulhideShield_20";
    public const string Shield_GhoulhideShield_21 = "Shield_GhoulhideShield_21";
    public const string Shield_GhoulhideShield_22 = "Shield_GhoulhideShield_22";
    public const string Shield_GhoulhideShield_23 = "Shield_GhoulhideShield_23";
    public const string Shield_GhoulhideShield_24 = "Shield_GhoulhideShield_24";
    public const string Shield_GhoulhideShield_30 = "Shield_GhoulhideShield_30";
    public const string Shield_GhoulhideShield_31 = "Shield_GhoulhideShield_31";
    public const string Shield_GhoulhideShield_32 = "Shield_GhoulhideShield_32";
    public const string Shield_GhoulhideShield_33 = "Shield_GhoulhideShield_33";
    public const string Shield_GhoulhideShield_34 = "Shield_GhoulhideShield_34";
    public const string Shield_GhoulhideShield_40 = "Shield_GhoulhideShield_40";
    public const string Shield_GhoulhideShield_41 = "Shield_GhoulhideShield_41";
    public const string Shield_GhoulhideShield_42 = "Shield_GhoulhideShield_42";
    public const string Shield_GhoulhideShield_43 = "Shield_GhoulhideShield_43";
    public const string Shield_GhoulhideShield_44 = "Shield_GhoulhideShield_44";
    public const string Shield_GhoulhideShield_50 = "Shield_GhoulhideShield_50";
    public const string Shield_GhoulhideShield_51 = "Shield_GhoulhideShield_51";
    public const string Shield_GhoulhideShield_52 = "Shield_GhoulhideShield_52";
    public const string Shield_GhoulhideShield_53 = "Shield_GhoulhideShield_53";
    public const string Shield_GhoulhideShield_54 = "Shield_GhoulhideShield_54";
    public const string Shield_GhoulhideShield_60 = "Shield_GhoulhideShield_60";
    public const string Shield_GhoulhideShield_61 = "Shield_GhoulhideShield_61";
    public const string Shield_GhoulhideShield_62 = "Shield_GhoulhideShield_62";
    public const string Shield_GhoulhideShield_63 = "Shield_GhoulhideShield_63";
    public const string Shield_GhoulhideShield_64 = "Shield_GhoulhideShield_64";
    public const string Shield_GhoulhideShield_70 = "Shield_GhoulhideShield_70";
    public const string Shield_GhoulhideShield_71 = "Shield_GhoulhideShield_71";
    public const string Shield_GhoulhideShield_72 = "Shield_GhoulhideShield_72";
    public const string Shield_GhoulhideShield_73 = "Shield_GhoulhideShield_73";
    public const string Shield_GhoulhideShield_74 = "Shield_GhoulhideShield_74";

    /// <summary>
    /// The Mercenary helm has three keys per group, 0 to 2, for groups 2 to 7. With _10 that makes
    /// 19 numbered keys.
    /// </summary>
    public const string Headgear_MercenaryHelm_Flavour = "Headgear_MercenaryHelm_Flavour";
    public const string Headgear_MercenaryHelm_10 = "Headgear_MercenaryHelm_10";
    public const string Headgear_MercenaryHelm_20 = "Headgear_MercenaryHelm_20";
    public const string Headgear_MercenaryHelm_21 = "Headgear_MercenaryHelm_21";
    public const string Headgear_MercenaryHelm_22 = "Headgear_MercenaryHelm_22";
    public const string Headgear_MercenaryHelm_30 = "Headgear_MercenaryHelm_30";
    public const string Headgear_MercenaryHelm_31 = "Headgear_MercenaryHelm_31";
    public const string Headgear_MercenaryHelm_32 = "Headgear_MercenaryHelm_32";
    public const string Headgear_MercenaryHelm_40 = "Headgear_MercenaryHelm_40";
    public const string Headgear_MercenaryHelm_41 = "Headgear_MercenaryHelm_41";
    public const string Headgear_MercenaryHelm_42 = "Headgear_MercenaryHelm_42";
    public const string Headgear_MercenaryHelm_50 = "Headgear_MercenaryHelm_50";
    public const string Headgear_MercenaryHelm_51 = "Headgear_MercenaryHelm_51";
    public const string Headgear_MercenaryHelm_52 = "Headgear_MercenaryHelm_52";
    public const string Headgear_MercenaryHelm_60 = "Headgear_MercenaryHelm_60";
    public const string Headgear_MercenaryHelm_61 = "Headgear_MercenaryHelm_61";
    public const string Headgear_MercenaryHelm_62 = "Headgear_MercenaryHelm_62";
    public const string Headgear_MercenaryHelm_70 = "Headgear_MercenaryHelm_70";
    public const string Headgear_MercenaryHelm_71 = "Headgear_MercenaryHelm_71";
    public const string Headgear_MercenaryHelm_72 = "Headgear_MercenaryHelm_72";

    /// <summary>
    /// The Mercenary suit has five keys per group, 0 to 4, for groups 2 to 7. With _10 that makes
    /// 31 numbered keys.
    /// </summary>
    public const string Outfit_MercenarySuit_Flavour = "Outfit_MercenarySuit_Flavour";
    public const string Outfit_MercenarySuit_10 = "Outfit_MercenarySuit_10";
    public const string Outfit_MercenarySuit_20 = "Outfit_MercenarySuit_20";
    public const string Outfit_MercenarySuit_21 = "Outfit_MercenarySuit_21";
    public const string Outfit_MercenarySuit_22 = "Outfit_MercenarySuit_22";
    public const string Outfit_MercenarySuit_23 = "Outfit_MercenarySuit_23";
    public const string Outfit_MercenarySuit_24 = "Outfit_MercenarySuit_24";
    public const string Outfit_MercenarySuit_30 = "Outfit_MercenarySuit_30";
    public const string Outfit_MercenarySuit_31 = "Outfit_MercenarySuit_31";
    public const string Outfit_MercenarySuit_32 = "Outfit_MercenarySuit_32";
    public const string Outfit_MercenarySuit_33 = "Outfit_MercenarySuit_33";
    public const string Outfit_MercenarySuit_34 = "Outfit_MercenarySuit_34";
    public const string Outfit_MercenarySuit_40 = "Outfit_MercenarySuit_40";
    public const string Outfit_MercenarySuit_41 = "Outfit_MercenarySuit_41";
    public const string Outfit_MercenarySuit_42 = "Outfit_MercenarySuit_42";
    public const string Outfit_MercenarySuit_43 = "Outfit_MercenarySuit_43";
    public const string Outfit_MercenarySuit_44 = "Outfit_MercenarySuit_44";
    public const string Outfit_MercenarySuit_50 = "Outfit_MercenarySuit_50";
    public const string Outfit_MercenarySuit_51 = "Outfit_MercenarySuit_51";
    public const string Outfit_MercenarySuit_52 = "Outfit_MercenarySuit_52";
    public const string Outfit_MercenarySuit_53 = "Outfit_MercenarySuit_53";
    public const string Outfit_MercenarySuit_54 = "Outfit_MercenarySuit_54";
    public const string Outfit_MercenarySuit_60 = "Outfit_MercenarySuit_60";
    public const string Outfit_MercenarySuit_61 = "Outfit_MercenarySuit_61";
    public const string Outfit_MercenarySuit_62 = "Outfit_MercenarySuit_62";
    public const string Outfit_MercenarySuit_63 = "Outfit_MercenarySuit_63";
    public const string Outfit_MercenarySuit_64 = "Outfit_MercenarySuit_64";
    public const string Outfit_MercenarySuit_70 = "Outfit_MercenarySuit_70";
    public const string Outfit_MercenarySuit_71 = "Outfit_MercenarySuit_71";
    public const string Outfit_MercenarySuit_72 = "Outfit_MercenarySuit_72";
    public const string Outfit_MercenarySuit_73 = "Outfit_MercenarySuit_73";
    public const string Outfit_MercenarySuit_74 = "Outfit_MercenarySuit_74";

    /// <summary>
    /// The Treasure Hunter outfit has three keys in every tens group from 1 to 7, 0 to 2 each,
    /// which makes 21 numbered keys. Like the default shield, it fills group 1 past _10.
    /// </summary>
    public const string Outfit_TreasureHunterOutfit_Flavour = "Outfit_TreasureHunterOutfit_Flavour";
    public const string Outfit_TreasureHunterOutfit_10 = "Outfit_TreasureHunterOutfit_10";
    public const string Outfit_TreasureHunterOutfit_11 = "Outfit_TreasureHunterOutfit_11";
    public const string Outfit_TreasureHunterOutfit_12 = "Outfit_TreasureHunterOutfit_12";
    public const string Outfit_TreasureHunterOutfit_20 = "Outfit_TreasureHunterOutfit_20";
    public const string Outfit_TreasureHunterOutfit_21 = "Outfit_TreasureHunterOutfit_21";
    public const string Outfit_TreasureHunterOutfit_22 = "Outfit_TreasureHunterOutfit_22";
    public const string Outfit_TreasureHunterOutfit_30 = "Outfit_TreasureHunterOutfit_30";
    public const string Outfit_TreasureHunterOutfit_31 = "Outfit_TreasureHunterOutfit_31";
    public const string Outfit_TreasureHunterOutfit_32 = "Outfit_TreasureHunterOutfit_32";
    public const string Outfit_TreasureHunterOutfit_40 = "Outfit_TreasureHunterOutfit_40";
    public const string Outfit_TreasureHunterOutfit_41 = "Outfit_TreasureHunterOutfit_41";
    public const string Outfit_TreasureHunterOutfit_42 = "Outfit_TreasureHunterOutfit_42";
    public const string Outfit_TreasureHunterOutfit_50 = "Outfit_TreasureHunterOutfit_50";
    public const string Outfit_TreasureHunterOutfit_51 = "Outfit_TreasureHunterOutfit_51";
    public const string Outfit_TreasureHunterOutfit_52 = "Outfit_TreasureHunterOutfit_52";
    public const string Outfit_TreasureHunterOutfit_60 = "Outfit_TreasureHunterOutfit_60";
    public const string Outfit_TreasureHunterOutfit_61 = "Outfit_TreasureHunterOutfit_61";
    public const string Outfit_TreasureHunterOutfit_62 = "Outfit_TreasureHunterOutfit_62";
    public const string Outfit_TreasureHunterOutfit_70 = "Outfit_TreasureHunterOutfit_70";
    public const string Outfit_TreasureHunterOutfit_71 = "Outfit_TreasureHunterOutfit_71";
    public const string Outfit_TreasureHunterOutfit_72 = "Outfit_TreasureHunterOutfit_72";

    /// <summary>
    /// There are three trap name keys. Challenge_AcidTrap_ and Challenge_Spike_ name the same traps
    /// under different stems, and MassiveGui has no trap keys.
    /// </summary>
    public const string Trap_Pinwheel = "Trap_Pinwheel";
    public const string Trap_SpikeTrap = "Trap_SpikeTrap";
    public const string Trap_AcidTrap = "Trap_AcidTrap";

    /// <summary>
    /// Challenge_completed, Challenge_point_total and Challenge_points_total use lowercase words
    /// after the prefix. Under C#'s default case-sensitive string equality, a capitalised spelling
    /// would be a different key.
    /// </summary>
    public const string Challenge_completed = "Challenge_completed";
    /// <summary>
    /// Challenge_point_total and Challenge_points_total are separate keys for a total of one and
    /// for other totals. Nothing here picks between them; the code showing the total must.
    /// </summary>
    public const string Challenge_point_total = "Challenge_point_total";
    public const string Challenge_points_total = "Challenge_points_total";

    /// <summary>
    /// There are 24 challenges, each with an adjacent _Title key and then a _Description key: two
    /// traps, nine enemy kinds, eight weapons and five rule changes.
    /// </summary>
    public const string Challenge_AcidTrap_Title = "Challenge_AcidTrap_Title";
    public const string Challenge_AcidTrap_Description = "Challenge_AcidTrap_Description";
    /// <summary>
    /// The spike trap challenge's stem is Spike, while the trap name key is Trap_SpikeTrap. The two
    /// stems are not interchangeable.
    /// </summary>
    public const string Challenge_Spike_Title = "Challenge_Spike_Title";
    public const string Challenge_Spike_Description = "Challenge_Spike_Description";
    public const string Challenge_Archer_Title = "Challenge_Archer_Title";
    public const string Challenge_Archer_Description = "Challenge_Archer_Description";
    public const string Challenge_Bloat_Title = "Challenge_Bloat_Title";
    public const string Challenge_Bloat_Description = "Challenge_Bloat_Description";
    public const string Challenge_Conductor_Title = "Challenge_Conductor_Title";
    public const string Challenge_Conductor_Description = "Challenge_Conductor_Description";
    public const string Challenge_Feeler_Title = "Challenge_Feeler_Title";
    public const string Challenge_Feeler_Description = "Challenge_Feeler_Description";
    public const string Challenge_FireMage_Title = "Challenge_FireMage_Title";
    public const string Challenge_FireMage_Description = "Challenge_FireMage_Description";
    public const string Challenge_FlailKnight_Title = "Challenge_FlailKnight_Title";
    public const string Challenge_FlailKnight_Description = "Challenge_FlailKnight_Description";
    public const string Challenge_Leaper_Title = "Challenge_Leaper_Title";
    public const string Challenge_Leaper_Description = "Challenge_Leaper_Description";
    public const string Challenge_Ogre_Title = "Challenge_Ogre_Title";
    public const string Challenge_Ogre_Description = "Challenge_Ogre_Description";
    public const string Challenge_Zaerie_Title = "Challenge_Zaerie_Title";
    public const string Challenge_Zaerie_Description = "Challenge_Zaerie_Description";
    /// <summary>
    /// The weapon challenges use Grenade, singular, and otherwise the same stems as the weapon item
    /// families.
    /// </summary>
    public const string Challenge_Axe_Title = "Challenge_Axe_Title";
    public const string Challenge_Axe_Description = "Challenge_Axe_Description";
    public const string Challenge_EmeraldDagger_Title = "Challenge_EmeraldDagger_Title";
    public const string Challenge_EmeraldDagger_Description = "Challenge_EmeraldDagger_Description";
    public const string Challenge_Flamethrower_Title = "Challenge_Flamethrower_Title";
    public const string Challenge_Flamethrower_Description = "Challenge_Flamethrower_Description";
    public const string Challenge_Grenade_Title = "Challenge_Grenade_Title";
    public const string Challenge_Grenade_Description = "Challenge_Grenade_Description";
    public const string Challenge_IceWand_Title = "Challenge_IceWand_Title";
    public const string Challenge_IceWand_Description = "Challenge_IceWand_Description";
    public const string Challenge_Katana_Title = "Challenge_Katana_Title";
    public const string Challenge_Katana_Description = "Challenge_Katana_Description";
    public const string Challenge_RocketLauncher_Title = "Challenge_RocketLauncher_Title";
    public const string Challenge_RocketLauncher_Description = "Challenge_RocketLauncher_Description";
    public const string Challenge_SpikedClub_Title = "Challenge_SpikedClub_Title";
    public const string Challenge_SpikedClub_Description = "Challenge_SpikedClub_Description";
    /// <summary>
    /// The 100 in Challenge_100Health is fixed in the spelling, and so is the 100 in
    /// Tallowmere_ButBecause100HealthChallenge. The health value the challenge actually sets lives
    /// elsewhere.
    /// </summary>
    public const string Challenge_100Health_Title = "Challenge_100Health_Title";
    public const string Challenge_100Health_Description = "Challenge_100Health_Description";
    public const string Challenge_DoubleSpeed_Title = "Challenge_DoubleSpeed_Title";
    public const string Challenge_DoubleSpeed_Description = "Challenge_DoubleSpeed_Description";
    public const string Challenge_Elite_Title = "Challenge_Elite_Title";
    public const string Challenge_Elite_Description = "Challenge_Elite_Description";
    public const string Challenge_Shield_Title = "Challenge_Shield_Title";
    public const string Challenge_Shield_Description = "Challenge_Shield_Description";
    public const string Challenge_Stunnable_Title = "Challenge_Stunnable_Title";
    public const string Challenge_Stunnable_Description = "Challenge_Stunnable_Description";

    /// <summary>
    /// The Merchant_ group has 18 keys. The browse, farewell and sell actions each have a sentence,
    /// a short label and a _Caps label, and the greetings and thanks are single keys.
    /// </summary>
    public const string Merchant_ThankYouStranger = "Merchant_ThankYouStranger";
    public const string Merchant_LetMeDiscountMyWaresForYou = "Merchant_LetMeDiscountMyWaresForYou";
    public const string Merchant_ItemsForSale_Caps = "Merchant_ItemsForSale_Caps";
    public const string Merchant_Buy_Dots = "Merchant_Buy_Dots";
    public const string Merchant_BrowseTheMerchantWares = "Merchant_BrowseTheMerchantWares";
    public const string Merchant_BrowseGoods = "Merchant_BrowseGoods";
    public const string Merchant_BrowseGoods_Caps = "Merchant_BrowseGoods_Caps";
    public const string Merchant_SayGoodbyeToTheMerchant = "Merchant_SayGoodbyeToTheMerchant";
    public const string Merchant_BidFarewell = "Merchant_BidFarewell";
    public const string Merchant_BidFarewell_Caps = "Merchant_BidFarewell_Caps";
    public const string Merchant_SellYourStuff_Caps = "Merchant_SellYourStuff_Caps";
    public const string Merchant_SellSomething = "Merchant_SellSomething";
    public const string Merchant_SellSomething_Caps = "Merchant_SellSomething_Caps";
    public const string Merchant_Sell_Dots = "Merchant_Sell_Dots";
    public const string Merchant_SellYourItemsForCoin = "Merchant_SellYourItemsForCoin";
    public const string Merchant_Leave = "Merchant_Leave";
    public const string Merchant_AhACustomer = "Merchant_AhACustomer";
    public const string Merchant_BuySomethingWillYa = "Merchant_BuySomethingWillYa";

    /// <summary>
    /// The Guard_ group has three keys, declared in the order the lines are likely read, but
    /// nothing here ties them into a sequence.
    /// </summary>
    public const string Guard_ItsDangerousOutThere = "Guard_ItsDangerousOutThere";
    public const string Guard_IHopeYouKnowHowToUseYourShield = "Guard_IHopeYouKnowHowToUseYourShield";
    public const string Guard_AndRemember = "Guard_AndRemember";

    /// <summary>
    /// The Punisher_ group has twelve keys: dialogue first, then the Punishments, Deactivate and
    /// Activate labels, then two count keys.
    /// </summary>
    public const string Punisher_DyingForAPunishmentMortal = "Punisher_DyingForAPunishmentMortal";
    public const string Punisher_LetMeUpTheDifficultyForYou = "Punisher_LetMeUpTheDifficultyForYou";
    public const string Punisher_MyPunishmentsAreYoursForTheKeeping = "Punisher_MyPunishmentsAreYoursForTheKeeping";
    public const string Punisher_YouMustDieIfYouWantToChangeThem = "Punisher_YouMustDieIfYouWantToChangeThem";
    public const string Punisher_YouRanOffWithoutAnyPunishments = "Punisher_YouRanOffWithoutAnyPunishments";
    public const string Punisher_YouDisappointMeMortal = "Punisher_YouDisappointMeMortal";
    public const string Punisher_IfYouChangeYourMindSeeMeAfter = "Punisher_IfYouChangeYourMindSeeMeAfter";
    public const string Punisher_Punishments = "Punisher_Punishments";
    public const string Punisher_Deactivate = "Punisher_Deactivate";
    public const string Punisher_Activate = "Punisher_Activate";
    /// <summary>
    /// Punisher_1PunishmentActive and Punisher_XPunishmentsActive are separate keys for one active
    /// punishment and for other counts. The caller must choose between them.
    /// </summary>
    public const string Punisher_1PunishmentActive = "Punisher_1PunishmentActive";
    public const string Punisher_XPunishmentsActive = "Punisher_XPunishmentsActive";

    /// <summary>
    /// The punishment_ prefix is lowercase, unlike every other group prefix here, and its seventeen
    /// keys use lowercase first words. Changing the case of either part changes the key.
    /// </summary>
    public const string punishment_enemiesAttackTwiceAsFast = "punishment_enemiesAttackTwiceAsFast";
    public const string punishment_enemiesDealDoubleDamage = "punishment_enemiesDealDoubleDamage";
    public const string punishment_healthRegenIsNulled = "punishment_healthRegenIsNulled";
    public const string punishment_itemRaritiesForcedToBasic = "punishment_itemRaritiesForcedToBasic";
    public const string punishment_noAntiStunPotions = "punishment_noAntiStunPotions";
    public const string punishment_noHealingPotions = "punishment_noHealingPotions";
    public const string punishment_noCoinsFromSlainEnemies = "punishment_noCoinsFromSlainEnemies";
    public const string punishment_noHealingFromLadyTallowmere = "punishment_noHealingFromLadyTallowmere";
    public const string punishment_noHealthGlobesFromSlainEnemies = "punishment_noHealthGlobesFromSlainEnemies";
    public const string punishment_noHeartsFromSlainEnemies = "punishment_noHeartsFromSlainEnemies";
    public const string punishment_noMerchants = "punishment_noMerchants";
    public const string punishment_noTreasureChests = "punishment_noTreasureChests";
    public const string punishment_resistancesAreNulled = "punishment_resistancesAreNulled";
    public const string punishment_roomsContainDoubleEnemies = "punishment_roomsContainDoubleEnemies";
    /// <summary>
    /// The three vial punishments here pair in meaning with the Hero_No*VialsAllowed and
    /// Hero_*VialsNotAllowed keys, but none of them shares a string with those keys.
    /// </summary>
    public const string punishment_noRedLevelUpVials = "punishment_noRedLevelUpVials";
    public const string punishment_noGreenLevelUpVials = "punishment_noGreenLevelUpVials";
    public const string punishment_noPurpleLevelUpVials = "punishment_noPurpleLevelUpVials";

    /// <summary>
    /// The Cutscene_ group has 30 keys. Most carry a speaker name after the prefix, but
    /// Cutscene_YouGotTheLaxative and Cutscene_HopefullyThisWillHelpMrBigguns do not, so a speaker
    /// cannot be taken from every key's spelling.
    /// </summary>
    public const string Cutscene_Tallowmere_HelloHero = "Cutscene_Tallowmere_HelloHero";
    public const string Cutscene_Tallowmere_ImTakingMrBiggunsForAWalk = "Cutscene_Tallowmere_ImTakingMrBiggunsForAWalk";
    public const string Cutscene_Tallowmere_Um = "Cutscene_Tallowmere_Um";
    public const string Cutscene_Leaper_AhLadyTallowmere = "Cutscene_Leaper_AhLadyTallowmere";
    public const string Cutscene_Leaper_ComeHereMyPretty = "Cutscene_Leaper_ComeHereMyPretty";
    public const string Cutscene_Leaper_HaHaHa = "Cutscene_Leaper_HaHaHa";
    public const string Cutscene_Leaper_FeelTheWrathOfTheImmobilisingCutscene = "Cutscene_Leaper_FeelTheWrathOfTheImmobilisingCutscene";
    public const string Cutscene_Tallowmere_Help = "Cutscene_Tallowmere_Help";
    public const string Cutscene_Tallowmere_HelpMeHero = "Cutscene_Tallowmere_HelpMeHero";
    /// <summary>
    /// Cutscene_MrBigguns_Meow1 to Meow3 are numbered, while Cutscene_MrBigguns_Meow, Meow_DotsBoth
    /// and Meow_Surprised are not. MrBigguns_Meow near the end is another separate key.
    /// </summary>
    public const string Cutscene_MrBigguns_Meow1 = "Cutscene_MrBigguns_Meow1";
    public const string Cutscene_MrBigguns_Meow2 = "Cutscene_MrBigguns_Meow2";
    public const string Cutscene_MrBigguns_Meow3 = "Cutscene_MrBigguns_Meow3";
    public const string Cutscene_MrBigguns_Meow = "Cutscene_MrBigguns_Meow";
    public const string Cutscene_Tallowmere_OhHeroThereYouAre = "Cutscene_Tallowmere_OhHeroThereYouAre";
    public const string Cutscene_Tallowmere_MrBiggunsManagedToKill = "Cutscene_Tallowmere_MrBiggunsManagedToKill";
    public const string Cutscene_Tallowmere_ButThenMrBiggunsAte = "Cutscene_Tallowmere_ButThenMrBiggunsAte";
    public const string Cutscene_Tallowmere_BadMrBigguns = "Cutscene_Tallowmere_BadMrBigguns";
    public const string Cutscene_Tallowmere_CouldYouAsk = "Cutscene_Tallowmere_CouldYouAsk";
    public const string Cutscene_Tallowmere_PleaseHurry = "Cutscene_Tallowmere_PleaseHurry";
    public const string Cutscene_Tallowmere_ThisCageIsUncomfortable = "Cutscene_Tallowmere_ThisCageIsUncomfortable";
    /// <summary>
    /// Cutscene_Instructions_ReturnHome and the laxative instruction key below use an Instructions_
    /// part instead of a speaker name.
    /// </summary>
    public const string Cutscene_Instructions_ReturnHome = "Cutscene_Instructions_ReturnHome";
    public const string Cutscene_YouGotTheLaxative = "Cutscene_YouGotTheLaxative";
    public const string Cutscene_HopefullyThisWillHelpMrBigguns = "Cutscene_HopefullyThisWillHelpMrBigguns";
    public const string Cutscene_Instructions_GiveTheLaxtiveToMrBigguns = "Cutscene_Instructions_GiveTheLaxtiveToMrBigguns";
    public const string Cutscene_Tallowmere_DidYouGetTheLaxative = "Cutscene_Tallowmere_DidYouGetTheLaxative";
    public const string Cutscene_Tallowmere_GoAheadAndGiveItToHim = "Cutscene_Tallowmere_GoAheadAndGiveItToHim";
    public const string Cutscene_Tallowmere_MazzarLaxativesCanBeFastActing = "Cutscene_Tallowmere_MazzarLaxativesCanBeFastActing";
    public const string Cutscene_MrBigguns_Meow_DotsBoth = "Cutscene_MrBigguns_Meow_DotsBoth";
    public const string Cutscene_MrBigguns_Meow_Surprised = "Cutscene_MrBigguns_Meow_Surprised";
    public const string Cutscene_Tallowmere_OhNoNotAgain = "Cutscene_Tallowmere_OhNoNotAgain";

    /// <summary>
    /// The Mazaar_ group has ten keys. Whether they are shown as one conversation or several is not
    /// recorded here.
    /// </summary>
    public const string Mazaar_HaveYouGivenMyElixirToMrBiggunsYet = "Mazaar_HaveYouGivenMyElixirToMrBiggunsYet";
    public const string Mazaar_NobodyLikesAConstipatedKitty = "Mazaar_NobodyLikesAConstipatedKitty";
    public const string Mazaar_MrBiggunsNeedsALaxative = "Mazaar_MrBiggunsNeedsALaxative";
    public const string Mazaar_Again = "Mazaar_Again";
    public const string Mazaar_WhatsHeEatenThisTime = "Mazaar_WhatsHeEatenThisTime";
    public const string Mazaar_OhBotherNevermind = "Mazaar_OhBotherNevermind";
    public const string Mazaar_GiveThisElixirToHim = "Mazaar_GiveThisElixirToHim";
    public const string Mazaar_LegendSaysTheseDemonsStillThirst = "Mazaar_LegendSaysTheseDemonsStillThirst";
    public const string Mazaar_IfAClusterOfSoulsStartsFollowingYou = "Mazaar_IfAClusterOfSoulsStartsFollowingYou";
    public const string Mazaar_TryTouchingADemon = "Mazaar_TryTouchingADemon";

    /// <summary>
    /// The Samuel_ group opens with three greetings for morning, afternoon and evening. Choosing
    /// one by time of day is left to the caller.
    /// </summary>
    public const string Samuel_GoodMorningSir = "Samuel_GoodMorningSir";
    public const string Samuel_GoodAfternoonSir = "Samuel_GoodAfternoonSir";
    public const string Samuel_GoodEveningSir = "Samuel_GoodEveningSir";
    public const string Samuel_CareToParticipateInAChallenge = "Samuel_CareToParticipateInAChallenge";
    public const string Samuel_TakeYourPick = "Samuel_TakeYourPick";
    public const string Samuel_BestOfLuck = "Samuel_BestOfLuck";

    /// <summary>
    /// The Esmerelda_ group has 18 dialogue keys with no numbering, so any sequence among them is
    /// set by the code that shows them.
    /// </summary>
    public const string Esmerelda_AwwIsLadyTallowmereNotHere = "Esmerelda_AwwIsLadyTallowmereNotHere";
    public const string Esmerelda_YouCouldAlwaysSacrificeAKittenInstead = "Esmerelda_YouCouldAlwaysSacrificeAKittenInstead";
    public const string Esmerelda_AndTheresNoMoreKittensToSacrifice = "Esmerelda_AndTheresNoMoreKittensToSacrifice";
    public const string Esmerelda_SuchAPity = "Esmerelda_SuchAPity";
    public const string Esmerelda_MrBiggunsSoGoodToSeeYou = "Esmerelda_MrBiggunsSoGoodToSeeYou";
    public const string Esmerelda_YourKittensAreSafeAndSoundUpHere = "Esmerelda_YourKittensAreSafeAndSoundUpHere";
    public const string Esmerelda_LifeGettingYouDown = "Esmerelda_LifeGettingYouDown";
    public const string Esmerelda_DyingTooOften = "Esmerelda_DyingTooOften";
    /// <summary>
    /// The 10 in this key is part of its spelling. The max-health bonus actually granted is set
    /// elsewhere and is not linked to it.
    /// </summary>
    public const string Esmerelda_SacrificeAKittenForPlus10MaxHealth = "Esmerelda_SacrificeAKittenForPlus10MaxHealth";
    public const string Esmerelda_TheMoreYouKillTheEasier = "Esmerelda_TheMoreYouKillTheEasier";
    public const string Esmerelda_NoOneWillJudgeYouUpHere = "Esmerelda_NoOneWillJudgeYouUpHere";
    public const string Esmerelda_HoweverEachSacrificeWillDamnYou = "Esmerelda_HoweverEachSacrificeWillDamnYou";
    public const string Esmerelda_KeepThisInMind = "Esmerelda_KeepThisInMind";
    public const string Esmerelda_ForTheGreatestRewardThough = "Esmerelda_ForTheGreatestRewardThough";
    public const string Esmerelda_ThatFeelsBetterDoesntIt = "Esmerelda_ThatFeelsBetterDoesntIt";
    public const string Esmerelda_YourSecretsSafeWithMe = "Esmerelda_YourSecretsSafeWithMe";
    public const string Esmerelda_IllCleanTheMessUpLater = "Esmerelda_IllCleanTheMessUpLater";
    public const string Esmerelda_KittensGoWellWithGarlic = "Esmerelda_KittensGoWellWithGarlic";

    public const string Apparition_CTF_A_1 = "Apparition_CTF_A_1";
    public const string Apparition_CTF_A_2 = "Apparition_CTF_A_2";
    public const string Apparition_CTF_A_3 = "Apparition_CTF_A_3";
    public const string Apparition_CTF_B_1 = "Apparition_CTF_B_1";
    public const string Apparition_CTF_B_2 = "Apparition_CTF_B_2";
    public const string Apparition_CTF_B_3 = "Apparition_CTF_B_3";
    public const string Apparition_Hydra_A_1 = "Apparition_Hydra_A_1";
    public const string Apparition_Hydra_A_2 = "Apparition_Hydra_A_2";
    public const string Apparition_Hydra_A_3 = "Apparition_Hydra_A_3";
    public const string Apparition_Hydra_A_4 = "Apparition_Hydra_A_4";
    public const string Apparition_Hydra_B_1 = "Apparition_Hydra_B_1";
    public const string Apparition_Hydra_B_2 = "Apparition_Hydra_B_2";
    public const string Apparition_Hydra_B_3 = "Apparition_Hydra_B_3";
    public const string Apparition_Hydra_B_4 = "Apparition_Hydra_B_4";
    public const string Apparition_Jazza_A_1 = "Apparition_Jazza_A_1";
    public const string Apparition_Jazza_A_2 = "Apparition_Jazza_A_2";
    public const string Apparition_Jazza_A_3 = "Apparition_Jazza_A_3";
    public const string Apparition_Jazza_A_4 = "Apparition_Jazza_A_4";
    public const string Apparition_Jazza_B_1 = "Apparition_Jazza_B_1";
    public const string Apparition_Jazza_B_2 = "Apparition_Jazza_B_2";
    public const string Apparition_Jazza_B_3 = "Apparition_Jazza_B_3";
    public const string Apparition_Jazza_B_4 = "Apparition_Jazza_B_4";
    public const string Apparition_DoubleTrouble_A_1 = "Apparition_DoubleTrouble_A_1";
    public const string Apparition_DoubleTrouble_A_2 = "Apparition_DoubleTrouble_A_2";
    public const string Apparition_DoubleTrouble_A_3 = "Apparition_DoubleTrouble_A_3";
    public const string Apparition_DoubleTrouble_B_1 = "Apparition_DoubleTrouble_B_1";
    public const string Apparition_DoubleTrouble_B_2 = "Apparition_DoubleTrouble_B_2";
    public const string Apparition_DoubleTrouble_B_3 = "Apparition_DoubleTrouble_B_3";
    public const string Apparition_TimeFlux_A_1 = "Apparition_TimeFlux_A_1";
    public const string Apparition_TimeFlux_A_2 = "Apparition_TimeFlux_A_2";
    public const string Apparition_TimeFlux_A_3 = "Apparition_TimeFlux_A_3";
    public const string Apparition_TimeFlux_B_1 = "Apparition_TimeFlux_B_1";
    public const string Apparition_TimeFlux_B_2 = "Apparition_TimeFlux_B_2";
    public const string Apparition_TimeFlux_B_3 = "Apparition_TimeFlux_B_3";
    /// <summary>
    /// Vials is the only room with a C variant. Its A variant has three lines and its B and C
    /// variants have four each, so a loop with one line count for every variant would miss or
    /// overrun.
    /// </summary>
    public const string Apparition_Vials_A_1 = "Apparition_Vials_A_1";
    public const string Apparition_Vials_A_2 = "Apparition_Vials_A_2";
    public const string Apparition_Vials_A_3 = "Apparition_Vials_A_3";
    public const string Apparition_Vials_B_1 = "Apparition_Vials_B_1";
    public const string Apparition_Vials_B_2 = "Apparition_Vials_B_2";
    public const string Apparition_Vials_B_3 = "Apparition_Vials_B_3";
    public const string Apparition_Vials_B_4 = "Apparition_Vials_B_4";
    public const string Apparition_Vials_C_1 = "Apparition_Vials_C_1";
    public const string Apparition_Vials_C_2 = "Apparition_Vials_C_2";
    public const string Apparition_Vials_C_3 = "Apparition_Vials_C_3";
    public const string Apparition_Vials_C_4 = "Apparition_Vials_C_4";

    /// <summary>
    /// Tallowmere_Cage_1 to Tallowmere_Cage_5 are numbered from 1, unlike the item families, which
    /// start at 10.
    /// </summary>
    public const string Tallowmere_Cage_1 = "Tallowmere_Cage_1";
    public const string Tallowmere_Cage_2 = "Tallowmere_Cage_2";
    public const string Tallowmere_Cage_3 = "Tallowmere_Cage_3";
    public const string Tallowmere_Cage_4 = "Tallowmere_Cage_4";
    public const string Tallowmere_Cage_5 = "Tallowmere_Cage_5";
    public const string Tallowmere_PleaseTakeGoodCareOfMrBigguns = "Tallowmere_PleaseTakeGoodCareOfMrBigguns";
    public const string Tallowmere_PlentyOfKeys = "Tallowmere_PlentyOfKeys";
    /// <summary>
    /// Tallowmere_GreetingsHero and Tallowmere_GreetingsHeroes are a pair for one player and for
    /// several. Tallowmere_YouLookInjured and Tallowmere_YourPartyLooksInjured below follow the
    /// same split.
    /// </summary>
    public const string Tallowmere_GreetingsHero = "Tallowmere_GreetingsHero";
    public const string Tallowmere_GreetingsHeroes = "Tallowmere_GreetingsHeroes";
    public const string Tallowmere_IAmLadyTallowmere = "Tallowmere_IAmLadyTallowmere";
    public const string Tallowmere_IHaveCreatedANewDungeon = "Tallowmere_IHaveCreatedANewDungeon";
    public const string Tallowmere_VentureOut = "Tallowmere_VentureOut";
    public const string Tallowmere_IfYouEverNeedAHeal = "Tallowmere_IfYouEverNeedAHeal";
    public const string Tallowmere_YouLookInjured = "Tallowmere_YouLookInjured";
    public const string Tallowmere_YourPartyLooksInjured = "Tallowmere_YourPartyLooksInjured";
    public const string Tallowmere_IsMrBiggunsOkay = "Tallowmere_IsMrBiggunsOkay";
    public const string Tallowmere_ButThePunisherInstructedMe = "Tallowmere_ButThePunisherInstructedMe";
    /// <summary>
    /// Tallowmere_NoHealsForYou_Exclaim and Tallowmere_NoHealsForYou_Period differ only by suffix.
    /// Each reason key before them pairs with one of them, but that pairing is made by callers.
    /// </summary>
    public const string Tallowmere_NoHealsForYou_Exclaim = "Tallowmere_NoHealsForYou_Exclaim";
    public const string Tallowmere_ButBecause100HealthChallenge = "Tallowmere_ButBecause100HealthChallenge";
    public const string Tallowmere_NoHealsForYou_Period = "Tallowmere_NoHealsForYou_Period";
    public const string Tallowmere_LetMeHealYourWounds = "Tallowmere_LetMeHealYourWounds";
    public const string Tallowmere_HowGoesTheDungeoneering = "Tallowmere_HowGoesTheDungeoneering";
    public const string Tallowmere_LetMeKnowIfYouNeedAHeal = "Tallowmere_LetMeKnowIfYouNeedAHeal";
    public const string Tallowmere_YouveRetrievedMyCursedFlag = "Tallowmere_YouveRetrievedMyCursedFlag";
    /// <summary>
    /// Tallowmere_InReturn1Soul and Tallowmere_InReturnXSouls split by count. The soul count and
    /// the choice of key come from the caller.
    /// </summary>
    public const string Tallowmere_InReturn1Soul = "Tallowmere_InReturn1Soul";
    public const string Tallowmere_InReturnXSouls = "Tallowmere_InReturnXSouls";
    public const string Tallowmere_OhLetMeHealYouAsWell = "Tallowmere_OhLetMeHealYouAsWell";
    public const string Tallowmere_YoureWelcome = "Tallowmere_YoureWelcome";

    /// <summary>
    /// Soul_ keys come in two runs, with the three Vial_ keys between them. Any list that gathers
    /// soul keys by position rather than by prefix would miss the second run.
    /// </summary>
    public const string Soul_YouCollectedASoul = "Soul_YouCollectedASoul";
    public const string Soul_Soul = "Soul_Soul";
    public const string Soul_YouHaveEarnedEnoughSoulsToLevelUp = "Soul_YouHaveEarnedEnoughSoulsToLevelUp";
    public const string Soul_YourHealthRestoredToFull = "Soul_YourHealthRestoredToFull";
    public const string Soul_ToSpendYourSoulsFindAStatue = "Soul_ToSpendYourSoulsFindAStatue";

    /// <summary>
    /// The Vial_ group has three keys. Vial_YouGainedXMaximumHealth and
    /// Soul_YouGainedPlus1MaxHealth below are separate wordings of a similar message.
    /// </summary>
    public const string Vial_YouGainedXMaximumHealth = "Vial_YouGainedXMaximumHealth";
    public const string Vial_AttackPower = "Vial_AttackPower";
    public const string Vial_YouGainedXAttackPower = "Vial_YouGainedXAttackPower";

    /// <summary>
    /// The second Soul_ run has fixed +1 figures in two spellings. The amounts actually granted are
    /// set elsewhere.
    /// </summary>
    public const string Soul_YouGainedPlus1MaxHealth = "Soul_YouGainedPlus1MaxHealth";
    public const string Soul_YouGainedPlus1BaseDamage = "Soul_YouGainedPlus1BaseDamage";
    public const string Soul_YouGained_Colon = "Soul_YouGained_Colon";
    /// <summary>
    /// The Passive_ group has 15 keys, mixing short stat labels (Passive_Health,
    /// Passive_StunDuration, Passive_ResistAll) with messages carrying X or AToB in their spelling.
    /// </summary>
    public const string Passive_Health = "Passive_Health";
    /// <summary>
    /// AToB is spelling only. Both the old and the new crit figures are supplied by the caller.
    /// </summary>
    public const string Passive_CritChanceIncreasedFromAToB = "Passive_CritChanceIncreasedFromAToB";
    /// <summary>
    /// Passive_EnemiesWillNowDropAnExtraCoin and Passive_EnemiesNowDropXExtraCoins are a one-coin
    /// key and a counted key, and their stems also differ in wording.
    /// </summary>
    public const string Passive_EnemiesWillNowDropAnExtraCoin = "Passive_EnemiesWillNowDropAnExtraCoin";
    public const string Passive_EnemiesNowDropXExtraCoins = "Passive_EnemiesNowDropXExtraCoins";
    public const string Passive_EnemiesNowHaveExtraHealthDropChance = "Passive_EnemiesNowHaveExtraHealthDropChance";
    public const string Passive_StunDuration = "Passive_StunDuration";
    public const string Passive_StunAndFlinchDurationsNowXShorter = "Passive_StunAndFlinchDurationsNowXShorter";
    public const string Passive_YourFireResistanceIncreasedByX = "Passive_YourFireResistanceIncreasedByX";
    public const string Passive_YourLightningResistanceIncreasedByX = "Passive_YourLightningResistanceIncreasedByX";
    public const string Passive_YourPhysicalResistanceIncreasedByX = "Passive_YourPhysicalResistanceIncreasedByX";
    public const string Passive_YourHealthRegenIsNowX = "Passive_YourHealthRegenIsNowX";
    public const string Passive_YourHealthOnKillIsNowX = "Passive_YourHealthOnKillIsNowX";
    public const string Passive_ResistAll = "Passive_ResistAll";
    public const string Passive_AllYourResistancesIncreasedByX = "Passive_AllYourResistancesIncreasedByX";
    public const string Passive_YourAcidResistanceIncreasedByX = "Passive_YourAcidResistanceIncreasedByX";

    /// <summary>
    /// The Combat_ group has 66 keys in two runs, interaction results first.
    /// Combat_MonsterNameHasBeenSlain and Combat_MonsterNameSlain are separate long and short
    /// forms.
    /// </summary>
    public const string Combat_YouUsedAKeyAndUnlockedTheDoor = "Combat_YouUsedAKeyAndUnlockedTheDoor";
    public const string Combat_YouSacrificedAKittenAndGained = "Combat_YouSacrificedAKittenAndGained";
    public const string Combat_MonsterNameHasBeenSlain = "Combat_MonsterNameHasBeenSlain";
    public const string Combat_MonsterNameSlain = "Combat_MonsterNameSlain";
    public const string Combat_MonsterNameKnockedYouAway = "Combat_MonsterNameKnockedYouAway";
    public const string Combat_Stunned = "Combat_Stunned";
    public const string Combat_Blocked = "Combat_Blocked";
    /// <summary>
    /// Most attackers come as a blocked and a hit pair: YourShieldBlocked… and …ForXDamage. The
    /// Flail Knight has only a hit key here, and the Feeler pair sits apart from a third Feeler key
    /// in the Hero_ group.
    /// </summary>
    public const string Combat_YourShieldBlockedOgreStunBottle = "Combat_YourShieldBlockedOgreStunBottle";
    public const string Combat_OgreStunBottleSmashedYouForXDamage = "Combat_OgreStunBottleSmashedYouForXDamage";
    public const string Combat_YourShieldBlockedFeelerTongue = "Combat_YourShieldBlockedFeelerTongue";
    public const string Combat_FeelerTongueLickedYouForXDamage = "Combat_FeelerTongueLickedYouForXDamage";
    public const string Combat_PinwheelStruckMonsterNameTongue = "Combat_PinwheelStruckMonsterNameTongue";
    public const string Combat_FlailKnightFlailSmashedYouForXDamage = "Combat_FlailKnightFlailSmashedYouForXDamage";
    public const string Combat_YourShieldBlockedLeaperBlades = "Combat_YourShieldBlockedLeaperBlades";
    public const string Combat_LeaperBladesLashedYouForXDamage = "Combat_LeaperBladesLashedYouForXDamage";
    public const string Combat_YourShieldBlockedArcherArrow = "Combat_YourShieldBlockedArcherArrow";
    public const string Combat_ArcherArrowHitYouForXDamage = "Combat_ArcherArrowHitYouForXDamage";

    /// <summary>
    /// The second Combat_ run begins with Combat_XHealth. It mixes monster, trap, pickup and status
    /// messages without sub-grouping.
    /// </summary>
    public const string Combat_XHealth = "Combat_XHealth";
    public const string Combat_MonsterNameSpottedYou = "Combat_MonsterNameSpottedYou";
    public const string Combat_YouAcquiredItemName = "Combat_YouAcquiredItemName";
    public const string Combat_MonsterNameWasBurntForXDamage = "Combat_MonsterNameWasBurntForXDamage";
    public const string Combat_WeaponSwitched = "Combat_WeaponSwitched";
    public const string Combat_JazzaSwapperOrbMadeYourEquipWeaponName = "Combat_JazzaSwapperOrbMadeYourEquipWeaponName";
    /// <summary>
    /// The pinwheel keys cover the player hit, a monster hit, grenade and rocket deflections, and
    /// the separate Combat_PinwheelStruckMonsterNameTongue key in the first run.
    /// </summary>
    public const string Combat_PinwheelStruckYouForXDamage = "Combat_PinwheelStruckYouForXDamage";
    public const string Combat_PinwheelStruckMonsterNameForXDamage = "Combat_PinwheelStruckMonsterNameForXDamage";
    public const string Combat_YourGrenadeBouncedOffThePinwheel = "Combat_YourGrenadeBouncedOffThePinwheel";
    public const string Combat_YourRocketLauncherHitThePinwheel = "Combat_YourRocketLauncherHitThePinwheel";
    public const string Combat_YourGrenadeExplosionShreddedMonsterForXDamage = "Combat_YourGrenadeExplosionShreddedMonsterForXDamage";
    public const string Combat_ConductorLightningZappedMonsterForXDamage = "Combat_ConductorLightningZappedMonsterForXDamage";
    public const string Combat_YourRocketLauncherHitMonsterForXDamage = "Combat_YourRocketLauncherHitMonsterForXDamage";
    public const string Combat_YourShieldBlockedYourGrenadeExplosion = "Combat_YourShieldBlockedYourGrenadeExplosion";
    public const string Combat_YourShieldBlockedFireMageFlameball = "Combat_YourShieldBlockedFireMageFlameball";
    public const string Combat_YourShieldBlockedConductorLightning = "Combat_YourShieldBlockedConductorLightning";
    public const string Combat_BloatExplosionNippedYouForXDamage = "Combat_BloatExplosionNippedYouForXDamage";
    public const string Combat_YourGrenadeExplosionHitYouForXDamage = "Combat_YourGrenadeExplosionHitYouForXDamage";
    public const string Combat_FireMageFlameballBlazedYouForXDamage = "Combat_FireMageFlameballBlazedYouForXDamage";
    public const string Combat_ConductorLightningZappedYouForXDamage = "Combat_ConductorLightningZappedYouForXDamage";
    public const string Combat_YourRocketLauncherHitYouForXDamage = "Combat_YourRocketLauncherHitYouForXDamage";
    public const string Combat_SpikeTrapPuncturedYouForXDamage = "Combat_SpikeTrapPuncturedYouForXDamage";
    public const string Combat_SpikeTrapPuncturedMonsterForXDamage = "Combat_SpikeTrapPuncturedMonsterForXDamage";
    public const string Combat_YourWeaponAssaultedMonsterForXDamage = "Combat_YourWeaponAssaultedMonsterForXDamage";
    public const string Combat_YourWeaponDeflectedOffASpikeTrap = "Combat_YourWeaponDeflectedOffASpikeTrap";
    public const string Combat_YourWeaponDeflectedOffTheCage = "Combat_YourWeaponDeflectedOffTheCage";
    public const string Combat_YourWeaponDeflectedOffAWall = "Combat_YourWeaponDeflectedOffAWall";
    public const string Combat_YourWeaponShankedMonsterForXDamage = "Combat_YourWeaponShankedMonsterForXDamage";
    public const string Combat_YourWeaponTeleportedYouBesideMonster = "Combat_YourWeaponTeleportedYouBesideMonster";
    public const string Combat_YourWeaponSlicedMonsterForXDamage = "Combat_YourWeaponSlicedMonsterForXDamage";
    /// <summary>
    /// Combat_1Coin and Combat_XCoins, and the two YouPickedUp coin keys after them, split on a
    /// count of one. Choosing between them is done by the caller.
    /// </summary>
    public const string Combat_1Coin = "Combat_1Coin";
    public const string Combat_XCoins = "Combat_XCoins";
    public const string Combat_YouPickedUp1Coin = "Combat_YouPickedUp1Coin";
    public const string Combat_YouPickedUpXCoins = "Combat_YouPickedUpXCoins";
    public const string Combat_YouPickedUpHealthGlobeAndRecoveredXHealth = "Combat_YouPickedUpHealthGlobeAndRecoveredXHealth";
    public const string Combat_CharacterNameRestoredYouToFullHealth = "Combat_CharacterNameRestoredYouToFullHealth";
    public const string Combat_YouPickedUpHeartAndRecoveredXHealth = "Combat_YouPickedUpHeartAndRecoveredXHealth";
    /// <summary>
    /// Combat_Key and Combat_YouPickedUpAKey are separate. The door message
    /// Combat_YouUsedAKeyAndUnlockedTheDoor sits in the first run.
    /// </summary>
    public const string Combat_Key = "Combat_Key";
    public const string Combat_YouPickedUpAKey = "Combat_YouPickedUpAKey";
    public const string Combat_YouActivatedTheElevator = "Combat_YouActivatedTheElevator";
    public const string Combat_YouTriggeredAnAcidCloudTrap = "Combat_YouTriggeredAnAcidCloudTrap";
    public const string Combat_HydraCesspoolCorrodedYouForXDamage = "Combat_HydraCesspoolCorrodedYouForXDamage";
    public const string Combat_AcidCloudCorrodedYouForXDamage = "Combat_AcidCloudCorrodedYouForXDamage";
    /// <summary>
    /// Combat_YouBecameStunned and Combat_YourStunWoreOff are a start and end pair. The timing
    /// between them is not handled here.
    /// </summary>
    public const string Combat_YouBecameStunned = "Combat_YouBecameStunned";
    public const string Combat_YourStunWoreOff = "Combat_YourStunWoreOff";
    public const string Combat_ZaerieBuzzsawCutYouForXDamage = "Combat_ZaerieBuzzsawCutYouForXDamage";
    public const string Combat_YourShieldBlockedZaerieBuzzsaw = "Combat_YourShieldBlockedZaerieBuzzsaw";
    public const string Combat_YouRecoveredXHealthFromDrinkingHealthPotion = "Combat_YouRecoveredXHealthFromDrinkingHealthPotion";

    /// <summary>
    /// The Tutorial_ group has 24 keys with alternative wordings for different input methods:
    /// touch, gamepad, keyboard, and keyboard with mouse. Several of them begin with Lastly, so
    /// which one ends a given sequence is chosen by callers.
    /// </summary>
    public const string Tutorial_WelcomeToTallowmere = "Tutorial_WelcomeToTallowmere";
    public const string Tutorial_ToMoveRollYourLeftThumbSideToSide = "Tutorial_ToMoveRollYourLeftThumbSideToSide";
    public const string Tutorial_ToJumpTapJump = "Tutorial_ToJumpTapJump";
    public const string Tutorial_YouCanJumpRepeatedlyInMidAir = "Tutorial_YouCanJumpRepeatedlyInMidAir";
    public const string Tutorial_ToMoveMoveTheLeftThumbstickLeftAndRight = "Tutorial_ToMoveMoveTheLeftThumbstickLeftAndRight";
    public const string Tutorial_ToMovePressLeftAndRight = "Tutorial_ToMovePressLeftAndRight";
    public const string Tutorial_ToJumpPressJump = "Tutorial_ToJumpPressJump";
    public const string Tutorial_BlockingEnemyAttacksIsImportant = "Tutorial_BlockingEnemyAttacksIsImportant";
    public const string Tutorial_ToToggleYourShieldTapTheShieldButtonArea = "Tutorial_ToToggleYourShieldTapTheShieldButtonArea";
    public const string Tutorial_LastlyToAttackOrUseAnItemTapAttack = "Tutorial_LastlyToAttackOrUseAnItemTapAttack";
    public const string Tutorial_ToBlockHoldBlock = "Tutorial_ToBlockHoldBlock";
    public const string Tutorial_ToAttackOrUseAnItemPressAttack = "Tutorial_ToAttackOrUseAnItemPressAttack";
    /// <summary>
    /// Two quick-switch keys exist: one with a device-specific suffix and one without.
    /// Tutorial_WiiU_SelectButton is a separate, related label.
    /// </summary>
    public const string Tutorial_ToQuicklySwitchPressUpAndDown_WiiUControlPad = "Tutorial_ToQuicklySwitchPressUpAndDown_WiiUControlPad";
    public const string Tutorial_ToQuicklySwitchPressUpAndDown = "Tutorial_ToQuicklySwitchPressUpAndDown";
    public const string Tutorial_WiiU_SelectButton = "Tutorial_WiiU_SelectButton";
    public const string Tutorial_ToViewYourEntireInventoryPressInventory = "Tutorial_ToViewYourEntireInventoryPressInventory";
    public const string Tutorial_LastlyToAccessYourWeaponWheelHoldButton = "Tutorial_LastlyToAccessYourWeaponWheelHoldButton";
    public const string Tutorial_LastlyToViewYourEntireInventoryPressInventory = "Tutorial_LastlyToViewYourEntireInventoryPressInventory";
    /// <summary>
    /// The three mouse-specific tutorial keys and the following weapon-wheel key mention mouse
    /// buttons in their spelling. They are not shared with the Keyboard_ button labels.
    /// </summary>
    public const string Tutorial_ToBlockHoldBlockOrHoldRightClick = "Tutorial_ToBlockHoldBlockOrHoldRightClick";
    public const string Tutorial_ToAttackOrUseItemPressAttackOrLeftClick = "Tutorial_ToAttackOrUseItemPressAttackOrLeftClick";
    public const string Tutorial_ToSwitchPressUpDownOrScrollYourMousewheel = "Tutorial_ToSwitchPressUpDownOrScrollYourMousewheel";
    public const string Tutorial_LastlyToAccessWeaponWheelHoldButtonOrMiddleMouse = "Tutorial_LastlyToAccessWeaponWheelHoldButtonOrMiddleMouse";
    public const string Tutorial_GreatYoureAllSet = "Tutorial_GreatYoureAllSet";
    public const string Tutorial_GoodLuck = "Tutorial_GoodLuck";

    /// <summary>
    /// The Keyboard_ group has 23 keys. Despite its prefix, it also labels pad buttons (Cross,
    /// Circle, Square, Triangle, bumpers, triggers) and mouse actions. Keyboard_Space is declared
    /// apart, near the end.
    /// </summary>
    public const string Keyboard_UpArrow = "Keyboard_UpArrow";
    public const string Keyboard_DownArrow = "Keyboard_DownArrow";
    public const string Keyboard_LeftArrow = "Keyboard_LeftArrow";
    public const string Keyboard_RightArrow = "Keyboard_RightArrow";
    public const string Keyboard_LeftShift = "Keyboard_LeftShift";
    /// <summary>
    /// Keyboard_NotAssigned is the label for an action with no binding. It is plain text, and this
    /// class records no bindings.
    /// </summary>
    public const string Keyboard_NotAssigned = "Keyboard_NotAssigned";
    public const string Keyboard_Tilde = "Keyboard_Tilde";
    public const string Keyboard_Select = "Keyboard_Select";
    public const string Keyboard_Back = "Keyboard_Back";
    public const string Keyboard_Cross = "Keyboard_Cross";
    public const string Keyboard_Circle = "Keyboard_Circle";
    public const string Keyboard_Square = "Keyboard_Square";
    public const string Keyboard_Triangle = "Keyboard_Triangle";
    public const string Keyboard_LeftBumper = "Keyboard_LeftBumper";
    public const string Keyboard_LeftTrigger = "Keyboard_LeftTrigger";
    public const string Keyboard_RightBumper = "Keyboard_RightBumper";
    public const string Keyboard_RightTrigger = "Keyboard_RightTrigger";
    public const string Keyboard_LeftClick = "Keyboard_LeftClick";
    public const string Keyboard_RightClick = "Keyboard_RightClick";
    public const string Keyboard_MousewheelUp = "Keyboard_MousewheelUp";
    public const string Keyboard_MousewheelDown = "Keyboard_MousewheelDown";
    public const string Keyboard_MousewheelButton = "Keyboard_MousewheelButton";
    /// <summary>
    /// Keyboard_ResetToDefaults and EditControls_ResetToDefaults are two keys for the same label.
    /// Changing one entry's text does not change the other.
    /// </summary>
    public const string Keyboard_ResetToDefaults = "Keyboard_ResetToDefaults";

    /// <summary>
    /// The VSync_ group has four keys: two short states and two sentences. They are separate from
    /// Hero_DisableVSync and Hero_EnableVSync.
    /// </summary>
    public const string VSync_VSyncEnabled = "VSync_VSyncEnabled";
    public const string VSync_VSyncDisabled = "VSync_VSyncDisabled";
    public const string VSync_YouDisabledVerticalSync = "VSync_YouDisabledVerticalSync";
    public const string VSync_YouEnabledVerticalSync = "VSync_YouEnabledVerticalSync";

    /// <summary>
    /// The 60 in Shrine_Lasts60Seconds is part of the spelling. Six shrines follow, each with _Name
    /// then _Description. The ShrineExclaim_ keys near the end use different stems for two of them,
    /// DoubleDamage for Power and HealthRegen for Regen.
    /// </summary>
    public const string Shrine_Lasts60Seconds = "Shrine_Lasts60Seconds";
    public const string Shrine_Power_Name = "Shrine_Power_Name";
    public const string Shrine_Power_Description = "Shrine_Power_Description";
    public const string Shrine_Swiftness_Name = "Shrine_Swiftness_Name";
    public const string Shrine_Swiftness_Description = "Shrine_Swiftness_Description";
    public const string Shrine_Wealth_Name = "Shrine_Wealth_Name";
    public const string Shrine_Wealth_Description = "Shrine_Wealth_Description";
    public const string Shrine_Regen_Name = "Shrine_Regen_Name";
    public const string Shrine_Regen_Description = "Shrine_Regen_Description";
    public const string Shrine_Chilling_Name = "Shrine_Chilling_Name";
    public const string Shrine_Chilling_Description = "Shrine_Chilling_Description";
    public const string Shrine_Fire_Name = "Shrine_Fire_Name";
    public const string Shrine_Fire_Description = "Shrine_Fire_Description";

    /// <summary>
    /// The EditControls_ group has 12 action labels, from MoveLeft to DevConsole, then a reset key
    /// and instruction keys. The action labels are text only; no binding or action list is defined
    /// here.
    /// </summary>
    public const string EditControls_MoveLeft = "EditControls_MoveLeft";
    public const string EditControls_MoveRight = "EditControls_MoveRight";
    public const string EditControls_Interact = "EditControls_Interact";
    public const string EditControls_Jump = "EditControls_Jump";
    public const string EditControls_AttackConsume = "EditControls_AttackConsume";
    public const string EditControls_ShieldBlock = "EditControls_ShieldBlock";
    public const string EditControls_NextWeaponItem = "EditControls_NextWeaponItem";
    public const string EditControls_PreviousWeaponItem = "EditControls_PreviousWeaponItem";
    public const string EditControls_ShowInventory = "EditControls_ShowInventory";
    public const string EditControls_CombatEventLog = "EditControls_CombatEventLog";
    public const string EditControls_WeaponWheel = "EditControls_WeaponWheel";
    public const string EditControls_DevConsole = "EditControls_DevConsole";
    public const string EditControls_ResetToDefaults = "EditControls_ResetToDefaults";
    public const string EditControls_ToChangeAnActionPressKey = "EditControls_ToChangeAnActionPressKey";
    public const string EditControls_ToUnassignAnActionPressKey = "EditControls_ToUnassignAnActionPressKey";
    public const string EditControls_EditControlsForPlayerName = "EditControls_EditControlsForPlayerName";
    /// <summary>
    /// EditControls_PressAnyKey and EditControls_PressAnyButton split by device kind, and the
    /// caller picks one.
    /// </summary>
    public const string EditControls_PressAnyKey = "EditControls_PressAnyKey";
    public const string EditControls_PressAnyButton = "EditControls_PressAnyButton";

    /// <summary>
    /// The Warning_ group begins here and continues near the end with four more keys.
    /// Warning_YourHealthIsLow and Warning_PlayerNameHealthIsLow split between one player and a
    /// named player.
    /// </summary>
    public const string Warning_PlayerNameHasFallen = "Warning_PlayerNameHasFallen";
    public const string Warning_YourHealthIsLow = "Warning_YourHealthIsLow";
    public const string Warning_PlayerNameHealthIsLow = "Warning_PlayerNameHealthIsLow";

    /// <summary>
    /// The WeaponWheel_ group has seven keys here. Its four NormalModeText keys differ by
    /// input-method suffix, and a fifth, WeaponWheel_NormalModeText_Keyboard_Touchscreen, is
    /// declared near the end.
    /// </summary>
    public const string WeaponWheel_AssignYourItemNameToASlot = "WeaponWheel_AssignYourItemNameToASlot";
    public const string WeaponWheel_AssignMrBiggunsToASlot = "WeaponWheel_AssignMrBiggunsToASlot";
    public const string WeaponWheel_ItemNameAssignedToSlotX = "WeaponWheel_ItemNameAssignedToSlotX";
    public const string WeaponWheel_NormalModeText_WiiU = "WeaponWheel_NormalModeText_WiiU";
    public const string WeaponWheel_NormalModeText_TouchInput = "WeaponWheel_NormalModeText_TouchInput";
    public const string WeaponWheel_NormalModeText_Keyboard = "WeaponWheel_NormalModeText_Keyboard";
    public const string WeaponWheel_NormalModeText_Controller = "WeaponWheel_NormalModeText_Controller";

    /// <summary>
    /// The Touchscreen_ group has 14 button and menu labels. Touchscreen_LowerShield and
    /// Touchscreen_RaiseShield are a pair whose choice depends on state held elsewhere.
    /// </summary>
    public const string Touchscreen_CloseAndResume = "Touchscreen_CloseAndResume";
    public const string Touchscreen_Close = "Touchscreen_Close";
    public const string Touchscreen_Back = "Touchscreen_Back";
    public const string Touchscreen_Consume = "Touchscreen_Consume";
    public const string Touchscreen_Attack = "Touchscreen_Attack";
    public const string Touchscreen_LowerShield = "Touchscreen_LowerShield";
    public const string Touchscreen_RaiseShield = "Touchscreen_RaiseShield";
    public const string Touchscreen_Jump = "Touchscreen_Jump";
    public const string Touchscreen_Interact = "Touchscreen_Interact";
    public const string Touchscreen_UnpauseAndTest = "Touchscreen_UnpauseAndTest";
    public const string Touchscreen_PauseAndReposition = "Touchscreen_PauseAndReposition";
    public const string Touchscreen_Apply = "Touchscreen_Apply";
    public const string Touchscreen_ReturnHome = "Touchscreen_ReturnHome";
    public const string Touchscreen_QuickRestart = "Touchscreen_QuickRestart";

    /// <summary>
    /// The HighScores_ group has ten keys. Seven figure stems match the YouHaveDied_ keys, and
    /// HighScores adds CoinsLeftover and DateAchieved.
    /// </summary>
    public const string HighScores_HighScores = "HighScores_HighScores";
    public const string HighScores_KittensSacrificed = "HighScores_KittensSacrificed";
    public const string HighScores_RoomsCleared = "HighScores_RoomsCleared";
    public const string HighScores_TimePlayed = "HighScores_TimePlayed";
    public const string HighScores_EnemiesSlain = "HighScores_EnemiesSlain";
    public const string HighScores_SoulsAcquired = "HighScores_SoulsAcquired";
    public const string HighScores_CoinsLeftover = "HighScores_CoinsLeftover";
    public const string HighScores_EventsCompleted = "HighScores_EventsCompleted";
    public const string HighScores_PunishmentsActivated = "HighScores_PunishmentsActivated";
    public const string HighScores_DateAchieved = "HighScores_DateAchieved";
    /// <summary>
    /// Twelve month keys, Date_Jan to Date_Dec, in calendar order. Nothing here maps a month number
    /// to a key, so a caller indexing these must build its own list.
    /// </summary>
    public const string Date_Jan = "Date_Jan";
    public const string Date_Feb = "Date_Feb";
    public const string Date_Mar = "Date_Mar";
    public const string Date_Apr = "Date_Apr";
    public const string Date_May = "Date_May";
    public const string Date_Jun = "Date_Jun";
    public const string Date_Jul = "Date_Jul";
    public const string Date_Aug = "Date_Aug";
    public const string Date_Sep = "Date_Sep";
    public const string Date_Oct = "Date_Oct";
    public const string Date_Nov = "Date_Nov";
    public const string Date_Dec = "Date_Dec";

    /// <summary>
    /// The LocalCoop_ group has 21 keys. Player counts exist only for two, three and four, with no
    /// key for one.
    /// </summary>
    public const string LocalCoop_TallowmereLocalCoopSetup = "LocalCoop_TallowmereLocalCoopSetup";
    public const string LocalCoop_TallowmereKeyboardCoopSetup = "LocalCoop_TallowmereKeyboardCoopSetup";
    public const string LocalCoop_ReturningToTheDungeon = "LocalCoop_ReturningToTheDungeon";
    public const string LocalCoop_GamepadsDetected_Colon = "LocalCoop_GamepadsDetected_Colon";
    public const string LocalCoop_WarningNoGamepadsDetected = "LocalCoop_WarningNoGamepadsDetected";
    public const string LocalCoop_NumberOfPlayers_Two = "LocalCoop_NumberOfPlayers_Two";
    public const string LocalCoop_NumberOfPlayers_Three = "LocalCoop_NumberOfPlayers_Three";
    public const string LocalCoop_NumberOfPlayers_Four = "LocalCoop_NumberOfPlayers_Four";
    /// <summary>
    /// The device labels here are separate from the MassiveGui_ device keys.
    /// LocalCoop_KeyboardAndMouse and LocalCoop_Keyboard are two distinct entries.
    /// </summary>
    public const string LocalCoop_WiiUGamepad = "LocalCoop_WiiUGamepad";
    public const string LocalCoop_WiiClassicController = "LocalCoop_WiiClassicController";
    public const string LocalCoop_WiiUProController = "LocalCoop_WiiUProController";
    public const string LocalCoop_PlayStationGamepad = "LocalCoop_PlayStationGamepad";
    public const string LocalCoop_XboxGamepad = "LocalCoop_XboxGamepad";
    public const string LocalCoop_KeyboardAndMouse = "LocalCoop_KeyboardAndMouse";
    public const string LocalCoop_Keyboard = "LocalCoop_Keyboard";
    public const string LocalCoop_HowManyPlayers = "LocalCoop_HowManyPlayers";
    /// <summary>
    /// Four keys carry PlayerX or PlayerXName in their spelling. The number or name is filled in by
    /// the caller.
    /// </summary>
    public const string LocalCoop_PleaseEnterPlayerXName = "LocalCoop_PleaseEnterPlayerXName";
    public const string LocalCoop_PlayerX = "LocalCoop_PlayerX";
    public const string LocalCoop_PlayerXNameChooseYourInputType = "LocalCoop_PlayerXNameChooseYourInputType";
    public const string LocalCoop_PlayerXNamePleasePress = "LocalCoop_PlayerXNamePleasePress";
    public const string LocalCoop_Loading_Dots = "LocalCoop_Loading_Dots";

    /// <summary>
    /// The YouHaveDied_ group has 13 keys. The seven figure labels match HighScores_ stems, and the
    /// last four are unit words in singular and plural.
    /// </summary>
    public const string YouHaveDied_YouHaveDied = "YouHaveDied_YouHaveDied";
    public const string YouHaveDied_RoomsCleared = "YouHaveDied_RoomsCleared";
    public const string YouHaveDied_SoulsAcquired = "YouHaveDied_SoulsAcquired";
    public const string YouHaveDied_EnemiesSlain = "YouHaveDied_EnemiesSlain";
    public const string YouHaveDied_EventsCompleted = "YouHaveDied_EventsCompleted";
    public const string YouHaveDied_TimePlayed = "YouHaveDied_TimePlayed";
    public const string YouHaveDied_KittensSacrificed = "YouHaveDied_KittensSacrificed";
    public const string YouHaveDied_PunishmentsActivated = "YouHaveDied_PunishmentsActivated";
    public const string YouHaveDied_PressKeyForQuickRestartOrAnythingElse = "YouHaveDied_PressKeyForQuickRestartOrAnythingElse";
    /// <summary>
    /// YouHaveDied_Minute, Minutes, Second and Seconds split on a count of one. Formatting a time
    /// and choosing among these is done by the caller.
    /// </summary>
    public const string YouHaveDied_Minute = "YouHaveDied_Minute";
    public const string YouHaveDied_Minutes = "YouHaveDied_Minutes";
    public const string YouHaveDied_Second = "YouHaveDied_Second";
    public const string YouHaveDied_Seconds = "YouHaveDied_Seconds";

    /// <summary>
    /// The Versionia_ group has nine dialogue keys. Checking for a newer version is not done here,
    /// and the X in two of the keys is spelling only.
    /// </summary>
    public const string Versionia_ANewVersionIsAvailable = "Versionia_ANewVersionIsAvailable";
    public const string Versionia_ButDontTellHerThat = "Versionia_ButDontTellHerThat";
    public const string Versionia_YoureUsingVersionX = "Versionia_YoureUsingVersionX";
    public const string Versionia_VersionXHasBeenReleased = "Versionia_VersionXHasBeenReleased";
    public const string Versionia_AnywayPleaseVisit = "Versionia_AnywayPleaseVisit";
    public const string Versionia_IWishThisDungeon = "Versionia_IWishThisDungeon";
    public const string Versionia_CellularReceptionIsntGreat = "Versionia_CellularReceptionIsntGreat";
    public const string Versionia_AccordingToMyFeed = "Versionia_AccordingToMyFeed";
    public const string Versionia_IWillLetYouKnow = "Versionia_IWillLetYouKnow";

    /// <summary>
    /// There are 36 tips, each with an adjacent _Title key and then a _Description key. Their stems
    /// mix enemies, weapons, options and rooms, and the room stems (CTF, HydraLair, Jazza) differ
    /// from the Room_ names.
    /// </summary>
    public const string Tip_Bloat_Title = "Tip_Bloat_Title";
    public const string Tip_Bloat_Description = "Tip_Bloat_Description";
    public const string Tip_Feeler_Title = "Tip_Feeler_Title";
    public const string Tip_Feeler_Description = "Tip_Feeler_Description";
    public const string Tip_SpikedClub_Title = "Tip_SpikedClub_Title";
    public const string Tip_SpikedClub_Description = "Tip_SpikedClub_Description";
    public const string Tip_AutoEquip_Title = "Tip_AutoEquip_Title";
    public const string Tip_AutoEquip_Description = "Tip_AutoEquip_Description";
    public const string Tip_WeaponWheel_Title = "Tip_WeaponWheel_Title";
    public const string Tip_WeaponWheel_Description = "Tip_WeaponWheel_Description";
    public const string Tip_Decals_Title = "Tip_Decals_Title";
    public const string Tip_Decals_Description = "Tip_Decals_Description";
    public const string Tip_Dungeon_Title = "Tip_Dungeon_Title";
    public const string Tip_Dungeon_Description = "Tip_Dungeon_Description";
    public const string Tip_Waypoint_Title = "Tip_Waypoint_Title";
    public const string Tip_Waypoint_Description = "Tip_Waypoint_Description";
    public const string Tip_ItemRarities_Title = "Tip_ItemRarities_Title";
    public const string Tip_ItemRarities_Description = "Tip_ItemRarities_Description";
    public const string Tip_Axe_Title = "Tip_Axe_Title";
    public const string Tip_Axe_Description = "Tip_Axe_Description";
    public const string Tip_EmeraldDagger_Title = "Tip_EmeraldDagger_Title";
    public const string Tip_EmeraldDagger_Description = "Tip_EmeraldDagger_Description";
    public const string Tip_Flamethrower_Title = "Tip_Flamethrower_Title";
    public const string Tip_Flamethrower_Description = "Tip_Flamethrower_Description";
    /// <summary>
    /// Tip_Grenades uses the plural stem, matching Weapon_Grenades_ but not Challenge_Grenade or
    /// MassiveGui_GrenadeDamage_Caps.
    /// </summary>
    public const string Tip_Grenades_Title = "Tip_Grenades_Title";
    public const string Tip_Grenades_Description = "Tip_Grenades_Description";
    public const string Tip_IceWand_Title = "Tip_IceWand_Title";
    public const string Tip_IceWand_Description = "Tip_IceWand_Description";
    public const string Tip_Katana_Title = "Tip_Katana_Title";
    public const string Tip_Katana_Description = "Tip_Katana_Description";
    public const string Tip_RocketLauncher_Title = "Tip_RocketLauncher_Title";
    public const string Tip_RocketLauncher_Description = "Tip_RocketLauncher_Description";
    public const string Tip_Healing_Title = "Tip_Healing_Title";
    public const string Tip_Healing_Description = "Tip_Healing_Description";
    public const string Tip_Archer_Title = "Tip_Archer_Title";
    public const string Tip_Archer_Description = "Tip_Archer_Description";
    public const string Tip_Conductor_Title = "Tip_Conductor_Title";
    public const string Tip_Conductor_Description = "Tip_Conductor_Description";
    public const string Tip_FireMage_Title = "Tip_FireMage_Title";
    public const string Tip_FireMage_Description = "Tip_FireMage_Description";
    public const string Tip_FlailKnight_Title = "Tip_FlailKnight_Title";
    public const string Tip_FlailKnight_Description = "Tip_FlailKnight_Description";
    public const string Tip_Leaper_Title = "Tip_Leaper_Title";
    public const string Tip_Leaper_Description = "Tip_Leaper_Description";
    public const string Tip_Ogre_Title = "Tip_Ogre_Title";
    public const string Tip_Ogre_Description = "Tip_Ogre_Description";
    public const string Tip_Zaerie_Title = "Tip_Zaerie_Title";
    public const string Tip_Zaerie_Description = "Tip_Zaerie_Description";
    public const string Tip_Souls_Title = "Tip_Souls_Title";
    public const string Tip_Souls_Description = "Tip_Souls_Description";
    public const string Tip_Shield_Title = "Tip_Shield_Title";
    public const string Tip_Shield_Description = "Tip_Shield_Description";
    public const string Tip_OgreStuns_Title = "Tip_OgreStuns_Title";
    public const string Tip_OgreStuns_Description = "Tip_OgreStuns_Description";
    public const string Tip_Elites_Title = "Tip_Elites_Title";
    public const string Tip_Elites_Description = "Tip_Elites_Description";
    public const string Tip_Kittens_Title = "Tip_Kittens_Title";
    public const string Tip_Kittens_Description = "Tip_Kittens_Description";
    public const string Tip_Punishments_Title = "Tip_Punishments_Title";
    public const string Tip_Punishments_Description = "Tip_Punishments_Description";
    public const string Tip_CTF_Title = "Tip_CTF_Title";
    public const string Tip_CTF_Description = "Tip_CTF_Description";
    public const string Tip_TimeFlux_Title = "Tip_TimeFlux_Title";
    public const string Tip_TimeFlux_Description = "Tip_TimeFlux_Description";
    public const string Tip_DoubleTrouble_Title = "Tip_DoubleTrouble_Title";
    public const string Tip_DoubleTrouble_Description = "Tip_DoubleTrouble_Description";
    public const string Tip_Jazza_Title = "Tip_Jazza_Title";
    public const string Tip_Jazza_Description = "Tip_Jazza_Description";
    public const string Tip_HydraLair_Title = "Tip_HydraLair_Title";
    public const string Tip_HydraLair_Description = "Tip_HydraLair_Description";
    public const string Tip_AttackOfTheZaeries_Title = "Tip_AttackOfTheZaeries_Title";
    public const string Tip_AttackOfTheZaeries_Description = "Tip_AttackOfTheZaeries_Description";

    /// <summary>
    /// Hydra_ keys come in two runs: these two here and the vomit pair a few keys below.
    /// Room_HydraLair, Apparition_Hydra_ and Character_Hydra are yet other prefixes.
    /// </summary>
    public const string Hydra_YouDestroyedHydraHead = "Hydra_YouDestroyedHydraHead";
    public const string Hydra_TheHydraHasBeenSlain = "Hydra_TheHydraHasBeenSlain";
    /// <summary>
    /// The DPad_ direction keys are separate from the MassiveGui_ and Keyboard_ direction keys.
    /// </summary>
    public const string DPad_Up = "DPad_Up";
    public const string DPad_Down = "DPad_Down";
    public const string DPad_Left = "DPad_Left";
    public const string DPad_Right = "DPad_Right";

    /// <summary>
    /// From here to LadyTallowmere_ImReturningToTownNow, many keys stand alone under their own
    /// prefix. Prefix alone does not say which screen uses a key.
    /// </summary>
    public const string Intermission_YourEnemiesGrowStronger = "Intermission_YourEnemiesGrowStronger";
    public const string Waypoint_YouUsedAWaypoint = "Waypoint_YouUsedAWaypoint";
    public const string Stealth_CloakedYouWithStealth = "Stealth_CloakedYouWithStealth";
    public const string Stealth_YourStealthWoreOff = "Stealth_YourStealthWoreOff";
    public const string HealthOnKill_PassiveLetYouRecoverHealth = "HealthOnKill_PassiveLetYouRecoverHealth";
    public const string SavedGame_Loaded = "SavedGame_Loaded";
    public const string HealthRegen_YouRegeneratedXHealth = "HealthRegen_YouRegeneratedXHealth";
    /// <summary>
    /// IceWand_ here is a different prefix from Weapon_IceWand_. This damage message is not part of
    /// the numbered item family.
    /// </summary>
    public const string IceWand_YourIceWandChilledMonsterNameForXDamage = "IceWand_YourIceWandChilledMonsterNameForXDamage";
    public const string Hydra_YourShieldBlockedHydraVomit = "Hydra_YourShieldBlockedHydraVomit";
    public const string Hydra_HydraVomitSingedYouForXDamage = "Hydra_HydraVomitSingedYouForXDamage";
    public const string Jazza_YourShieldBlockedJazzaGlowball = "Jazza_YourShieldBlockedJazzaGlowball";
    public const string Jazza_JazzaGlowballJazzedYouForXDamage = "Jazza_JazzaGlowballJazzedYouForXDamage";
    public const string MrBigguns_PointySpikeThwackedYou = "MrBigguns_PointySpikeThwackedYou";
    public const string MrBigguns_ShieldBlockedPointySpike = "MrBigguns_ShieldBlockedPointySpike";
    /// <summary>
    /// Six ShrineExclaim_ keys appear in a different order from the Shrine_ group and under
    /// different stems for two shrines, so pairing a shrine with its exclaim key needs an explicit
    /// mapping.
    /// </summary>
    public const string ShrineExclaim_HealthRegen = "ShrineExclaim_HealthRegen";
    public const string ShrineExclaim_DoubleDamage = "ShrineExclaim_DoubleDamage";
    public const string ShrineExclaim_Swiftness = "ShrineExclaim_Swiftness";
    public const string ShrineExclaim_Wealth = "ShrineExclaim_Wealth";
    public const string ShrineExclaim_Chilling = "ShrineExclaim_Chilling";
    public const string ShrineExclaim_Fire = "ShrineExclaim_Fire";
    /// <summary>
    /// RocketLauncher_ is its own prefix here. It is not part of Weapon_RocketLauncher_ or the
    /// Combat_ rocket messages.
    /// </summary>
    public const string RocketLauncher_PummeledBossForXDamage = "RocketLauncher_PummeledBossForXDamage";
    /// <summary>
    /// LadyTallowmere_ is a fourth prefix for this character, beside Character_, Tallowmere_ and
    /// Cutscene_Tallowmere_. These four lines carry no numbering.
    /// </summary>
    public const string LadyTallowmere_ThankYouHero = "LadyTallowmere_ThankYouHero";
    public const string LadyTallowmere_HeDoesntUsually = "LadyTallowmere_HeDoesntUsually";
    public const string LadyTallowmere_CatsHaveMultipleLives = "LadyTallowmere_CatsHaveMultipleLives";
    public const string LadyTallowmere_ImReturningToTownNow = "LadyTallowmere_ImReturningToTownNow";
    /// <summary>
    /// MrBigguns_Meow differs from Cutscene_MrBigguns_Meow only by the Cutscene_ prefix, and each
    /// needs its own entry.
    /// </summary>
    public const string MrBigguns_Meow = "MrBigguns_Meow";

    /// <summary>
    /// These four Warning_ keys continue the group declared earlier. The connection check they
    /// describe is made elsewhere.
    /// </summary>
    public const string Warning_NotConnectedToSteam = "Warning_NotConnectedToSteam";
    public const string Warning_AchievementsWillNotBeSaved = "Warning_AchievementsWillNotBeSaved";
    public const string Warning_TryRestartingSteam = "Warning_TryRestartingSteam";
    public const string Warning_VerifyingIntegrity = "Warning_VerifyingIntegrity";
    /// <summary>
    /// Note_SelectingThisLanguageWillRestartTallowmere has a Note_ prefix, not Language_, so
    /// gathering language keys by prefix skips it.
    /// </summary>
    public const string Note_SelectingThisLanguageWillRestartTallowmere = "Note_SelectingThisLanguageWillRestartTallowmere";
    /// <summary>
    /// Keyboard_Space is declared apart from the Keyboard_ run, which matters only to code that
    /// reads keys in source order.
    /// </summary>
    public const string Keyboard_Space = "Keyboard_Space";
    /// <summary>
    /// This is the fifth WeaponWheel_NormalModeText key, combining two input-method suffixes in one
    /// spelling.
    /// </summary>
    public const string WeaponWheel_NormalModeText_Keyboard_Touchscreen = "WeaponWheel_NormalModeText_Keyboard_Touchscreen";
    /// <summary>
    /// Saving_SavingData and Saving_DataSaved are a before and after pair. Saving is done outside
    /// this class.
    /// </summary>
    public const string Saving_SavingData = "Saving_SavingData";
    public const string Saving_DataSaved = "Saving_DataSaved";
    /// <summary>
    /// LocalCoopSetup_ is a different prefix from LocalCoop_. LocalCoopSetup_EditName and
    /// MobileCoop_EditName, further down, are separate keys.
    /// </summary>
    public const string LocalCoopSetup_EditName = "LocalCoopSetup_EditName";
    public const string LocalCoopSetup_Continue = "LocalCoopSetup_Continue";
    /// <summary>
    /// The three device-specific prefix keys here concern a disconnected controller. Detecting the
    /// disconnection happens elsewhere.
    /// </summary>
    public const string WiiU_GamePadAppearsDisconnected = "WiiU_GamePadAppearsDisconnected";
    public const string WiiU_PleaseReconnectGamePad = "WiiU_PleaseReconnectGamePad";
    public const string WiiU_PressConfirmOrGoBack = "WiiU_PressConfirmOrGoBack";
    /// <summary>
    /// These four keys have no group prefix at all, so any lookup or list keyed on a prefix before
    /// the first underscore misses them or reads LockCursorToWindow as its own group.
    /// </summary>
    public const string LockCursorToWindow_Caps = "LockCursorToWindow_Caps";
    public const string LockCursorToWindow = "LockCursorToWindow";
    public const string ToggleCursorLock = "ToggleCursorLock";
    public const string ToggleCursorLock_Caps = "ToggleCursorLock_Caps";

    /// <summary>
    /// The 99 in MrBigguns_99Keys is part of the spelling. Any key count in play is set elsewhere.
    /// </summary>
    public const string MrBigguns_99Keys = "MrBigguns_99Keys";
    /// <summary>
    /// ReturnToJump has no group prefix, like the cursor-lock keys above.
    /// </summary>
    public const string ReturnToJump = "ReturnToJump";

    /// <summary>
    /// MassiveGui_CreateLocalGameForTwoPlayers is declared outside the main MassiveGui_ run. It is
    /// a separate alternative to MassiveGui_CreateLocalGameForTwoThreeOrFourPlayers.
    /// </summary>
    public const string MassiveGui_CreateLocalGameForTwoPlayers = "MassiveGui_CreateLocalGameForTwoPlayers";

    /// <summary>
    /// Six controller notices follow without a group prefix, along with the Resume pair. Whether a
    /// controller is connected is checked outside this class.
    /// </summary>
    public const string TwoMFiControllersAreRequired = "TwoMFiControllersAreRequired";
    /// <summary>
    /// Resume and ResumeTheGame are a short and a long label with no prefix.
    /// </summary>
    public const string Resume = "Resume";
    public const string ResumeTheGame = "ResumeTheGame";
    public const string TallowmereRequiresMFiControllerToPlay = "TallowmereRequiresMFiControllerToPlay";
    public const string PleaseConnectAnMFiControllerToContinue = "PleaseConnectAnMFiControllerToContinue";
    public const string AnMFiControllerHasBeenDisconnected = "AnMFiControllerHasBeenDisconnected";
    public const string PleaseReconnectYourMFiControllerToContinue = "PleaseReconnectYourMFiControllerToContinue";

    /// <summary>
    /// The MobileCoop_ group has five keys. MobileCoop_EditName and MobileCoop_EditName_Description
    /// form a title and description pair, and MobileCoop_ExitToSingleplayer and
    /// MobileCoop_StayInLocalCoop are the two choices offered alongside
    /// MobileCoop_TouchscreenIsForSingleplayer.
    /// </summary>
    public const string MobileCoop_TouchscreenIsForSingleplayer = "MobileCoop_TouchscreenIsForSingleplayer";
    public const string MobileCoop_ExitToSingleplayer = "MobileCoop_ExitToSingleplayer";
    public const string MobileCoop_StayInLocalCoop = "MobileCoop_StayInLocalCoop";
    public const string MobileCoop_EditName = "MobileCoop_EditName";
    public const string MobileCoop_EditName_Description = "MobileCoop_EditName_Description";
}
