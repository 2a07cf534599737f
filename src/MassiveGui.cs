/*
 * Runs a hero's slide-in pause menu. Init builds a tree of MassiveGuiCategory objects and fills
 * them with MassiveGuiPanelItem entries from leftPanel.CreateItem. Each item names an action,
 * names a category to open, or holds only text. While the GameObject is active, Update animates
 * the slide, lays out every GUITexture through UpdatePositions, turns input into selection moves
 * or a dispatch on the selected item's action, and then refreshes the right panel. SlideUp and
 * SlideDown share the sshSlide timer and two flags. The Update*Items methods rebuild the inventory
 * categories through CreatePanelItemForEquippableObject, which also prices merchant trades. Init
 * must run before Update.
 */
using UnityEngine;
using InControl;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.iOS;
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;

public class MassiveGui : MonoBehaviour
{
    /// <summary>
    /// Every category made by CreateCategory is appended here in creation order. The first one
    /// added also becomes currentCategory, so the order of CreateCategory calls in Init decides
    /// which category is current before mainCat is explicitly made current.
    /// </summary>
    public List<MassiveGuiCategory> categories = new List<MassiveGuiCategory>();

    public List<Color> panelItemBackgroundRarityColors = new List<Color>();

    [Header("iPhone X")]
    public float iphoneX_paddingMultiplier;
    public float iphoneX_bottomMarginMultiplier;
    public float iphoneX_massiveGuiButtonHeight;
    public RectTransform iphoneX_massiveGuiButtonContainerRectTransform;
    public float iphoneX_backgroundButtonPadding;
    public float iphoneX_leftPanelAdditionalHeight;

    /// <summary>
    /// Holds the value of Time.frameCount taken when SlideDown starts. It is written on each call
    /// and is not read anywhere in this class.
    /// </summary>
    public int slideDownFrameNumber;

    [Header("MassiveGui")]
    public Font defaultFont;
    /// <summary>
    /// A colour value that is spliced into a rich-text &lt;color=...&gt; tag around flavour text.
    /// It must be a form the text renderer accepts, such as a "#rrggbb" hex string, or the tag will
    /// not parse.
    /// </summary>
    public string flavourStringColor;
    /// <summary>
    /// The fraction of the home-merchant purchase price paid out when an item is sold. For a price
    /// of 250, sale listings show (int)(250 × 0.4) = 100 coins. The Sell action rounds rather than
    /// truncates, so a price of 333 lists as 133 but pays Mathf.RoundToInt(133.2) = 133.
    /// </summary>
    public static float MerchantSellReduction = 0.4f;
    public NewsParser newsParser;
    public string equippedColor;
    public AudioSource errorSound;
    /// <summary>
    /// Set by the two co-op "new game" actions before CreateNewGame runs. CreateNewGame reads it to
    /// decide whether to load the co-op setup scene or to ask the level creator for a new level.
    /// </summary>
    public bool loadLocalCoopScene;
    public GameObject categoriesContainer;
    public GameObject categoryPrefab;
    /// <summary>
    /// The category whose items are shown, navigated and confirmed. Update, UpdateActionsText and
    /// UpdatePositions all dereference it without a null check, so it must be set before the first
    /// frame. CreateCategory seeds it with the first category created.
    /// </summary>
    public MassiveGuiCategory currentCategory;

    /// <summary>
    /// These category references are filled by Init. They let other methods, such as SlideUp
    /// comparing against inventoryCat or the Update*Items methods rebuilding weaponsCat, reach
    /// specific nodes of the menu tree without searching.
    /// </summary>
    public MassiveGuiCategory mainCat;
    public MassiveGuiCategory languagesCat;
    public MassiveGuiCategory newGameCat;
    public MassiveGuiCategory challengesCat;
    public MassiveGuiCategory newsCat;
    /// <summary>
    /// The main-menu entry that opens newsCat. UpdateUnreadNewsCount rewrites its label with a
    /// count of unread entries.
    /// </summary>
    public MassiveGuiPanelItem newsPanelItem;
    /// <summary>
    /// Update compares the selected item against musicPanelItem, soundEffectsPanelItem and
    /// decalLimitPanelItem by reference. For these three, left and right adjust a level instead of
    /// doing nothing, and confirm cycles the level. UpdateActionsText also shows a left/right hint
    /// for them.
    /// </summary>
    public MassiveGuiPanelItem musicPanelItem;
    public MassiveGuiPanelItem soundEffectsPanelItem;
    public MassiveGuiPanelItem traitsPanelItem;
    public MassiveGuiPanelItem statsPanelItem;

    public MassiveGuiPanelItem aboutPanelItem;
    public MassiveGuiPanelItem decalLimitPanelItem;
    /// <summary>
    /// These items are assigned in Init only on some platforms. When the conditions for creating
    /// them are not met, they stay unassigned.
    /// </summary>
    public MassiveGuiPanelItem autoEquipPanelItem;
    public MassiveGuiPanelItem autoSelectControllerInputPanelItem;
    public MassiveGuiPanelItem upDownNavigatesWeaponWheelPanelItem;

    /// <summary>
    /// Played through hero.ui.vm when the menu starts sliding up or down.
    /// </summary>
    public AudioSource slideUpSound;
    public AudioSource slideDownSound;
    /// <summary>
    /// These frame pieces are repositioned from scratch by UpdatePositions on every frame, so sizes
    /// set in the scene act only as starting thickness values. Only the widths or heights that
    /// UpdatePositions does not overwrite keep their authored values.
    /// </summary>
    public GUITexture background;
    public GUITexture borderTop;
    public GUITexture borderRight;
    public GUITexture borderBottom;
    public GUITexture borderLeft;
    public GUITexture innerShadowTop;
    public GUITexture innerShadowRight;
    public GUITexture innerShadowBottom;
    public GUITexture innerShadowLeft;
    public GUITexture outerShadowTop;
    public GUITexture outerShadowRight;
    public GUITexture outerShadowBottom;
    public GUITexture outerShadowLeft;
    public GUITexture cornerShadowTopRight;
    public GUITexture cornerShadowBottomRight;
    public GUITexture cornerShadowBottomLeft;
    public GUITexture cornerShadowTopLeft;
    /// <summary>
    /// titleTextShadow is kept 2 pixels right of and 2 pixels below titleText by UpdatePositions.
    /// The two texts must hold the same string for the shadow effect to line up.
    /// </summary>
    public GUIText titleText;
    public GUIText titleTextShadow;
    public GUITexture titleIcon;
    /// <summary>
    /// The breadcrumb's vertical position anchors the title text, and the left panel's rectangles
    /// anchor the right panel and the action hints. All of this is recomputed every frame in
    /// UpdatePositions.
    /// </summary>
    public MassiveGuiBreadcrumbTrail breadcrumbTrail;
    public MassiveGuiPanelLeft leftPanel;
    public MassiveGuiPanelRight rightPanel;
    public GUIText actions;
    public GUIText actionsShadow;
    public int lastScreenWidth;
    public int lastScreenHeight;
    /// <summary>
    /// These hold real-time stamps, taken from Time.realtimeSinceStartup, that control auto-repeat
    /// while up or down is held. On a fresh press the stamp is set into the future, which delays
    /// the first repeat; see the movement handling in Update.
    /// </summary>
    public float lastTimeMovedUp;
    public float lastTimeMovedDown;
    /// <summary>
    /// The alert shows green confirmations and red refusals for menu actions. A slide down that
    /// finishes hides it.
    /// </summary>
    public MassiveGuiAlert alert;

    public Hero hero;
    public Texture titleTextureInventory;
    public Texture titleTextureShields;
    public Texture titleTextureWeapons;
    public Texture axeTexture;
    public Texture defaultShieldTexture;
    public Texture darsonsShieldTexture;
    /// <summary>
    /// A single timer serves both slide directions. SlideUp and SlideDown each replace it with a
    /// new 0.30-second helper, and Update reads its percentage and completion state.
    /// </summary>
    public SmoothStepHelperRealTime sshSlide;
    /// <summary>
    /// Update checks slidingUp before slidingDown in an if/else chain, so at most one direction is
    /// animated per frame. slidingUp is cleared when its timer finishes; slidingDown is cleared
    /// just before the object deactivates itself.
    /// </summary>
    public bool slidingUp;
    public bool slidingDown;
    public MassiveGuiCategory shieldsCat;
    public MassiveGuiCategory weaponsCat;
    public MassiveGuiCategory outfitCat;
    public MassiveGuiCategory headgearCat;
    public MassiveGuiCategory potionsCat;
    public MassiveGuiPanelItem weaponsPanelItem;
    public MassiveGuiPanelItem shieldsPanelItem;
    public MassiveGuiPanelItem outfitsPanelItem;
    public MassiveGuiPanelItem headgearPanelItem;
    public MassiveGuiCategory inventoryCat;
    public MassiveGuiCategory playerInputSetupCat;
    public MassiveGuiCategory autoEquipCat;

    /// <summary>
    /// This category exists only when a KEYBOARD_COOP tagged object is present at the time
    /// CreatePanelItemForEditControls runs. It lists one entry per hero.
    /// </summary>
    public MassiveGuiCategory keyboardCoopControls_ChoosePlayerCat;

    /// <summary>
    /// timeLastPressedKeyDown is shared by up and down. For a player whose input type is not
    /// Keyboard, a fresh press in either direction is ignored until keyDownTimeLimit seconds of
    /// real time have passed since the last accepted fresh press.
    /// </summary>
    public float timeLastPressedKeyDown;

    public float keyDownTimeLimit;
    /// <summary>
    /// inputOptionsCat must exist before CreatePanelItemForEditControls runs, because that method
    /// adds items to it. inputTypeCat is created earlier in Init and is linked under
    /// inputOptionsCat only later.
    /// </summary>
    public MassiveGuiCategory inputOptionsCat;
    public MassiveGuiCategory inputTypeCat;
    public bool editControlsItemHasBeenCreatedForMobile;

    /// <summary>
    /// Restores a normal time scale and keeps the screen from sleeping before the menu closes. This
    /// is the path used by the Resume action.
    /// </summary>
    public void SlideDownAndResumeGame()
    {
        TimeScaleHelper.SetTimeScale(1.0f);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        SlideDown();
    }

    public bool CurrentCategoryIsMainCategory
    {
        get
        {
            return currentCategory == mainCat;
        }
    }

    /// <summary>
    /// This stays true for the whole slide-down animation. The object is deactivated only once
    /// Update sees the slide timer finish.
    /// </summary>
    public bool IsVisible
    {
        get
        {
            return gameObject.activeSelf;
        }
    }

