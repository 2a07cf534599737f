/*
 * Serves as the scene-wide hub for the heads-up display. The inspector fills its public fields
 * with HUD objects, particle systems and helpers, and other code reaches them through GetUI, which
 * finds the active object tagged "UI". Awake looks up the hero once, passes it to several HUD
 * components, activates the warning and black-screen overlay objects, and resolves the object
 * tagged SteamManager. The other methods toggle the corner GUIs, or move a shared particle system
 * to a world point or next to a HUD icon and emit a burst there.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using UnityEngine;

public class MyUI : MonoBehaviour
{
    public ShrinePopUp shrinePopUp;
    public List<PlayerIndicator> playerIndicators = new List<PlayerIndicator>();
    public List<SpriteRenderer> redArrows = new List<SpriteRenderer>();
    public GameObject playerIndicatorsContainer;
    public ParticleSystem bloatExplosionParticles;
    public ParticleSystem feelerMouthParticles;
	[Tooltip("HELLO")]
	public RoomNumber challengeInfo;
    public GameObject warningNotConnectedToSteam;
    public GameObject savedGameLoadedOkay;
    public InputDeviceReassigner inputDeviceReassigner;
    public NewCanvas newCanvas;
    public GameObject warningMessageObject;
	public ParticleSystem spikedClubExplosionParticles;
	public WeaponWheel weaponWheel;
	public GameObject decalCounter;
	public GameObject canvasInteractionText;
	public GameObject steamManager;
	public FontSizeHelper fontSizeHelper;
	public GameObject achievementHelper;
	public GUIText debugRightTrigger;
	public ParticleSystem archerKnockbackSparks;
	public ParticleSystem revivalSplash;
    public PlayerColumnManager playerColumnManager;
    public GameObject singleplayerHUD;
    public PlayerHudManager playerHudManager;

	/// <summary>
	/// Called by name through Invoke, one second after Awake, and only when an object tagged
	/// IS_STEAM exists. If no active object tagged SteamManager can be found at that moment, the
	/// warning object is shown. This method never hides the warning again.
	/// </summary>
	public void CheckIfConnectedToSteam () {
		GameObject obj = GameObject.FindWithTag("SteamManager");
		if(obj == null) {
			warningNotConnectedToSteam.SetActive(true);
		}
	}

	/// <summary>
	/// Reads the saved blood setting on every call, so a change takes effect on the next hit. With
	/// blood allowed, the one shared bloodSplash system is moved to v and emits 13 to 18 particles,
	/// because the int overload of Random.Range excludes its upper bound. With blood off, the
	/// global family-friendly sparks are moved to v and emit a fixed 30 particles.
	/// </summary>
	public void EmitBloodSplashAtPosition(Vector3 v) {
        if (SettingsManager.Global.savedSettings.allowBlood) {
            bloodSplash.transform.position = v;
            bloodSplash.Emit(UnityEngine.Random.Range(13, 19));
        } else {
            ParticleManager.Global.familyFriendlyHitSparks.transform.position = v;
            ParticleManager.Global.familyFriendlyHitSparks.Emit(30);
        }
	}

	public GameInfo gameInfo;
    public ParticleSystem bloodSplash;
	public TreasureChestPopUp treasureChestPopUp;
    public ParticleSystem conductorGhost;
    public PoolManager poolManager;
    public ItemNames itemNames;
	public SoundHelper soundHelper;
	public VolumeManager vm;
	public YouHaveDied youHaveDied;

    public GameObject heroEquipmentText;
    public HeroEquipmentTextFadeOut heroEquipmentTextFadeOut;
    public GameObject heroHealthText;
	[Header("Room Name")]
    public GameObject roomName;
    public BigBlackScreenOverlay bigBlackScreenOverlay;
    public HeroCollectablesText collectablesText;
    public InteractionText interactionText;
    public AudioSource youHaveDiedSound;
	public BloodOverlay bloodOverlay;
    public GUITexture stunOverlay;
    public WaypointManager waypointManager;
	public ParticleSystem pinwheelSparks;
	public ParticleSystem starSparklesGet;
	public ParticleSystem monsterRespawnSmoke;
    public GUITexture levelUp;
	public IntermissionText intermissionText;
	public ParticleSystem maxSoulsIncreasedSparkles;
	public ParticleSystem maxHealthIncreasedSparkles;
	public HeroCollectablesInstructions heroCollectablesInstructions;
	public ParticleSystem lightningSparksHit;
	public DamageIndicator damageIndicator;
	public GUIText instructionText;
	public EditControls editControls;
	public AudioSource editControlsCloseSound;
	public Cutscene cutscene;
	public GameObject cutsceneBlackBars;
	public CameraContainer cameraContainer;
	public HomeTownManager homeTownManager;
	public Transform creatureHealthBars;
	public AudioSource newObjectiveSound;
	public ParticleSystem healthPotionEffectForGui;
	public SpriteRenderer heartIconGlow;
	public GuiIconGlow coinIconGlow;
	public GuiIconGlow keyIconGlow;
	public GuiIconGlow soulIconGlow;
    public Camera aboveTheGuiCamera;
    public HeroBloodRadiusOverlay heroBloodRadiusOverlay;
    public ParticleSystem iceWandBoltExplosion;
    public ParticleSystem icicleShattering;
    public FontManager fontManager;
    public ParticleSystem bloodSplashEffect;
    public PrefabMaster prefabMaster;
    public GameObject cornerGUIs;
    public Tutorial tutorial;
    public HighScoresGUI highScoresGUI;
    public CombatLog combatLog;
    public BigRoomText bigRoomText;
    public LevelUpSoulExplosion levelUpSoulExplosion;
    public DevConsole devConsole;
    public LoadingBar loadingBar;
    public MassiveGui massiveGui;

	public void ShowCornerGUIs () {
		cornerGUIs.SetActive(true);
	}

	public void HideCornerGUIs () {
		cornerGUIs.SetActive(false);
	}

    public Hero hero;
    public Punisher punisher;

	/// <summary>
	/// The hero is fetched first because every assignment that follows hands this same instance to
	/// a HUD component.
	/// </summary>
	public void Awake () {
        hero = Hero.GetHero();
		
		if(!warningMessageObject.activeSelf) {
			warningMessageObject.SetActive(true);
		}

        heroBloodRadiusOverlay.hero = hero;

        heroCollectablesInstructions.hero = hero;

        bigBlackScreenOverlay.hero = hero;
        bigBlackScreenOverlay.gameObject.SetActive(true);

        HeroCollectablesText.UpdateSoulText(hero);
        heroHealthText.GetComponent<HeroHealthText>().hero = hero;

        highScoresGUI.hero = hero;

        poolManager.hero = hero;

        // Any SteamManager object assigned in the inspector is discarded here. The field is filled
        // again only when an object tagged IS_STEAM exists, and the delayed connection check is
        // scheduled only in that case.
        steamManager = null;

        if (GameObject.FindWithTag("IS_STEAM") != null) {
            steamManager = GameObject.FindWithTag("SteamManager");
            Invoke("CheckIfConnectedToSteam", 1.0f);
        }

        // Destroys the found SteamManager object when it is inactive in its own hierarchy; an
        // active one is kept.
        if(steamManager != null) {
            if(!steamManager.activeSelf) {
                Debug.Log("Destroying steamManager");
                GameObject.Destroy(steamManager);
            }
        }
    }

	/// <summary>
	/// Finds the SWORD icon and the HeroAttackPowerText label under heroHealthText and averages
	/// their right edges in screen pixels; right edges of 100 and 140 give 120. That screen point
	/// is converted to world space, and the burst of 47 particles comes from the
	/// maxHealthIncreasedSparkles system.
	/// </summary>
	public void EmitAttackPowerIncreasedSparkles () {
		GUITexture g = heroHealthText.transform.Find("SWORD").GetComponent<GUITexture>();
		GUIText mhealth = heroHealthText.transform.Find("HeroAttackPowerText").GetComponent<GUIText>();
		Rect r = g.GetScreenRect();
		Rect r2 = mhealth.GetScreenRect();
		float xMax = (r.xMax + r2.xMax)/2;
		// The height is fixed at 25 pixels above the bottom of the screen. Only x and y of the
		// converted point are used, so the particle system keeps its own z.
		Vector3 v = aboveTheGuiCamera.ScreenToWorldPoint(new Vector3(xMax, 25, 0));
		var pos = maxHealthIncreasedSparkles.transform.position;
		pos.x = v.x;
		pos.y = v.y;
		maxHealthIncreasedSparkles.transform.position = pos;
		maxHealthIncreasedSparkles.Emit(47);
	}

	/// <summary>
	/// Uses the same midpoint rule between the HEART icon and the GUIText on heroHealthText itself,
	/// and emits 40 particles. The camera is looked up by its tag on every call rather than taken
	/// from the aboveTheGuiCamera field.
	/// </summary>
	public void EmitMaxHealthIncreasedSparkles () {
		GUITexture g = heroHealthText.transform.Find("HEART").GetComponent<GUITexture>();
        GUIText mhealth = heroHealthText.GetComponent<GUIText>();
		Rect r = g.GetScreenRect();
		Rect r2 = mhealth.GetScreenRect();
		float xMax = (r.xMax + r2.xMax)/2;
		Camera cam = GameObject.FindGameObjectWithTag("AboveTheGUICamera").GetComponent<Camera>();
		Vector3 v = cam.ScreenToWorldPoint(new Vector3(xMax, 25, 0));
		var pos = maxHealthIncreasedSparkles.transform.position;
		pos.x = v.x;
		pos.y = v.y;
		maxHealthIncreasedSparkles.transform.position = pos;
		maxHealthIncreasedSparkles.Emit(40);
	}

	/// <summary>
	/// Returns null when no active object carries the "UI" tag, so callers must check the result
	/// before using it.
	/// </summary>
	public static MyUI GetUI () {
		GameObject ob = GameObject.FindGameObjectWithTag("UI");
		if(ob != null) {
			return ob.GetComponent<MyUI>();
		}
		return null;
	}
}
