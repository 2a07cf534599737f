/*
 * Decides each frame whether the hero's first player is driven by touch or by a controller, and
 * switches the on-screen touch controls to match. Start keeps the handler only where the iOS or
 * Android tags are found, and stores the hero's button and movement areas as the originals to
 * restore later. Update clears the hero's areas, checks for touches and for controller action
 * presses, then calls one Activate method. Each Activate method writes the player's input type
 * into gameInfo. Only when mobileInputType actually changes does it toggle the mobile container,
 * the shield flags and the hero's areas.
 */
using UnityEngine;
using InControl;

public class MobileInputTypeHandler : MonoBehaviour
{
  public Hero hero;
  public MobileButtonArea originalMobileButtonArea;
  public MobileMovementArea originalMobileMovementArea;
  public GameObject mobileStuffContainer;
  public GameObject mobilePauseIcon;

  public void Start ()
  {
    // Because && binds tighter than ||, the iOS tag alone keeps the handler, while Android also
    // needs the Fire TV tag to be absent.
    if (GameObject.FindWithTag ("IS_IOS") != null || GameObject.FindWithTag ("IS_ANDROID") != null && GameObject.FindWithTag ("IS_AMAZON_FIRE_TV") == null) {
      originalMobileButtonArea = hero.mobileButtonArea;
      originalMobileMovementArea = hero.mobileMovementArea;

      // A hero with no input type yet starts in touch mode.
      if (hero.mobileInputType == MobileInputType.None) {
        hero.mobileInputType = MobileInputType.Touch;
      }
    } else {
      Destroy (gameObject);
    }
  }

  public void Update ()
  {
    bool useTouchScreen = false;
    bool useKeyboard = false;
    bool useController = false;
    // The areas are cleared every frame and only restored at the end while touch mode holds, so in
    // controller or keyboard mode the hero keeps no touch areas.
    hero.mobileButtonArea = null;
    hero.mobileMovementArea = null;
    // Whatever the controller probe below does to the attack time is undone after it, so probing
    // leaves the hero's attack timing as it was.
    float timeLastAttackedBeforeMobileInputTypeCheck = hero.timeLastAttacked;

    // Kept so slot 0 can be put back when no input kind is detected this frame.
    LocalCoopSetupInputType previousInputType = hero.ui.gameInfo.PlayerInputTypes [0];

    if (Input.touches.Length > 0) {
      useTouchScreen = true;
    }

    // Slot 0 is set to Xbox during the probe; if nothing is detected, the saved value replaces it
    // below.
    hero.ui.gameInfo.PlayerInputTypes [0] = LocalCoopSetupInputType.Xbox;
    bool controllerConnected = false;

    // A device counts as a controller only if it has a RightBumper control.
    for (int i = 0; i < InputManager.Devices.Count; i++) {
      if (InputManager.Devices [i].HasControl (InControl.InputControlType.RightBumper)) {
        controllerConnected = true;
        break;
      }
    }

    if (controllerConnected) {
      // A connected controller alone does not switch modes; an action press is needed.
      if (HeroInput.AnyActionDown (hero)) {
        useController = true;
      }
    }
      
    hero.timeLastAttacked = timeLastAttackedBeforeMobileInputTypeCheck;

    // Touch wins when touches and a controller press happen in the same frame.
    if (useTouchScreen) {
      ActivateTouchScreen ();
    } else if (useController) {
      ActivateController ();
    } else if (useKeyboard) {
      ActivateKeyboard ();
    } else {
      hero.ui.gameInfo.PlayerInputTypes [0] = previousInputType;
    }

    // The Unity object bool check is false for null, so this also restores the areas that Update
    // cleared at the top.
    if (hero.mobileInputType == MobileInputType.Touch && (!hero.mobileButtonArea)) {
      hero.mobileButtonArea = originalMobileButtonArea;
      hero.mobileMovementArea = originalMobileMovementArea;
    }
  }