    /// <summary>
    /// Scene tags mark the build's platform. The method returns true for an IS_ANDROID scene
    /// without the IS_AMAZON_FIRE_TV tag, or for an IS_IOS scene whose mobile screen has not been
    /// halved. It returns false in every other case, including desktop scenes, which Init handles
    /// separately through IS_DESKTOP.
    /// </summary>
    public bool AllowVideoOptionsOnMobile()
    {
        if ((GameObject.FindWithTag("IS_ANDROID") != null && GameObject.FindWithTag("IS_AMAZON_FIRE_TV") == null) || 
            (GameObject.FindWithTag("IS_IOS") != null && !ScreenSizeInfo.mobileScreenHasBeenHalved))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both sides are converted to float so the division is not done in integers. With 1024×768 the
    /// ratio is 0.75, which returns true; with 1920×1080 it is 0.5625, which returns false. The
    /// result follows the current screen size, not the device maximum.
    /// </summary>
    public static bool ScreenIsFourThree()
    {
        return Screen.height * 1.0f / (Screen.width * 1.0f) >= 0.70f;
    }

    public void UpdateUnreadNewsCount()
    {
        // An item counts as unread only when it has a non-empty newsUpdateId and there is no
        // PlayerPrefs key "NewsUpdate_" plus that id. Items with an empty id are never counted.
        int unreadNews = newsCat.items.FindAll(item => item.newsUpdateId.Length > 0 && !PlayerPrefs.HasKey("NewsUpdate_" + item.newsUpdateId)).Count;
        // With no news items at all, the label is left exactly as Init created it.
        if (newsCat.items.Count > 0)
        {
            if (unreadNews > 0)
            {
                var sb = new StringBuilder();
                sb.Append(LanguageManager.GetString("MassiveGui_TipsAndTricks_Caps_Dots"));
                sb.Append(" ");
                sb.Append(LanguageManager.GetString("MassiveGui_NumberNew"));
                // The replacement runs after both strings are appended, so a %NUMBER% token in
                // either localized piece is filled. For example, two unread entries give the
                // heading, a space, and the "new" text with %NUMBER% set to 2, drawn in yellow.
                sb.Replace("%NUMBER%", unreadNews.ToString());
                newsPanelItem.SetText(sb.ToString(), "#ffea00");
            }
            else
            {
                newsPanelItem.SetText(LanguageManager.GetString("MassiveGui_TipsAndTricks_Caps_Dots"), "#ffffff");
            }
        }
    }

    /// <summary>
    /// Opens the menu. It first clears HUD overlays that would otherwise sit on top of it, then
    /// starts a 0.30-second slide from y = -1 to y = 0 that Update animates.
    /// </summary>
    public void SlideUp()
    {
        if (hero.ui.savedGameLoadedOkay.activeSelf)
        {
            hero.ui.savedGameLoadedOkay.SetActive(false);
        }

        // The tutorial is only marked as having shown the inventory when the menu opens on
        // inventoryCat while the tutorial is enabled and at step 5.
        if (currentCategory == inventoryCat && hero.ui.tutorial.enabled && hero.ui.tutorial.position == 5)
        {
            hero.ui.tutorial.inventoryHasBeenShown = true;
        }

        // The button-position editor and both movement-triangle overlays are hidden while the menu
        // is open. The static triangles are shown again at the end of a slide down if that
        // movement type is saved.
        if (hero.mobileButtonArea != null)
        {
            if (hero.mobileButtonArea.mobileButtonPositionEditor.gameObject.activeSelf)
            {
                hero.mobileButtonArea.mobileButtonPositionEditor.gameObject.SetActive(false);
            }
        }

        if (hero.mobileButtonArea)
        {
            if (hero.mobileButtonArea.movementArea.movementTrianglesSlider.gameObject.activeSelf)
            {
                hero.mobileButtonArea.movementArea.movementTrianglesSlider.gameObject.SetActive(false);
            }
            if (hero.mobileButtonArea.movementArea.movementTrianglesStatic.gameObject.activeSelf)
            {
                hero.mobileButtonArea.movementArea.movementTrianglesStatic.gameObject.SetActive(false);
            }
        }

        // Item pop-ups are hidden for every hero only in multiplayer, where each hero has its own
        // HUD.
        if (hero.ui.gameInfo.heroes.Count > 1)
        {
            foreach (Hero h in hero.ui.gameInfo.heroes)
            {
                h.PlayerHud.itemPopUp.Hide();
            }
        }

        // The position is forced to y = -1 before the object is activated. This makes the first
        // visible frame start off-screen instead of wherever the last slide ended, and Update then
        // eases y toward 0.
        slidingUp = true;
        Vector3 massiveGuiPos = transform.position;
        massiveGuiPos.y = -1;
        transform.position = massiveGuiPos;
        sshSlide = SmoothStepHelperRealTime.CreateWithDuration(0.30f);
        gameObject.SetActive(true);
        hero.ui.vm.PlaySoundEffect(slideUpSound);

        // Hide item text
        if (hero.ui.heroEquipmentText.activeSelf && !hero.ui.heroEquipmentTextFadeOut.enabled)
        {
            // The equipment text is only faded when it is showing and no fade is already running,
            // so an active fade is not restarted.
            hero.ui.heroEquipmentTextFadeOut.FadeOut();
        }
        if (hero.ui.bigRoomText.gameObject.activeSelf && hero.ui.bigRoomText.isShowing)
        {
            hero.ui.bigRoomText.Hide();
        }
        // The pause label on the mobile button area is shown while the menu is up, and SlideDown
        // hides it again.
        if (hero.mobileButtonArea != null)
        {
            hero.mobileButtonArea.pauseText.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Starts closing the menu and re-locks the cursor. The object stays active until Update sees
    /// the new timer finish, then it deactivates itself.
    /// </summary>
    public void SlideDown()
    {
        CursorManager.LockCursorToWindow(true);
        slidingDown = true;
        sshSlide = SmoothStepHelperRealTime.CreateWithDuration(0.30f);
        hero.ui.vm.PlaySoundEffect(slideDownSound);
        slideDownFrameNumber = Time.frameCount;
        // The equipment text is refreshed only with fewer than two heroes, which covers
        // single-player.
        if (hero.ui.gameInfo.heroes.Count < 2)
        {
            hero.inventory.UpdateEquipmentText(false);
        }
        if (hero.mobileButtonArea != null)
        {
            hero.mobileButtonArea.pauseText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds the controls entries to inputOptionsCat. When a KEYBOARD_COOP tagged object exists, it
    /// builds a chooser category with one entry per hero. Otherwise it adds a device-type entry on
    /// desktop plus one general edit-controls entry. Init calls it only when the hero has no mobile
    /// button area, after inputOptionsCat and inputTypeCat exist.
    /// </summary>
    public void CreatePanelItemForEditControls()
    {
        if (GameObject.FindWithTag("KEYBOARD_COOP") != null)
        {
            var controls = LanguageManager.GetString("MassiveGui_Controls");
            // The chooser category gets no parentCategory here.
            keyboardCoopControls_ChoosePlayerCat = CreateCategory(controls, controls);

            var pi = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_EditControls_Dots"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_EditTheKeyboardMappingsForAPlayer"),
                null,
                inputOptionsCat);
            pi.actionText = LanguageManager.GetString("MassiveGui_ChooseAPlayer_Dots");
            pi.mobileActionText = LanguageManager.GetString("MassiveGui_ChooseAPlayer");
            pi.categoryToActivate = keyboardCoopControls_ChoosePlayerCat;

            foreach (Hero h in hero.ui.gameInfo.heroes)
            {
                // Player numbers are one-based, so the first hero in the list is labelled player
                // 1. The same number fills %NUMBER% in the title, the description and the action
                // text.
                int playerNumber = hero.ui.gameInfo.heroes.IndexOf(h);
                playerNumber++;
                var sb = new StringBuilder();
                sb.Append(LanguageManager.GetString("MassiveGui_EditControlsForPlayerX_Caps"));
                sb.Replace("%NUMBER%", playerNumber.ToString());
                var controlsFor = sb.ToString();

                sb = new StringBuilder();
                sb.Append(LanguageManager.GetString("MassiveGui_EditTheKeyboardMappingsForPlayerX"));
                sb.Replace("%NUMBER%", playerNumber.ToString());
                var defaultDescription = sb.ToString();

                var pi2 = leftPanel.CreateItem(
                    controlsFor,
                    "#ffffff",
                    defaultDescription,
                    null,
                    keyboardCoopControls_ChoosePlayerCat);

                sb = new StringBuilder();
                sb.Append(LanguageManager.GetString("MassiveGui_EditControlsForPlayerX"));
                sb.Replace("%NUMBER%", (playerNumber).ToString());
                pi2.actionText = sb.ToString();
                pi2.mobileActionText = LanguageManager.GetString("MassiveGui_EditControls");
                pi2.action = MassiveGuiPanelItemAction.EditControlsForKeyboardCoopPlayer;
                // The EditControlsForKeyboardCoopPlayer case reads this hero reference to open the
                // editor for that specific player instead of the menu's own hero.
                pi2.keyboardCoopHero = h;
            }
        }
        else
        {
            if (GameObject.FindWithTag("IS_DESKTOP") != null)
            {
                string devices = null;

                var sb = new StringBuilder();
                // Each device option is appended after a newline and a bullet, producing a short
                // bulleted list under the heading.
                var sep = "\n • ";
                sb.Append(LanguageManager.GetString("MassiveGui_ChooseBetween"));
                sb.Append(sep);
                sb.Append(LanguageManager.GetString("MassiveGui_KeyboardAndMouse"));
                sb.Append(sep);
                sb.Append(LanguageManager.GetString("MassiveGui_XboxGamepad"));
                sb.Append(sep);
                sb.Append(LanguageManager.GetString("MassiveGui_PlayStationGamepad"));
                devices = sb.ToString();

                var pi = leftPanel.CreateItem(
                    LanguageManager.GetString("MassiveGui_DeviceType_Dots"), 
                    "#ffffff",
                    devices,
                    null,
                    inputOptionsCat);
                pi.actionText = LanguageManager.GetString("MassiveGui_ChooseDeviceType");
                pi.mobileActionText = LanguageManager.GetString("MassiveGui_ChooseDeviceType_Caps");
                pi.categoryToActivate = inputTypeCat;
            }

            string actionText = null;
            // Scenes with the IS_AMAZON_FIRE_TV tag get a controller-only description. All others
            // get the key-bindings-or-gamepad wording.
            if (GameObject.FindWithTag("IS_AMAZON_FIRE_TV") != null)
            {
                actionText = LanguageManager.GetString("MassiveGui_EditYourFireGameControllerButtonActions");
            }
            else
            {
                actionText = LanguageManager.GetString("MassiveGui_EditYourKeyBindingsOrGamepadButtonActions");
            }
            var pi3 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_EditControls_Dots"), 
                "#ffffff",
                actionText,
                null,
                inputOptionsCat);

            pi3.action = MassiveGuiPanelItemAction.EditControls;
            pi3.actionText = LanguageManager.GetString("MassiveGui_EditControls_Small");
            pi3.mobileActionText = LanguageManager.GetString("MassiveGui_EditControls");
        }
    }

    /// <summary>
    /// Builds the whole menu tree for newHero. Categories are created inactive by CreateCategory
    /// and linked upward through parentCategory; items link downward through categoryToActivate.
    /// Several links are made after the target exists, so the order of blocks matters. Many blocks
    /// depend on scene tags, ThisPlatform checks, a mobile button area, or Screen.height, so the
    /// tree differs from one platform to another.
    /// </summary>
    public void Init(Hero newHero)
    {
        hero = newHero;

        var challenges = LanguageManager.GetString("MassiveGui_Challenges");
        var challengesIconBreadcrumb = LanguageManager.GetString("Character_SamuelKeeperOfChallenges");
        var gotoChallenge = LanguageManager.GetString("MassiveGui_StartChallenge");
        var gotoChallengeCaps = LanguageManager.GetString("MassiveGui_StartChallenge_Caps");
        // challengesCat is the first category created, so CreateCategory makes it currentCategory.
        // It stays current until mainCat.SetAsCurrentCategory is called further down.
        challengesCat = CreateCategory(challenges, challengesIconBreadcrumb);
        foreach (Challenge c in ChallengeManager.Get().challenges)
        {
            // Each challenge gets one entry, titled and coloured by the challenge itself. The
            // StartChallenge case later reads item.challenge.
            MassiveGuiPanelItem item = leftPanel.CreateItem(c.title, c.titleHexColor, c.description, null, challengesCat);
            item.action = MassiveGuiPanelItemAction.StartChallenge;
            item.challenge = c;
            item.actionText = gotoChallenge;
            item.mobileActionText = gotoChallengeCaps;
        }

        // The main category's title is a fixed literal. Only its breadcrumb name is localized.
        var mainMenu = "Tallowmere";
        var mainMenuIconBreadcrumb = LanguageManager.GetString("MassiveGui_MainMenu");
        mainCat = CreateCategory(mainMenu, mainMenuIconBreadcrumb);

        var chooseOptions = LanguageManager.GetString("MassiveGui_Options_Dots");
        // When the language is not English, the English word is appended in parentheses. This
        // leaves a recognizable options label whatever language is loaded. The language entry
        // further down does the same.
        if (LanguageManager.Global.currentLanguage != Language.English)
        {
            chooseOptions += " (Options)";
        }
        var pi2 = leftPanel.CreateItem(
            chooseOptions, 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_AdjustYourGamePreferences"),
            null,
            mainCat);
        pi2.actionText = LanguageManager.GetString("MassiveGui_EditGameOptions");
        pi2.mobileActionText = LanguageManager.GetString("MassiveGui_EditGameOptions_Caps");

        var highScores = LanguageManager.GetString("MassiveGui_HighScores");
        MassiveGuiPanelItem pi3 = leftPanel.CreateItem(
            highScores, 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_ViewTheStatsOfYourBestRuns"),
            null,
            mainCat);
        pi3.action = MassiveGuiPanelItemAction.ShowHighScores;
        pi3.actionText = LanguageManager.GetString("MassiveGui_ViewHighScores");
        pi3.mobileActionText = LanguageManager.GetString("MassiveGui_ViewHighScores_Caps");

        // The achievements section is built only when a LOCAL_ACHIEVEMENT_MANAGER tagged object
        // exists in the scene.
        GameObject local_achievementManagerGameObj = GameObject.FindWithTag("LOCAL_ACHIEVEMENT_MANAGER");
        if (local_achievementManagerGameObj != null)
        {
            LocalAchievementManager localAm = local_achievementManagerGameObj.GetComponent<LocalAchievementManager>();
            var savedAchievements = LanguageManager.GetString("MassiveGui_Achievements");
            MassiveGuiCategory saveAchievementsCat = CreateCategory(savedAchievements, savedAchievements);
            saveAchievementsCat.parentCategory = mainCat;

            MassiveGuiPanelItem pi7 = leftPanel.CreateItem(
                savedAchievements, 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_ViewYourLocalAchievements"),
                null,
                mainCat);
            pi7.actionText = LanguageManager.GetString("MassiveGui_ViewAchievements");
            pi7.mobileActionText = LanguageManager.GetString("MassiveGui_ViewAchievements_Caps");
            pi7.categoryToActivate = saveAchievementsCat;

            foreach (LocalAchievement achievement in localAm.achievements)
            {
                // The first localized field becomes the entry's title. The description is the
                // literal %ACHIEVEMENT% token, and localAchievementIndex ties the entry back to
                // its position in localAm.achievements.
                var fields = LanguageManager.GetLocalisedAchievementStringsFromEnglishTitle(achievement.title);
                MassiveGuiPanelItem achievementPanelItem = leftPanel.CreateItem(
                    fields[0], 
                    "#ffffff",
                    "%ACHIEVEMENT%",
                    null,
                    saveAchievementsCat);
                achievementPanelItem.localAchievementIndex = localAm.achievements.IndexOf(achievement);
            }
        }

        var gettingAround = LanguageManager.GetString("MassiveGui_Tutorial");
        var pi4 = leftPanel.CreateItem(
            gettingAround, 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_DisplayTutorialText"),
            null,
            mainCat);
        pi4.actionText = LanguageManager.GetString("MassiveGui_DisplayTutorial");
        pi4.mobileActionText = LanguageManager.GetString("MassiveGui_DisplayTutorial_Caps");
        pi4.action = MassiveGuiPanelItemAction.ShowTutorial;

        // At most one leaderboard entry is added. iOS and tvOS take precedence over Steam, and a
        // build with neither gets none.
        if (ThisPlatform.IsIOS || ThisPlatform.IsTvOS)
        {
            MassiveGuiPanelItem pi6 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_Leaderboards"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_DisplayTallowmereGameCenterLeaderboards"),
                null,
                mainCat);
            pi6.actionText = LanguageManager.GetString("MassiveGui_ShowLeaderboards");
            pi6.mobileActionText = LanguageManager.GetString("MassiveGui_ShowLeaderboards_Caps");
            pi6.action = MassiveGuiPanelItemAction.ShowIosLeaderboards;
        }
        else if (hero.ui.steamManager != null)
        {
            MassiveGuiPanelItem pi6 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_Leaderboards"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_DisplayTallowmereSteamLeaderboards"),
                null,
                mainCat);
            pi6.actionText = LanguageManager.GetString("MassiveGui_ShowLeaderboards");
            pi6.mobileActionText = LanguageManager.GetString("MassiveGui_ShowLeaderboards_Caps");
            pi6.action = MassiveGuiPanelItemAction.ShowSteamLeaderboards;
        }

        // The tips category is linked to mainCat as its parent, and newsPanelItem opens it.
        // UpdateUnreadNewsCount later rewrites that entry's label.
        var tipsAndTricks = LanguageManager.GetString("MassiveGui_TipsAndTricks_Caps_Dots");
        newsCat = CreateCategory(tipsAndTricks, tipsAndTricks);
        newsCat.parentCategory = mainCat;

        newsPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_TipsAndTricks_Caps_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_ViewGameplayTipsAndTricks"),
            null,
            mainCat);
        newsPanelItem.actionText = LanguageManager.GetString("MassiveGui_ViewTipsAndTricks_Small");
        newsPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_ViewTipsAndTricks");
        newsPanelItem.categoryToActivate = newsCat;

        // An existing NewsParser is reused. One is looked up by the NewsParser tag, and only if
        // none is found is the prefab instantiated. Init on the parser runs only when it was
        // resolved here, not when it was already assigned.
        if (newsParser == null)
        {
            GameObject newsParserGameObj = GameObject.FindGameObjectWithTag("NewsParser");
            if (newsParserGameObj != null)
            {
                newsParser = newsParserGameObj.GetComponent<NewsParser>();
            }
            else
            {
                newsParser = Instantiate(hero.ui.prefabMaster.newsParser).GetComponent<NewsParser>();
            }
            newsParser.Init(hero);
        }

        // The version line fills %NUMBER% with the version number combined with subPoint. The
        // build line fills %DATE% with the version checker's date text.
        int versionNumber = hero.levelCreator.versionChecker.thisVersion;
        string versionDate = hero.levelCreator.versionChecker.dateText;

        var versionNumberSB = new StringBuilder();
        versionNumberSB.Append(LanguageManager.GetString("TitleScreen_VersionNumber"));
        versionNumberSB.Replace("%NUMBER%", versionNumber + hero.levelCreator.versionChecker.subPoint);

        StringBuilder buildDateSB = new StringBuilder();
        buildDateSB.Append(LanguageManager.GetString("MassiveGui_BuiltOnDate"));
        buildDateSB.Replace("%DATE%", versionDate);

        // The about text uses rich-text size tags: a large heading and smaller indented lines. The
        // about entry gets no action and no category here, so confirming it changes nothing.
        var aboutDetails = 
            "<size=24>Tallowmere</size>\n" + 
            "   <size=16>" + versionNumberSB.ToString() + "\n" +
            "   " + LanguageManager.GetString("MassiveGui_CreatedByX").Replace("%NAME%", "Jordan Reeve") + "\n" +
            "   " + buildDateSB.ToString() + "\n" + 
            "   www.tallowmere.example</size>";

        aboutPanelItem = leftPanel.CreateItem(LanguageManager.GetString("MassiveGui_About"), "#ffffff", aboutDetails, null, mainCat);

        // The separator puts a blank line and a bullet before each save-game note. The resulting
        // entry is text only.
        var sep = "\n\n • ";
        StringBuilder saveGameSb = new StringBuilder();
        saveGameSb.Append(LanguageManager.GetString("MassiveGui_SavingAndLoadingIsHandledAutomatically"));
        saveGameSb.Append(sep);
        saveGameSb.Append(LanguageManager.GetString("MassiveGui_YourGameIsAutomaticallySaved"));
        saveGameSb.Append(sep);
        saveGameSb.Append(LanguageManager.GetString("MassiveGui_YourSaveFileIsLoadedWheneverTallowmereStarts"));
        saveGameSb.Append(sep);
        saveGameSb.Append(LanguageManager.GetString("MassiveGui_YourSaveFileWillBeDeletedIfYouDie"));
        // The new-game entry is created here, but its target category is assigned only after
        // newGameCat exists.
        leftPanel.CreateItem(LanguageManager.GetString("MassiveGui_SaveGame"), "#ffffff", saveGameSb.ToString(), null, mainCat);

        MassiveGuiPanelItem pi5 = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_NewGame_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_SelectWhichGameMode"),
            null,
            mainCat);
        pi5.actionText = LanguageManager.GetString("MassiveGui_ChooseAGameType");
        pi5.mobileActionText = LanguageManager.GetString("MassiveGui_ChooseGameType");        

        // An exit entry exists only in desktop or Android scenes. The IS_AMAZON_FIRE_TV tag is
        // checked before IS_ANDROID, so a scene carrying both is named with the Fire TV string.
        if (GameObject.FindWithTag("IS_DESKTOP") != null || GameObject.FindWithTag("IS_ANDROID") != null)
        {
            string platformName = null;
            if (GameObject.FindWithTag("IS_AMAZON_FIRE_TV") != null)
            {
                platformName = "Amazon Fire TV";
            }
            else if (GameObject.FindWithTag("IS_ANDROID") != null)
            {
                platformName = LanguageManager.GetString("MassiveGui_Platform_AndroidEnvironment");
            }
            else
            {
                platformName = LanguageManager.GetString("MassiveGui_Platform_Desktop");
            }
            var exitSb = new StringBuilder();
            // Replace runs on the builder's contents at that moment, so only %PLATFORM% in the
            // first localized sentence is substituted. The notes appended after it are added
            // unchanged.
            exitSb.Append(LanguageManager.GetString("MassiveGui_ExitTheDungeonsAndReturn")).Replace("%PLATFORM%", platformName);
            exitSb.Append("\n\n");
            exitSb.Append(LanguageManager.GetString("MassiveGui_Note")).Append(" - ").Append(LanguageManager.GetString("MassiveGui_SavingAndLoadingIsHandledAutomatically"));
            exitSb.Append("\n\n • ");
            exitSb.Append(LanguageManager.GetString("MassiveGui_YourGameIsAutomaticallySaved"));
            exitSb.Append("\n\n • ");
            exitSb.Append(LanguageManager.GetString("MassiveGui_YourSaveFileIsLoadedWheneverTallowmereStarts"));
            exitSb.Append("\n\n • ");
            exitSb.Append(LanguageManager.GetString("MassiveGui_YourSaveFileWillBeDeletedIfYouDie"));
            var exit = LanguageManager.GetString("MassiveGui_ExitTallowmere");
            MassiveGuiPanelItem pi11 = leftPanel.CreateItem(
                exit,
                "#ffffff",
                exitSb.ToString(),
                null,
                mainCat);
            pi11.action = MassiveGuiPanelItemAction.ExitGame;
            pi11.actionText = exit;
            pi11.mobileActionText = exit;
        }

        // mainCat becomes current once its items are in place. Categories created after this call
        // do not replace it, because CreateCategory only picks the first category as current.
        mainCat.SetAsCurrentCategory();


        var newGame = LanguageManager.GetString("MassiveGui_NewGame");
        newGameCat = CreateCategory(newGame, newGame);
        newGameCat.parentCategory = mainCat;
        // The new-game entry in the main menu now points at newGameCat, which was created just
        // above.
        pi5.categoryToActivate = newGameCat;

        MassiveGuiPanelItem pi7b = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_StartSingleplayerGame"),
            "#ffffff",
            LanguageManager.GetString("MassiveGui_CreateAGameForOnePlayer"),
            null,
            newGameCat);
        pi7b.actionText = LanguageManager.GetString("MassiveGui_CreateSingleplayerGame");
        pi7b.mobileActionText = LanguageManager.GetString("MassiveGui_CreateSingleplayerGame_Caps");
        pi7b.action = MassiveGuiPanelItemAction.CreateNewGame;
        // A local co-op entry is added on desktop, Wii U, tvOS and iOS. The keyboard co-op entry
        // that follows is added only on desktop, because the inner test excludes the other three.
        if (GameObject.FindWithTag("IS_DESKTOP") != null || ThisPlatform.IsWiiU || ThisPlatform.IsTvOS || ThisPlatform.IsIOS)
        {
            var bulletPoint = "\n • ";
            StringBuilder localCoopBuilder = new StringBuilder();
            localCoopBuilder.Append(LanguageManager.GetString("MassiveGui_CreateLocalGameForTwoThreeOrFourPlayers"));
            localCoopBuilder.Append("\n\n");
            localCoopBuilder.Append(LanguageManager.GetString("MassiveGui_Note_Colon"));
            localCoopBuilder.Append(bulletPoint);
            localCoopBuilder.Append(LanguageManager.GetString("MassiveGui_AtLeastOneGamepadControllerIsRequired"));
            localCoopBuilder.Append(bulletPoint);
            localCoopBuilder.Append(LanguageManager.GetString("MassiveGui_OnePersonCanUseAKeyboardIfNeeded"));
            localCoopBuilder.Append(bulletPoint);
            localCoopBuilder.Append(LanguageManager.GetString("MassiveGui_YoullShareTheSameScreen"));
            // Localized strings may contain %NEWLINE% tokens. They are expanded into real line
            // breaks after every piece has been appended.
            localCoopBuilder.Replace("%NEWLINE%", "\n");
            
            var localCoopDescription = localCoopBuilder.ToString();
            MassiveGuiPanelItem startLocalCoopGame = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_StartLocalCoopGame"),
                "#ffffff",
                localCoopDescription,
                null,
                newGameCat);
            startLocalCoopGame.actionText = LanguageManager.GetString("MassiveGui_CreateLocalCoopGame");
            startLocalCoopGame.mobileActionText = LanguageManager.GetString("MassiveGui_CreateLocalCoopGame_Caps");
            startLocalCoopGame.action = MassiveGuiPanelItemAction.CreateNewLocalCoopGame;

            if (!ThisPlatform.IsWiiU && !ThisPlatform.IsTvOS && !ThisPlatform.IsIOS)
            {
                StringBuilder localSharedScreenBuilder = new StringBuilder();
                localSharedScreenBuilder.Append(LanguageManager.GetString("MassiveGui_CreateLocalGameForTwoThreeOrFourPlayers"));
                localSharedScreenBuilder.Append("\n\n");
                localSharedScreenBuilder.Append(LanguageManager.GetString("MassiveGui_Note_Colon"));
                localSharedScreenBuilder.Append(bulletPoint);
                localSharedScreenBuilder.Append(LanguageManager.GetString("MassiveGui_YoullShareTheSameScreen"));
                localSharedScreenBuilder.Append(bulletPoint);
                localSharedScreenBuilder.Append(LanguageManager.GetString("MassiveGui_EachPlayerWillNeedToEditTheirControls"));
                
                var localSharedScreenDescription = localSharedScreenBuilder.ToString();
                MassiveGuiPanelItem pi8 = leftPanel.CreateItem(
                    LanguageManager.GetString("MassiveGui_StartKeyboardCoopGame"),
                    "#ffffff",
                    localSharedScreenDescription,
                    null,
                    newGameCat);
                pi8.actionText = LanguageManager.GetString("MassiveGui_CreateKeyboardCoopGame");
                pi8.mobileActionText = LanguageManager.GetString("MassiveGui_CreateKeyboardCoopGame_Caps");
                pi8.action = MassiveGuiPanelItemAction.CreateNewKeyboardCoopGame;
            }
        }

        // The device-type category lists three input choices, and its parent is set to
        // inputOptionsCat only after that category is created. On desktop,
        // CreatePanelItemForEditControls adds the entry that opens it.
        var deviceType = LanguageManager.GetString("MassiveGui_DeviceType");
        inputTypeCat = CreateCategory(deviceType, deviceType);

        string amazonFireTVSuffix = "";
        
        MassiveGuiPanelItem pi7a = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_KeyboardAndMouse_Title"),
            "#ffffff",
            LanguageManager.GetString("MassiveGui_UseAKeyboardAndMouseToControlYourPlayer"),
            null,
            inputTypeCat);
        pi7a.action = MassiveGuiPanelItemAction.UseKeyboard;
        pi7a.actionText = LanguageManager.GetString("MassiveGui_UseKeyboardAndMouse");
        pi7a.mobileActionText = LanguageManager.GetString("MassiveGui_UseKeyboardAndMouse_Caps");

        MassiveGuiPanelItem pi7b2 = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_XboxGamepad_Caps"),
            "#ffffff",
            LanguageManager.GetString("MassiveGui_UseAnXboxlikeGameToControlYourPlayer") + amazonFireTVSuffix,
            null,
            inputTypeCat);
        pi7b2.action = MassiveGuiPanelItemAction.UseXboxGamepad;
        pi7b2.actionText = LanguageManager.GetString("MassiveGui_UseXboxGamepad");
        pi7b2.mobileActionText = LanguageManager.GetString("MassiveGui_UseXboxGamepad_Caps");

        MassiveGuiPanelItem pi7c = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_PlayStationGamepad_Caps"),
            "#ffffff",
            LanguageManager.GetString("MassiveGui_UseAPlayStationlikeGameToControlYourPlayer") + amazonFireTVSuffix,
            null,
            inputTypeCat);
        pi7c.action = MassiveGuiPanelItemAction.UsePlayStationGamepad;
        pi7c.actionText = LanguageManager.GetString("MassiveGui_UsePlayStationGamepad");
        pi7c.mobileActionText = LanguageManager.GetString("MassiveGui_UsePlayStationGamepad_Caps");

        // The options category is the hub for language, video, audio, input and game settings.
        // Each of those sub-categories names it as parent.
        var options = LanguageManager.GetString("MassiveGui_Options");
        MassiveGuiCategory playerOptionsCat = CreateCategory(options, options);
        playerOptionsCat.parentCategory = mainCat;

        languagesCat = CreateCategory(LanguageManager.GetString("Language_Language"), LanguageManager.GetString("Language_Language"));
        languagesCat.parentCategory = playerOptionsCat;

        var chooseLanguage = LanguageManager.GetString("Language_Language_Dots");
        if (LanguageManager.Global.currentLanguage != Language.English)
        {
            chooseLanguage += " (Language)";
        }
        MassiveGuiPanelItem languagePanelItem = leftPanel.CreateItem(
            chooseLanguage, 
            "#ffffff",
            LanguageManager.GetString("Language_ChangeTheLanguage"),
            null,
            playerOptionsCat);
        languagePanelItem.actionText = LanguageManager.GetString("Language_ChangeLanguage");
        languagePanelItem.mobileActionText = LanguageManager.GetString("Language_ChangeLanguage_Caps");
        languagePanelItem.categoryToActivate = languagesCat;
        
        // The available languages come from the *.ini files directly inside
        // LanguageManager.LanguageFilesPath, with no subfolders searched. That folder must exist
        // for Directory.GetFiles to return.
        string[] languageFiles = Directory.GetFiles(LanguageManager.LanguageFilesPath, "*.ini", SearchOption.TopDirectoryOnly);
        if (languageFiles.Length > 0)
        {
            for (int i = 0; i < languageFiles.Length; i++)
            {
                var languageName = Path.GetFileNameWithoutExtension(languageFiles[i]);
                // A file whose name has no matching Language value maps to Language.Null and gets
                // no entry. The filename without extension is also used as the displayed name.
                Language languageEnum = LanguageManager.GetLanguageEnumFromFilenameWithoutExtension(languageName);
                if (languageEnum != Language.Null)
                {
                    var about = new StringBuilder();
                    about.Append(LanguageManager.GetString("Language_PlayTallowmereInLanguage"));
                    about.Append("\n\n");
                    // A translator credit line is added only when a name is registered for that
                    // language.
                    if (LanguageManager.Global.dictionary_languages_translatorNames.ContainsKey(languageEnum))
                    {
                        about.Append(LanguageManager.GetString("Language_TranslatedByTranslatorName"));
                        about.Replace("%TRANSLATOR_NAME%", LanguageManager.Global.dictionary_languages_translatorNames[languageEnum]);
                        about.Append("\n\n");
                    }
                    if (languageEnum == Language.Slovenian)
                    {
                        about.Append(LanguageManager.GetString("Language_TranslationMayNotBeAccurate"));
                        about.Append("\n\n");
                    }
                    StringBuilder nameSB = new StringBuilder();
                    nameSB.Append(languageName);
                    var li = LanguageManager.Global.dictionary_languageEnums_languageInfoClasses[languageEnum];
                    // For a language other than the current one, the label gains the native name
                    // in parentheses, and %LANGUAGE% becomes the dual string (lower-cased for
                    // Finnish). For the current language, %LANGUAGE% is just the native name and
                    // the label stays as the filename.
                    if (LanguageManager.Global.currentLanguage != languageEnum && LanguageManager.Global.dictionary_languageEnums_languageInfoClasses.ContainsKey(languageEnum))
                    {
                        nameSB.Append(" (");
                        nameSB.Append(li.nativeString);
                        nameSB.Append(")");

                        var dualString = li.GetFancyDualString();
                        if (languageEnum == Language.Finnish)
                        {
                            dualString = dualString.ToLower();
                        }
                        about.Replace("%LANGUAGE%", dualString);
                    }
                    else
                    {
                        about.Replace("%LANGUAGE%", li.nativeString);
                    }
                    // Every language entry ends with a coloured note that selecting it restarts
                    // the game. The SetLanguage case does reload the scene.
                    about.Append("<color=#d1920b>");
                    about.Append(LanguageManager.GetString("Note_SelectingThisLanguageWillRestartTallowmere"));
                    about.Replace("%NEWLINE%", "\n");
                    about.Append("</color>");
                    MassiveGuiPanelItem languagePanelItem1 = leftPanel.CreateItem(
                        nameSB.ToString(), 
                        "#ffffff",
                        about.ToString(),
                        null,
                        languagesCat);
                    languagePanelItem1.actionText = LanguageManager.GetString("Language_ChangeLanguage");
                    languagePanelItem1.mobileActionText = LanguageManager.GetString("Language_ChangeLanguage_Caps");
                    languagePanelItem1.languageToUse = languageEnum;
                    languagePanelItem1.action = MassiveGuiPanelItemAction.SetLanguage;
                }
            }
        }

        // displayOptionsCat stays null when neither the desktop tag nor AllowVideoOptionsOnMobile
        // holds. The later video-option blocks test the same conditions before adding items to it.
        MassiveGuiCategory displayOptionsCat = null;
        if (GameObject.FindWithTag("IS_DESKTOP") != null || AllowVideoOptionsOnMobile())
        {
            displayOptionsCat = CreateCategory(
                LanguageManager.GetString("MassiveGui_VideoOptions_Caps"), 
                LanguageManager.GetString("MassiveGui_Video"));
            displayOptionsCat.parentCategory = playerOptionsCat;

            MassiveGuiPanelItem pi8 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_VideoOptions_Caps_Dots"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_EditTheVideoOptions"),
                null,
                playerOptionsCat);
            pi8.categoryToActivate = displayOptionsCat;
            pi8.actionText = LanguageManager.GetString("MassiveGui_VideoOptions_Dots");
            pi8.mobileActionText = LanguageManager.GetString("MassiveGui_VideoOptions_Caps_Dots");
        }
        // Audio, input and game options are created on every platform. Each one has an entry in
        // playerOptionsCat that opens it.
        MassiveGuiCategory audioOptionsCat = CreateCategory(
            LanguageManager.GetString("MassiveGui_AudioOptions_Caps"),
            LanguageManager.GetString("MassiveGui_Audio"));
        audioOptionsCat.parentCategory = playerOptionsCat;

        MassiveGuiPanelItem pi9 = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_AudioOptions_Caps_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_EditTheAudioOptions"),
            null,
            playerOptionsCat);
        pi9.categoryToActivate = audioOptionsCat;
        pi9.actionText = LanguageManager.GetString("MassiveGui_AudioOptions_Dots");
        pi9.mobileActionText = LanguageManager.GetString("MassiveGui_AudioOptions_Caps_Dots");

        inputOptionsCat = CreateCategory(
            LanguageManager.GetString("MassiveGui_InputOptions_Caps"),
            LanguageManager.GetString("MassiveGui_Input"));
        inputOptionsCat.parentCategory = playerOptionsCat;

        MassiveGuiPanelItem inputCatPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_InputOptions_Caps_Dots"),
            "#ffffff",
            LanguageManager.GetString("MassiveGui_EditTheInputOptions"),
            null,
            playerOptionsCat);
        inputCatPanelItem.categoryToActivate = inputOptionsCat;
        inputCatPanelItem.actionText = LanguageManager.GetString("MassiveGui_InputOptions_Dots");
        inputCatPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_InputOptions_Caps_Dots");

        MassiveGuiCategory gameOptionsCat = CreateCategory(
            LanguageManager.GetString("MassiveGui_GameOptions_Caps"),
            LanguageManager.GetString("MassiveGui_Game"));
        gameOptionsCat.parentCategory = playerOptionsCat;

        MassiveGuiPanelItem gameOptionsPI = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_GameOptions_Caps_Dots"),
            "#ffffff",
            LanguageManager.GetString("MassiveGui_EditTheGameOptions"),
            null,
            playerOptionsCat);
        gameOptionsPI.categoryToActivate = gameOptionsCat;
        gameOptionsPI.actionText = LanguageManager.GetString("MassiveGui_GameOptions_Dots");
        gameOptionsPI.mobileActionText = LanguageManager.GetString("MassiveGui_GameOptions_Caps_Dots");

        // Movement-type and button-position entries exist only when the hero has a mobile button
        // area. They map to ChangeMobileMovementType and RepositionMobileButtons.
        if (hero.mobileButtonArea != null)
        {
            var movementCatDescription = new StringBuilder();
            movementCatDescription.Append(LanguageManager.GetString("MassiveGui_ChangeYourMovementInputType"));
            movementCatDescription.Append("\n\n");
            movementCatDescription.Append(LanguageManager.GetString("MassiveGui_SLIDER"));
            movementCatDescription.Append("\n\n");
            movementCatDescription.Append(LanguageManager.GetString("MassiveGui_STATIC"));
            MassiveGuiPanelItem pi10 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_MovementType_Colon"), 
                "#ffffff",
                movementCatDescription.ToString(),
                null,
                inputOptionsCat);
            pi10.actionText = LanguageManager.GetString("MassiveGui_ChangeMovementType");
            pi10.mobileActionText = LanguageManager.GetString("MassiveGui_ChangeMovementType_Caps");
            pi10.action = MassiveGuiPanelItemAction.ChangeMobileMovementType;

            MassiveGuiPanelItem pi11 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_ButtonPositions_Caps_Dots"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_RepositionTheInteractShieldEtcButtons"),
                null,
                inputOptionsCat);
            pi11.actionText = LanguageManager.GetString("MassiveGui_ButtonPositions_Dots");
            pi11.mobileActionText = LanguageManager.GetString("MassiveGui_EditButtonPositions_Caps");
            pi11.action = MassiveGuiPanelItemAction.RepositionMobileButtons;
        }
        // The parent link is made here because inputOptionsCat did not exist when inputTypeCat was
        // created.
        inputTypeCat.parentCategory = inputOptionsCat;
        if (hero.mobileButtonArea == null)
        {
            CreatePanelItemForEditControls();
        }

        // The music and sound-effect entries have no action. Update handles them through the
        // reference comparisons for left, right and confirm.
        musicPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_MusicVolume_Caps"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_AdjustTheMusicVolume"),
            null,
            audioOptionsCat);
        soundEffectsPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_SoundEffectVolume_Caps"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_AdjustTheSoundEffectVolume"),
            null,
            audioOptionsCat);
        musicPanelItem.actionText = LanguageManager.GetString("MassiveGui_AdjustMusicVolume");
        musicPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_AdjustMusicVolume_Caps");
        soundEffectsPanelItem.actionText = LanguageManager.GetString("MassiveGui_AdjustSfxVolume");
        soundEffectsPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_AdjustSfxVolume_Caps");

        // On desktop, each resolution reported by Screen.resolutions becomes an entry, but only
        // when its aspect ratio string is one of five listed ratios. Other ratios are skipped.
        if (GameObject.FindWithTag("IS_DESKTOP"))
        {
            MassiveGuiPanelItem pi12 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_ScreenResolution_Caps_Dots"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_AdjustTheScreenResolution"),
                null,
                displayOptionsCat);
            pi12.actionText = LanguageManager.GetString("MassiveGui_ViewResolutions");
            pi12.mobileActionText = LanguageManager.GetString("MassiveGui_ViewResolutions_Caps");
            
            MassiveGuiPanelItem pi13 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_ToggleFullscreen_Caps"),
                "#ffffff",
                LanguageManager.GetString("MassiveGui_SwitchBetweenFullscreenAndWindowedMode"),
                null,
                displayOptionsCat);
            pi13.action = MassiveGuiPanelItemAction.ToggleFullScreen;
            pi13.actionText = LanguageManager.GetString("MassiveGui_ToggleFullscreen_Caps");
            pi13.mobileActionText = LanguageManager.GetString("MassiveGui_ToggleFullscreen_Caps");

            var screenResCaps = LanguageManager.GetString("MassiveGui_ScreenResolution_Caps");
            MassiveGuiCategory resolutionCat = CreateCategory(screenResCaps, screenResCaps);
            resolutionCat.parentCategory = displayOptionsCat;
            pi12.categoryToActivate = resolutionCat;

            foreach (Resolution r in Screen.resolutions)
            {
                string ratio = MassiveGuiPanelItem.GetAspectRatioFromResolution(r);

                if (ratio == "4:3" || ratio == "16:9" || ratio == "16:10" || ratio == "5:4" || ratio == "3:2")
                {
                    // A 1920×1080 mode at 60 Hz is labelled "1920 × 1080  (16:9, 60 Hz)". The
                    // refresh part is left out when refreshRate is 0 or less.
                    string resolution = r.width + " × " + r.height + "  (" + ratio;
                    if (r.refreshRate > 0)
                    {
                        resolution += ", " + r.refreshRate + " Hz";
                    }
                    resolution += ")";
                    
                    StringBuilder ssDescBuilder = new StringBuilder();
                    ssDescBuilder.Append(LanguageManager.GetString("MassiveGui_ChangeScreenResolutionToRESOLUTION"));
                    ssDescBuilder.Replace("%RESOLUTION%", resolution);
                    MassiveGuiPanelItem pi16 = leftPanel.CreateItem(resolution, "#ffffff", ssDescBuilder.ToString(), null, resolutionCat);
                    pi16.action = MassiveGuiPanelItemAction.SetResolution;
                    pi16.actionText = LanguageManager.GetString("MassiveGui_ChangeResolution");
                    pi16.mobileActionText = LanguageManager.GetString("MassiveGui_ChangeResolution_Caps");
                    pi16.resolution = r;
                    pi16.resolutionString = resolution;
                }
            }
        }
        else if (AllowVideoOptionsOnMobile())
        {
            // On mobile, the resolution choices are scaled-down versions of the device maximum
            // rather than the modes the platform reports.
            StringBuilder ssSb = new StringBuilder();
            ssSb.Append(LanguageManager.GetString("MassiveGui_AdjustTheScreenResolution"));
            ssSb.Append(" ");
            ssSb.Append(LanguageManager.GetString("MassiveGui_ThisWillChangeTheTextSize"));
            MassiveGuiPanelItem panelItemScreenSize = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_TextScreenSize_Caps"),
                "#ffffff",
                ssSb.ToString(),
                null,
                displayOptionsCat);
            panelItemScreenSize.actionText = LanguageManager.GetString("MassiveGui_AdjustTheTextScreenSize");
            panelItemScreenSize.mobileActionText = LanguageManager.GetString("MassiveGui_AdjustTextScreenSize_Caps");

            var ssc = LanguageManager.GetString("MassiveGui_ScreenResolution_Caps");
            MassiveGuiCategory resolutionCat = CreateCategory(ssc, ssc);
            resolutionCat.parentCategory = displayOptionsCat;
            panelItemScreenSize.categoryToActivate = resolutionCat;

            List<Vector2> possibleMobileScreenSizes = new List<Vector2>();
            int mobileScreenMaxWidth = ScreenSizeInfo.mobileScreenMaxWidth;
            int mobileScreenMaxHeight = ScreenSizeInfo.mobileScreenMaxHeight;
            Debug.Log("Mobile max res: " + ScreenSizeInfo.mobileScreenMaxWidth + " x " + ScreenSizeInfo.mobileScreenMaxHeight);
            possibleMobileScreenSizes.Add(new Vector2(mobileScreenMaxWidth, mobileScreenMaxHeight));
            // Sizes step down in tenths from 0.9 and stop as soon as the scaled height falls below
            // 700 on a 4:3-like screen or 500 otherwise. For a 2048×1536 maximum, scales 0.9 to
            // 0.5 pass (768 is at least 700), and 0.4 gives 614.4, which stops the loop. That
            // yields six choices including full size.
            for (int i = 9; i >= 1; i--)
            {
                float scale = i * 0.1f;
                float minimumHeight = ScreenIsFourThree() ? 700 : 500;
                if (mobileScreenMaxHeight * scale < minimumHeight)
                {
                    break;
                }
                possibleMobileScreenSizes.Add(new Vector2(mobileScreenMaxWidth * scale, mobileScreenMaxHeight * scale));
            }
            int counter = 0;
            foreach (Vector2 s in possibleMobileScreenSizes)
            {
                // Sizes are rounded for display. The SetResolution case rounds mobileScreenSize
                // again, so the label and the applied size agree.
                string displayString = Mathf.RoundToInt(s.x) + " × " + Mathf.RoundToInt(s.y);
                var descSB = new StringBuilder();
                descSB.Append(LanguageManager.GetString("MassiveGui_ChangeScreenResolutionToRESOLUTION"));
                descSB.Replace("%RESOLUTION%", displayString);

                MassiveGuiPanelItem pi16 = leftPanel.CreateItem(
                    displayString, 
                    "#ffffff", 
                    descSB.ToString(), 
                    null, 
                    resolutionCat);
                pi16.action = MassiveGuiPanelItemAction.SetResolution;
                pi16.actionText = LanguageManager.GetString("MassiveGui_ChangeResolution");
                pi16.mobileActionText = LanguageManager.GetString("MassiveGui_ChangeResolution_Caps");
                pi16.useMobileScreenSize = true;
                pi16.mobileScreenSize = s;
                counter++;
            }
        }

        // The frame-rate category offers two targets: 60, and -1, which SetTargetFps_NegativeOne
        // passes to FpsManager.
        if (GameObject.FindWithTag("IS_DESKTOP"))
        {
            var tf = LanguageManager.GetString("MassiveGui_TargetFramerate_Caps");
            MassiveGuiCategory th = CreateCategory(tf, tf);
            th.parentCategory = displayOptionsCat;

            MassiveGuiPanelItem pi14 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_TargetFramerate_Caps"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_SetTheTargetFramerate"),
                null,
                displayOptionsCat);
            
            pi14.actionText = LanguageManager.GetString("MassiveGui_SetTargetFramerate_Dots");
            pi14.mobileActionText = LanguageManager.GetString("MassiveGui_SetTargetFramerate_Caps_Dots");
            pi14.categoryToActivate = th;

            MassiveGuiPanelItem pi15 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_60FPS"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_SetTheTargetFramerateTo60FramesPerSecond"),
                null,
                th);
            pi15.action = MassiveGuiPanelItemAction.SetTargetFps_Sixty;
            pi15.actionText = LanguageManager.GetString("MassiveGui_SetTargetFramerate");
            pi15.mobileActionText = LanguageManager.GetString("MassiveGui_SetTargetFramerate_Caps");

            MassiveGuiPanelItem pi13 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_MaximumFPS"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_SetTheTargetFramerateToTheMaximumAmount"),
                null,
                th);
            pi13.action = MassiveGuiPanelItemAction.SetTargetFps_NegativeOne;
            pi13.actionText = LanguageManager.GetString("MassiveGui_SetTargetFramerate");
            pi13.mobileActionText = LanguageManager.GetString("MassiveGui_SetTargetFramerate_Caps");
        }

        if (GameObject.FindWithTag("IS_DESKTOP"))
        {
            var aa = LanguageManager.GetString("MassiveGui_AntiAliasing");
            MassiveGuiCategory aaCat = CreateCategory(aa, aa);
            aaCat.parentCategory = displayOptionsCat;

            MassiveGuiPanelItem pi21 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_AntiAliasing_Dots"),
                "#ffffff",
                LanguageManager.GetString("MassiveGui_SetTheAntiAliasingAmount"),
                null,
                displayOptionsCat);
            pi21.categoryToActivate = aaCat;
            pi21.actionText = LanguageManager.GetString("MassiveGui_SetAntiAliasing_Dots");
            pi21.mobileActionText = LanguageManager.GetString("MassiveGui_SetAntiAliasing_Caps_Dots");

            // Each sample count gets one entry, so 0 appears as "0x" and turns anti-aliasing off.
            // The chosen count is stored on the item and applied by the SetAntiAliasing case.
            foreach (int aaAmount in new int[] { 0, 2, 4, 8 })
            {
                StringBuilder aaSb = new StringBuilder();
                aaSb.Append(aaAmount.ToString());
                aaSb.Append("x");
                var aaAmountString = aaSb.ToString();

                StringBuilder aaSb0 = new StringBuilder();
                aaSb0.Append(LanguageManager.GetString("MassiveGui_AmountAntiAliasing"));
                aaSb0.Replace("%AMOUNT%", aaAmountString);
                var aaString = aaSb0.ToString();

                StringBuilder aaSb1 = new StringBuilder();
                aaSb1.Append(LanguageManager.GetString("MassiveGui_UseAmountAntiAliasing_Period"));
                aaSb1.Replace("%AMOUNT%", aaAmountString);
                var useAAstring = aaSb1.ToString();

                StringBuilder aaSb2 = new StringBuilder();
                aaSb2.Append(LanguageManager.GetString("MassiveGui_UseAmountAntiAliasing"));
                aaSb2.Replace("%AMOUNT%", aaAmountString);
                var useAA = aaSb2.ToString();

                StringBuilder aaSb3 = new StringBuilder();
                aaSb3.Append(LanguageManager.GetString("MassiveGui_UseAmountAntiAliasing_Caps"));
                aaSb3.Replace("%AMOUNT%", aaAmountString);
                var useAAcaps = aaSb3.ToString();
                MassiveGuiPanelItem pi21b = leftPanel.CreateItem(
                    aaString,
                    "#ffffff",
                    useAAstring,
                    null,
                    aaCat);
                pi21b.action = MassiveGuiPanelItemAction.SetAntiAliasing;
                pi21b.antiAliasingAmount = aaAmount;
                pi21b.actionText = useAA;
                pi21b.mobileActionText = useAAcaps;
            }
        }

        // The decal-limit entry has no action. Left, right and confirm in Update change the
        // DecalLimitNotches preference and derive the limit from it.
        decalLimitPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_DecalsAndBodyParts_Caps"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_AdjustMaxDecalsAndBodyParts"),
            null,
            gameOptionsCat);
        decalLimitPanelItem.actionText = LanguageManager.GetString("MassiveGui_AdjustDecalLimit");
        decalLimitPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_AdjustDecalLimit_Caps");
        
        // AllowScorchMarks is written as 1 the first time Init runs without the key, so scorch
        // marks start enabled.
        if (!PlayerPrefs.HasKey("AllowScorchMarks"))
        {
            PlayerPrefs.SetInt("AllowScorchMarks", 1);
            PlayerPrefsManager.SavePlayerPrefs();
        }
        MassiveGuiPanelItem pi99 = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_ScorchMarks_Caps"),
            "#ffffff",
            LanguageManager.GetString("MassiveGui_AllowScorchMarkWallDecalsSentence"),
            null,
            gameOptionsCat);
        pi99.action = MassiveGuiPanelItemAction.ToggleScorchMarks;
        pi99.actionText = LanguageManager.GetString("MassiveGui_ToggleScorchMarks");
        pi99.mobileActionText = LanguageManager.GetString("MassiveGui_ToggleScorchMarks_Caps");


        // The auto-equip category holds one on/off toggle followed by one entry per comparison
        // attribute.
        var aeiC = LanguageManager.GetString("MassiveGui_AutoEquipAndItemComparison_Caps");
        autoEquipCat = CreateCategory(aeiC, aeiC);
        autoEquipCat.parentCategory = gameOptionsCat;
        autoEquipPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_AutoEquipAndItemComparison_Caps_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_ToggleAutoEquipOnOrOffAndChoose"),
            null,
            gameOptionsCat);
        autoEquipPanelItem.actionText = LanguageManager.GetString("MassiveGui_ViewAndAdjust");
        autoEquipPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_ViewAndAdjust_Caps");
        autoEquipPanelItem.categoryToActivate = autoEquipCat;

        StringBuilder aeiDescriptionSb = new StringBuilder();
        aeiDescriptionSb.Append(LanguageManager.GetString("MassiveGui_ChooseWhetherOrNotToAutomaticallyEquip"));
        aeiDescriptionSb.Append("\n\n");
        aeiDescriptionSb.Append(LanguageManager.GetString("MassiveGui_LootUpgradesAreComparedBy"));
        MassiveGuiPanelItem toggleItemAutoEquip = leftPanel.CreateItem(
            "Auto-equip better loot: ON/OFF",
            "#ffffff",
            aeiDescriptionSb.ToString(),
            null,
            autoEquipCat);
        toggleItemAutoEquip.actionText = LanguageManager.GetString("MassiveGui_ToggleOnOff");
        toggleItemAutoEquip.mobileActionText = LanguageManager.GetString("MassiveGui_ToggleOnOff_Caps");
        toggleItemAutoEquip.action = MassiveGuiPanelItemAction.ToggleAutoEquipOnOrOff;

        // strings and types are parallel lists. Index i pairs a label with its
        // EquipmentAttributeType, so any addition must go into both lists at the same position.
        var select = LanguageManager.GetString("MassiveGui_Select");
        var compareBy = LanguageManager.GetString("MassiveGui_CompareBy_Colon") + " ";
        List<string> strings = new List<string>();
        List<EquipmentAttributeType> types = new List<EquipmentAttributeType>();
        
        strings.Add(LanguageManager.GetString("MassiveGui_ItemRarity_Caps"));
        types.Add(EquipmentAttributeType.INTERNAL_ItemRarity);

        strings.Add(LanguageManager.GetString("MassiveGui_TotalAttributePoints_Caps"));
        types.Add(EquipmentAttributeType.INTERNAL_TotalAttributePoints);

        strings.Add(LanguageManager.GetString("MassiveGui_BaseDamage_Caps"));
        types.Add(EquipmentAttributeType.BaseDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_CritChance_Caps"));
        types.Add(EquipmentAttributeType.CritChance);

        strings.Add(LanguageManager.GetString("MassiveGui_MaxHealth_Caps"));
        types.Add(EquipmentAttributeType.MaxHealth);

        strings.Add(LanguageManager.GetString("MassiveGui_MovementSpeed_Caps"));
        types.Add(EquipmentAttributeType.MovementSpeed);

        strings.Add(LanguageManager.GetString("MassiveGui_AllResistances_Caps"));
        types.Add(EquipmentAttributeType.AllResistances);

        strings.Add(LanguageManager.GetString("MassiveGui_AcidResistance_Caps"));
        types.Add(EquipmentAttributeType.AcidResistance);

        strings.Add(LanguageManager.GetString("MassiveGui_FireResistance_Caps"));
        types.Add(EquipmentAttributeType.FireResistance);

        strings.Add(LanguageManager.GetString("MassiveGui_LightningResistance_Caps"));
        types.Add(EquipmentAttributeType.LightningResistance);

        strings.Add(LanguageManager.GetString("MassiveGui_PhysicalResistance_Caps"));
        types.Add(EquipmentAttributeType.PhysicalResistance);

        strings.Add(LanguageManager.GetString("MassiveGui_ExplosionDamage_Caps"));
        types.Add(EquipmentAttributeType.ExplosionDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_MeleeDamage_Caps"));
        types.Add(EquipmentAttributeType.MeleeDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_HealthRegen_Caps"));
        types.Add(EquipmentAttributeType.HealthRegen);

        strings.Add(LanguageManager.GetString("MassiveGui_CoinFind_Caps"));
        types.Add(EquipmentAttributeType.ExtraCoins);

        strings.Add(LanguageManager.GetString("MassiveGui_HealthFind_Caps"));
        types.Add(EquipmentAttributeType.ExtraHealthDropChance);

        strings.Add(LanguageManager.GetString("MassiveGui_ReducedStunDuration_Caps"));
        types.Add(EquipmentAttributeType.ReducedStunDuration);

        strings.Add(LanguageManager.GetString("MassiveGui_HealthOnKill_Caps"));
        types.Add(EquipmentAttributeType.HealthOnKill);

        strings.Add(LanguageManager.GetString("MassiveGui_AxeDamage_Caps"));
        types.Add(EquipmentAttributeType.AxeDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_EmeraldDaggerDamage_Caps"));
        types.Add(EquipmentAttributeType.EmeraldDaggerDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_FlamethrowerDamage_Caps"));
        types.Add(EquipmentAttributeType.FlamethrowerDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_GrenadeDamage_Caps"));
        types.Add(EquipmentAttributeType.GrenadeDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_IceWandDamage_Caps"));
        types.Add(EquipmentAttributeType.IceWandDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_KatanaDamage_Caps"));
        types.Add(EquipmentAttributeType.KatanaDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_RocketLauncherDamage_Caps"));
        types.Add(EquipmentAttributeType.RocketLauncherDamage);

        strings.Add(LanguageManager.GetString("MassiveGui_SpikedClubDamage_Caps"));
        types.Add(EquipmentAttributeType.SpikedClubDamage);

        for (int i = 0; i < strings.Count; i++)
        {
            StringBuilder aa = new StringBuilder();
            aa.Append(compareBy);
            aa.Append(strings[i]);
            var c = aa.ToString();

            var sd = "";
            // The two internal comparison types have their own descriptions. Every real attribute
            // shares a template with %ATTRIBUTE_TYPE% replaced by its label.
            switch (types[i])
            {
                case EquipmentAttributeType.INTERNAL_ItemRarity:
                    sd = LanguageManager.GetString("MassiveGui_CompareItemsByNumberOfStars");
                    break;
                case EquipmentAttributeType.INTERNAL_TotalAttributePoints:
                    sd = LanguageManager.GetString("MassiveGui_CompareItemsByAttributePoints");
                    break;
                default:
                    StringBuilder cc = new StringBuilder();
                    cc.Append(LanguageManager.GetString("MassiveGui_CompareItemsByATTRIBUTE_TYPE"));
                    cc.Replace("%ATTRIBUTE_TYPE%", strings[i]);
                    sd = cc.ToString();
                    break;
            }

            MassiveGuiPanelItem panelItem = leftPanel.CreateItem(
                c,
                "#ffffff",
                sd,
                null,
                autoEquipCat);
            panelItem.action = MassiveGuiPanelItemAction.SelectAttributeForItemComparison;
            panelItem.actionText = select;
            panelItem.mobileActionText = select;
            // Confirming stores this attribute's enum value in the
            // ChosenItemComparisonAttributeType preference. defaultTextString keeps the unmodified
            // "compare by" label on the item.
            panelItem.autoEquip_EquipmentAttributeType = types[i];
            panelItem.defaultTextString = c;
        }

        // Input-device reassignment is built only away from iOS, tvOS and Wii U, with no mobile
        // button area, no KEYBOARD_COOP object and no IS_AMAZON_FIRE_TV tag. It also requires a
        // root-level object named NewGameInfo.
        if (!ThisPlatform.IsIOS && !ThisPlatform.IsTvOS && !ThisPlatform.IsWiiU && hero.mobileButtonArea == null && GameObject.FindWithTag("KEYBOARD_COOP") == null &&
            GameObject.FindWithTag("IS_AMAZON_FIRE_TV") == null)
        {
            GameObject newGameInfo = GameObject.Find("/NewGameInfo");
            if (newGameInfo != null)
            {
                var he = LanguageManager.GetString("MassiveGui_InputDeviceAssignment_Caps");
                MassiveGuiCategory reassignControllersCat = CreateCategory(he, he);
                reassignControllersCat.parentCategory = inputOptionsCat;
                MassiveGuiPanelItem pi10 = leftPanel.CreateItem(
                    LanguageManager.GetString("MassiveGui_AssignInputDevices_Dots"), 
                    "#ffffff",
                    LanguageManager.GetString("MassiveGui_ReassignInputDevicesForSpecificPlayers"),
                    null,
                    inputOptionsCat);
                pi10.categoryToActivate = reassignControllersCat;
                pi10.actionText = LanguageManager.GetString("MassiveGui_ChooseAPlayer_Dots");
                pi10.mobileActionText = LanguageManager.GetString("MassiveGui_ChooseAPlayer_Caps_Dots");

                if (newGameInfo)
                {
                    GameInfo gi = newGameInfo.GetComponent<GameInfo>();

                    // One entry per player input slot. playerNames is indexed by the same
                    // zero-based position, and heroIndexForControllerAssignment stores that
                    // position for the ReassignController case.
                    int playerNumber = 1;
                    for (int i = 0; i < gi.PlayerInputTypes.Count; i++)
                    {
                        StringBuilder aa = new StringBuilder();
                        aa.Append(LanguageManager.GetString("MassiveGui_AssignInputDeviceForPlayerX_Dots"));
                        aa.Replace("%NUMBER%", playerNumber.ToString());
                        string playerText = aa.ToString();

                        StringBuilder bb = new StringBuilder();
                        bb.Append(LanguageManager.GetString("MassiveGui_ChooseWhichInputDevicePlayerXNameWillUse"));
                        bb.Replace("%NUMBER%", playerNumber.ToString());
                        bb.Replace("%PLAYER_NAME%", gi.playerNames[playerNumber - 1]);
                        string playerDescription = bb.ToString();

                        MassiveGuiPanelItem panelItem = leftPanel.CreateItem(
                            playerText, 
                            "#ffffff",
                            playerDescription,
                            null,
                            reassignControllersCat);
                        panelItem.action = MassiveGuiPanelItemAction.ReassignController;
                        panelItem.actionText = LanguageManager.GetString("MassiveGui_AssignInputDevice_Dots");
                        panelItem.mobileActionText = LanguageManager.GetString("MassiveGui_AssignInputDevice_Caps_Dots");
                        panelItem.heroIndexForControllerAssignment = playerNumber - 1;

                        playerNumber++;
                    }
                }
            }
        }

        // The automatic-selection toggle, the up/down toggle and the four axis-inversion toggles
        // share one condition: no mobile button area and no IS_AMAZON_FIRE_TV tag.
        if (hero.mobileButtonArea == null && GameObject.FindWithTag("IS_AMAZON_FIRE_TV") == null)
        {
            autoSelectControllerInputPanelItem = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_AutomaticDeviceSelection_Caps"), 
                "#ffffff",
                LanguageManager.GetString("PanelRight_DuringSingleplayerAutoSelectWhichInputDevice"),
                null,
                inputOptionsCat);
            autoSelectControllerInputPanelItem.actionText = LanguageManager.GetString("MassiveGui_ToggleOnOff");
            autoSelectControllerInputPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_ToggleOnOff_Caps");
            autoSelectControllerInputPanelItem.action = MassiveGuiPanelItemAction.ToggleAutomaticControllerInputSelection;
        }

        if (hero.mobileButtonArea == null && GameObject.FindWithTag("IS_AMAZON_FIRE_TV") == null)
        {
            upDownNavigatesWeaponWheelPanelItem = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_UpDownBehaviour_Caps"), 
                "#ffffff",
                LanguageManager.GetString("PanelRight_WhenPressingUpOrDownToQuicklySwitchItems"),
                null,
                inputOptionsCat);
            upDownNavigatesWeaponWheelPanelItem.actionText = LanguageManager.GetString("MassiveGui_Toggle"); // No translation error, would be too wide
            upDownNavigatesWeaponWheelPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_Toggle"); // No translation error, would be too wide
            upDownNavigatesWeaponWheelPanelItem.action = MassiveGuiPanelItemAction.ToggleUpDownNavigatesWeaponWheel;
        }

        if ((hero.mobileButtonArea == null) && GameObject.FindWithTag("IS_AMAZON_FIRE_TV") == null)
        {
            var toggle = LanguageManager.GetString("MassiveGui_Toggle");
            MassiveGuiPanelItem pi44 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_InvertDPadXAxis"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_InvertDPadXAxis_Sentence"),
                null,
                inputOptionsCat);
            pi44.action = MassiveGuiPanelItemAction.InvertDPadXAxis;
            pi44.actionText = toggle;
            pi44.mobileActionText = toggle;
            MassiveGuiPanelItem pi45 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_InvertDPadYAxis"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_InvertDPadYAxis_Sentence"),
                null,
                inputOptionsCat);
            pi45.action = MassiveGuiPanelItemAction.InvertDPadYAxis;
            pi45.actionText = toggle;
            pi45.mobileActionText = toggle;
            MassiveGuiPanelItem pi48 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_InvertThumbstickXAxis"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_InvertThumbstickXAxis_Sentence"),
                null,
                inputOptionsCat);
            pi48.action = MassiveGuiPanelItemAction.InvertThumbstickXAxis;
            pi48.actionText = toggle;
            pi48.mobileActionText = toggle;
            MassiveGuiPanelItem pi49 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_InvertThumbstickYAxis"), 
                "#ffffff",
                LanguageManager.GetString("MassiveGui_InvertThumbstickYAxis_Sentence"),
                null,
                inputOptionsCat);
            pi49.action = MassiveGuiPanelItemAction.InvertThumbstickYAxis;
            pi49.actionText = toggle;
            pi49.mobileActionText = toggle;
        }

        // The cursor-lock toggle is added on every platform. It flips lockCursorToWindow in the
        // saved settings.
        MassiveGuiPanelItem lockCursorPI = leftPanel.CreateItem(
             LanguageManager.GetString("LockCursorToWindow_Caps"), 
            "#ffffff",
            LanguageManager.GetString("LockCursorToWindow"),
            null,
            inputOptionsCat);
        lockCursorPI.action = MassiveGuiPanelItemAction.ToggleLockCursorToWindow;
        lockCursorPI.actionText = LanguageManager.GetString("ToggleCursorLock");
        lockCursorPI.mobileActionText = LanguageManager.GetString("ToggleCursorLock_Caps");

        // The blood description is three localized paragraphs separated by blank lines.
        StringBuilder sb0 = new StringBuilder();
        sb0.Append(LanguageManager.GetString("MassiveGui_AllowBloodOrNot"));
        sb0.Append("\n\n");
        sb0.Append(LanguageManager.GetString("MassiveGui_IfEnabledBloodWillBeEmitted"));
        sb0.Append("\n\n");
        sb0.Append(LanguageManager.GetString("MassiveGui_IfDisabledNoBloodWillBeEmitted"));

        MassiveGuiPanelItem pi97 = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_AllowBlood_Caps"), 
            "#ffffff",
            sb0.ToString(),
            null,
            gameOptionsCat);
        pi97.actionText = LanguageManager.GetString("MassiveGui_ToggleBlood");
        pi97.mobileActionText = LanguageManager.GetString("MassiveGui_ToggleBlood_Caps");
        pi97.action = MassiveGuiPanelItemAction.ToggleAllowBlood;

        // inventoryCat gets no parent here. Its icon texture is compared in UpdatePositions to
        // shift the title text right.
        var inventoryC = LanguageManager.GetString("MassiveGui_Inventory");
        inventoryCat = CreateCategory(inventoryC, inventoryC);
        inventoryCat.iconTexture = titleTextureInventory;

        pi2.categoryToActivate = playerOptionsCat;

        // These inventory entries are created before their categories. Their categoryToActivate
        // links are set after the categories exist.
        weaponsPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_Weapons_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_ViewYourWeapons_Period"),
            null,
            inventoryCat);
        weaponsPanelItem.actionText = LanguageManager.GetString("MassiveGui_ViewYourWeapons");
        weaponsPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_ViewYourWeapons_Caps");

        MassiveGuiPanelItem pi32 = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_Potions_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_ViewYourPotions_Period"),
            null,
            inventoryCat);
        pi32.actionText = LanguageManager.GetString("MassiveGui_ViewYourPotions");
        pi32.mobileActionText = LanguageManager.GetString("MassiveGui_ViewYourPotions_Caps");

        shieldsPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_Shields_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_ViewYourShields_Period"),
            null,
            inventoryCat);
        shieldsPanelItem.actionText = LanguageManager.GetString("MassiveGui_ViewYourShields");
        shieldsPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_ViewYourShields_Caps");

        outfitsPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_Outfits_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_ViewYourOutfits_Period"),
            null,
            inventoryCat);
        outfitsPanelItem.actionText = LanguageManager.GetString("MassiveGui_ViewYourOutfits");
        outfitsPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_ViewYourOutfits_Caps");

        headgearPanelItem = leftPanel.CreateItem(
            LanguageManager.GetString("MassiveGui_Headgear_Dots"), 
            "#ffffff",
            LanguageManager.GetString("MassiveGui_ViewYourHeadgear_Period"),
            null,
            inventoryCat);
        headgearPanelItem.actionText = LanguageManager.GetString("MassiveGui_ViewYourHeadgear");
        headgearPanelItem.mobileActionText = LanguageManager.GetString("MassiveGui_ViewYourHeadgear_Caps");

        // Traits and statistics entries exist only when the screen is taller than 480 pixels. On
        // shorter screens, traitsPanelItem and statsPanelItem stay unassigned.
        if (Screen.height > 480)
        {
            var traits = LanguageManager.GetString("MassiveGui_TheseAreYourTraits");

            StringBuilder traitsBuilder = new StringBuilder();
            traitsBuilder.Append(traits);
            traitsBuilder.Replace("%NEWLINE%", "\n");
            MassiveGuiPanelItem pi15 = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_Traits"), 
                "#ffffff",
                traitsBuilder.ToString(),
                null,
                inventoryCat);

            traitsPanelItem = pi15;

            MassiveGuiPanelItem pi16b = leftPanel.CreateItem(
                LanguageManager.GetString("MassiveGui_Statistics"),
                "#ffffff",
                LanguageManager.GetString("MassiveGui_StatisticsForYourCurrentRun"),
                null,
                inventoryCat);

            statsPanelItem = pi16b;
        }

        // Weapons and shields carry title icons, and UpdatePositions shifts the title or the icon
        // for them. Outfits, headgear and potions have no icon here, so their title moves to the
        // breadcrumb's x.
        var weapons = LanguageManager.GetString("MassiveGui_Weapons");
        weaponsCat = CreateCategory(weapons, weapons);
        weaponsCat.iconTexture = titleTextureWeapons;
        weaponsCat.parentCategory = inventoryCat;
        weaponsPanelItem.categoryToActivate = weaponsCat;

        var shields = LanguageManager.GetString("MassiveGui_Shields");
        shieldsCat = CreateCategory(shields, shields);
        shieldsCat.iconTexture = titleTextureShields;
        shieldsCat.parentCategory = inventoryCat;
        shieldsPanelItem.categoryToActivate = shieldsCat;

        var outfits = LanguageManager.GetString("MassiveGui_Outfits");
        outfitCat = CreateCategory(outfits, outfits);
        outfitCat.parentCategory = inventoryCat;
        outfitsPanelItem.categoryToActivate = outfitCat;

        var headgear = LanguageManager.GetString("MassiveGui_Headgear");
        headgearCat = CreateCategory(headgear, headgear);
        headgearCat.parentCategory = inventoryCat;
        headgearPanelItem.categoryToActivate = headgearCat;

        var potions = LanguageManager.GetString("MassiveGui_Potions");
        potionsCat = CreateCategory(potions, potions);
        potionsCat.parentCategory = inventoryCat;
        pi32.categoryToActivate = potionsCat;
    }

    /// <summary>
    /// Builds one left-panel entry for an equipment or consumable object in cat. The name, detail
    /// text and action are chosen from the components the object carries, and from how cat relates
    /// to the merchant on cat's root category. The entry is marked as belonging to goBelongsToHero.
    /// </summary>
    public void CreatePanelItemForEquippableObject(GameObject go, MassiveGuiCategory cat, Hero goBelongsToHero)
    {
        Consumable c = go.GetComponent<Consumable>();
        // The name comes from EquipmentAttributes first, then from a consumable's localized name,
        // then from the GameObject name. The detail text uses the same precedence, with a fixed
        // fallback string.
        EquipmentAttributes ea = go.GetComponent<EquipmentAttributes>();

        // IDENTITY
        string name = ea != null ? 
            ea.GetFinalName() :
            c != null ?
            LanguageManager.GetString(c.stringIDForName) :
            go.name;

        // DETAIL TEXT
        string detailText = ea != null ? 
            ea.detailedDescription : 
            c != null ? 
            c.GetDescriptionForRightPanel() : 
            "x_x";

        // ACTION BUTTON
        string actionText = LanguageManager.GetString("MassiveGui_Equip");
        // Equip is the default action. It stays in place whenever the root category has no
        // merchant, or cat is neither of that merchant's two categories.
        string mobileActionText = actionText;
        MassiveGuiPanelItemAction action = MassiveGuiPanelItemAction.Equip;

        // PURCHASE/SELL CHECK
        Merchant merchant = cat.GetRootCategory().merchant;
        // When the action is not a purchase, the cost stays at 0.
        int costWhenBuyingSomething = 0;
        if (merchant != null)
        {
            // A MerchantValue is added when the object has none, so its coin price can be stored.
            // The Purchase and Sell cases read that stored value back later.
            MerchantValue mv = go.GetComponent<MerchantValue>();
            if (mv == null)
            {
                mv = go.AddComponent<MerchantValue>();
            }
            if (cat == merchant.merchantItemsCat)
            {
                mv.coins = Merchant.GetPurchasePriceOfObject(go, merchant.type);
                // The listing price is the merchant's price plus a rarity surcharge. A 300-coin
                // rarity-5 item lists at 300 + 1800 = 2100. The Purchase case recomputes the same
                // sum from MerchantValue.coins.
                costWhenBuyingSomething = mv.coins + GetExtraCoinCostWhenBuyingSomething(ea);

                StringBuilder sb = new StringBuilder();
                // The tiny line holding a non-breaking space adds a spacer above the coloured
                // price line.
                sb.Append("<size=9>\n\u00A0\n</size><color=").Append(Coin.fontColor).Append(">");
                sb.Append(LanguageManager.GetString("MassiveGui_PurchaseForXCoins_Caps"));
                sb.Replace("%NUMBER%", NumberHelper.NumberFormat(costWhenBuyingSomething));
                // In Russian, %RUSSIAN_COIN% is replaced with the coin word form that matches the
                // amount.
                if (LanguageManager.Global.currentLanguage == Language.Russian)
                {
                    sb.Replace("%RUSSIAN_COIN%", LanguageManager.GetRussianCoinStringFromCoins(costWhenBuyingSomething));
                }
                sb.Append("</color>");
                var detailTextAddition = sb.ToString();
                detailText += detailTextAddition;

                sb = new StringBuilder();
                sb.Append(LanguageManager.GetString("MassiveGui_PurchaseForXCoins_Caps"));
                sb.Replace("%NUMBER%", NumberHelper.NumberFormat(costWhenBuyingSomething));
                if (LanguageManager.Global.currentLanguage == Language.Russian)
                {
                    sb.Replace("%RUSSIAN_COIN%", LanguageManager.GetRussianCoinStringFromCoins(costWhenBuyingSomething));
                }
                actionText = sb.ToString();
                mobileActionText = LanguageManager.GetString("MassiveGui_Purchase");
                action = MassiveGuiPanelItemAction.Purchase;
            }
            else if (cat == merchant.heroItemsCat)
            {
                // Sale prices always use the home merchant type as the base, whatever the current
                // merchant's type.
                mv.coins = Merchant.GetPurchasePriceOfObject(go, MerchantType.Home);

                StringBuilder sb = new StringBuilder();
                sb.Append("<size=9>\n\u00A0\n</size><color=%COLOR%>");
                sb.Replace("%COLOR%", Coin.fontColor);

                StringBuilder sellText = new StringBuilder();
                // Consumables use the "sell one" wording, because each Sell confirm removes a
                // single unit from the stack.
                if (go.GetComponent<Consumable>())
                {
                    sellText.Append(LanguageManager.GetString("MassiveGui_SellOneForXCoins"));
                }
                else
                {
                    sellText.Append(LanguageManager.GetString("MassiveGui_SellForXCoins"));
                }
                // The cast truncates toward zero. 250 coins lists at 100; 333 coins lists at 133.
                int reducedCoins = (int)(mv.coins * MerchantSellReduction);
                sellText.Replace("%NUMBER%", NumberHelper.NumberFormat(reducedCoins));
                if (LanguageManager.Global.currentLanguage == Language.Russian)
                {
                    sellText.Replace("%RUSSIAN_COIN%", LanguageManager.GetRussianCoinStringFromCoins(reducedCoins));
                }
                sb.Append(sellText.ToString());
                sb.Append("</color>");
                var detailsAddition = sb.ToString();
                detailText += detailsAddition;

                // The same sale string is appended to the detail text and used as the action hint.
                // On mobile, the hint is shortened to "Sell" or "Sell one".
                actionText = sellText.ToString();
                mobileActionText = go.GetComponent<Consumable>() != null ? LanguageManager.GetString("MassiveGui_SellOne") : LanguageManager.GetString("MassiveGui_Sell");
                action = MassiveGuiPanelItemAction.Sell;
            }
        }

        // FLAVOUR
        if (go != null)
        {
            // Flavour text is taken from InventoryItem first and from RarityNames only when
            // InventoryItem gives none. It is added in size-15 text coloured with
            // flavourStringColor, after a spacer line.
            InventoryItem ii = go.GetComponent<InventoryItem>();
            RarityNames rn = go.GetComponent<RarityNames>();
            if (ii != null && ii.flavourString != "")
            {
                detailText += "<size=15>"
                    + "\n"
                    + "\u00A0"
                    + "\n"
                    + "<color=" + flavourStringColor + ">"
                    + LanguageManager.GetString(ii.flavourStringID)
                    + "</color>"
                    + "</size>";
            }
            else if (rn != null && rn.flavourString != "")
            {
                detailText += "<size=15>"
                    + "\n"
                    + "\u00A0"
                    + "\n"
                    + "<color=" + flavourStringColor + ">"
                    + LanguageManager.GetString(rn.flavourStringID)
                    + "</color>"
                    + "</size>";
            }
        }

        // CREATE PANEL ITEM
        string nameColor = ea != null ? EquipmentAttributes.GetRarityHexColorFromInt(ea.rarity) : "#ffffff";
        // Rarity decides the name colour when EquipmentAttributes exist; otherwise the name is
        // white. The wider line spacing and ResizeForEquipment give equipment entries their taller
        // layout.
        MassiveGuiPanelItem panelItem = leftPanel.CreateItem(name, nameColor, detailText, go, cat, goBelongsToHero);
        panelItem.actionText = actionText;
        panelItem.mobileActionText = mobileActionText;
        panelItem.action = action;
        panelItem.descriptionLineSpacing = 1.25f;
        panelItem.ResizeForEquipment();
    }

    /// <summary>
    /// Returns the surcharge added to merchant prices by rarity: 3 → 200, 4 → 800, 5 → 1800, 6 →
    /// 3200, 7 → 5000. Any other rarity, or a null argument, adds nothing.
    /// </summary>
    public static int GetExtraCoinCostWhenBuyingSomething(EquipmentAttributes ea)
    {
        int extraCoins = 0;
        if (ea != null)
        {
            switch (ea.rarity)
            {
                case 7:
                    extraCoins = 5000;
                    break;
                case 6:
                    extraCoins = 3200;
                    break;
                case 5:
                    extraCoins = 1800;
                    break;
                case 4:
                    extraCoins = 800;
                    break;
                case 3:
                    extraCoins = 200;
                    break;
            }
        }
        return extraCoins;
    }

    /// <summary>
    /// Rebuilds the weapon list from scratch. The old entries are destroyed first, so repeated
    /// calls do not stack duplicates.
    /// </summary>
    public void UpdateWeaponItems()
    {
        weaponsCat.DestroyPanelItems();
        foreach (InventoryItem ii in hero.inventory.items)
        {
            // Only inventory items with a Weapon2 component are listed, and anything tagged
            // FlagBanner is left out even when it has one.
            if (ii != null && ii.gameObject.tag != "FlagBanner" && ii.GetComponent<Weapon2>() != null)
            {
                CreatePanelItemForEquippableObject(ii.gameObject, weaponsCat, hero);
            }
        }
        // The parent entry's label is reset to its plain white text after each rebuild.
        weaponsPanelItem.SetText(LanguageManager.GetString("MassiveGui_Weapons_Dots"), "#ffffff");
    }

    /// <summary>
    /// Outfits, headgear and shields come from the equipment manager's lists rather than from
    /// inventory items. Null slots are skipped.
    /// </summary>
    public void UpdateOutfitItems()
    {
        outfitCat.DestroyPanelItems();
        foreach (Outfit g in hero.em.outfits)
        {
            if (g != null)
            {
                CreatePanelItemForEquippableObject(g.gameObject, outfitCat, hero);
            }
        }
        outfitsPanelItem.SetText(LanguageManager.GetString("MassiveGui_Outfits_Dots"), "#ffffff");
    }

    public void UpdateHeadgearItems()
    {
        headgearCat.DestroyPanelItems();
        foreach (Hat g in hero.em.hats)
        {
            if (g != null)
            {
                CreatePanelItemForEquippableObject(g.gameObject, headgearCat, hero);
            }
        }
        headgearPanelItem.SetText(LanguageManager.GetString("MassiveGui_Headgear_Dots"), "#ffffff");
    }

    public void UpdateShieldItems()
    {
        shieldsCat.DestroyPanelItems();
        foreach (Shield s in hero.em.shields)
        {
            if (s != null)
            {
                CreatePanelItemForEquippableObject(s.gameObject, shieldsCat, hero);
            }
        }
        shieldsPanelItem.SetText(LanguageManager.GetString("MassiveGui_Shields_Dots"), "#ffffff");
    }

    /// <summary>
    /// Potions are inventory items that carry a Consumable. Unlike the other rebuilds, this one
    /// does not reset a parent label.
    /// </summary>
    public void UpdatePotionItems()
    {
        potionsCat.DestroyPanelItems();
        foreach (InventoryItem g in hero.inventory.items)
        {
            if (g != null && g.GetComponent<Consumable>() != null)
            {
                CreatePanelItemForEquippableObject(g.gameObject, potionsCat, hero);
            }
        }
    }
        
    /// <summary>
    /// Creates an inactive category from the prefab, names it, gives it a back-reference to this
    /// menu, records it in categories, and parents it at the container's origin. The caller sets
    /// parentCategory and icon; this method sets neither.
    /// </summary>
    public MassiveGuiCategory CreateCategory(string newName, string breadcrumbName)
    {
        GameObject go = (GameObject)GameObject.Instantiate(categoryPrefab);
        MassiveGuiCategory category = go.GetComponent<MassiveGuiCategory>();
        // New categories start inactive. Making a category current is left to
        // SetAsCurrentCategory.
        category.gameObject.SetActive(false);
        category.gameObject.name = newName;
        category.massiveGui = GetComponent<MassiveGui>();
        categories.Add(category);

        // Only the first category ever created becomes current here. Later ones must be made
        // current explicitly.
        if (categories.Count == 1)
        {
            currentCategory = category;
        }

        category.transform.parent = categoriesContainer.transform;
        category.transform.localPosition = Vector3.zero;
        category.categoryName = newName;
        category.breadcrumbName = breadcrumbName;
        return category;
    }

    /// <summary>
    /// Builds the hint text: an optional first line with the confirm binding and the selected
    /// item's action text, then a navigation line with up, down and back. Nothing is written when
    /// hero.ui is null.
    /// </summary>
    public void UpdateActionsText()
    {
        if (hero.ui != null)
        {
            // Any input type other than Keyboard counts as a gamepad here, so binding names come
            // from the confirm and goBack bindings.
            bool notUsingKeyboard = hero.GetPlayerInputType() != LocalCoopSetupInputType.Keyboard;

            actions.text = "";
            // The confirm line appears only when an item is selected and its action text is not
            // empty.
            if (currentCategory.selectedItem != null && currentCategory.selectedItem.actionText != "")
            {
                string selectString = null;
                if (hero.mobileButtonArea == null)
                {
                    // Outside mobile, the three slider-style entries show "Left/Right" instead of
                    // a confirm button name.
                    if (currentCategory.selectedItem == musicPanelItem ||
                        currentCategory.selectedItem == soundEffectsPanelItem ||
                        currentCategory.selectedItem == decalLimitPanelItem)
                    {
                        StringBuilder left_right_sb = new StringBuilder();
                        left_right_sb.Append(LanguageManager.GetString("MassiveGui_Left"));
                        left_right_sb.Append("/");
                        left_right_sb.Append(LanguageManager.GetString("MassiveGui_Right"));
                        selectString = left_right_sb.ToString();
                    }
                }

                if (selectString == null)
                {
                    if (notUsingKeyboard)
                    {
                        selectString = hero.input.confirm.GetDisplayName(hero);
                    }
                    else
                    {
                        // A keyboard player on a mobile build sees a generic "Confirm" label. On
                        // other builds the interact binding's name is used.
                        if (hero.mobileButtonArea != null)
                        {
                            selectString = LanguageManager.GetString("MassiveGui_Confirm");
                        }
                        else
                        {
                            selectString = hero.input.interact.GetDisplayName(hero);
                        }
                    }
                }

                actions.text =
                    "[" + selectString + "] " + 
                    "<color=" + Coin.fontColor + ">" + 
                    currentCategory.selectedItem.actionText + 
                    "</color>\n";
            }

            // The back label is the goBack binding's name for gamepads, "Back" with a mobile
            // button area, and "Esc" otherwise.
            string backString = null;
            if (notUsingKeyboard)
            {
                backString = hero.input.goBack.GetDisplayName(hero);
            }
            else
            {
                if (hero.mobileButtonArea != null)
                {
                    backString = LanguageManager.GetString("MassiveGui_Back");
                }
                else
                {
                    backString = LanguageManager.GetString("MassiveGui_Esc");
                }
            }

            StringBuilder upDownSb = new StringBuilder();
            // The nine trailing non-breaking spaces pad the navigation line. The placeholders are
            // filled below with localized words and the back label.
            upDownSb.Append("[%UP%/%DOWN%/%CANCEL%] <color=#00deff>%NAVIGATE%</color>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0");
            upDownSb.Replace("%UP%", LanguageManager.GetString("MassiveGui_Up"));
            upDownSb.Replace("%DOWN%", LanguageManager.GetString("MassiveGui_Down"));
            upDownSb.Replace("%CANCEL%", backString);
            upDownSb.Replace("%NAVIGATE%", LanguageManager.GetString("MassiveGui_Navigate"));

            actions.text +=  upDownSb.ToString();
        }
    }

    /// <summary>
    /// True when InControl reports at least one input device. Every query also writes a log line.
    /// </summary>
    bool AControllerIsConnected
    {
        get
        {
            bool areDevices = InputManager.Devices.Count > 0;
            Debug.Log("A controller is connected: " + areDevices);
            return areDevices;
        }
    }

    private void DisplayNoControllerDetectedAlert(Hero hero)
    {
        alert.ShowAlert(LanguageManager.GetString("MassiveGui_NoControllerConnected"), AlertColor.Red, hero);
    }

    /// <summary>
    /// Runs every frame while the menu object is active. In order, it advances the slide, re-lays
    /// out the frame, reads navigation input, applies at most one of: a selection move, a left or
    /// right adjustment, or a confirm. It then refreshes the right panel. A confirm that opens a
    /// category returns early.
    /// </summary>
    public void Update()
    {
        if (slidingUp)
        {
            Vector3 massiveGuiPos = transform.position;
            // During the slide up, y eases from -1 to 0 by the timer's percentage. Once the timer
            // is done, the flag clears, so later frames keep y wherever the last step left it.
            massiveGuiPos.y = Mathf.SmoothStep(-1, 0, sshSlide.GetPercentage());
            transform.position = massiveGuiPos;
            if (sshSlide.IsDone())
            {
                slidingUp = false;
            }
        }
        else if (slidingDown)
        {
            Vector3 massiveGuiPos = transform.position;
            massiveGuiPos.y = Mathf.SmoothStep(0, -1, sshSlide.GetPercentage());
            transform.position = massiveGuiPos;

            // When the slide down completes, the alert is hidden, the static movement triangles
            // come back if that type is saved, and the object deactivates. Update stops running
            // until SlideUp reactivates it.
            if (sshSlide.IsDone())
            {
                slidingDown = false;
                if (alert.gameObject.activeSelf)
                {
                    alert.gameObject.SetActive(false);
                }
                if (hero.mobileButtonArea && SettingsManager.Global.savedSettings.mobileMovementTouchType == MobileMovementTouchType.Static)
                {
                    hero.mobileButtonArea.movementArea.movementTrianglesStatic.gameObject.SetActive(true);
                }
                gameObject.SetActive(false);
            }
        }
        // Layout is recomputed every frame, including mid-slide, so a change of window size or
        // font scale is picked up without a separate event.
        UpdatePositions();

        // -10 is a sentinel meaning "no move requested". It sits below any index the wrap logic
        // can produce.
        var wantedIndex = -10;
        var currentIndex = currentCategory.items.IndexOf(currentCategory.selectedItem);

        bool movementJustWentUp = false;
        bool movementJustWentDown = false;
        float secondsBetweenTrigger = 0.08f;

        // While a challenge is loading, all input is ignored and the right panel is not refreshed.
        // This early return happens after the slide and layout work.
        if (ChallengeManager.Get().transitioningIntoChallenge)
        {
            return;
        }
        // Confirm comes from the Confirm action (not while sliding down), from the Return key at
        // any time, or from Interact when the player's input type is Keyboard.
        bool doKeyboardConfirm = (!slidingDown && HeroInput.GetActionDown(MimAction.Confirm, hero)) || Input.GetKeyDown(Game.GetReturnKeyCode()) || ((hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard) && (HeroInput.GetActionDown(MimAction.Interact, hero)));
        // Each direction has a fresh-press test and a held test. The keyboard keys in both are
        // ignored while sliding down; the action bindings are not.
        bool movementGoingUp1 = (!slidingDown && (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))) || HeroInput.GetActionDown(MimAction.MoveUp, hero) || HeroInput.GetActionDown(MimAction.PrevItem, hero);
        bool movementGoingUp2 = (!slidingDown && (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))) || HeroInput.GetAction(MimAction.MoveUp, hero) || HeroInput.GetAction(MimAction.PrevItem, hero);
        bool movementGoingRight = (!slidingDown && (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))) || HeroInput.GetActionDown(MimAction.MoveRight, hero) || hero.inputAxisHelper.dpadRight_getKeyDown;

        // The && binds tighter than ||, so the !slidingDown guard covers only the S and DownArrow
        // keys. The MoveDown and NextItem actions count even during a slide down.
        bool movementGoingDown1 = !slidingDown && (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)) || HeroInput.GetActionDown(MimAction.MoveDown, hero) || HeroInput.GetActionDown(MimAction.NextItem, hero);
        bool movementGoingDown2 = !slidingDown && (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) || HeroInput.GetAction(MimAction.MoveDown, hero) || HeroInput.GetAction(MimAction.NextItem, hero);

        // Right and left also accept the d-pad's just-pressed flags from inputAxisHelper.
        bool movementGoingLeft = (!slidingDown && (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))) || HeroInput.GetActionDown(MimAction.MoveLeft, hero) || hero.inputAxisHelper.dpadLeft_getKeyDown;

        // Priority is fresh up, then held up, then fresh down, then held down, so one frame moves
        // at most one step.
        if (movementGoingUp1)
        {
            if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard || Time.realtimeSinceStartup >= timeLastPressedKeyDown + keyDownTimeLimit)
            {
                timeLastPressedKeyDown = Time.realtimeSinceStartup;
                movementJustWentUp = true;
                // A fresh press pushes the repeat stamp 0.18 s (0.08 × 2.25) into the future.
                // Holding therefore first repeats at about 0.26 s, then every 0.08 s.
                lastTimeMovedUp = Time.realtimeSinceStartup + (secondsBetweenTrigger * 2.25f);
            }
        }
        else if (movementGoingUp2 && Time.realtimeSinceStartup >= lastTimeMovedUp + secondsBetweenTrigger)
        {
            movementJustWentUp = true;
            lastTimeMovedUp = Time.realtimeSinceStartup;
        }
        else if (movementGoingDown1)
        {
            if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard || Time.realtimeSinceStartup >= timeLastPressedKeyDown + keyDownTimeLimit)
            {
                timeLastPressedKeyDown = Time.realtimeSinceStartup;
                movementJustWentDown = true;
                lastTimeMovedDown = Time.realtimeSinceStartup + (secondsBetweenTrigger * 2.25f);
            }
        }
        else if (movementGoingDown2 && Time.realtimeSinceStartup >= lastTimeMovedDown + secondsBetweenTrigger)
        {
            movementJustWentDown = true;
            lastTimeMovedDown = Time.realtimeSinceStartup;
        }

        // While the developer console is open, no selection move, adjustment or confirm is
        // applied. The right panel still updates.
        if (!hero.ui.devConsole.IsOpen())
        {
            if (movementJustWentUp)
            {
                // Moving up from the first item wraps to the last item, and moving down from the
                // last item wraps to the first.
                wantedIndex = currentIndex - 1;
                if (wantedIndex == -1)
                {
                    wantedIndex = currentCategory.items.Count - 1;
                }
            }
            else if (movementJustWentDown)
            {
                wantedIndex = currentIndex + 1;
                if (wantedIndex == currentCategory.items.Count)
                {
                    wantedIndex = 0;
                }
            }
            else if (movementGoingLeft)
            {
                // Left lowers the music or effects level. For decals it drops one notch when above
                // 0, saves the preference, and sets the limit to notches × 50 (3 notches gives
                // 150).
                if (currentCategory.selectedItem == musicPanelItem)
                {
                    hero.ui.vm.LowerMusicLevel();
                }
                else if (currentCategory.selectedItem == soundEffectsPanelItem)
                {
                    hero.ui.vm.LowerSfxLevel();
                }
                else if (currentCategory.selectedItem == decalLimitPanelItem)
                {
                    int wantedNotches = PlayerPrefs.GetInt("DecalLimitNotches");
                    if (wantedNotches > 0)
                    {
                        wantedNotches--;
                        PlayerPrefs.SetInt("DecalLimitNotches", wantedNotches);
                        PlayerPrefsManager.SavePlayerPrefs();
                        hero.levelCreator.decalLimit = wantedNotches * 50;
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                    }
                }
            }
            else if (movementGoingRight)
            {
                // Right raises the level. Decal notches rise only while below
                // Game.MaxDecalNotches.
                if (currentCategory.selectedItem == musicPanelItem)
                {
                    hero.ui.vm.RaiseMusicLevel();
                }
                else if (currentCategory.selectedItem == soundEffectsPanelItem)
                {
                    hero.ui.vm.RaiseSfxLevel();
                }
                else if (currentCategory.selectedItem == decalLimitPanelItem)
                {
                    int wantedNotches = PlayerPrefs.GetInt("DecalLimitNotches");
                    if (wantedNotches < Game.MaxDecalNotches)
                    {
                        wantedNotches++;
                        PlayerPrefs.SetInt("DecalLimitNotches", wantedNotches);
                        PlayerPrefsManager.SavePlayerPrefs();
                        hero.levelCreator.decalLimit = wantedNotches * 50;
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                    }
                }
            }
            else if (doKeyboardConfirm && currentCategory.selectedItem != null && currentCategory.selectedItem.action != MassiveGuiPanelItemAction.None)
            {
                // This branch is taken only when the selected item has an action other than None.
                // Entries with action None fall through to the slider-entry and open-category
                // branches below.
                MassiveGuiPanelItemAction guiAction = currentCategory.selectedItem.action;
                switch (guiAction)
                {
                    // These actions are accepted but do nothing here.
                    case MassiveGuiPanelItemAction.ShowIosLeaderboards:
                    case MassiveGuiPanelItemAction.ShowIosAchievements:
                    case MassiveGuiPanelItemAction.SellAllJunk:
                    case MassiveGuiPanelItemAction.ResetIosAchievements:
                    case MassiveGuiPanelItemAction.WiiUSaveGame:
                        break;

                    case MassiveGuiPanelItemAction.Resume:
                        SlideDownAndResumeGame();
                        break;

                    // The saved flag and the actual cursor lock are flipped together, then the
                    // settings are saved.
                    case MassiveGuiPanelItemAction.ToggleLockCursorToWindow:
                        if (SettingsManager.Global.savedSettings.lockCursorToWindow)
                        {
                            SettingsManager.Global.savedSettings.lockCursorToWindow = false;
                            CursorManager.LockCursorToWindow(false);
                        }
                        else
                        {
                            SettingsManager.Global.savedSettings.lockCursorToWindow = true;
                            CursorManager.LockCursorToWindow(true);
                        }
                        SettingsManager.Global.SaveSettings();
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    // Settings are saved before the scene is reloaded, so they survive the reload.
                    case MassiveGuiPanelItemAction.RestartTallowmere:
                        SettingsManager.Global.SaveSettings();
                        Application.LoadLevel("Dungeon-Day14");
                        Time.timeScale = 1.0f;
                        break;

                    // The chosen language is saved, its strings are loaded, the challenge text is
                    // refreshed, and the scene is reloaded at normal time scale.
                    case MassiveGuiPanelItemAction.SetLanguage:
                        SettingsManager.Global.savedSettings.language = currentCategory.selectedItem.languageToUse;
                        LanguageManager.Global.LoadLanguageIntoDictionary(currentCategory.selectedItem.languageToUse, false);
                        var sb = new StringBuilder();
                        sb.Append(LanguageManager.GetString("Language_LanguageSet"));
                        sb.Append("\n");
                        sb.Append(LanguageManager.GetString("Language_RestartToFullyApply"));
                        SettingsManager.Global.SaveSettings();
                        ChallengeManager.Get().ReapplyLanguageStrings();
                        Time.timeScale = 1;
                        Application.LoadLevel("Dungeon-Day14");
                        break;
                        
                    // Swaps between Slider and Static with a green alert. The movement area's
                    // OnMovementTypeChanged is called before the new value is stored in the
                    // settings.
                    case MassiveGuiPanelItemAction.ChangeMobileMovementType:
                        MobileMovementTouchType newMct = SettingsManager.Global.savedSettings.mobileMovementTouchType;
                        if (newMct == MobileMovementTouchType.Slider)
                        {
                            newMct = MobileMovementTouchType.Static;
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_StaticMovementEnabled_Caps"),
                                    AlertColor.Green, hero);
                        }
                        else if (newMct == MobileMovementTouchType.Static)
                        {
                            newMct = MobileMovementTouchType.Slider;
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_SliderMovementEnabled_Caps"),
                                AlertColor.Green, hero);
                        }
                        if (MobileMovementArea.Global)
                        {
                            MobileMovementArea.Global.OnMovementTypeChanged();
                        }
                        SettingsManager.Global.savedSettings.mobileMovementTouchType = newMct;
                        SettingsManager.Global.SaveSettings();
                        break;

                    // This block and the cases that follow forward to DevConsole.Global and
                    // confirm with a fixed green alert. The monster density value comes from the
                    // selected item.
                    case MassiveGuiPanelItemAction.SetMonsterDensity:
                        DevConsole.Global.SetMonsterDensity(currentCategory.selectedItem.setMonsterDensity);
                        alert.ShowAlert("Monster Density: " + currentCategory.selectedItem.setMonsterDensity,
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.SetRoomCTF:
                        DevConsole.Global.SetRoomCTF();
                        alert.ShowAlert("Set Room CTF", 
                                AlertColor.Green, hero);
                        break;
                    case MassiveGuiPanelItemAction.SetRoomZaeries:
                        DevConsole.Global.SetRoomZaeries();
                        alert.ShowAlert("Set Room Zaeries", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.MaxHealthUp:
                        DevConsole.Global.MaxHealthUp();
                        alert.ShowAlert("Max Health Up", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.MaxSouls:
                        DevConsole.Global.MaxSouls();
                        alert.ShowAlert("Max Souls", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.SpawnChestWithClub:
                        DevConsole.Global.SpawnChestWithClub();
                        alert.ShowAlert("Spawn Chest With Club", 
                                AlertColor.Green, hero);
                        break;
                        
                    case MassiveGuiPanelItemAction.SpawnChestWithAxe:
                        DevConsole.Global.SpawnChestWithAxe();
                        alert.ShowAlert("Spawn Chest With Axe", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.SpawnChestWithShield:
                        DevConsole.Global.SpawnChestWithShield();
                        alert.ShowAlert("Spawn Chest With Shield", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.SpawnChestWithOutfit:
                        DevConsole.Global.SpawnChestWithOutfit();
                        alert.ShowAlert("Spawn Chest With Outfit", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.SpawnChestWithHeadgear:
                        DevConsole.Global.SpawnChestWithHeadgear();
                        alert.ShowAlert("Spawn Chest With Headgear", 
                                AlertColor.Green, hero);
                        break;
                        
                    case MassiveGuiPanelItemAction.GiveAllWeapons:
                        DevConsole.Global.GiveAllWeapons();
                        alert.ShowAlert("Give All Weapons", 
                                AlertColor.Green, hero);
                        break;
                        
                    case MassiveGuiPanelItemAction.SetRoomJazza:
                        DevConsole.Global.SetRoomJazza();
                        alert.ShowAlert("Set Room Jazza", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.SetRoomHydra:
                        DevConsole.Global.SetRoomHydra();
                        alert.ShowAlert("Set Room Hydra", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.SetRoomKidnapping:
                        DevConsole.Global.SetRoomKidnapping(hero);
                        alert.ShowAlert("Set Room Kidnapping", 
                                AlertColor.Green, hero);
                        break;

                    // Sets the rarity that DevConsole forces for items, from 3 to 7 depending on
                    // the entry.
                    case MassiveGuiPanelItemAction.ForceItemRarity3:
                        DevConsole.Global.forceItemRarity = 3;
                        alert.ShowAlert("Item rarity set to 3", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.ForceItemRarity4:
                        DevConsole.Global.forceItemRarity = 4;
                        alert.ShowAlert("Item rarity set to 4", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.ForceItemRarity5:
                        DevConsole.Global.forceItemRarity = 5;
                        alert.ShowAlert("Item rarity set to 5", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.ForceItemRarity6:
                        DevConsole.Global.forceItemRarity = 6;
                        alert.ShowAlert("Item rarity set to 6", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.ForceItemRarity7:
                        DevConsole.Global.forceItemRarity = 7;
                        alert.ShowAlert("Item rarity set to 7", 
                                AlertColor.Green, hero);
                        break;

                    case MassiveGuiPanelItemAction.SkipRoom:
                        DevConsole.Global.SkipRoom();
                        alert.ShowAlert("Ready to skip", 
                                AlertColor.Green, hero);
                        break;

                    // Flips allowBlood in the saved settings, shows the new state and saves.
                    case MassiveGuiPanelItemAction.ToggleAllowBlood:
                        if (SettingsManager.Global.savedSettings.allowBlood)
                        {
                            SettingsManager.Global.savedSettings.allowBlood = false;
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_BloodDISABLED"),
                                    AlertColor.Green, hero);
                        }
                        else
                        {
                            SettingsManager.Global.savedSettings.allowBlood = true;
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_BloodENABLED"),
                                    AlertColor.Green, hero);
                        }
                        SettingsManager.Global.SaveSettings();
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    case MassiveGuiPanelItemAction.ToggleScorchMarks:
                        {
                            // A missing AllowScorchMarks key results in 1 with no alert. An
                            // existing 1 becomes 0 and any other value becomes 1, each with its
                            // own alert.
                            int setTo = 1;
                            if (PlayerPrefs.HasKey("AllowScorchMarks"))
                            {
                                if (PlayerPrefs.GetInt("AllowScorchMarks") == 1)
                                {
                                    setTo = 0;
                                    alert.ShowAlert(LanguageManager.GetString("MassiveGui_ScorchMarksOFF"),
                                            AlertColor.Green, hero);
                                }
                                else
                                {
                                    setTo = 1;
                                    alert.ShowAlert(LanguageManager.GetString("MassiveGui_ScorchMarksON"),
                                            AlertColor.Green, hero);
                                }
                            }
                            PlayerPrefs.SetInt("AllowScorchMarks", setTo);
                            PlayerPrefsManager.SavePlayerPrefs();
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                            break;
                        }

                    // -1 is the value passed to FpsManager for the "maximum" entry, alongside 30
                    // and 60.
                    case MassiveGuiPanelItemAction.SetTargetFps_NegativeOne:
                        FpsManager.SetTargetFps(-1);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    case MassiveGuiPanelItemAction.SetTargetFps_Thirty:
                        FpsManager.SetTargetFps(30);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    case MassiveGuiPanelItemAction.SetTargetFps_Sixty:
                        FpsManager.SetTargetFps(60);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    case MassiveGuiPanelItemAction.ToggleFpsCounter:
                        FpsManager.Global.ToggleFpsCounter();
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    // Flips the EnableXInput preference, then reads it back to show whether it is
                    // now on or off, plus a restart note.
                    case MassiveGuiPanelItemAction.ToggleXInput:
                        DevHelper.ToggleXInputPlayerPref();
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        var sbXInput = new StringBuilder();
                        if (PlayerPrefs.GetInt("EnableXInput") == 1)
                        {
                            sbXInput.Append(LanguageManager.GetString("MassiveGui_XInputENABLED"));
                        }
                        else
                        {
                            sbXInput.Append(LanguageManager.GetString("MassiveGui_XInputDISABLED"));
                        }
                        sbXInput.Append("\n");
                        sbXInput.Append(LanguageManager.GetString("MassiveGui_RestartTallowmereToApply"));
                        alert.ShowAlert(sbXInput.ToString(), AlertColor.Green, hero);
                        break;
                        
                    case MassiveGuiPanelItemAction.RepositionMobileButtons:

                        // The touch-screen handler is found by tag and activated, the position
                        // editor is shown, and the menu closes so the editor is visible.
                        GameObject.FindWithTag("MobileInputTypeHandler").GetComponent<MobileInputTypeHandler>().ActivateTouchScreen();
                        hero.mobileButtonArea.mobileButtonPositionEditor.gameObject.SetActive(true);
                        SlideDown();
                        break;

                    case MassiveGuiPanelItemAction.StartChallenge:
                        // Setting this flag makes Update return early on later frames, which
                        // blocks further menu input during the transition.
                        ChallengeManager.Get().transitioningIntoChallenge = true;
                        // The QUICK_RESTART object survives the scene load through
                        // DontDestroyOnLoad and carries a QuickRestart with kittensToKill set to
                        // 0.
                        GameObject reloadObject = new GameObject();
                        reloadObject.name = "QUICK_RESTART";
                        reloadObject.tag = "QUICK_RESTART";
                        GameObject.DontDestroyOnLoad(reloadObject);
                        reloadObject.AddComponent<QuickRestart>().kittensToKill = 0;
                        
                        ChallengeManager.Get().SetCurrentChallenge(currentCategory.selectedItem.challenge);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        hero.ui.bigBlackScreenOverlay.ShowOverlay();
                        // The level load is delayed by the overlay's duration, so the screen is
                        // black before the level changes.
                        hero.levelCreator.Invoke("LoadNewLevel", BigBlackScreenOverlay.duration);
                        
                        break;

                    // Each axis inversion is flipped on the hero's input and written to file
                    // straight away.
                    case MassiveGuiPanelItemAction.InvertDPadXAxis:
                        hero.input.invertDPadXAxis = !hero.input.invertDPadXAxis;
                        HeroInput.SaveInputToFile(hero);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;
                        
                    case MassiveGuiPanelItemAction.InvertDPadYAxis:
                        hero.input.invertDPadYAxis = !hero.input.invertDPadYAxis;
                        HeroInput.SaveInputToFile(hero);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;
                        
                    case MassiveGuiPanelItemAction.InvertThumbstickXAxis:
                        hero.input.invertThumbstickXAxis = !hero.input.invertThumbstickXAxis;
                        HeroInput.SaveInputToFile(hero);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;
                        
                    case MassiveGuiPanelItemAction.InvertThumbstickYAxis:
                        hero.input.invertThumbstickYAxis = !hero.input.invertThumbstickYAxis;
                        HeroInput.SaveInputToFile(hero);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    case MassiveGuiPanelItemAction.ReassignController:
                        // A negative index targets this hero; otherwise the index selects a hero
                        // from gameInfo. The prompt shows index + 1, so index 0 reads as player 1.
                        if (currentCategory.selectedItem.heroIndexForControllerAssignment < 0)
                        {
                            hero.ui.inputDeviceReassigner.hero = hero;    
                        }
                        else
                        {
                            hero.ui.inputDeviceReassigner.hero = hero.ui.gameInfo.heroes[currentCategory.selectedItem.heroIndexForControllerAssignment];
                        }
                        StringBuilder sbReassign = new StringBuilder();
                        sbReassign.Append(LanguageManager.GetString("MassiveGui_PlayerXPressAnyButtonOnTheController"));
                        sbReassign.Replace("%NUMBER%", (currentCategory.selectedItem.heroIndexForControllerAssignment + 1).ToString());
                        hero.ui.inputDeviceReassigner.text.text = sbReassign.ToString();
                        hero.ui.inputDeviceReassigner.gameObject.SetActive(true);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        SlideDown();
                        // The time scale is set to 0 after SlideDown, so the game stays frozen
                        // while the reassigner waits for a button press.
                        Time.timeScale = 0;
                        break;

                    case MassiveGuiPanelItemAction.AllowVibration:
                        {
                            // The preference key is built from the hero's index, such as
                            // "Hero0_AllowVibration". A value of 1 becomes 0, and any other value,
                            // including a missing key, becomes 1.
                            int heroIndex = hero.ui.gameInfo.heroes.IndexOf(hero);
                            if (PlayerPrefs.GetInt("Hero" + heroIndex + "_AllowVibration") == 1)
                            {
                                PlayerPrefs.SetInt("Hero" + heroIndex + "_AllowVibration", 0);
                            }
                            else
                            {
                                PlayerPrefs.SetInt("Hero" + heroIndex + "_AllowVibration", 1);
                            }
                            PlayerPrefsManager.SavePlayerPrefs();
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                            break;
                        }

                    // The count is applied to QualitySettings and saved as AntiAliasingAmount.
                    case MassiveGuiPanelItemAction.SetAntiAliasing:
                        {
                            QualitySettings.antiAliasing = currentCategory.selectedItem.antiAliasingAmount;
                            PlayerPrefs.SetInt("AntiAliasingAmount", currentCategory.selectedItem.antiAliasingAmount);
                            PlayerPrefsManager.SavePlayerPrefs();
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                            break;
                        }

                    // This toggle and the two after it use 1 for on and -1 for off. A missing key
                    // reads as 0 and switches to 1.
                    case MassiveGuiPanelItemAction.ToggleUpDownNavigatesWeaponWheel:
                        if (PlayerPrefs.GetInt("UpDownNavigatesWeaponWheel") == 1)
                        {
                            PlayerPrefs.SetInt("UpDownNavigatesWeaponWheel", -1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("UpDownNavigatesWeaponWheel", 1);
                        }
                        PlayerPrefsManager.SavePlayerPrefs();
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    case MassiveGuiPanelItemAction.ToggleAutomaticControllerInputSelection:
                        {
                            if (AutomaticDeviceSelectionManager.Global.SettingValue == 1)
                            {
                                AutomaticDeviceSelectionManager.Global.SettingValue = -1;
                            }
                            else
                            {
                                AutomaticDeviceSelectionManager.Global.SettingValue = 1;
                            }
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        }
                        break;

                    case MassiveGuiPanelItemAction.ToggleAutoEquipOnOrOff:
                        if (PlayerPrefs.GetInt("AutoEquipBetterLoot") == 1)
                        {
                            PlayerPrefs.SetInt("AutoEquipBetterLoot", -1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("AutoEquipBetterLoot", 1);
                        }
                        PlayerPrefsManager.SavePlayerPrefs();
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    case MassiveGuiPanelItemAction.SelectAttributeForItemComparison:
                        PlayerPrefs.SetInt("ChosenItemComparisonAttributeType", (int)currentCategory.selectedItem.autoEquip_EquipmentAttributeType);
                        PlayerPrefsManager.SavePlayerPrefs();
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        break;

                    // Each confirm asks the font helper to step the font size.
                    case MassiveGuiPanelItemAction.ChangeFontSize:
                        hero.ui.fontSizeHelper.IncrementFontSize();
                        break;

                    // With a Steam manager present, the leaderboard page is opened by sending
                    // OpenURL to the SteamOverlayHelper tagged object. Otherwise a red alert is
                    // shown.
                    case MassiveGuiPanelItemAction.ShowSteamLeaderboards:
                        if (hero.ui.steamManager != null)
                        {
                            GameObject.FindWithTag("SteamOverlayHelper").SendMessage("OpenURL", "http://steamcommunity.com/stats/STEAM_APP_ID/leaderboards/LEADERBOARD_ID");
                        }
                        else
                        {
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_ErrorNotLoggedIntoSteam"),
                                    AlertColor.Red, hero);
                        }
                        break;

                    case MassiveGuiPanelItemAction.UseKeyboard:
                        // In single-player, switching to keyboard from another input type also
                        // sets automatic device selection to -1 (off).
                        if (hero.ui.gameInfo.heroes.Count == 1 && hero.ui.gameInfo.PlayerInputTypes[hero.player.number - 1] != LocalCoopSetupInputType.Keyboard)
                        {
                            AutomaticDeviceSelectionManager.Global.SettingValue = -1;
                        }
                        // PlayerInputTypes is indexed by player.number - 1, because player numbers
                        // start at 1.
                        hero.ui.gameInfo.PlayerInputTypes[hero.player.number - 1] = LocalCoopSetupInputType.Keyboard;
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        hero.interactionText.UpdateButtonMaterial(hero);
                        HeroInput.SaveInputToFile(hero);
                        break;

                    // Gamepad choices are refused with a red alert when InControl reports no
                    // devices.
                    case MassiveGuiPanelItemAction.UseXboxGamepad:
                        if (AControllerIsConnected)
                        {
                            hero.ui.gameInfo.PlayerInputTypes[hero.player.number - 1] = LocalCoopSetupInputType.Xbox;
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                            hero.interactionText.UpdateButtonMaterial(hero);
                            HeroInput.SaveInputToFile(hero);
                        }
                        else
                        {
                            DisplayNoControllerDetectedAlert(hero);
                        }
                        break;

                    case MassiveGuiPanelItemAction.UsePlayStationGamepad:
                        if (AControllerIsConnected)
                        {
                            hero.ui.gameInfo.PlayerInputTypes[hero.player.number - 1] = LocalCoopSetupInputType.PlayStation;
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                            hero.interactionText.UpdateButtonMaterial(hero);
                            HeroInput.SaveInputToFile(hero);
                        }
                        else
                        {
                            DisplayNoControllerDetectedAlert(hero);
                        }
                        break;

                    case MassiveGuiPanelItemAction.ShowPlayerColumns:
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        hero.ui.playerColumnManager.ShowColumns(hero);
                        SlideDown();
                        break;

                    // Local co-op removes any KEYBOARD_COOP marker and sets loadLocalCoopScene.
                    // When more than one hero is playing and the cheat lines are hidden, it
                    // deletes the save for that hero count before starting.
                    case MassiveGuiPanelItemAction.CreateNewLocalCoopGame:
                        GameObject kbc = GameObject.FindWithTag("KEYBOARD_COOP");
                        if (kbc != null)
                            Destroy(kbc);
                        loadLocalCoopScene = true;
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        if (hero.ui.gameInfo.heroes.Count > 1 && !hero.ui.devConsole.cheatLines.gameObject.activeSelf)
                        {
                            GameSaver.DeleteSavedGameFile(hero.ui.gameInfo.heroes.Count);
                        }
                        CreateNewGame();
                        break;

                    case MassiveGuiPanelItemAction.CreateNewKeyboardCoopGame:
                        GameObject kbcGo = GameObject.FindWithTag("KEYBOARD_COOP");
                        if (kbcGo != null)
                            Destroy(kbcGo);
                        // Keyboard co-op creates a fresh KEYBOARD_COOP marker that survives the
                        // scene load. CreatePanelItemForEditControls checks for that marker to
                        // build the per-player controls entries.
                        GameObject newObjer = new GameObject();
                        newObjer.name = "KEYBOARD_COOP";
                        newObjer.tag = "KEYBOARD_COOP";
                        DontDestroyOnLoad(newObjer);
                        loadLocalCoopScene = true;
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        if (hero.ui.gameInfo.heroes.Count > 1 && !hero.ui.devConsole.cheatLines.gameObject.activeSelf)
                        {
                            GameSaver.DeleteSavedGameFile(hero.ui.gameInfo.heroes.Count);
                        }
                        CreateNewGame();
                        break;

                    case MassiveGuiPanelItemAction.TogglePunishment:
                        currentCategory.selectedItem.punishment.isEnabled = !currentCategory.selectedItem.punishment.isEnabled;
                        // The index is captured before UpdatePunishmentItems, and the item at the
                        // same index is selected again afterwards.
                        int newCurrentIndex = currentCategory.items.IndexOf(currentCategory.selectedItem);
                        // Enabled punishments get a green checkmark before the name and white
                        // text. Disabled ones use the punisher's deactivated colour.
                        string descString = (currentCategory.selectedItem.punishment.isEnabled ? "<color=#05cb00>" + Symbols.Checkmark + "</color> " : "") + LanguageManager.GetString(currentCategory.selectedItem.punishment.prefName);
                        string colorHex = currentCategory.selectedItem.punishment.isEnabled ? "#ffffff" : hero.ui.punisher.deactivatedColor;
                        currentCategory.selectedItem.SetText(descString, colorHex);
                        hero.ui.punisher.UpdatePunishmentItems();
                        currentCategory.SetSelectedItem(currentCategory.items[newCurrentIndex]);
                        string messageString;
                        if (currentCategory.selectedItem.punishment.isEnabled)
                        {
                            messageString = LanguageManager.GetString("MassiveGui_PunishmentACTIVATED");
                        }
                        else
                        {
                            messageString = LanguageManager.GetString("MassiveGui_PunishmentDEACTIVATED");
                        }
                        alert.ShowAlert(messageString, AlertColor.Green, hero);
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        hero.ui.punisher.UpdateBreadcrumb();
                        // punishmentsCat is made current again before finalPunishments is toggled.
                        hero.ui.punisher.punishmentsCat.SetAsCurrentCategory();
                        hero.ui.punisher.finalPunishments.TogglePunishment(currentCategory.selectedItem.punishment);
                        break;

                    // Opens the controls editor for the hero stored on the entry, or for this hero
                    // in the general case, and closes the menu.
                    case MassiveGuiPanelItemAction.EditControlsForKeyboardCoopPlayer:
                        hero.ui.editControls.ShowControls(currentCategory.selectedItem.keyboardCoopHero);
                        SlideDown();
                        break;

                    case MassiveGuiPanelItemAction.EditControls:
                        hero.ui.editControls.ShowControls(hero);
                        SlideDown();
                        break;

                    // Passes the hero's sacrificed-kittens count and the hero to the high scores
                    // screen, then closes the menu.
                    case MassiveGuiPanelItemAction.ShowHighScores:
                        hero.ui.highScoresGUI.ShowHighScores(hero.kittensSacrificed, hero);
                        SlideDown();
                        break;

                    case MassiveGuiPanelItemAction.ShowTutorial:
                        TimeScaleHelper.SetTimeScale(1);
                        hero.ui.tutorial.BeginTutorial();
                        // Selection resets to the first entry, so the menu reopens at the top.
                        currentCategory.SetSelectedItem(currentCategory.items[0]);
                        SlideDown();
                        break;

                    // Flips fullscreen mode only; nothing is saved here.
                    case MassiveGuiPanelItemAction.ToggleFullScreen:
                        Screen.fullScreen = !Screen.fullScreen;
                        break;

                    case MassiveGuiPanelItemAction.SetResolution:
                        // Mobile sizes are applied in fullscreen with refresh rate 0 and saved in
                        // PlayerPrefs. Desktop modes keep the current fullscreen state and the
                        // mode's refresh rate, and are not saved here.
                        if (currentCategory.selectedItem.useMobileScreenSize)
                        {
                            Debug.Log("Setting resolution to " + currentCategory.selectedItem.mobileScreenSize);
                            Screen.SetResolution(Mathf.RoundToInt(currentCategory.selectedItem.mobileScreenSize.x), Mathf.RoundToInt(currentCategory.selectedItem.mobileScreenSize.y),
                                    true, 0);
                            PlayerPrefs.SetInt("Mobile_ChosenScreenWidth", Mathf.RoundToInt(currentCategory.selectedItem.mobileScreenSize.x));
                            PlayerPrefs.SetInt("Mobile_ChosenScreenHeight", Mathf.RoundToInt(currentCategory.selectedItem.mobileScreenSize.y));
                            PlayerPrefsManager.SavePlayerPrefs();
                            hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        }
                        else
                        {
                            Screen.SetResolution(currentCategory.selectedItem.resolution.width, currentCategory.selectedItem.resolution.height,
                            Screen.fullScreen, currentCategory.selectedItem.resolution.refreshRate);
                        }
                        break;

                    // Sells the selected object. The sale is refused if it is the hero's only
                    // weapon, shield or outfit. Otherwise coins are shared among all heroes, and
                    // the entry and object are removed, or one unit is taken from a consumable
                    // stack.
                    case MassiveGuiPanelItemAction.Sell:
                        {
                            GameObject go = currentCategory.selectedItem.correspondingGameObject;
                            Weapon2 w = go.GetComponent<Weapon2>();
                            Shield s = go.GetComponent<Shield>();
                            Outfit o = go.GetComponent<Outfit>();
                            Hat h = go.GetComponent<Hat>();
                            InventoryItem goII = go.GetComponent<InventoryItem>();
                            // Weapons are counted through the inventory; shields and outfits
                            // through the equipment lists.
                            if (w != null && hero.inventory.GetWeaponCount() == 1)
                            {
                                alert.ShowAlert(LanguageManager.GetString("MassiveGui_CantSellYourOnlyWeapon"), 
                                        AlertColor.Red, hero);
                            }
                            else if (s != null && hero.em.shields.Count == 1)
                            {
                                alert.ShowAlert(LanguageManager.GetString("MassiveGui_CantSellYourOnlyShield"), 
                                        AlertColor.Red, hero);
                            }
                            else if (o != null && hero.em.outfits.Count == 1)
                            {
                                alert.ShowAlert(LanguageManager.GetString("MassiveGui_CantSellYourOnlyOutfit"), 
                                        AlertColor.Red, hero);
                            }
                            else
                            {
                                // The payout rounds 40% of the home price. Each hero receives an
                                // equal rounded share: 100 coins split between two heroes gives 50
                                // each, and between three gives round(33.3) = 33 each.
                                int coinsToGive = Mathf.RoundToInt(Merchant.GetPurchasePriceOfObject(go, MerchantType.Home) * MerchantSellReduction);

                                foreach (Hero h2 in hero.ui.gameInfo.heroes)
                                {
                                    h2.GiveCoins(Mathf.RoundToInt(coinsToGive / (hero.ui.gameInfo.heroes.Count * 1.0f)));
                                }
                                hero.stats.itemsSold++;
                                HeroCollectablesText.UpdateCoinText(hero);
                                hero.ui.vm.PlaySoundEffect(hero.coinSound);

                                bool removeSelectedItem = true;
                                Consumable c = go.GetComponent<Consumable>();
                                if (c != null)
                                {
                                    // Selling a consumable removes one unit. With units left, the
                                    // entry stays and its detail text is rebuilt in place; with
                                    // none left, the item leaves the inventory and the entry is
                                    // destroyed below.
                                    c.quantity--;
                                    if (c.quantity > 0)
                                    {
                                        removeSelectedItem = false;

                                        var currentConsumable = currentCategory.selectedItem.correspondingGameObject.GetComponent<Consumable>();

                                        var sellSb = new StringBuilder();
                                        sellSb.Append(currentConsumable.GetDescriptionForRightPanel());
                                        sellSb.Append("\n\n");
                                        sellSb.Append("<color=%COLOR%>");
                                        sellSb.Append(LanguageManager.GetString("MassiveGui_SellOneForXCoins"));
                                        sellSb.Append("</color>");
                                        sellSb.Replace("%COLOR%", Coin.fontColor);
                                        int reducedPrice = (int)(currentCategory.selectedItem
                                            .correspondingGameObject.GetComponent<MerchantValue>().coins * MerchantSellReduction);
                                        sellSb.Replace("%NUMBER%", NumberHelper.NumberFormat(reducedPrice));
                                        if (LanguageManager.Global.currentLanguage == Language.Russian)
                                        {
                                            sellSb.Replace("%RUSSIAN_COIN%", LanguageManager.GetRussianCoinStringFromCoins(reducedPrice));
                                        }
                                        var detailsAdd = sellSb.ToString();
                                        currentCategory.selectedItem.detailText = detailsAdd;
                                        rightPanel.text.text = currentCategory.selectedItem.detailText;
                                    }
                                    else
                                    {
                                        hero.inventory.items.Remove(c);
                                    }
                                }
                                else if (o != null)
                                {
                                    // After an outfit or shield is removed from its list, the
                                    // first remaining one is equipped if the sold one was worn.
                                    hero.em.outfits.Remove(o);
                                    if (hero.outfit == o)
                                    {
                                        hero.em.outfits[0].Equip(hero);
                                    }
                                }
                                else if (s != null)
                                {
                                    hero.em.shields.Remove(s);
                                    if (hero.shield == s)
                                    {
                                        hero.em.shields[0].Equip(hero);
                                    }
                                }
                                else if (w != null)
                                {
                                    WeaponWheelSlot slotWeaponWasIn = null;
                                    string tagType = w.gameObject.tag;

                                    // Check if we need to update the HUD, based on whether this is the last weapon of that type.
                                    // In other words, if you have 2 axes_30 equipped, and you sell one, you don't need to reassign a new axes weapon
                                    //                 if you have 1 axes_30 equipped, and you sell it, you do need a new axes weapon1 assigned.
                                    int weaponsOfThisType = 0;
                                    // Wheel slots are scanned only in single-player with
                                    // auto-equip on. The scan finds the slot holding the sold
                                    // weapon and counts wheel weapons with the same tag.
                                    if (hero.ui.gameInfo.heroes.Count == 1 && Hero.AutoEquipBetterLoot())
                                    {
                                        weaponsOfThisType = 0;
                                        foreach (WeaponWheelSlot slot in hero.ui.weaponWheel.slots)
                                        {
                                            if (slot.correspondingInventoryItem != null)
                                            {
                                                if (slot.correspondingInventoryItem.GetComponent<Weapon2>() == w)
                                                {
                                                    slotWeaponWasIn = slot;
                                                }
                                                if (slot.correspondingInventoryItem.gameObject.tag == w.gameObject.tag)
                                                {
                                                    weaponsOfThisType++;
                                                }
                                            }
                                        }
                                    }
                                    hero.inventory.items.Remove(w);

                                    // Only need to re-assign a weapon of this type if we just destroyed the last weapon of that type. 
                                    if (slotWeaponWasIn != null && weaponsOfThisType == 1)
                                    {
                                        // Automatically assign whatever the equipment attributes say is the best of the weapons in the inventory to
                                        // the weapon wheel
                                        Weapon2 bestWeapon = null;
                                        // If the sold weapon was the only wheel weapon of its tag,
                                        // the best remaining inventory weapon with that tag is
                                        // placed in the freed slot. GetBetterOrWorseIndicatorValue
                                        // returning 1 marks the candidate as better than the
                                        // current best.
                                        int lastComparison = 0;
                                        int betterOrWorse = 0;
                                        foreach (InventoryItem weapon2 in hero.inventory.items)
                                        {
                                            if (weapon2.gameObject.tag == tagType)
                                            {
                                                if (bestWeapon == null)
                                                {
                                                    bestWeapon = weapon2.GetComponent<Weapon2>();
                                                }
                                                else
                                                {
                                                    lastComparison = HeroEquipmentText.GetBetterOrWorseIndicatorValue(lastComparison,
                                                        bestWeapon.GetComponent<EquipmentAttributes>(), weapon2.GetComponent<EquipmentAttributes>(), ref betterOrWorse);
                                                    if (lastComparison == 1)
                                                    {
                                                        bestWeapon = weapon2.GetComponent<Weapon2>();
                                                    }
                                                }
                                            }

                                        }
                                        if (bestWeapon != null)
                                        {
                                            hero.ui.weaponWheel.AddInventoryItemToWheel(bestWeapon, slotWeaponWasIn);
                                        }
                                    }
                                }
                                else if (h != null)
                                {
                                    // Headgear is re-equipped only when the sold hat was worn and
                                    // at least one hat is left.
                                    hero.em.hats.Remove(h);
                                    if (hero.hat == h && hero.em.hats.Count > 0)
                                    {
                                        hero.em.hats[0].Equip(hero);
                                    }
                                }

                                if (removeSelectedItem)
                                {
                                    // The entry is destroyed first. The inventory item is then
                                    // removed, the first item is equipped if the removed one was
                                    // equipped, the item is removed from the wheel, and the object
                                    // is destroyed.
                                    currentCategory.DestroySelectedItem();

                                    // Need to do this after the panel item has been destroyed
                                    if (goII != null)
                                    {
                                        hero.inventory.items.Remove(goII);
                                        if (hero.inventory.equippedItem == goII)
                                        {
                                            hero.inventory.Equip(hero.inventory.items[0].gameObject, true);
                                        }
                                        hero.ui.weaponWheel.RemoveInventoryItemFromWheel(goII);
                                    }

                                    GameObject.Destroy(go);
                                }
                                alert.ShowAlert(LanguageManager.GetString("MassiveGui_TransactionComplete"), 
                                        AlertColor.Green, hero);
                            }
                            break;
                        }

                    // Closes the menu and resets the selection to the first entry.
                    case MassiveGuiPanelItemAction.SlideDown:
                        SlideDown();
                        currentCategory.SetSelectedItem(currentCategory.items[0]);
                        break;

                    // The target is an outfit, shield or hat when it has one of those components,
                    // checked in that order. Anything else is equipped through the inventory. An
                    // equip sound plays when RarityNames provides one.
                    case MassiveGuiPanelItemAction.Equip:
                        Outfit outfit = currentCategory.selectedItem.correspondingGameObject.GetComponent<Outfit>();
                        Shield shield = currentCategory.selectedItem.correspondingGameObject.GetComponent<Shield>();
                        Hat hat = currentCategory.selectedItem.correspondingGameObject.GetComponent<Hat>();
                        if (outfit != null)
                        {
                            outfit.Equip(hero);
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_OutfitEquipped"), 
                                    AlertColor.Green, hero);
                        }
                        else if (shield != null)
                        {
                            shield.Equip(hero);
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_ShieldEquipped"), 
                                    AlertColor.Green, hero);
                        }
                        else if (hat != null)
                        {
                            hat.Equip(hero);
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_HeadgearEquipped"), 
                                    AlertColor.Green, hero);
                        }
                        else
                        {
                            hero.inventory.Equip(currentCategory.selectedItem.correspondingGameObject, true);
                            alert.ShowAlert(LanguageManager.GetString("MassiveGui_ItemEquipped"), 
                                    AlertColor.Green, hero);
                        }
                        RarityNames rn = currentCategory.selectedItem.correspondingGameObject.GetComponent<RarityNames>();
                        if (rn != null && rn.equipSound != null)
                        {
                            hero.ui.vm.PlaySoundEffect(rn.equipSound);
                        }
                        break;

                    case MassiveGuiPanelItemAction.Purchase:
                        {
                            GameObject theObj = currentCategory.selectedItem.correspondingGameObject;
                            // Active punishments can block buying anti-stun or healing potions,
                            // with a red alert.
                            if (hero.ui.punisher.finalPunishments.NoAntiStunPotions() && theObj.GetComponent<AntiStunPotion>() != null)
                            {
                                alert.ShowAlert(LanguageManager.GetString("MassiveGui_NoAntiStunPotionsAllowed"), 
                                        AlertColor.Red, hero);
                            }
                            else if (hero.ui.punisher.finalPunishments.NoHealingPotions() && theObj.GetComponent<HealthPotion>() != null)
                            {
                                alert.ShowAlert(LanguageManager.GetString("MassiveGui_NoHealingPotionsAllowed"), 
                                        AlertColor.Red, hero);
                            }
                            else
                            {
                                // The cost uses the same formula as the listing: stored price plus
                                // rarity surcharge. The purchase happens only when the hero has at
                                // least that many coins.
                                int costWhenBuyingSomething = theObj.GetComponent<MerchantValue>().coins + GetExtraCoinCostWhenBuyingSomething(theObj.GetComponent<EquipmentAttributes>());
                                if (hero.coins >= costWhenBuyingSomething)
                                {
                                    hero.SpendCoins(costWhenBuyingSomething);
                                    hero.stats.itemsPurchased++;
                                    HeroCollectablesText.UpdateCoinText(hero);
                                    hero.ui.vm.PlaySoundEffect(hero.coinSound);
                                    Weapon2 w = theObj.GetComponent<Weapon2>();
                                    Shield s = theObj.GetComponent<Shield>();
                                    Garment g = theObj.GetComponent<Garment>();
                                    Consumable c = theObj.GetComponent<Consumable>();
                                    // A weapon is added to the inventory and equipped. Shields and
                                    // garments are equipped directly.
                                    if (w != null)
                                    {
                                        // Add weapon to inventory
                                        hero.inventory.AddItemToInventory(w);
                                        hero.inventory.Equip(w.gameObject, true);
                                    }
                                    else if (s != null)
                                    {
                                        s.Equip(hero);
                                    }
                                    else if (g != null)
                                    {
                                        g.Equip(hero);
                                    }
                                    else if (c != null)
                                    {
                                        // A consumable is bought as an instantiated copy, so the
                                        // merchant's own object stays. Only non-consumable entries
                                        // are destroyed from the list.
                                        GameObject theItem = (GameObject)Instantiate(c.gameObject);
                                        Consumable c2 = theItem.GetComponent<Consumable>();
                                        hero.inventory.AddItemToInventory(c2);
                                    }
                                    if (c == null)
                                    {
                                        currentCategory.DestroySelectedItem();
                                    }
                                    // When the current category has a merchant, the object leaves
                                    // that merchant's stock and its hero-items list is rebuilt.
                                    if (currentCategory.merchant != null)
                                    {
                                        currentCategory.merchant.itemsForSale.Remove(theObj);
                                        currentCategory.merchant.CreateHeroItemsCatAndPanelItems();
                                    }
                                    alert.ShowAlert(LanguageManager.GetString("MassiveGui_PurchaseComplete"), 
                                            AlertColor.Green, hero);
                                }
                                else
                                {
                                    alert.ShowAlert(LanguageManager.GetString("MassiveGui_InsufficientFunds"),
                                            AlertColor.Red, hero);
                                }
                            }
                            break;
                        }

                    case MassiveGuiPanelItemAction.CreateNewGame:
                        OnUserSelectedToStartNewSingleplayerGame();
                        break;

                    // Plays the select sound, disables the camera container, shows the overlay and
                    // calls ExecuteQuit after the overlay duration plus 0.1 s. Disabling this
                    // component stops Update from taking further input.
                    case MassiveGuiPanelItemAction.ExitGame:
                        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                        hero.ui.cameraContainer.enabled = false;
                        Time.timeScale = 1.0f;
                        hero.ui.bigBlackScreenOverlay.ShowOverlay();
                        Invoke("ExecuteQuit", BigBlackScreenOverlay.duration + 0.1f);
                        GetComponent<MassiveGui>().enabled = false;
                        break;

                    // Makes the parent of the current category current.
                    case MassiveGuiPanelItemAction.ReturnToParentMenu:
                        currentCategory.parentCategory.SetAsCurrentCategory();
                        break;

                    case MassiveGuiPanelItemAction.RaiseMusicLevel:
                        hero.ui.vm.RaiseMusicLevel();
                        break;

                    case MassiveGuiPanelItemAction.LowerMusicLevel:
                        hero.ui.vm.LowerMusicLevel();
                        break;

                    case MassiveGuiPanelItemAction.RaiseSfxLevel:
                        hero.ui.vm.RaiseSfxLevel();
                        break;

                    case MassiveGuiPanelItemAction.LowerSfxLevel:
                        hero.ui.vm.LowerSfxLevel();
                        break;

                    default:
                        Debug.LogWarning("WARNING: NO CASE SET FOR " + currentCategory.selectedItem.action);
                        break;
                }
            }
            else if (doKeyboardConfirm && currentCategory.selectedItem != null && currentCategory.selectedItem == musicPanelItem)
            {
                // Confirm on the music entry steps the level up. At 10 it sets the level to 0 and
                // calls LowerMusicLevel instead. The effects entry below works the same way.
                if (hero.ui.vm.musicLevel == 10)
                {
                    hero.ui.vm.musicLevel = 0;
                    hero.ui.vm.LowerMusicLevel();
                }
                else
                {
                    hero.ui.vm.RaiseMusicLevel();
                }
            }
            else if (doKeyboardConfirm && currentCategory.selectedItem != null && currentCategory.selectedItem == soundEffectsPanelItem)
            {
                if (hero.ui.vm.sfxLevel == 10)
                {
                    hero.ui.vm.sfxLevel = 0;
                    hero.ui.vm.LowerSfxLevel();
                }
                else
                {
                    hero.ui.vm.RaiseSfxLevel();
                }
            }
            else if (doKeyboardConfirm && currentCategory.selectedItem != null && currentCategory.selectedItem == decalLimitPanelItem)
            {
                // Confirm cycles decal notches from 0 to 10 and wraps 10 back to 0, then saves and
                // sets the limit to notches × 50.
                int wantedNotches = PlayerPrefs.GetInt("DecalLimitNotches");
                if (wantedNotches < 10)
                {
                    wantedNotches++;
                }
                else
                {
                    wantedNotches = 0;
                }
                PlayerPrefs.SetInt("DecalLimitNotches", wantedNotches);
                PlayerPrefsManager.SavePlayerPrefs();
                hero.levelCreator.decalLimit = wantedNotches * 50;
                hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
            }
            else if (doKeyboardConfirm && currentCategory.selectedItem != null && currentCategory.selectedItem.categoryToActivate != null)
            {
                // Opens the entry's category and returns, skipping this frame's selection move and
                // right-panel refresh.
                hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
                currentCategory.selectedItem.categoryToActivate.SetAsCurrentCategory();
                return;
            }
        }

        // A requested move is applied only when the index changes and an item is selected. With no
        // selection, the computed index is not used.
        if (wantedIndex > -10)
        {
            if (wantedIndex != currentIndex)
            {
                if (currentCategory.selectedItem != null)
                {
                    currentCategory.SetSelectedItem(currentCategory.items[wantedIndex]);
                    hero.ui.vm.PlaySoundEffect(leftPanel.itemUpDownSound);
                }
            }
        }
        // The right panel is refreshed every frame that reaches this point.
        rightPanel.UpdateDetails(hero);
    }

    /// <summary>
    /// Called by name through Invoke from the ExitGame case.
    /// </summary>
    public void ExecuteQuit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Starts a new game only while the level creator is Idle. The state is set to CreatingLevel
    /// right away, so repeated calls in the next frames do nothing.
    /// </summary>
    public void CreateNewGame()
    {
        LevelCreator lc = hero.levelCreator;
        if (lc.state == LevelCreatorState.Idle)
        {
            hero.ui.cameraContainer.enabled = false;
            TimeScaleHelper.SetTimeScale(1.0f);
            AudioListener.pause = false;
            Destroy(GameObject.FindGameObjectWithTag("LevelModifier"));
            lc.state = LevelCreatorState.CreatingLevel;
            hero.ui.bigBlackScreenOverlay.ShowOverlay();
            // After the overlay duration, either the co-op setup scene is loaded or the level
            // creator's LoadNewLevel runs, depending on loadLocalCoopScene.
            if (loadLocalCoopScene)
            {
                Invoke("LoadLocalCoopSetupScene", BigBlackScreenOverlay.duration);
            }
            else
            {
                lc.Invoke("LoadNewLevel", BigBlackScreenOverlay.duration);
            }
            PlayerPrefsManager.SavePlayerPrefs();
            // The component is disabled only while the hero is alive. Destroying the
            // ChallengeManager's GameObject clears the challenge state for the new game.
            if (hero.isAlive)
            {
                base.enabled = false;
            }
            Destroy(ChallengeManager.Get().gameObject);
        }
    }

    /// <summary>
    /// Called by name through Invoke from CreateNewGame.
    /// </summary>
    public void LoadLocalCoopSetupScene()
    {
        Application.LoadLevel("LocalCoopSetup");
    }

    /// <summary>
    /// Lays out every frame piece in screen pixels. The outer background is sized and centred
    /// first. Borders, shadows and corners are then placed from it, followed by the title, the left
    /// and right panels, the icon and the hints. Later pieces read rectangles assigned just before
    /// them, so the order matters.
    /// </summary>
    public void UpdatePositions()
    {
        int padding = 25;
        Rect bRect = background.pixelInset;

        // With 25 px padding, width is the smaller of screen width - 75 and 1024 × fontScale. At
        // scale 1, a 1920-wide screen gives 1024 and an 800-wide screen gives 725.
        bRect.width = Mathf.Min(Screen.width - (padding * 3), 1024 * FontSizeHelper.fontScale);

        bool usingIphoneX = false;
        if (!usingIphoneX)
        {
            // Screens 480 px tall or less use height - 25. Taller screens use the smaller of
            // height - 75 and 768 × fontScale, so 1080 gives 768.
            if (Screen.height <= 480)
            {
                bRect.height = Screen.height - padding;
            }
            else
            {
                bRect.height = Mathf.Min(Screen.height - (padding * 3), 768 * FontSizeHelper.fontScale);
            }
        }

        // With a mobile button area, the box loses 5% of screen height and is raised by 2.5%.
        if (hero.mobileButtonArea != null && !usingIphoneX)
        {
            bRect.height -= (Screen.height * 0.05f);
        }

        bRect.x = (Screen.width * 0.5f) - (background.pixelInset.width * 0.5f);

        if (usingIphoneX)
        {
            float rectHeight = Screen.height - bRect.height - 20;
            bRect.y = rectHeight;
        }
        else
        {
            bRect.y = (Screen.height * 0.5f) - (background.pixelInset.height * 0.5f);
        }

        if (hero.mobileButtonArea != null && !usingIphoneX)
        {
            bRect.y += (Screen.height * 0.025f);
        }
        background.pixelInset = bRect;

        // The top border spans the background plus one border width on each side.
        Rect btRect = borderTop.pixelInset;
        btRect.y = background.pixelInset.y + background.pixelInset.height;
        btRect.x = background.pixelInset.x - borderLeft.pixelInset.width;
        btRect.width = background.pixelInset.width + (borderLeft.pixelInset.width * 2);
        borderTop.pixelInset = btRect;

        Rect brRect = borderRight.pixelInset;
        brRect.x = background.pixelInset.x + background.pixelInset.width;
        brRect.y = background.pixelInset.y;
        brRect.height = background.pixelInset.height;
        borderRight.pixelInset = brRect;

        // The bottom and left borders use a negative width or height, anchored at the far edge, so
        // they cover the same span in the opposite direction.
        Rect bbRect = borderBottom.pixelInset;
        bbRect.y = background.pixelInset.y;
        bbRect.x = background.pixelInset.x + background.pixelInset.width;
        bbRect.width = background.pixelInset.width * -1;
        borderBottom.pixelInset = bbRect;

        Rect blRect = borderLeft.pixelInset;
        blRect.x = background.pixelInset.x - borderLeft.pixelInset.width;
        blRect.y = background.pixelInset.y + background.pixelInset.height;
        blRect.height = background.pixelInset.height * -1;
        borderLeft.pixelInset = blRect;

        // Inner shadows sit inside the background along each edge. The side and bottom shadows
        // start one bottom-border thickness above the background's base.
        Rect isRectTop = innerShadowTop.pixelInset;
        isRectTop.y = background.pixelInset.y + background.pixelInset.height - innerShadowTop.pixelInset.height;
        isRectTop.x = background.pixelInset.x;
        isRectTop.width = background.pixelInset.width;
        innerShadowTop.pixelInset = isRectTop;

        Rect isRectRight = innerShadowRight.pixelInset;
        isRectRight.x = background.pixelInset.x + background.pixelInset.width;
        isRectRight.y = background.pixelInset.y + borderBottom.pixelInset.height;
        isRectRight.height = background.pixelInset.height - borderBottom.pixelInset.height;
        innerShadowRight.pixelInset = isRectRight;

        Rect isRectBottom = innerShadowBottom.pixelInset;
        isRectBottom.width = background.pixelInset.width;
        isRectBottom.y = background.pixelInset.y + borderBottom.pixelInset.height;
        isRectBottom.x = background.pixelInset.x;
        innerShadowBottom.pixelInset = isRectBottom;

        Rect isRectLeft = innerShadowLeft.pixelInset;
        isRectLeft.x = background.pixelInset.x;
        isRectLeft.y = background.pixelInset.y + borderBottom.pixelInset.height;
        isRectLeft.height = background.pixelInset.height - borderBottom.pixelInset.height;
        innerShadowLeft.pixelInset = isRectLeft;

        // Outer shadows sit outside the borders. Mathf.Abs is needed wherever a size comes from
        // the negative bottom or left border rectangles.
        Rect osRectTop = outerShadowTop.pixelInset;
        osRectTop.y = borderTop.pixelInset.y + borderTop.pixelInset.height;
        osRectTop.x = borderTop.pixelInset.x;
        osRectTop.width = borderTop.pixelInset.width;
        outerShadowTop.pixelInset = osRectTop;

        Rect osRectRight = outerShadowRight.pixelInset;
        osRectRight.x = borderRight.pixelInset.x + borderRight.pixelInset.width;
        osRectRight.y = borderRight.pixelInset.y;
        osRectRight.height = borderRight.pixelInset.height + borderTop.pixelInset.height;
        outerShadowRight.pixelInset = osRectRight;

        Rect osRectBottom = outerShadowBottom.pixelInset;
        osRectBottom.y = borderBottom.pixelInset.y - outerShadowBottom.pixelInset.height;
        osRectBottom.x = borderBottom.pixelInset.x - Mathf.Abs(borderBottom.pixelInset.width) - borderLeft.pixelInset.width;
        osRectBottom.width = Mathf.Abs(borderBottom.pixelInset.width) + (borderLeft.pixelInset.width * 2);
        outerShadowBottom.pixelInset = osRectBottom;

        Rect osRectLeft = outerShadowLeft.pixelInset;
        osRectLeft.height = Mathf.Abs(borderLeft.pixelInset.height) + (borderBottom.pixelInset.height);
        osRectLeft.x = borderLeft.pixelInset.x - outerShadowLeft.pixelInset.width;
        osRectLeft.y = background.pixelInset.y;
        outerShadowLeft.pixelInset = osRectLeft;

        // The corners follow one another: bottom-right takes top-right's x, bottom-left takes
        // bottom-right's y, and top-left takes bottom-left's x.
        Rect csRectTopRight = cornerShadowTopRight.pixelInset;
        csRectTopRight.x = borderTop.pixelInset.x + borderTop.pixelInset.width;
        csRectTopRight.y = borderTop.pixelInset.y + borderTop.pixelInset.height;
        cornerShadowTopRight.pixelInset = csRectTopRight;

        Rect csRectBottomRight = cornerShadowBottomRight.pixelInset;
        csRectBottomRight.x = cornerShadowTopRight.pixelInset.x;
        csRectBottomRight.y = borderBottom.pixelInset.y - cornerShadowBottomRight.pixelInset.height;
        cornerShadowBottomRight.pixelInset = csRectBottomRight;

        Rect csRectBottomLeft = cornerShadowBottomLeft.pixelInset;
        csRectBottomLeft.x = borderLeft.pixelInset.x - cornerShadowBottomLeft.pixelInset.width;
        csRectBottomLeft.y = cornerShadowBottomRight.pixelInset.y;
        cornerShadowBottomLeft.pixelInset = csRectBottomLeft;

        Rect csRectTopLeft = cornerShadowTopLeft.pixelInset;
        csRectTopLeft.x = cornerShadowBottomLeft.pixelInset.x;
        csRectTopLeft.y = outerShadowTop.pixelInset.y;
        cornerShadowTopLeft.pixelInset = csRectTopLeft;

        // The breadcrumb sits 15 px below the top border at the left panel's x. The title goes
        // below the breadcrumb's rendered height.
        int titleTextSpacing = 15;
        Vector2 titleCrumbOffset = breadcrumbTrail.text.pixelOffset;
        titleCrumbOffset.y = borderTop.pixelInset.y - titleTextSpacing;
        titleCrumbOffset.x = leftPanel.background.pixelInset.x;
        breadcrumbTrail.text.pixelOffset = titleCrumbOffset;

        float extraLeftPanelPadding = 30;
        int actionTextHalfPadding = 0;
        Vector2 titleOffset = titleText.pixelOffset;
        titleOffset.y = breadcrumbTrail.text.pixelOffset.y - breadcrumbTrail.text.GetScreenRect().height - titleTextSpacing + 2;
        titleOffset.x = background.pixelInset.x + 57;
        titleText.pixelOffset = titleOffset;

        Rect lpRect = leftPanel.background.pixelInset;
        // The left panel is a third of the background width minus padding. Its height subtracts
        // two 30 px paddings, the title height and one more padding. A 1024×768 background with a
        // 30 px title gives about 312.9 × 653.
        lpRect.width = (background.pixelInset.width * 0.33f) - padding;
        lpRect.x = background.pixelInset.x + padding;
        lpRect.height = background.pixelInset.height - extraLeftPanelPadding - titleText.GetScreenRect().height - extraLeftPanelPadding - padding - actionTextHalfPadding;
        lpRect.y = background.pixelInset.y + padding;
        leftPanel.background.pixelInset = lpRect;

        Rect lpbtRect = leftPanel.borderTop.pixelInset;
        lpbtRect.y = leftPanel.background.pixelInset.y + leftPanel.background.pixelInset.height;
        lpbtRect.width = leftPanel.background.pixelInset.width + (leftPanel.borderRight.pixelInset.width * 2);
        lpbtRect.x = leftPanel.background.pixelInset.x - leftPanel.borderRight.pixelInset.width;
        leftPanel.borderTop.pixelInset = lpbtRect;

        Rect lpbrRect = leftPanel.borderRight.pixelInset;
        lpbrRect.x = leftPanel.background.pixelInset.x + leftPanel.background.pixelInset.width;
        lpbrRect.height = leftPanel.background.pixelInset.height;
        lpbrRect.y = leftPanel.background.pixelInset.y;
        leftPanel.borderRight.pixelInset = lpbrRect;

        Rect lpbbRect = leftPanel.borderBottom.pixelInset;
        lpbbRect.x = leftPanel.background.pixelInset.x + leftPanel.background.pixelInset.width;
        lpbbRect.width = leftPanel.background.pixelInset.width * -1;
        lpbbRect.y = leftPanel.background.pixelInset.y;
        leftPanel.borderBottom.pixelInset = lpbbRect;

        Rect lpblRect = leftPanel.borderLeft.pixelInset;
        lpblRect.x = leftPanel.background.pixelInset.x - leftPanel.borderLeft.pixelInset.width;
        lpblRect.height = leftPanel.background.pixelInset.height * -1;
        lpblRect.y = leftPanel.background.pixelInset.y + leftPanel.background.pixelInset.height;
        leftPanel.borderLeft.pixelInset = lpblRect;

        Rect lpsRectTop = leftPanel.shadowTop.pixelInset;
        lpsRectTop.y = leftPanel.borderTop.pixelInset.y + leftPanel.borderTop.pixelInset.height;
        lpsRectTop.width = leftPanel.borderTop.pixelInset.width;
        lpsRectTop.x = leftPanel.borderTop.pixelInset.x;
        leftPanel.shadowTop.pixelInset = lpsRectTop;

        Rect lpsRectRight = leftPanel.shadowRight.pixelInset;
        lpsRectRight.y = leftPanel.borderRight.pixelInset.y;
        lpsRectRight.height = leftPanel.borderRight.pixelInset.height;
        lpsRectRight.x = leftPanel.borderRight.pixelInset.x + leftPanel.borderRight.pixelInset.width;
        leftPanel.shadowRight.pixelInset = lpsRectRight;

        Rect lpsRectBottom = leftPanel.shadowBottom.pixelInset;
        lpsRectBottom.x = leftPanel.borderBottom.pixelInset.x - Mathf.Abs(leftPanel.borderBottom.pixelInset.width);
        lpsRectBottom.width = Mathf.Abs(leftPanel.borderBottom.pixelInset.width);
        lpsRectBottom.y = leftPanel.background.pixelInset.y - leftPanel.shadowBottom.pixelInset.height;
        leftPanel.shadowBottom.pixelInset = lpsRectBottom;

        Rect lpsRectLeft = leftPanel.shadowLeft.pixelInset;
        lpsRectLeft.x = leftPanel.borderLeft.pixelInset.x - leftPanel.shadowLeft.pixelInset.width;
        lpsRectLeft.height = Mathf.Abs(leftPanel.borderLeft.pixelInset.height);
        lpsRectLeft.y = leftPanel.borderLeft.pixelInset.y - Mathf.Abs(leftPanel.borderLeft.pixelInset.height);
        leftPanel.shadowLeft.pixelInset = lpsRectLeft;

        // The right panel takes the remaining width, background - left - 75, which is about 636.1
        // for the example above. It is placed 25 px inside the outer right border, with the same y
        // and height as the left panel.
        Rect rpRect = rightPanel.background.pixelInset;
        rpRect.width = background.pixelInset.width - leftPanel.background.pixelInset.width - (padding * 3);
        rpRect.x = borderRight.pixelInset.x - padding - rightPanel.background.pixelInset.width;
        rpRect.y = leftPanel.background.pixelInset.y;
        rpRect.height = leftPanel.background.pixelInset.height;
        rightPanel.background.pixelInset = rpRect;

        // The right panel's borders and shadows reuse the left panel's vertical coordinates, so
        // both panels stay aligned.
        Rect rpbtRect = rightPanel.borderTop.pixelInset;
        rpbtRect.width = rightPanel.background.pixelInset.width + rightPanel.borderRight.pixelInset.width;
        rpbtRect.x = rightPanel.background.pixelInset.x;
        rpbtRect.y = leftPanel.borderTop.pixelInset.y;
        rightPanel.borderTop.pixelInset = rpbtRect;

        Rect rpbrRect = rightPanel.borderRight.pixelInset;
        rpbrRect.x = rightPanel.background.pixelInset.x + rightPanel.background.pixelInset.width;
        rpbrRect.height = leftPanel.borderRight.pixelInset.height;
        rpbrRect.y = leftPanel.borderRight.pixelInset.y;
        rightPanel.borderRight.pixelInset = rpbrRect;

        Rect rpbbRect = rightPanel.borderBottom.pixelInset;
        rpbbRect.y = leftPanel.borderBottom.pixelInset.y;
        rpbbRect.x = rightPanel.borderRight.pixelInset.x;
        rpbbRect.width = (rightPanel.borderTop.pixelInset.width * -1) + rightPanel.borderLeft.pixelInset.width;
        rightPanel.borderBottom.pixelInset = rpbbRect;

        Rect rpblRect = rightPanel.borderLeft.pixelInset;
        rpblRect.x = rightPanel.background.pixelInset.x;
        rpblRect.height = rightPanel.borderRight.pixelInset.height * -1;
        rpblRect.y = leftPanel.borderLeft.pixelInset.y;
        rightPanel.borderLeft.pixelInset = rpblRect;

        Rect rpsRectTop = rightPanel.shadowTop.pixelInset;
        rpsRectTop.y = leftPanel.shadowTop.pixelInset.y;
        rpsRectTop.width = rightPanel.borderTop.pixelInset.width;
        rpsRectTop.x = rightPanel.borderTop.pixelInset.x;
        rightPanel.shadowTop.pixelInset = rpsRectTop;

        Rect rpsRectRight = rightPanel.shadowRight.pixelInset;
        rpsRectRight.x = rightPanel.borderRight.pixelInset.x + rightPanel.borderRight.pixelInset.width;
        rpsRectRight.height = rightPanel.borderRight.pixelInset.height;
        rpsRectRight.y = leftPanel.borderRight.pixelInset.y;
        rightPanel.shadowRight.pixelInset = rpsRectRight;

        Rect rpsRectBottom = rightPanel.shadowBottom.pixelInset;
        rpsRectBottom.x = rightPanel.shadowTop.pixelInset.x;
        rpsRectBottom.width = rightPanel.shadowTop.pixelInset.width;
        rpsRectBottom.y = leftPanel.shadowBottom.pixelInset.y;
        rightPanel.shadowBottom.pixelInset = rpsRectBottom;

        Rect rpsRectLeft = rightPanel.shadowLeft.pixelInset;
        rpsRectLeft.x = rightPanel.borderLeft.pixelInset.x - rightPanel.shadowLeft.pixelInset.width;
        rpsRectLeft.y = leftPanel.shadowLeft.pixelInset.y;
        rpsRectLeft.height = leftPanel.shadowLeft.pixelInset.height;
        rightPanel.shadowLeft.pixelInset = rpsRectLeft;

        // The icon's position is reset from the left panel and title every frame. The shifts below
        // therefore never accumulate.
        Rect tiRect = titleIcon.pixelInset;
        tiRect.x = leftPanel.background.pixelInset.x;
        tiRect.y = titleText.pixelOffset.y - 34;
        titleIcon.pixelInset = tiRect;

        // Inventory and weapons titles move 16 px right, and the shields icon moves 9 px left. Any
        // other category's title moves to the breadcrumb's x. Each category's own offsets are then
        // added.
        if (currentCategory.iconTexture == titleTextureInventory)
        {
            // Move it to the right
            Vector2 vo = titleText.pixelOffset;
            vo.x += 16;
            titleText.pixelOffset = vo;
        }
        else if (currentCategory.iconTexture == titleTextureShields)
        {
            Rect Ti = titleIcon.pixelInset;
            Ti.x -= 9;
            titleIcon.pixelInset = Ti;
        }
        else if (currentCategory.iconTexture == titleTextureWeapons)
        {
            // Move it to the right (just like inventory)
            Vector2 vo = titleText.pixelOffset;
            vo.x += 16;
            titleText.pixelOffset = vo;
        }
        else
        {
            // Move this section fully to the breadcrumb offset
            Vector2 tileOffsetTemp = titleText.pixelOffset;
            tileOffsetTemp.x = breadcrumbTrail.text.pixelOffset.x;
            titleText.pixelOffset = tileOffsetTemp;
        }

        Vector2 v3 = titleText.pixelOffset;
        v3.x += currentCategory.titleTextXOffset;
        titleText.pixelOffset = v3;
        Rect tirect = titleIcon.pixelInset;
        tirect.x += currentCategory.titleIconXOffset;
        titleIcon.pixelInset = tirect;

        // The title shadow is offset 2 px right and 2 px down from the title.
        Vector2 titleShadow = titleTextShadow.pixelOffset;
        titleShadow.y = titleText.pixelOffset.y - 2;
        titleShadow.x = titleText.pixelOffset.x + 2;
        titleTextShadow.pixelOffset = titleShadow;

        // Item positions and the selector follow the left panel's new rectangle.
        leftPanel.UpdateItemPositions();
        leftPanel.selector.UpdatePosition();

        // The hints go 15 px right of the right panel's border and 19 px above the top of the left
        // panel's border. The shadow is offset by 2 px.
        Vector2 actionsPosition = actions.pixelOffset;
        actionsPosition.x = rightPanel.borderRight.pixelInset.x + titleTextSpacing;
        actionsPosition.y = leftPanel.borderRight.pixelInset.y + leftPanel.borderRight.pixelInset.height + titleTextSpacing + 4;
        actions.pixelOffset = actionsPosition;

        Vector2 actionsShadowPosition = actionsShadow.pixelOffset;
        actionsShadowPosition.x = actions.pixelOffset.x + 2;
        actionsShadowPosition.y = actions.pixelOffset.y - 2;
        actionsShadow.pixelOffset = actionsShadowPosition;

        // The background is reactivated here if something turned it off.
        if (!background.gameObject.activeSelf)
        {
            background.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Starts single-player by removing the KEYBOARD_COOP marker and any root NewGameInfo object.
    /// When exactly one hero is playing and the cheat lines are hidden, it deletes the
    /// single-player save, then hands over to CreateNewGame.
    /// </summary>
    public void OnUserSelectedToStartNewSingleplayerGame()
    {
        GameObject kbc = GameObject.FindWithTag("KEYBOARD_COOP");
        if (kbc != null)
            Destroy(kbc);
        hero.ui.vm.PlaySoundEffect(leftPanel.itemSelectSound);
        GameObject newGameInfo = GameObject.Find("/NewGameInfo");
        if (newGameInfo != null)
        {
            Destroy(newGameInfo);
        }
        if (hero.ui.gameInfo.heroes.Count == 1 && !hero.ui.devConsole.cheatLines.gameObject.activeSelf)
        {
            GameSaver.DeleteSavedGameFile(1);
        }
        CreateNewGame();
    }
}
