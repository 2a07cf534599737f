/*
 * Runs a radial wheel of inventory slots for one hero. The code addresses slots 0 to 7, with slot
 * 0 at the top and indices rising clockwise. Update is the per-frame driver. It handles number-key
 * equip and assign, grows and shrinks the wheel on a real-time smooth step, and turns mouse,
 * touch, controller or arrow input into a slot index. That index either equips the slot's item or,
 * in edit mode, moves a preview of the equipped item. ActivateEditMode snapshots every slot's
 * visual into origSlotItem. InitSlotItemToSlot moves one shared preview between slots, and
 * ExitEditMode commits the preview to the last selected slot and restores or destroys the
 * snapshots.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class WeaponWheel : MonoBehaviour {
  public Hero hero;

  [HideInInspector]
  public WeaponWheelMode mode;

  public GameObject wheelObject;
  /// <summary>
  /// Full-size scale of the wheel. The open animation lerps from zero to this value and the close
  /// animation lerps back to zero.
  /// </summary>
  public Vector3 normalScale;

  [HideInInspector]
  public float timeFirstHeld;

  [HideInInspector]
  public float timeLetGo;

  /// <summary>
  /// Replaced by a fresh helper on each open and each close. A new open waits for IsDone, so it
  /// never starts while a close animation is still running.
  /// </summary>
  public SmoothStepHelperRealTime ssh;

  [HideInInspector]
  public RectTransform wheelObjectRectTransform;

  /// <summary>
  /// True only while the grow animation runs. It is cleared when the helper finishes.
  /// </summary>
  [HideInInspector]
  public bool showing;

  /// <summary>
  /// True from the first closing frame until the shrink animation finishes. ExitEditMode reads it
  /// to decide whether hidden visuals may be destroyed.
  /// </summary>
  [HideInInspector]
  public bool hiding;

  public float smoothStepDuration;

  /// <summary>
  /// Virtual cursor offset from the wheel centre. Mouse deltas accumulate into it, controller
  /// directions set each axis to ±40, and touch copies mobileTouchPosition. It is clamped to
  /// ±mousePositionMaxThreshold every frame.
  /// </summary>
  [HideInInspector]
  public Vector2 mousePosition;

  [FormerlySerializedAs("thresholded")]
  public GameObject angleHelper;

  /// <summary>
  /// Indexed in parallel with slots. Only whether an entry exists matters here; the glow shown is
  /// always slotGlow.
  /// </summary>
  public List<Image> glows;
  public List<WeaponWheelSlot> slots;

  [HideInInspector]
  public float mousePositionMinThreshold;

  [HideInInspector]
  public float mousePositionMaxThreshold;

  /// <summary>
  /// A single highlight rotated by -45 degrees per slot index. It is hidden at the start of each
  /// frame and re-shown only when a slot is targeted.
  /// </summary>
  public RectTransform slotGlow;

  [HideInInspector]
  public WeaponWheelSlot selectedSlot;

  [HideInInspector]
  public WeaponWheelSlot lastSelectedSlot;

  [HideInInspector]
  public GameObject editModeBox;

  [HideInInspector]
  public GameObject normalModeBox;

  [HideInInspector]
  public Text editModeText;

  [HideInInspector]
  public Text normalModeText;

  [HideInInspector]
  public WeaponWheelSlotItem editModeSlotItem;

  [HideInInspector]
  public WeaponWheelSlot editModeOrigSlot;

  public float thumbstickSpeed;
  /// <summary>
  /// Times of the last controller horizontal and vertical input. With axisDelay, they let a
  /// diagonal survive brief release of one axis.
  /// </summary>
  public float timeLastXAxisMoved;
  public float timeLastYAxisMoved;

  public float axisDelay;
  public bool pauseWithP;

  /// <summary>
  /// When false, AddInventoryItemToWheel and InitSlotItemToSlot return at once, so the wheel
  /// contents cannot change.
  /// </summary>
  public bool allowNewItems;

  [HideInInspector]
  public AudioSource openSound;

  [HideInInspector]
  public AudioSource closeSound;

  [HideInInspector]
  public AudioSource slotSelectSound;

  [HideInInspector]
  public AudioSource editStartSound;

  [HideInInspector]
  public AudioSource editEndSound;

  /// <summary>
  /// Number-key hold tracking. numberKeyDown is -1 when no key is being tracked, and 1 to 8
  /// otherwise, matching slots[0] to slots[7].
  /// </summary>
  [HideInInspector]
  public float numberKeyDownTimeStart;

  [HideInInspector]
  public int numberKeyDown;

  [HideInInspector]
  public KeyCode numberKeyDownKeyCode;

  /// <summary>
  /// Seconds a number key must be held before the hold counts as assigning the equipped item to
  /// that slot.
  /// </summary>
  [HideInInspector]
  public float oneSecondOrSo;

  /// <summary>
  /// selectedSlot at the moment edit mode began. It is the destination for an item displaced by a
  /// placement.
  /// </summary>
  public WeaponWheelSlot origSlot;
  /// <summary>
  /// On mobile without a controller, each press of the show action toggles this flag, which keeps
  /// the wheel open without holding the button.
  /// </summary>
  public bool mobileShowWheel;

  [HideInInspector]
  public Vector2 mobileTouchPosition;
  /// <summary>
  /// Set on a press-down of the show action. Holding the action opens the wheel only after such a
  /// press has been seen here.
  /// </summary>
  public bool hasPressedDownToOpen;

  [HideInInspector]
  public GameObject IS_AMAZON_FIRE_TV;

  public void Awake() {
    // Activating and then deactivating an inactive wheel once lets the components under it
    // initialise before the first open.
    if (!wheelObjectRectTransform.gameObject.activeSelf) {
      wheelObjectRectTransform.gameObject.SetActive(true);
      wheelObjectRectTransform.gameObject.SetActive(false);
    }
    mode = WeaponWheelMode.Normal;
    // -1 marks that no number key is being held.
    numberKeyDown = -1;
  }

  public void Start() {
    IS_AMAZON_FIRE_TV = GameObject.FindWithTag("IS_AMAZON_FIRE_TV");
    // The hero is fetched here. Update dereferences it, so Start must have run first.
    hero = Hero.GetHero();
    showing = false;
    hiding = false;
    mousePosition = Vector2.zero;
  }

  public void ActivateEditMode() {
    // Records the hovered slot so a displaced item can later be moved into it.
    origSlot = selectedSlot;
    hero.ui.vm.PlaySoundEffect(editStartSound);
    mode = WeaponWheelMode.Edit;

    // Remember the original slot items and find the slot of the equipped item
    foreach (WeaponWheelSlot slot in slots) {
      slot.origSlotItem = slot.slotItem;
      if (slot.correspondingInventoryItem != null && slot.correspondingInventoryItem == hero.inventory.equippedItem) {
        editModeOrigSlot = slot;
      }
    }

    // Discard any preview left from an earlier edit session, so the first placement instantiates a
    // fresh one.
    if (editModeSlotItem != null && editModeSlotItem.gameObject != null) {
      GameObject.Destroy(editModeSlotItem.gameObject);
      editModeSlotItem = null;
    }

    // Green glow marks edit mode. ExitEditMode and each new open set it back to white.
    slotGlow.GetComponent<Image>().color = new Color(0 / 255f, 255/255f, 33/255f);
    normalModeBox.SetActive(false);
    EquipmentAttributes attributes = hero.inventory.equippedItem.GetComponent<EquipmentAttributes>();
    // Items without EquipmentAttributes are coloured as rarity 1.
    int rarity = attributes != null ? attributes.rarity : 1;
    var sb = new StringBuilder();
    var equippedItem = hero.inventory.equippedItem;
    // This item type has its own prompt template. In Russian its name comes from a separate
    // accusative-case string instead of the item name.
    if (equippedItem.GetComponent<MrBiggunsWeapon>()) {
      sb.Append(LanguageManager.GetString("WeaponWheel_AssignMrBiggunsToASlot"));
      string itemName;
      if (LanguageManager.Global.currentLanguage == Language.Russian) {
        itemName = LanguageManager.GetString("Character_MrBigguns_RussianAccusative");
      } else {
        itemName = equippedItem.GetItemName();
      }
      // The placeholder is replaced with the item name wrapped in a rich-text colour tag for its
      // rarity.
      sb.Replace("%MR_BIGGUNS%", "<color=" + EquipmentAttributes.GetRarityHexColorFromInt((int)rarity) + ">" + itemName + "</color>");
    } else {
      sb.Append(LanguageManager.GetString("WeaponWheel_AssignYourItemNameToASlot"));
      sb.Replace("%ITEM_NAME%", "<color=" + EquipmentAttributes.GetRarityHexColorFromInt((int)rarity) + ">" + equippedItem.GetItemName() + "</color>");
    }
    editModeText.text = sb.ToString();
    editModeBox.SetActive(true);
  }

  public void RemoveInventoryItemFromWheel(InventoryItem inventoryItem) {
    // Stops at the first slot bound to the item, destroying that slot's visual and leaving the
    // slot empty. It assumes a bound slot always has a slotItem.
    foreach (WeaponWheelSlot slot in slots) {
      // If an item is already assigned to a wheel slot, free up the slot
      if (slot.correspondingInventoryItem != null && slot.correspondingInventoryItem == inventoryItem) {
        slot.correspondingInventoryItem = null;
        Destroy(slot.slotItem.gameObject);
        slot.slotItem = null;
        return;
      }
    }
  }

  /// <summary>
  /// Puts a visual of inventoryItem in slot. Flag banners are never placed. In Normal mode the slot
  /// is bound to the item and a new visual is instantiated. In Edit mode the first call creates and
  /// keeps editModeSlotItem, and later calls reuse it, so hovering moves one preview around. Any
  /// other visual already in the slot is saved to origSlotItem and hidden. The method then swaps
  /// out an occupying item and re-shows or repositions the other visuals.
  /// </summary>
  public void InitSlotItemToSlot(WeaponWheelSlot slot, InventoryItem inventoryItem) {
    if (inventoryItem.GetComponent<FlagBanner>() != null || !allowNewItems)
      return;
    WeaponWheelSlotItem slotItem = null;
    if (mode == WeaponWheelMode.Normal) {
      slot.correspondingInventoryItem = inventoryItem;
    }
    if (mode == WeaponWheelMode.Normal || (mode == WeaponWheelMode.Edit && editModeSlotItem == null)) {
      slotItem = UnityEngine.Object.Instantiate(inventoryItem.weaponWheelSlotItemPrefab).GetComponent<WeaponWheelSlotItem>();
      if (mode == WeaponWheelMode.Edit) {
        editModeSlotItem = slotItem;
      }
    } else if (mode == WeaponWheelMode.Edit && editModeSlotItem != null) {
      slotItem = editModeSlotItem;
    }

    if (mode == WeaponWheelMode.Edit) {
      // When the preview lands on a slot that shows a different visual, that visual is saved as
      // the slot's original and hidden so both do not overlap.
      if (slotItem == editModeSlotItem && slot.slotItem != null && slot.slotItem != editModeSlotItem) {
        slot.origSlotItem = slot.slotItem;
        slot.origSlotItem.gameObject.SetActive(false);
      }
      if (slot.origSlotItem != null && slot.origSlotItem.gameObject.activeSelf) {
        slot.origSlotItem.gameObject.SetActive(false);
      }
    }

    // Parent without keeping world position, then use the per-slot pose. For example, the slot at
    // index 3 uses localPositions[3].
    slot.slotItem = slotItem;
    slotItem.transform.SetParent(slot.transform, false);
    // Move it to the desired pose for localState 0 (normal wheel)
    slotItem.GetComponent<RectTransform>().localPosition = slotItem.localPositions[slots.IndexOf(slot)];

    if (mode == WeaponWheelMode.Edit) {
      // Move the other item(s) that is in the way of this slotItem into a free spot
      if (slot != origSlot && slot.correspondingInventoryItem != null) {
        InventoryItem inventoryItemInTheWay = slot.correspondingInventoryItem;
        ExitEditMode();

        AddInventoryItemToWheel(inventoryItemInTheWay, origSlot);
        ActivateEditMode();
      }

      // Show all original items that don't have the selected slot
      foreach (WeaponWheelSlot ws in slots) {
        if (ws != slot && ws.slotItem != null && ws.origSlotItem != null && !ws.origSlotItem.gameObject.activeSelf) {
          ws.origSlotItem.gameObject.SetActive(true);
        }
      }

      // Move the original item for that inventory item to the correct position in edit mode
      if (slot.correspondingInventoryItem != null && slot.correspondingInventoryItem != hero.inventory.equippedItem && slot.origSlotItem != null && slot.origSlotItem.gameObject.activeSelf) {
        if (editModeOrigSlot != null) {
          // Reparent the origSlotItem and move it
          slot.origSlotItem.transform.SetParent(editModeOrigSlot.transform, false);
          // Move it to the same position as the editModeSlotItem
          slot.origSlotItem.GetComponent<RectTransform>().localPosition = slotItem.localPositions[slots.IndexOf(slot)];
        } else {
          slot.origSlotItem.gameObject.SetActive(false);
        }
      }

      // If there's another weapon that has the selectedSlotItem, we need to move it to origSlot
      if (selectedSlot != null) {
        foreach (WeaponWheelSlot ws in slots) {
          if (selectedSlot != ws && ws.correspondingInventoryItem != null && ws.correspondingInventoryItem == hero.inventory.equippedItem && ws.slotItem != null
    && ws.origSlotItem != null && ws.slotItem == ws.origSlotItem) {
            // Destroy the origSlotItem pointer
            Destroy(ws.origSlotItem.gameObject);
            ws.correspondingInventoryItem = null;
            ws.slotItem = null;
            ws.origSlotItem = null;
          }
        }
      }
    }
  }

  /// <summary>
  /// With targetSlot set, the item is first removed from the slot that holds it, so it ends up in
  /// one slot only.
  /// </summary>
  public void AddInventoryItemToWheel(InventoryItem newInventoryItem, WeaponWheelSlot targetSlot) {
    if (!allowNewItems)
      return;

    if (targetSlot != null) {
      RemoveInventoryItemFromWheel(newInventoryItem);
      InitSlotItemToSlot(targetSlot, newInventoryItem);
      // Modifier keys or a tracked number key mean an explicit assignment, so feedback text is
      // shown. %NUMBER% is 1-based: slots[2] prints 3.
      bool shouldPrintTextToSlot = Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)
                                                                   || Input.GetKey(KeyCode.LeftCommand) || Input.GetKey(KeyCode.RightCommand)
                                                                   || numberKeyDown > 0;
      if (shouldPrintTextToSlot) {
        var itemMovedText = new StringBuilder();
        itemMovedText.Append(LanguageManager.GetString("WeaponWheel_ItemNameAssignedToSlotX"));
        itemMovedText.Replace("%ITEM_NAME%", newInventoryItem.GetItemName());
        itemMovedText.Replace("%NUMBER%", (slots.IndexOf(targetSlot) + 1).ToString());

        FloatingText.CreateFloatingText(hero.transform.position, itemMovedText.ToString(), Color.white, FloatingText.PotionConsumptionFontSize + 3, hero);
      }
    } else {
      // Without a target, only weapons and consumables are placed, in the first unbound slot in
      // list order. On a full wheel nothing happens.
      Weapon2 weapon = newInventoryItem.gameObject.GetComponent<Weapon2>();
      Consumable consumable = newInventoryItem.gameObject.GetComponent<Consumable>();
      if (weapon != null || consumable != null) {
        foreach (WeaponWheelSlot slot in slots) {
          if (slot.correspondingInventoryItem == null) {
            InitSlotItemToSlot(slot, newInventoryItem);
            return;
          }
        }
      } else {
        Debug.LogError("Error: newSlotItem is not a weapon nor consumable");
      }
    }
  }

  public bool IsActive() {
    bool isActive = false;
    if (wheelObjectRectTransform.gameObject.activeSelf) {
      // True while the wheel object is active and it is growing or not shrinking. It stays true
      // during the open animation and turns false once the close starts.
      if (showing || !hiding) {
        isActive = true;
      }
    }

    return isActive;
  }

  public void Update() {
    // Hide the mobile button position editor while the wheel is up.
    if (wheelObjectRectTransform.gameObject.activeSelf && hero.mobileButtonArea != null && hero.mobileButtonArea.mobileButtonPositionEditor.gameObject.activeSelf) {
      hero.mobileButtonArea.mobileButtonPositionEditor.gameObject.SetActive(false);
    }
    // With more than one hero, the component disables itself and skips the rest of the frame.
    if (hero.ui.gameInfo.heroes.Count > 1) {
      GetComponent<WeaponWheel>().enabled = false;
      return;
    }

    if (hero.mobileButtonArea != null && hero.mobileInputType != MobileInputType.Controller) {
      if (HeroInput.GetActionDown(MimAction.ShowWeaponWheel, hero)) {
        mobileShowWheel = !mobileShowWheel;
      }
    }

    // On keyboard and mouse, a left click while the wheel is fully open toggles edit mode. Clicks
    // during either animation are ignored, and the rest of the frame is skipped after a toggle.
    if (wheelObjectRectTransform.gameObject.activeSelf && Input.GetMouseButtonDown(0) && hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard && hero.mobileButtonArea == null) {
      if (mode == WeaponWheelMode.Edit && !hiding && !showing) {
        ExitEditMode();
        return;
      }
      if (mode == WeaponWheelMode.Normal && !hiding && !showing) {
        ActivateEditMode();
        return;
      }
    }

    // Number keys work only on keyboard, with the shield lowered and the developer console closed.
    if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard && !hero.shield.IsRaised() && !hero.ui.devConsole.IsOpen()) {
      int slotToBeSelected = -1;
      int numberKeyDownTemp = -1;
      KeyCode numberKeyDownKeyCodeTemp = KeyCode.None;
      // A key-down starts a hold timer. Only the first pressed key among 1 to 8 is read in a
      // frame.
      if (Input.GetKeyDown(KeyCode.Alpha1)) {
        numberKeyDownTemp = 1;
        numberKeyDownKeyCodeTemp = KeyCode.Alpha1;
      } else if (Input.GetKeyDown(KeyCode.Alpha2)) {
        numberKeyDownTemp = 2;
        numberKeyDownKeyCodeTemp = KeyCode.Alpha2;
      } else if (Input.GetKeyDown(KeyCode.Alpha3)) {
        numberKeyDownTemp = 3;
        numberKeyDownKeyCodeTemp = KeyCode.Alpha3;
      } else if (Input.GetKeyDown(KeyCode.Alpha4)) {
        numberKeyDownTemp = 4;
        numberKeyDownKeyCodeTemp = KeyCode.Alpha4;
      } else if (Input.GetKeyDown(KeyCode.Alpha5)) {
        numberKeyDownTemp = 5;
        numberKeyDownKeyCodeTemp = KeyCode.Alpha5;
      } else if (Input.GetKeyDown(KeyCode.Alpha6)) {
        numberKeyDownTemp = 6;
        numberKeyDownKeyCodeTemp = KeyCode.Alpha6;
      } else if (Input.GetKeyDown(KeyCode.Alpha7)) {
        numberKeyDownTemp = 7;
        numberKeyDownKeyCodeTemp = KeyCode.Alpha7;
      } else if (Input.GetKeyDown(KeyCode.Alpha8)) {
        numberKeyDownTemp = 8;
        numberKeyDownKeyCodeTemp = KeyCode.Alpha8;
      }

      bool shouldPrintTextToSlot = false;
      if (numberKeyDownTemp > 0) {
        numberKeyDown = numberKeyDownTemp;
        numberKeyDownTimeStart = Time.time;
        numberKeyDownKeyCode = numberKeyDownKeyCodeTemp;
      } else {
        // Holding the tracked key past oneSecondOrSo selects its slot once as an assignment.
        // Example: press 3 at 10.0s with a 1s setting; at 11.0s slots[2] is chosen and the key
        // code is cleared. Next frame GetKey(None) is false, so tracking resets to -1.
        if (numberKeyDown > 0) {
          if (Input.GetKey(numberKeyDownKeyCode)) {
            if (Time.time >= (numberKeyDownTimeStart + oneSecondOrSo)) {
              shouldPrintTextToSlot = true;
              slotToBeSelected = numberKeyDown;
              numberKeyDownKeyCode = KeyCode.None;
              numberKeyDownTimeStart = 0;
            }
          } else {
            numberKeyDown = -1;
            numberKeyDownKeyCode = KeyCode.None;
            numberKeyDownTimeStart = 0;
          }
        }
      }
      // Without a long hold, releasing a number key selects its slot as a plain equip.
      if (slotToBeSelected == -1) {
        if (Input.GetKeyUp(KeyCode.Alpha1)) {
          slotToBeSelected = 1;
        } else if (Input.GetKeyUp(KeyCode.Alpha2)) {
          slotToBeSelected = 2;
        } else if (Input.GetKeyUp(KeyCode.Alpha3)) {
          slotToBeSelected = 3;
        } else if (Input.GetKeyUp(KeyCode.Alpha4)) {
          slotToBeSelected = 4;
        } else if (Input.GetKeyUp(KeyCode.Alpha5)) {
          slotToBeSelected = 5;
        } else if (Input.GetKeyUp(KeyCode.Alpha6)) {
          slotToBeSelected = 6;
        } else if (Input.GetKeyUp(KeyCode.Alpha7)) {
          slotToBeSelected = 7;
        } else if (Input.GetKeyUp(KeyCode.Alpha8)) {
          slotToBeSelected = 8;
        }
      }

      // Number n maps to slots[n - 1].
      if (slotToBeSelected > 0) {
        var isCurrentlyHoldingInventoryItem = shouldPrintTextToSlot || Input.GetKey(KeyCode.LeftAlt)
                                                                    || Input.GetKey(KeyCode.RightAlt)
                                                                    || Input.GetKey(KeyCode.LeftCommand)
                                                                    || Input.GetKey(KeyCode.RightCommand);
        // An assignment puts the equipped item into the slot. In edit mode it is refused with a
        // screen shake and sound.
        if (isCurrentlyHoldingInventoryItem) {
          if (mode == WeaponWheelMode.Normal) {
            AddInventoryItemToWheel(hero.inventory.equippedItem, slots[slotToBeSelected - 1]);
            hero.inventory.Equip(hero.inventory.equippedItem.gameObject, true);
            numberKeyDown = -1;
          } else {
            hero.ShakeScreen();
            hero.ui.vm.PlaySoundEffect(hero.keyRequiredSound);
          }
        } else {
          // A plain press equips the slot's item, or shakes and plays a sound if the slot is
          // empty.
          if (slots[slotToBeSelected - 1].correspondingInventoryItem != null) {
            hero.inventory.Equip(slots[slotToBeSelected - 1].correspondingInventoryItem.gameObject, true);
          } else {
            hero.ShakeScreen();
            hero.ui.vm.PlaySoundEffect(hero.keyRequiredSound);
          }
        }
      }
    }

    slotGlow.gameObject.SetActive(false);
    if (HeroInput.GetActionDown(MimAction.ShowWeaponWheel, hero)) {
      hasPressedDownToOpen = true;
    }
    // Opening needs an unpaused game, a hero able to act, and an earlier press-down of the show
    // action.
    if (Time.timeScale > 0f && hero.CanDoStuff() && hasPressedDownToOpen) {
      if (HeroInput.GetAction(MimAction.ShowWeaponWheel, hero) || mobileShowWheel) {
        if (!hiding) {
          // A large GUI panel blocks the wheel unless it is sliding down and at least halfway
          // through its slide.
          if (!hero.ui.massiveGui.gameObject.activeSelf || (hero.ui.massiveGui.slidingDown && hero.ui.massiveGui.sshSlide.GetPercentage() >= 0.5f)) {
            // Show weapon wheel
            if (!wheelObject.activeSelf && ssh.IsDone()) {
              wheelObjectRectTransform.localScale = Vector3.zero;
              var flagBanner = hero.inventory.equippedItem.GetComponent<FlagBanner>();
              if (flagBanner) {
                flagBanner.DropFlag(hero);
              }
              showing = true;
              hiding = false;
              mobileTouchPosition = Vector2.zero;
              mode = WeaponWheelMode.Normal;
              slotGlow.GetComponent<Image>().color = Color.white;
              selectedSlot = null;
              lastSelectedSlot = null;
              mousePosition = Vector2.zero;
              editModeOrigSlot = null;
              wheelObject.SetActive(true);
              normalModeBox.SetActive(true);
              hero.inventory.Equip(hero.inventory.equippedItem.gameObject, true);
              ssh = SmoothStepHelperRealTime.CreateWithDuration(smoothStepDuration);
              if (hero.mobileButtonArea != null && hero.mobileInputType == MobileInputType.Touch) {
                normalModeText.text = LanguageManager.GetString("WeaponWheel_NormalModeText_TouchInput");
              } else if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard && hero.mobileButtonArea == null) {
                normalModeText.text = LanguageManager.GetString("WeaponWheel_NormalModeText_Keyboard");
              } else {
                normalModeText.text = LanguageManager.GetString("WeaponWheel_NormalModeText_Controller");
              }
            }
            if (wheelObject.activeSelf && showing) {
              // Show wheel (animate)
              wheelObjectRectTransform.localScale = Vector3.Lerp(Vector3.zero, normalScale, Mathf.SmoothStep(0f, 1f, ssh.GetPercentage()));
              if (ssh.IsDone()) {
                showing = false;
              }
            }

            if (wheelObject.activeSelf) {
              // Update mouse position and glow
              if (hero.mobileButtonArea != null && hero.mobileInputType == MobileInputType.Touch) {
                mousePosition = mobileTouchPosition;
              } else if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard && hero.mobileButtonArea == null) {
                // Mouse deltas accumulate, so the cursor keeps its direction when the mouse stops.
                mousePosition += new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
              } else {
                bool button1 = HeroInput.GetAction(MimAction.MoveUp, hero);
                bool button2 = HeroInput.GetAction(MimAction.MoveDown, hero);
                bool button3 = HeroInput.GetAction(MimAction.MoveLeft, hero);
                bool button4 = HeroInput.GetAction(MimAction.MoveRight, hero);

                // Held directions set axes to ±40, so two held directions give a diagonal such as
                // (40, 40).
                if (button1) {
                  timeLastYAxisMoved = Time.time;
                  mousePosition.y = 40;
                }
                if (button2) {
                  timeLastYAxisMoved = Time.time;
                  mousePosition.y = -40;
                }
                if (button3) {
                  timeLastXAxisMoved = Time.time;
                  mousePosition.x = -40;
                }
                if (button4) {
                  timeLastXAxisMoved = Time.time;
                  mousePosition.x = 40;
                }

                // If perpendicular axis doesn't have input for a significant period of time, lose direction input
                if ((button1 || button2) && !(button3 || button4) && Time.time >= timeLastXAxisMoved + axisDelay) {
                  mousePosition.x = 0;
                }
                if ((button3 || button4) && !(button1 || button2) && Time.time >= timeLastYAxisMoved + axisDelay) {
                  mousePosition.y = 0;
                }
              }

              // Clamp
              mousePosition = new Vector2(Mathf.Clamp(mousePosition.x, -mousePositionMaxThreshold, mousePositionMaxThreshold),
                Mathf.Clamp(mousePosition.y, -mousePositionMaxThreshold, mousePositionMaxThreshold));

              // LookAt takes a world-space point. Unity reports the Euler angle in 0 to 360.
              angleHelper.transform.LookAt(mousePosition);
              float angle = angleHelper.transform.localEulerAngles.x;

              Image glow = null;
              int glowNum = 0;
              int itemToSelectIndex = -1;

              var isUsingKeyboardAndMouse = hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard;
              var isReceivingKeyboardUp = Input.GetKeyDown(KeyCode.UpArrow) || (isUsingKeyboardAndMouse && HeroInput.GetActionDown(MimAction.MoveUp, hero));
              var isReceivingKeyboardDown = Input.GetKeyDown(KeyCode.DownArrow) || (isUsingKeyboardAndMouse && HeroInput.GetActionDown(MimAction.MoveDown, hero));
              var isReceivingKeyboardLeft = Input.GetKeyDown(KeyCode.LeftArrow) || (isUsingKeyboardAndMouse && HeroInput.GetActionDown(MimAction.MoveLeft, hero));
              var isReceivingKeyboardRight = Input.GetKeyDown(KeyCode.RightArrow) || (isUsingKeyboardAndMouse && HeroInput.GetActionDown(MimAction.MoveRight, hero));

              // Each quadrant is split into 22.5, 45 and 22.5 degree bands, giving eight 45-degree
              // sectors. Slot 0 is up, 2 right, 4 down and 6 left, with 1, 3, 5 and 7 on the
              // diagonals. Where bands share a boundary, the first matching test wins.
              if (Mathf.Abs(mousePosition.x) >= mousePositionMinThreshold || Mathf.Abs(mousePosition.y) >= mousePositionMinThreshold) {
                // Test angle
                if (mousePosition.x >= 0 && mousePosition.y >= 0) {
                  if (angle >= 270 && angle <= (292.5f)) {
                    itemToSelectIndex = 0;
                  } else if (angle >= (292.5f) && angle <= (337.5f)) {
                    itemToSelectIndex = 1;
                  } else if (angle >= 337.5f && angle <= 360 || mousePosition == new Vector2(40, 0)) {
                    itemToSelectIndex = 2;
                  }
                } else if (mousePosition.x >= 0 && mousePosition.y <= 0) {
                  if (angle >= 0 && angle <= 22.5f) {
                    itemToSelectIndex = 2;
                  } else if (angle >= 22.5f && angle <= 67.5f) {
                    itemToSelectIndex = 3;
                  } else if (angle >= 67.5f && angle <= 90) {
                    itemToSelectIndex = 4;
                  }
                } else if (mousePosition.x <= 0 && mousePosition.y <= 0) {
                  if (angle <= 90 && angle >= 67.5f) {
                    itemToSelectIndex = 4;
                  } else if (angle <= 67.5f && angle >= 22.5f) {
                    itemToSelectIndex = 5;
                  } else if (angle <= 22.5f && angle >= 0) {
                    itemToSelectIndex = 6;
                  }
                } else if (mousePosition.x <= 0 && mousePosition.y >= 0) {
                  if (angle <= 360 && angle >= (337.5f)) {
                    itemToSelectIndex = 6;
                  } else if (angle <= (337.5f) && angle >= (292.5f)) {
                    itemToSelectIndex = 7;
                  } else if (angle <= (292.5f) && angle >= 270) {
                    itemToSelectIndex = 0;
                  }
                }
              } else if (selectedSlot != null || isReceivingKeyboardUp || isReceivingKeyboardDown || isReceivingKeyboardLeft || isReceivingKeyboardRight) {
                // If no direction is selected but there is already a selected slot and new keyboard input has been received, target keyboard inputs
                if (selectedSlot != null) {
                  int selectedSlotIndex = slots.IndexOf(selectedSlot);
                  itemToSelectIndex = selectedSlotIndex;
                  if ((isReceivingKeyboardUp || isReceivingKeyboardDown || isReceivingKeyboardLeft || isReceivingKeyboardRight)) {
                    switch (selectedSlotIndex) {
                      case 0: {
                          if (isReceivingKeyboardRight) {
                            itemToSelectIndex = 1;
                          } else if (isReceivingKeyboardDown) {
                            itemToSelectIndex = 4;
                          } else if (isReceivingKeyboardLeft) {
                            itemToSelectIndex = 7;
                          }
                          break;
                        }
                      case 1: {
                          if (isReceivingKeyboardUp || isReceivingKeyboardLeft) {
                            itemToSelectIndex = 0;
                          } else if (isReceivingKeyboardRight || isReceivingKeyboardDown) {
                            itemToSelectIndex = 2;
                          }
                          break;
                        }
                      case 2: {
                          if (isReceivingKeyboardUp) {
                            itemToSelectIndex = 1;
                          } else if (isReceivingKeyboardDown) {
                            itemToSelectIndex = 3;
                          } else if (isReceivingKeyboardLeft) {
                            itemToSelectIndex = 6;
                          }
                          break;
                        }
                      case 3: {
                          if (isReceivingKeyboardUp || isReceivingKeyboardRight) {
                            itemToSelectIndex = 2;
                          } else if (isReceivingKeyboardDown || isReceivingKeyboardLeft) {
                            itemToSelectIndex = 4;
                          }
                          break;
                        }
                      case 4: {
                          if (isReceivingKeyboardUp) {
                            itemToSelectIndex = 0;
                          } else if (isReceivingKeyboardRight) {
                            itemToSelectIndex = 3;
                          } else if (isReceivingKeyboardLeft) {
                            itemToSelectIndex = 5;
                          }
                          break;
                        }
                      case 5: {
                          if (isReceivingKeyboardUp || isReceivingKeyboardLeft) {
                            itemToSelectIndex = 6;
                          } else if (isReceivingKeyboardDown || isReceivingKeyboardRight) {
                            itemToSelectIndex = 4;
                          }
                          break;
                        }
                      case 6: {
                          if (isReceivingKeyboardUp) {
                            itemToSelectIndex = 7;
                          } else if (isReceivingKeyboardRight) {
                            itemToSelectIndex = 2;
                          } else if (isReceivingKeyboardDown) {
                            itemToSelectIndex = 5;
                          }
                          break;
                        }
                      case 7: {
                          if (isReceivingKeyboardUp || isReceivingKeyboardRight) {
                            itemToSelectIndex = 0;
                          } else if (isReceivingKeyboardLeft || isReceivingKeyboardDown) {
                            itemToSelectIndex = 6;
                          }
                          break;
                        }
                    }
                  }
                } else if (isReceivingKeyboardUp) {
                  itemToSelectIndex = 0;
                } else if (isReceivingKeyboardRight) {
                  itemToSelectIndex = 2;
                } else if (isReceivingKeyboardDown) {
                  itemToSelectIndex = 4;
                } else if (isReceivingKeyboardLeft) {
                  itemToSelectIndex = 6;
                }
              } else {
                selectedSlot = null;
              }

              // Select correct glow
              if (itemToSelectIndex >= 0) {
                glow = glows[itemToSelectIndex];
                glowNum = itemToSelectIndex;
              }

              if (glow != null) {
                Vector3 euler = slotGlow.localEulerAngles;
                // For example, slot 3 rotates the glow to -135 degrees.
                euler.z = glowNum * -45;
                slotGlow.localEulerAngles = euler;

                if (!slotGlow.gameObject.activeSelf) {
                  slotGlow.gameObject.SetActive(true);
                }
              }

              if (glow != null) {
                WeaponWheelSlot targetWeaponSlot = slots[glowNum];
                // The select sound plays only on a change of slot, for any slot in edit mode or
                // for an empty slot in normal mode.
                if (selectedSlot != targetWeaponSlot && (mode == WeaponWheelMode.Edit || targetWeaponSlot.correspondingInventoryItem == null)) {
                  hero.ui.vm.PlaySoundEffect(slotSelectSound);
                }
                selectedSlot = targetWeaponSlot;
                lastSelectedSlot = selectedSlot;

                // A raised shield blocks both equipping and edit placement, though the highlight
                // still moves.
                if (!hero.shield.IsRaised()) {
                  // In normal mode hovering equips at once. The glow is opaque on a filled slot
                  // and at 0.23 alpha on an empty one.
                  if (mode == WeaponWheelMode.Normal) {
                    if (targetWeaponSlot.correspondingInventoryItem != null) {
                      if (hero.inventory.equippedItem != targetWeaponSlot.correspondingInventoryItem) {
                        hero.inventory.Equip(targetWeaponSlot.correspondingInventoryItem.gameObject, true);
                      }
                      Color alphaColor = slotGlow.GetComponent<Image>().color;
                      alphaColor.a = 1f;
                      slotGlow.GetComponent<Image>().color = alphaColor;
                    } else {
                      Color alphaColor = slotGlow.GetComponent<Image>().color;
                      alphaColor.a = 0.23f;
                      slotGlow.GetComponent<Image>().color = alphaColor;
                    }
                  } else if (mode == WeaponWheelMode.Edit) {
                    // Move the preview to the hovered slot. Then hide the equipped item's original
                    // visual in the first other slot found. Finally destroy leftover snapshots in
                    // unbound slots.
                    InitSlotItemToSlot(targetWeaponSlot, hero.inventory.equippedItem);
                    foreach (WeaponWheelSlot ws in slots) {
                      if (ws.correspondingInventoryItem == hero.inventory.equippedItem && ws.origSlotItem != null && ws != selectedSlot) {
                        // Hide the original item of the equipped item's other slot
                        ws.origSlotItem.gameObject.SetActive(false);
                        break;
                      }
                    }
                    foreach (WeaponWheelSlot ws in slots) {
                      if (ws.correspondingInventoryItem == null && ws.slotItem != null && ws.slotItem == ws.origSlotItem) {
                        Debug.Log("Destroying 3");
                        Destroy(ws.slotItem.gameObject);
                        ws.slotItem = null;
                        ws.origSlotItem = null;
                      }
                    }
                  }
                }
              } else {
                if (mode == WeaponWheelMode.Normal) {
                  Color alphaColor = slotGlow.GetComponent<Image>().color;
                  alphaColor.a = 0.23f;
                  slotGlow.GetComponent<Image>().color = alphaColor;
                }
              }

              // If we have a weapon, show normal weapon objects description
              if (hero.inventory.equippedItem.GetComponent<Weapon2>() != null) {
                hero.ui.heroEquipmentTextFadeOut.StopFading();
                var heroEquipmentText = hero.ui.heroEquipmentText.GetComponent<HeroEquipmentText>();
                if (!heroEquipmentText.gameObject.activeSelf) {
                  heroEquipmentText.gameObject.SetActive(true);
                }
              }
            }
            // Returning here skips the close logic, which runs on any frame where the open
            // conditions fail.
            return;
          }
        }
      }
    }

    if (wheelObject.activeSelf) {
      // First closing frame: reset selection and the toggle, commit any edit, and start the
      // shrink. hiding is already true when ExitEditMode runs, so it does not destroy originals.
      if (!hiding) {
        showing = false;
        hiding = true;
        if (mobileShowWheel) {
          mobileShowWheel = false;
        }
        hero.ui.vm.PlaySoundEffect(closeSound);
        selectedSlot = null;
        editModeBox.SetActive(false);
        ExitEditMode();

        ssh = SmoothStepHelperRealTime.CreateWithDuration(smoothStepDuration);
      }

      if (hiding) {
        wheelObjectRectTransform.localScale = Vector3.Lerp(normalScale, Vector3.zero, Mathf.SmoothStep(0f, 1f, ssh.GetPercentage()));

        // When the shrink ends, the object is deactivated, which lets the open branch run again.
        if (ssh.IsDone()) {
          hiding = false;
          wheelObject.SetActive(false);
        }
      }
    }
  }

  /// <summary>
  /// Commits an edit session, but only if a preview exists. The equipped item is bound to
  /// lastSelectedSlot and to the selected slot holding the preview. Other slots with a saved
  /// original either lose it, if they held the equipped item, or get it back as their visual.
  /// Bindings whose visual now sits under another slot's transform are cleared. The closing reset
  /// below always runs, including its sound.
  /// </summary>
  public void ExitEditMode() {
    if (editModeSlotItem != null) {
      if (lastSelectedSlot != null)
        lastSelectedSlot.correspondingInventoryItem = hero.inventory.equippedItem;
      foreach (var slot in slots) {
        if (editModeSlotItem == slot.slotItem && slot == selectedSlot) {
          slot.correspondingInventoryItem = hero.inventory.equippedItem;
        } else {
          if (slot.origSlotItem != null) {
            if (slot.correspondingInventoryItem == hero.inventory.equippedItem) {
              // While the wheel is hiding, the old visual is kept rather than destroyed.
              if (slot.origSlotItem != null && !hiding) {
                GameObject.Destroy(slot.origSlotItem.gameObject);
                slot.slotItem = null;
                slot.correspondingInventoryItem = null;
              }
            } else {
              slot.slotItem = slot.origSlotItem;
              slot.origSlotItem = null;
              slot.slotItem.gameObject.SetActive(true);
            }
          }
        }
        // Clear the slot of a correspondingInventoryItem being shown incorrectly
        if (slot.correspondingInventoryItem != null
            && slot.slotItem != null
            && slot.slotItem.transform.parent != slot.transform
            && slot.origSlotItem == null) {
          slot.correspondingInventoryItem = null;
          slot.slotItem = null;
        }
        if (slot.correspondingInventoryItem != null
            && slot.correspondingInventoryItem == hero.inventory.equippedItem
            && slot.slotItem != null
            && slot.slotItem.transform.parent != slot.transform
            ) {
          slot.correspondingInventoryItem = null;
          slot.slotItem = null;
        }

        // Destroy the slot's hidden origSlotItem unless the wheel is hiding
        if (slot.origSlotItem != null && !slot.origSlotItem.gameObject.activeSelf && !hiding) {
          GameObject.Destroy(slot.origSlotItem.gameObject);
          slot.origSlotItem = null;
        }
        // Remember to clear the slots of their slot items if items were taken out
        if (slot.correspondingInventoryItem == null && slot.slotItem != null && slot.slotItem.transform.parent != slot.transform) {
          slot.slotItem = null;
        }
      }
      // The preview becomes an ordinary slot visual. Clearing the reference makes the next edit
      // session create a new one.
      editModeSlotItem = null;
    }

    hero.ui.vm.PlaySoundEffect(editEndSound);
    mode = WeaponWheelMode.Normal;
    slotGlow.GetComponent<Image>().color = Color.white;
    editModeOrigSlot = null;
    editModeBox.SetActive(false);
    normalModeBox.SetActive(true);
  }
}