  public void ActivateTouchScreen ()
  {
    // Touch is recorded as the Keyboard type in the co-op input table; the slot is the player
    // number minus one, so player 1 writes slot 0.
    hero.ui.gameInfo.PlayerInputTypes [hero.player.number - 1] = LocalCoopSetupInputType.Keyboard;
    
    // The container and areas are only changed on the switch into touch mode, not on every
    // touching frame.
    if (hero.mobileInputType != MobileInputType.Touch) {
      Debug.Log ("Activating touchscreen.");
      hero.mobileInputType = MobileInputType.Touch;
      mobileStuffContainer.SetActive (true);
      mobilePauseIcon.SetActive (true);
      hero.mobileButtonArea = originalMobileButtonArea;
      hero.mobileMovementArea = originalMobileMovementArea;
    }

    EditControls editControlsScript = hero.ui.editControls;

    if (editControlsScript.gameObject.activeSelf) {
      editControlsScript.userTouchedTheScreen = true; // without this, it'll be set back to keyboard for some reason
    }
  }

  void ActivateKeyboard ()
  {
    hero.ui.gameInfo.PlayerInputTypes [hero.player.number - 1] = LocalCoopSetupInputType.Keyboard;

    if (hero.mobileInputType != MobileInputType.Keyboard) {
      hero.mobileInputType = MobileInputType.Keyboard;
      Debug.Log ("Activating keyboard.");
      mobileStuffContainer.SetActive (false);
      hero.ui.weaponWheel.mobileShowWheel = false;
      // Shield flags are cleared so a shield held by touch does not stay raised after touch input
      // stops.
      originalMobileButtonArea.shield = false;
      originalMobileButtonArea.shieldDown = false;
      originalMobileButtonArea.shieldUp = false;
      hero.mobileButtonArea = null;
      hero.mobileMovementArea = null;

      MassiveGui massiveGui = hero.ui.massiveGui;

      if (!massiveGui.editControlsItemHasBeenCreatedForMobile) { // so you don't have a duplicate edit controls item for both keyboard and controller
        massiveGui.editControlsItemHasBeenCreatedForMobile = true;
        massiveGui.CreatePanelItemForEditControls ();
      }
    }
  }

  void ActivateController ()
  {
    bool playStation = false;

    for (int i = 0; i < InputManager.Devices.Count; i++) {
      // The name is lowercased first, so any device whose name contains "playstation" in any case
      // makes the type PlayStation; otherwise Xbox is used.
      if (InputManager.Devices [i].Name.ToLower ().Contains ("playstation")) {
        playStation = true;
        break;
      }
    }
      
    hero.ui.gameInfo.PlayerInputTypes [hero.player.number - 1] = playStation ? LocalCoopSetupInputType.PlayStation : LocalCoopSetupInputType.Xbox;

    // The input type is already written at this point; with no container the handler disables
    // itself, which stops its Update entirely.
    if (mobileStuffContainer == null) {
      Debug.LogWarning ("Warning: " + transform.parent.gameObject.name + "'s MobileInputTypeHandler has no mobileStuffContainer assigned");
      enabled = false;
      return;
    }
          
    if (hero.mobileInputType != MobileInputType.Controller) {
      Debug.Log ("Activating controller.");
      hero.mobileInputType = MobileInputType.Controller;
      mobileStuffContainer.SetActive (false);
      hero.ui.weaponWheel.mobileShowWheel = false;
      originalMobileButtonArea.shield = false;
      originalMobileButtonArea.shieldDown = false;
      originalMobileButtonArea.shieldUp = false;
      hero.mobileButtonArea = null;
      hero.mobileMovementArea = null;

      if (!hero.ui.massiveGui.editControlsItemHasBeenCreatedForMobile) {
        hero.ui.massiveGui.editControlsItemHasBeenCreatedForMobile = true;
        hero.ui.massiveGui.CreatePanelItemForEditControls ();
      }
      // Raised only on the switch into controller mode, not on every frame a controller is used.
      ControllerWasConnectedThisFrame.Global.SetTrue ();
    }
  }
}
