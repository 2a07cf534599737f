/*
 * Runs a local co-op setup menu as a sequence of steps: choose the player count, type each
 * player's name, then have each player pick an input type and, for gamepads, claim a device. Each
 * InitStep_ method first calls ResetGameObjects, sets currentStep and rebuilds the directive text,
 * choice labels or input box. Update polls the keyboard and InControl devices every frame to move
 * the selection, confirm, type, or undo the last step. Per-player data lives in lists that grow by
 * appending at the end and shrink by removing from the end. When every player has input,
 * InitStep_LoadDungeon copies those lists into a persistent GameInfo object and loads the dungeon
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using InControl;

/// <summary>
/// Unity calls Start once before the first Update. Start must run first because it fills
/// possibleJoystickKeycodes and calls InitStep_HowManyPlayers, which sets up choices and
/// currentStep for Update to use.
/// </summary>
public class LocalCoopSetup : MonoBehaviour
{
    /// <summary>
    /// Selectable labels of the current step, in on-screen order. It is a subset of choice0 to
    /// choice3, rebuilt by each InitStep_ method and emptied by ClearChoices. While it is empty,
    /// Update skips navigation and confirm and hides choiceGlow.
    /// </summary>
    public List<GUIText> choices = new List<GUIText>();
    /// <summary>
    /// Counts the entries of wiiUControllerTypes equal to ClassicController with a linear scan. It
    /// returns 0 for an empty list; for example, [Classic, Pro, Classic] gives 2.
    /// </summary>
    public int TotalClassicControllers
    {
        get
        {
            int num = 0;
            for (int i = 0; i < wiiUControllerTypes.Count; i ++)
            {
                if (wiiUControllerTypes[i] == WiiUControllerType.ClassicController)
                {
                    num ++;
                }
            }
            return num;
        }
    }

    /// <summary>
    /// Same scan as TotalClassicControllers but counting ProController entries; for example,
    /// [Classic, Pro, Classic] gives 1.
    /// </summary>
    public int TotalProControllers
    {
        get
        {
            int num = 0;
            for (int i = 0; i < wiiUControllerTypes.Count; i ++)
            {
                if (wiiUControllerTypes[i] == WiiUControllerType.ProController)
                {
                    num ++;
                }
            }
            return num;
        }
    }

    public TouchScreenKeyboard touchscreenKeyboard;

    public LocalCoopSetupCameraShaker cameraShaker;

    public AudioSource errorSound;

    public OnscreenKeyboard onscreenKeyboard;

    public GUIText title;

    public GameObject columnPrefab;

    public GameObject mainMenu;

    public GameObject columnsContainer;

    /// <summary>
    /// Filled once by AddPossibleJoystickKeycodes from Start. That method only appends, so a second
    /// call would add duplicates.
    /// </summary>
    public List<KeyCode> possibleJoystickKeycodes = new List<KeyCode>();

    /// <summary>
    /// Keys polled each frame during name entry. Digit keys are turned into their characters, and
    /// every other key appends its enum name, so KeyCode.A gives "a", or "A" while Shift is held.
    /// </summary>
    public List<KeyCode> inputKeyCodes = new List<KeyCode>();

    /// <summary>
    /// Selects which branch of Update handles confirm and escape. Each InitStep_ method sets it.
    /// </summary>
    public LocalCoopSetupStep currentStep;

    public GUIText directive;

    public GUIText choice0;

    public GUIText choice1;

    public GUIText choice2;

    public GUIText choice3;

    /// <summary>
    /// The highlighted label. It should be an element of choices, because navigation finds its
    /// position with IndexOf.
    /// </summary>
    public GUIText choice;

    /// <summary>
    /// Highlight that Update moves under the selected label every frame while there are choices.
    /// </summary>
    public GUITexture choiceGlow;

    public GUIText buttonToPress;

    public GUIText connectedGamepads;

    /// <summary>
    /// Container for name entry. Its activeSelf decides whether Update processes typed text.
    /// </summary>
    public GameObject inputBox;

    public GUIText inputBoxInput;

    /// <summary>
    /// Target player count, 2 to 4, set when the first step is confirmed. Name entry repeats until
    /// playerNames reaches it.
    /// </summary>
    public int players;

    /// <summary>
    /// Names in join order; index i holds player i+1. This list is filled completely before any
    /// input type is chosen.
    /// </summary>
    public List<string> playerNames = new List<string>();

    /// <summary>
    /// Grows by one for each accepted input choice, together with playerJoystickKeycodes. Its Count
    /// + 1 is the number of the player currently being asked.
    /// </summary>
    public List<LocalCoopSetupInputType> playerInputTypes = new List<LocalCoopSetupInputType>();

    /// <summary>
    /// One keycode group per player who has chosen an input. The last entry is the group being set
    /// up, which the mapping, escape and save code all read.
    /// </summary>
    public List<LocalCoopSetupJoystickKeycodes> playerJoystickKeycodes = new List<LocalCoopSetupJoystickKeycodes>();

    /// <summary>
    /// Devices already claimed. Update ignores InputManager.ActiveDevice while it is in this list,
    /// so a claimed gamepad cannot navigate, type or claim again. Keyboard players add null here,
    /// and CancelVibrations skips those nulls.
    /// </summary>
    public List<InputDevice> assignedInputDevices = new List<InputDevice>();

    public GameObject leftBlockContainer;

    public GameObject rightBlockContainer;

    public GameObject leftWallTileContainer;

    public AudioSource confirmSound;

    public AudioSource escapeSound;

    public AudioSource keyDownSound;

    public AudioSource letsPlay;

    public AudioSource pleaseEnterYourNames;

    public AudioSource pleaseSelectYourInputTypes;

    public AudioSource loading;

    public AudioSource music;

    /// <summary>
    /// One-shot requests that Update consumes. needToEscape acts like Escape and is cleared when
    /// the back branch runs; needToConfirm acts like Return in the input box and is cleared when
    /// the box handles it.
    /// </summary>
    public bool needToEscape;

    public bool needToConfirm;

    [Header("Wii U")]
    public GUIText consoleInstructionText;

    /// <summary>
    /// Copied unchanged into GameInfo by InitStep_LoadDungeon. This class only reads these lists.
    /// </summary>
    public List<WiiUControllerType> wiiUControllerTypes = new List<WiiUControllerType>();

    public List<int> wiiUClassicControllerIndexes = new List<int>();

    public List<int> wiiUProControllerIndexes = new List<int>();

    /// <summary>
    /// Moves the left container to the world x of the screen's left edge and the right container to
    /// the world x of the right edge, keeping their y and z. Update calls it every frame, so the
    /// walls follow changes in resolution or camera.
    /// </summary>
    public void RepositionBlockContainers()
    {
        Vector3 position = leftBlockContainer.transform.position;
        position.x = Camera.main.ScreenToWorldPoint((Vector2)new Vector2(0f, 0f)).x;
        leftBlockContainer.transform.position = position;
        Vector3 position2 = rightBlockContainer.transform.position;
        position2.x = Camera.main.ScreenToWorldPoint((Vector2)new Vector2((float)Screen.width, 0f)).x;
        rightBlockContainer.transform.position = position2;
    }

    public void Start()
    {
        // A KEYBOARD_COOP-tagged object in the scene switches the menu to keyboard-only mode. The
        // same lookup is repeated in Update, EnableInputBox and InitStep_PlayerChooseInputType.
        if (GameObject.FindWithTag("KEYBOARD_COOP") != null)
        {
            title.text = LanguageManager.GetString("LocalCoop_TallowmereKeyboardCoopSetup");
        }
        else
        {
            title.text = LanguageManager.GetString("LocalCoop_TallowmereLocalCoopSetup");
        }
        // Destroys a NewGameInfo object left over from an earlier setup, so only the one built by
        // InitStep_LoadDungeon reaches the next scene.
        GameObject gameObject = GameObject.Find(("/NewGameInfo"));
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
        AudioListener.volume = 1f;
        // Clones the wall tile template and offsets clone n by 3n world units from the template
        // (3, 6, 9, ...), reparenting each clone to the template's parent. The loop stops after
        // the first clone whose screen x reaches twice the screen width, and that clone is kept.
        bool flag = true;
        int num = 0;
        while (flag)
        {
            GameObject obj = Instantiate(leftWallTileContainer, leftWallTileContainer.transform.position, Quaternion.identity);
            num++;
            obj.transform.parent = (leftWallTileContainer.transform.parent);
            Vector3 position = obj.transform.position;
            position.x += num * 3;
            obj.transform.position = position;
            if (Camera.main.WorldToScreenPoint(obj.transform.position).x >= Screen.width * 2)
            {
                flag = false;
            }
        }
        // Saved levels run from 0 to 10, with 10 when no key exists, and become volumes by
        // multiplying by 0.1; for example, level 7 gives 0.7. Only these three sounds and the
        // music are scaled here.
        int num2 = (PlayerPrefs.HasKey("SfxVolumeLevel") ? PlayerPrefs.GetInt("SfxVolumeLevel") : 10);
        int num3 = (PlayerPrefs.HasKey("MusicVolumeLevel") ? PlayerPrefs.GetInt("MusicVolumeLevel") : 10);
        confirmSound.volume = (num2 * .1f);
        escapeSound.volume = (num2 * .1f);
        keyDownSound.volume = (num2 * .1f);
        AddPossibleJoystickKeycodes();
        // Hides the columns, shows the menu, then enters the first step.
        columnsContainer.SetActive(false);
        mainMenu.SetActive(true);
        InitStep_HowManyPlayers();
        music.volume = (num3 * .1f);
        // Music starts after a delay equal to the letsPlay clip's length in seconds.
        Invoke("PlayMusic", letsPlay.clip.length);
    }

    /// <summary>
    /// Target of the delayed Invoke in Start, so this method name must match the string used there.
    /// </summary>
    public void PlayMusic()
    {
        music.Play();
    }

    /// <summary>
    /// Steps through the KeyCode enum from Joystick1Button0 to Joystick4Button19 inclusive and adds
    /// every value in between. In Unity's contiguous layout this covers the buttons of joysticks 1
    /// to 4.
    /// </summary>
    public void AddPossibleJoystickKeycodes()
    {
        for (KeyCode keyCode = KeyCode.Joystick1Button0; keyCode <= KeyCode.Joystick4Button19; keyCode++)
        {
            possibleJoystickKeycodes.Add(keyCode);
        }
    }

    /// <summary>
    /// Decides what follows an accepted input choice or a claimed device. A keyboard player is
    /// complete, and so is a group whose buttonsFinal has as many entries as buttons; a complete
    /// group first gets its mapping saved. Setup then loads the dungeon once every named player has
    /// a keycode group, or otherwise asks the next player for an input type. An incomplete group
    /// goes on to button mapping. For example, with 2 names and 2 groups the dungeon loads; with 2
    /// names and 1 group, player 2 is asked next.
    /// </summary>
    public void FinishSettingUpCurrentPlayerInput(LocalCoopSetupJoystickKeycodes currentKeycodeGroup)
    {
        // The player just added is the last entry in playerInputTypes.
        LocalCoopSetupInputType inputType = playerInputTypes[playerInputTypes.Count - 1];
        bool isNowAssigned = currentKeycodeGroup.buttonsFinal.Count == currentKeycodeGroup.buttons.Count;
        // The non-short-circuit | evaluates both sides, and either condition alone completes the
        // player.
        if (inputType == LocalCoopSetupInputType.Keyboard | isNowAssigned)
        {
            if (isNowAssigned)
            {
                SaveJoystickButtons();
            }
            if (playerJoystickKeycodes.Count == playerNames.Count)
            {
                InitStep_LoadDungeon();
            }
            else
            {
                InitStep_PlayerChooseInputType();
            }
        }
        else
        {
            InitStep_PlayerMapButtons();
        }
    }

    /// <summary>
    /// Each frame this rebuilds the gamepad list and then handles exactly one of: going back, a
    /// device claim during button mapping, or choice navigation together with confirm and text
    /// entry. Escape is checked first, so a frame that has Escape plus another input only goes
    /// back.
    /// </summary>
    public void Update()
    {
        // Stays null when the active device is already assigned. That blocks the device from
        // navigation, claiming and text edits, while Action2 below still lets it go back.
        InputDevice nextActiveDevice = null;
        if (!assignedInputDevices.Contains(InputManager.ActiveDevice))
        {
            nextActiveDevice = InputManager.ActiveDevice;
        }
        // While the onscreen keyboard is visible, the left trigger on an unassigned device toggles
        // its caps lock.
        if (((Component)onscreenKeyboard).gameObject.activeSelf && nextActiveDevice != null && nextActiveDevice.LeftTrigger != null && nextActiveDevice.LeftTrigger.WasPressed)
        {
            onscreenKeyboard.ToggleCapslock();
        }
        bool hasRepositioned = false;
        RepositionBlockContainers();
        bool flag = false;
        flag = Input.GetKeyDown(KeyCode.Escape);
        // Going back is triggered by needToEscape, the Escape key, or Action2 on the active
        // device, whether or not that device is assigned.
        if ((needToEscape | flag) || (InputManager.ActiveDevice != null && InputManager.ActiveDevice.Action2 != null && InputManager.ActiveDevice.Action2.WasPressed))
        {
            needToEscape = false;
            escapeSound.Play();
            switch (currentStep)
            {
                // Escape on the first step leaves setup and loads the dungeon scene without
                // creating GameInfo.
                case LocalCoopSetupStep.HowManyPlayers:
                    ResetGameObjects();
                    directive.text = LanguageManager.GetString("LocalCoop_ReturningToTheDungeon");
                    consoleInstructionText.gameObject.SetActive(false);
                    choiceGlow.gameObject.SetActive(false);
                    Application.LoadLevel("Dungeon-Day14");
                    break;

                // Drops the last entered name and asks for it again. For example, with names [A,
                // B] it removes B and prompts player 2, prefilled from PreviousPlayerName2 if that
                // key is saved. With no names left it returns to the player count.
                case LocalCoopSetupStep.PlayerEnterName:
                    if (playerNames.Count > 0)
                    {
                        playerNames.RemoveAt(playerNames.Count - 1);
                        InitStep_PlayerEnterName();
                    }
                    else
                    {
                        InitStep_HowManyPlayers();
                    }
                    break;

                // The input-type, device and keycode lists are each trimmed by one. With no input
                // chosen yet, the last name is removed instead and name entry resumes for that
                // player.
                case LocalCoopSetupStep.PlayerChooseInputType:
                    if (playerInputTypes.Count > 0)
                    {
                        playerInputTypes.RemoveAt(playerInputTypes.Count - 1);
                        assignedInputDevices.RemoveAt(assignedInputDevices.Count - 1);
                        playerJoystickKeycodes.RemoveAt(playerJoystickKeycodes.Count - 1);
                        InitStep_PlayerChooseInputType();
                    }
                    else
                    {
                        playerNames.RemoveAt(playerNames.Count - 1);
                        InitStep_PlayerEnterName();
                    }
                    break;

                // Undoes one mapped button at a time, removing the last entry from both
                // buttonsFinal and axisNames. Once none are mapped, it discards the player's whole
                // input choice and returns to the input-type step.
                case LocalCoopSetupStep.PlayerMapButtons:
                    {
                        bool flag2 = false;
                        if (playerJoystickKeycodes.Count > 0)
                        {
                            LocalCoopSetupJoystickKeycodes localCoopSetupJoystickKeycodes = playerJoystickKeycodes[playerJoystickKeycodes.Count - 1];
                            if (localCoopSetupJoystickKeycodes.buttonsFinal.Count > 0)
                            {
                                localCoopSetupJoystickKeycodes.buttonsFinal.RemoveAt(localCoopSetupJoystickKeycodes.buttonsFinal.Count - 1);
                                localCoopSetupJoystickKeycodes.axisNames.RemoveAt(localCoopSetupJoystickKeycodes.axisNames.Count - 1);
                                InitStep_PlayerMapButtons();
                            }
                            else
                            {
                                flag2 = true;
                            }
                        }
                        else
                        {
                            flag2 = true;
                        }
                        if (flag2)
                        {
                            playerInputTypes.RemoveAt(playerInputTypes.Count - 1);
                            assignedInputDevices.RemoveAt(assignedInputDevices.Count - 1);
                            playerJoystickKeycodes.RemoveAt(playerJoystickKeycodes.Count - 1);
                            InitStep_PlayerChooseInputType();
                        }
                        break;
                    }
            }
        }
        else
        {
            // The gamepad list is rebuilt from scratch every frame, and it stays empty in keyboard
            // coop mode.
            connectedGamepads.text = "";
            if (GameObject.FindWithTag("KEYBOARD_COOP") != null)
            {
                connectedGamepads.text = "";
            }
            else
            {
                // Lists every joystick name Unity reports, or shows a warning when it reports
                // none.
                string[] joystickNames = Input.GetJoystickNames();
                if (joystickNames.Length != 0)
                {
                    GUIText gUIText = connectedGamepads;
                    gUIText.text = gUIText.text + "\n\n\n" + LanguageManager.GetString("LocalCoop_GamepadsDetected_Colon");
                    foreach (string text in joystickNames)
                    {
                        GUIText gUIText2 = connectedGamepads;
                        gUIText2.text = gUIText2.text + "\n" + text;
                    }
                }
                else
                {
                    GUIText gUIText3 = connectedGamepads;
                    gUIText3.text = gUIText3.text + "\n\n" + LanguageManager.GetString("LocalCoop_WarningNoGamepadsDetected");
                }
            }

            bool flag3 = false;
            LocalCoopSetupJoystickKeycodes joystick = null;
            // During button mapping, the last keycode group belongs to the player being set up,
            // and buttons[buttonsFinal.Count] is the next button still to map.
            if (currentStep == LocalCoopSetupStep.PlayerMapButtons)
            {
                flag3 = false;
                int count3 = playerJoystickKeycodes.Count;
                joystick = playerJoystickKeycodes[count3 - 1];
                _ = new ControllerSetupButton
                {
                    displayName = joystick.buttons[joystick.buttonsFinal.Count].displayName
                };
                if (nextActiveDevice != null)
                {
                    // Action1, Start, Menu, Options or Pause on an unassigned device claims that
                    // device for this player. HasControl is checked first because not every device
                    // exposes those controls. The device is recorded, rumbles briefly at half
                    // strength, and the confirm sound plays.
                    if ((nextActiveDevice.Action1 != null && nextActiveDevice.Action1.WasPressed) || (nextActiveDevice.HasControl(InputControlType.Start) && nextActiveDevice.GetControl(InputControlType.Start).WasPressed) || (nextActiveDevice.HasControl(InputControlType.Menu) && nextActiveDevice.GetControl(InputControlType.Menu).WasPressed) || (nextActiveDevice.HasControl(InputControlType.Options) && nextActiveDevice.GetControl(InputControlType.Options).WasPressed) || (nextActiveDevice.HasControl(InputControlType.Pause) && nextActiveDevice.GetControl(InputControlType.Pause).WasPressed))
                    {
                        joystick.inputDevice = nextActiveDevice;
                        flag3 = true;
                        assignedInputDevices.Add(nextActiveDevice);
                        nextActiveDevice.Vibrate(0.5f, 0.15f);
                        confirmSound.Play();
                    }
                }
            }
            // A claim hands off to FinishSettingUpCurrentPlayerInput and skips the rest of this
            // frame's input handling.
            if (flag3)
            {
                FinishSettingUpCurrentPlayerInput(joystick);
            }
            else
            {
                // Down and up wrap around the list. With three choices and the third selected,
                // down gives index 3, which equals Count and wraps to 0; up from the first gives
                // -1, which wraps to 2. If choice is not in the list, IndexOf returns -1, so down
                // selects the first choice and up selects the last.
                if (choices.Count != 0)
                {
                    bool flag6 = false;
                    bool flag7 = false;
                    flag6 = (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow));
                    flag7 = (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow));
                    if (flag6 || (nextActiveDevice != null && nextActiveDevice.LeftStickDown != null && nextActiveDevice.LeftStickDown.WasPressed) || (nextActiveDevice != null && nextActiveDevice.DPadDown != null && nextActiveDevice.DPadDown.WasPressed))
                    {
                        int index = choices.IndexOf(choice) + 1;
                        if (choices.Count == index)
                        {
                            index = 0;
                        }
                        SelectChoice(choices[index]);
                    }
                    else if (flag7 || (nextActiveDevice != null && nextActiveDevice.LeftStickUp != null && nextActiveDevice.LeftStickUp.WasPressed) || (nextActiveDevice != null && nextActiveDevice.DPadUp != null && nextActiveDevice.DPadUp.WasPressed))
                    {
                        int index2 = choices.IndexOf(choice) - 1;
                        if (index2 < 0)
                        {
                            index2 = choices.Count - 1;
                        }
                        SelectChoice(choices[index2]);
                    }
                }

                // Return or E counts as a keyboard confirm, and Action1 on an unassigned device
                // counts as a gamepad confirm. The input-type step tells the two apart through
                // flag9.
                bool flag9 = Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.E);
                if (choices.Count != 0 && (flag9 || (nextActiveDevice != null && nextActiveDevice.Action1 != null && nextActiveDevice.Action1.WasPressed)))
                {
                    bool flag10 = true;
                    switch (currentStep)
                    {
                        // The selected label is compared with the same localized strings that
                        // InitStep_HowManyPlayers displayed. If none matches, players keeps its
                        // previous value.
                        case LocalCoopSetupStep.HowManyPlayers:
                            if (choice.text == LanguageManager.GetString("LocalCoop_NumberOfPlayers_Two"))
                            {
                                players = 2;
                            }
                            else if (choice.text == LanguageManager.GetString("LocalCoop_NumberOfPlayers_Three"))
                            {
                                players = 3;
                            }
                            else if (choice.text == LanguageManager.GetString("LocalCoop_NumberOfPlayers_Four"))
                            {
                                players = 4;
                            }
                            InitStep_PlayerEnterName();
                            break;

                        // A gamepad choice is accepted only when confirmed with Action1 from an
                        // unassigned device, which then becomes that player's device. The keyboard
                        // choice is accepted only when confirmed with Return or E. Any other
                        // pairing, such as choosing a gamepad and pressing Return, shakes the
                        // camera with the error sound and adds nothing.
                        case LocalCoopSetupStep.PlayerChooseInputType:
                            {
                                LocalCoopSetupJoystickKeycodes localCoopSetupJoystickKeycodes = new LocalCoopSetupJoystickKeycodes();
                                bool devicePressedAction1 = nextActiveDevice != null && nextActiveDevice.Action1 != null && nextActiveDevice.Action1.WasPressed;
                                if (!flag9 && choice.text == LanguageManager.GetString("LocalCoop_PlayStationGamepad") && devicePressedAction1)
                                {
                                    playerInputTypes.Add(LocalCoopSetupInputType.PlayStation);
                                    localCoopSetupJoystickKeycodes.inputDevice = nextActiveDevice;
                                    assignedInputDevices.Add(nextActiveDevice);
                                }
                                else if (!flag9 && (choice.text == LanguageManager.GetString("LocalCoop_XboxGamepad") || choice.text == "Xbox Gamepad with TattieBogle driver") && devicePressedAction1)
                                {
                                    playerInputTypes.Add(LocalCoopSetupInputType.Xbox);
                                    localCoopSetupJoystickKeycodes.inputDevice = nextActiveDevice;
                                    assignedInputDevices.Add(nextActiveDevice);
                                }
                                else if (flag9 && (choice.text == LanguageManager.GetString("LocalCoop_KeyboardAndMouse") || choice.text == LanguageManager.GetString("LocalCoop_Keyboard")))
                                {
                                    // The null entry gives the keyboard player a slot in
                                    // assignedInputDevices, so the escape paths can remove one
                                    // entry just as they do for gamepads.
                                    assignedInputDevices.Add(null);
                                    playerInputTypes.Add(LocalCoopSetupInputType.Keyboard);
                                }
                                else
                                {
                                    flag10 = false;
                                    ShakeWithError();
                                }
                                // Each accepted choice appends one keycode group, set up with the
                                // Keyboard type, and FinishSettingUpCurrentPlayerInput then picks
                                // the next step.
                                if (flag10)
                                {
                                    localCoopSetupJoystickKeycodes.Setup(LocalCoopSetupInputType.Keyboard);
                                    playerJoystickKeycodes.Add(localCoopSetupJoystickKeycodes);
                                    FinishSettingUpCurrentPlayerInput(localCoopSetupJoystickKeycodes);
                                }
                                break;
                            }
                    }
                    if (flag10)
                    {
                        confirmSound.Play();
                    }
                    // Blocks the text-entry code below for this frame. Without it, the Return that
                    // confirmed a choice could also submit the input box that the player-count
                    // step has just opened.
                    hasRepositioned = true;
                }
                if (choices.Count != 0)
                {
                    // Sets the glow's inset bottom 18 pixels below the selected label's
                    // screen-rect center, and shows the glow only while choices exist.
                    Rect pixelInset = choiceGlow.pixelInset;
                    pixelInset.y = choice.GetScreenRect().center.y - 18f;
                    choiceGlow.pixelInset = pixelInset;
                    if (!((Component)choiceGlow).gameObject.activeSelf)
                    {
                        ((Component)choiceGlow).gameObject.SetActive(true);
                    }
                }
                else if (((Component)choiceGlow).gameObject.activeSelf)
                {
                    ((Component)choiceGlow).gameObject.SetActive(false);
                }
                // Text entry runs only while the input box is shown and nothing was confirmed this
                // frame.
                if (!hasRepositioned && inputBox.activeSelf)
                {
                    // Characters are appended only while the text is shorter than 18, and this
                    // length check runs once before the keys are polled.
                    if (inputBoxInput.text.Length < 18)
                    {
                        foreach (KeyCode item in inputKeyCodes)
                        {
                            if (Input.GetKeyDown(item))
                            {
                                // Digit keys are turned into their characters because their enum
                                // names, Alpha0 to Alpha9, differ from the characters themselves.
                                // Other keys use their enum name, upper-cased while either Shift
                                // key is held.
                                if (item == KeyCode.Alpha0)
                                {
                                    inputBoxInput.text += "0";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha1)
                                {
                                    inputBoxInput.text += "1";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha2)
                                {
                                    inputBoxInput.text += "2";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha3)
                                {
                                    inputBoxInput.text += "3";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha4)
                                {
                                    inputBoxInput.text += "4";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha5)
                                {
                                    inputBoxInput.text += "5";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha6)
                                {
                                    inputBoxInput.text += "6";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha7)
                                {
                                    inputBoxInput.text += "7";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha8)
                                {
                                    inputBoxInput.text += "8";
                                    keyDownSound.Play();
                                }
                                else if (item == KeyCode.Alpha9)
                                {
                                    inputBoxInput.text += "9";
                                    keyDownSound.Play();
                                }
                                else if ((Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift)))
                                {
                                    inputBoxInput.text += item.ToString().ToUpper();
                                    keyDownSound.Play();
                                }
                                else
                                {
                                    inputBoxInput.text += item.ToString().ToLower();
                                    keyDownSound.Play();
                                }
                            }
                        }
                    }

                    // A space is added only when the text is empty or does not already end in a
                    // space, so no two spaces can sit together. Leading and trailing spaces are
                    // trimmed on confirm.
                    if (Input.GetKeyDown(KeyCode.Space))
                    {
                        if (inputBoxInput.text.Length == 0 || inputBoxInput.text.Substring(inputBoxInput.text.Length - 1, 1) != " ")
                        {
                            inputBoxInput.text += " ";
                            keyDownSound.Play();
                        }
                    }

                    // Backspace, or Action3 on an unassigned device, removes one character; on
                    // empty text nothing happens.
                    if (Input.GetKeyDown(KeyCode.Backspace) || (nextActiveDevice != null && nextActiveDevice.Action3 != null && nextActiveDevice.Action3.WasPressed))
                    {
                        if (inputBoxInput.text.Length > 0)
                        {
                            inputBoxInput.text = inputBoxInput.text.Substring(0, inputBoxInput.text.Length - 1);
                            keyDownSound.Play();
                        }
                    }

                    // Return, Start on an unassigned device, or needToConfirm submits the box.
                    // Empty text shakes the camera with the error sound instead.
                    if (Input.GetKeyDown(KeyCode.Return) || ((nextActiveDevice != null && nextActiveDevice.HasControl(InputControlType.Start) && nextActiveDevice.GetControl(InputControlType.Start).WasPressed) || needToConfirm))
                    {
                        needToConfirm = false;
                        if (inputBoxInput.text.Length != 0)
                        {
                            switch (currentStep)
                            {
                                case LocalCoopSetupStep.PlayerEnterName:
                                    confirmSound.Play();
                                    // Names are stored trimmed. Once playerNames reaches players,
                                    // setup moves on to input types, starting with player 1.
                                    playerNames.Add(inputBoxInput.text.Trim());
                                    if (playerNames.Count < players)
                                    {
                                        InitStep_PlayerEnterName();
                                    }
                                    else
                                    {
                                        InitStep_PlayerChooseInputType();
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            ShakeWithError();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stops rumble on every assigned device, skipping the null entries that keyboard players add.
    /// </summary>
    public void CancelVibrations()
    {
        foreach (InputDevice assignedInputDevice in assignedInputDevices)
        {
            if (assignedInputDevice != null)
            {
                assignedInputDevice.Vibrate(0f);
            }
        }
    }

    /// <summary>
    /// Feedback for rejected input: a camera shake plus the error sound, with no change to setup
    /// state.
    /// </summary>
    public void ShakeWithError()
    {
        cameraShaker.Shake();
        errorSound.Play();
    }

    /// <summary>
    /// Changes the selection and plays the key sound. Callers pass an element of choices so later
    /// IndexOf lookups can find it.
    /// </summary>
    public void SelectChoice(GUIText newChoice)
    {
        choice = newChoice;
        keyDownSound.Play();
    }

    /// <summary>
    /// Sets the label and its TextShadow child to the same text and shows the label. The label must
    /// have a child named TextShadow that carries a GUIText.
    /// </summary>
    public void SetChoiceText(GUIText choice, string newString)
    {
        choice.text = newString;
        ((Component)((Component)choice).transform.Find("TextShadow")).GetComponent<GUIText>().text = newString;
        ((Component)choice).gameObject.SetActive(true);
    }

    /// <summary>
    /// Empties choices and hides all four labels; each InitStep_ method re-adds and reshows the
    /// ones it needs.
    /// </summary>
    public void ClearChoices()
    {
        choices.Clear();
        ((Component)choice0).gameObject.SetActive(false);
        ((Component)choice1).gameObject.SetActive(false);
        ((Component)choice2).gameObject.SetActive(false);
        ((Component)choice3).gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts the input box empty, and callers fill it afterwards. Outside keyboard coop mode it
    /// also shows the onscreen keyboard, lets any input device drive it, and raises the directive
    /// to y 1.3 and the box to y 1.24, up from the heights ResetGameObjects sets.
    /// </summary>
    public void EnableInputBox()
    {
        inputBoxInput.text = "";
        inputBox.SetActive(true);
        if (GameObject.FindWithTag("KEYBOARD_COOP") == null)
        {
            onscreenKeyboard.useAnyInputDevice = true;
            Vector3 localPosition = ((Component)directive).transform.localPosition;
            localPosition.y = 1.3f;
            ((Component)directive).transform.localPosition = localPosition;
            Vector3 localPosition2 = inputBox.transform.localPosition;
            localPosition2.y = 1.24f;
            inputBox.transform.localPosition = localPosition2;
            ((Component)onscreenKeyboard).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Common teardown that every InitStep_ method runs first. It hides the input box, onscreen
    /// keyboard, choices and button prompt, and puts the directive and box back at y 1.156498 and y
    /// 1.09.
    /// </summary>
    public void ResetGameObjects()
    {
        inputBox.SetActive(false);
        ((Component)onscreenKeyboard).gameObject.SetActive(false);
        ClearChoices();
        Vector3 localPosition = ((Component)directive).transform.localPosition;
        localPosition.y = 1.156498f;
        ((Component)directive).transform.localPosition = localPosition;
        Vector3 localPosition2 = inputBox.transform.localPosition;
        localPosition2.y = 1.09f;
        inputBox.transform.localPosition = localPosition2;
        ((Component)buttonToPress).gameObject.SetActive(false);
    }

    /// <summary>
    /// Offers two, three or four players as choice0 to choice2, in that order, and selects two.
    /// Update later compares the labels' text to decide players.
    /// </summary>
    public void InitStep_HowManyPlayers()
    {
        ResetGameObjects();
        currentStep = LocalCoopSetupStep.HowManyPlayers;
        directive.text = LanguageManager.GetString("LocalCoop_HowManyPlayers");
        choices.Add(choice0);
        choices.Add(choice1);
        choices.Add(choice2);
        SetChoiceText(choice0, LanguageManager.GetString("LocalCoop_NumberOfPlayers_Two"));
        SetChoiceText(choice1, LanguageManager.GetString("LocalCoop_NumberOfPlayers_Three"));
        SetChoiceText(choice2, LanguageManager.GetString("LocalCoop_NumberOfPlayers_Four"));
        SelectChoice(choices[0]);
    }

    /// <summary>
    /// num is the 1-based number of the player being asked, one past the names already entered. The
    /// box is prefilled from the PreviousPlayerName key for that number, which InitStep_LoadDungeon
    /// saves, or else from the localized Player %NUMBER% text. For example, with one name entered
    /// and PreviousPlayerName2 unset, player 2 sees the default text with 2 substituted.
    /// </summary>
    public void InitStep_PlayerEnterName()
    {
        ResetGameObjects();
        currentStep = LocalCoopSetupStep.PlayerEnterName;
        int num = playerNames.Count + 1;
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(LanguageManager.GetString("LocalCoop_PleaseEnterPlayerXName"));
        stringBuilder.Replace("%NUMBER%", num.ToString());
        directive.text = stringBuilder.ToString();
        EnableInputBox();
        if (playerNames.Count >= num && playerNames[num - 1].Length > 0)
        {
            inputBoxInput.text = playerNames[num - 1];
        }
        else if (PlayerPrefs.HasKey(("PreviousPlayerName" + num)))
        {
            inputBoxInput.text = PlayerPrefs.GetString(("PreviousPlayerName" + num));
        }
        else
        {
            stringBuilder = new StringBuilder();
            stringBuilder.Append(LanguageManager.GetString("LocalCoop_PlayerX"));
            stringBuilder.Replace("%NUMBER%", num.ToString());
            inputBoxInput.text = stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Asks the next player without an input type, numbered playerInputTypes.Count + 1, and needs
    /// playerNames to hold that player's name. Keyboard coop mode offers only Keyboard. Otherwise
    /// Xbox and PlayStation are offered, plus keyboard and mouse only until some player picks
    /// keyboard, so outside that mode only one player can take the keyboard.
    /// </summary>
    public void InitStep_PlayerChooseInputType()
    {
        ResetGameObjects();
        int num = playerInputTypes.Count + 1;
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(LanguageManager.GetString("LocalCoop_PlayerXNameChooseYourInputType"));
        stringBuilder.Replace("%NUMBER%", num.ToString());
        stringBuilder.Replace("%NAME%", playerNames[num - 1]);
        directive.text = stringBuilder.ToString();
        currentStep = LocalCoopSetupStep.PlayerChooseInputType;
        // The choices list and the label texts are set in matching order, so choices[i] shows the
        // i-th option.
        if (GameObject.FindWithTag("KEYBOARD_COOP") != null)
        {
            choices.Add(choice0);
        }
        else
        {
            choices.Add(choice0);
            choices.Add(choice1);
            if (!KeyboardHasBeenChosen())
            {
                choices.Add(choice2);
            }
        }
        if (GameObject.FindWithTag("KEYBOARD_COOP") != null)
        {
            SetChoiceText(choice0, LanguageManager.GetString("LocalCoop_Keyboard"));
        }
        else if (!KeyboardHasBeenChosen())
        {
            SetChoiceText(choice0, LanguageManager.GetString("LocalCoop_XboxGamepad"));
            SetChoiceText(choice1, LanguageManager.GetString("LocalCoop_PlayStationGamepad"));
            SetChoiceText(choice2, LanguageManager.GetString("LocalCoop_KeyboardAndMouse"));
        }
        else
        {
            SetChoiceText(choice0, LanguageManager.GetString("LocalCoop_XboxGamepad"));
            SetChoiceText(choice1, LanguageManager.GetString("LocalCoop_PlayStationGamepad"));
        }
        SelectChoice(choices[0]);
    }

    /// <summary>
    /// True once any player has chosen keyboard.
    /// </summary>
    private bool KeyboardHasBeenChosen()
    {
        return playerInputTypes.Contains(LocalCoopSetupInputType.Keyboard);
    }

    /// <summary>
    /// Prompts the player who owns the last keycode group, numbered by
    /// playerJoystickKeycodes.Count, to press the next unmapped button,
    /// buttons[buttonsFinal.Count]. That index must be below buttons.Count;
    /// FinishSettingUpCurrentPlayerInput routes here only when the two counts differ.
    /// </summary>
    public void InitStep_PlayerMapButtons()
    {
        ResetGameObjects();
        currentStep = LocalCoopSetupStep.PlayerMapButtons;
        int count = playerJoystickKeycodes.Count;
        LocalCoopSetupJoystickKeycodes localCoopSetupJoystickKeycodes = playerJoystickKeycodes[count - 1];
        ControllerSetupButton controllerSetupButton = localCoopSetupJoystickKeycodes.buttons[localCoopSetupJoystickKeycodes.buttonsFinal.Count];
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(LanguageManager.GetString("LocalCoop_PlayerXNamePleasePress"));
        stringBuilder.Replace("%NUMBER%", count.ToString());
        stringBuilder.Replace("%NAME%", playerNames[count - 1]);
        directive.text = stringBuilder.ToString();
        buttonToPress.text = controllerSetupButton.displayName.ToUpper();
        ((Component)buttonToPress).gameObject.SetActive(true);
    }

    /// <summary>
    /// Ends setup. A NewGameInfo object kept across the scene load by DontDestroyOnLoad receives
    /// the game mode, the player count and copies of every per-player list, and then the dungeon
    /// scene loads. Each name is also saved under PreviousPlayerName1, 2 and so on so name entry
    /// can prefill it next time; for example, names [A, B] store A under PreviousPlayerName1 and B
    /// under PreviousPlayerName2.
    /// </summary>
    public void InitStep_LoadDungeon()
    {
        PlayerPrefsManager.SavePlayerPrefs();
        ResetGameObjects();
        directive.text = LanguageManager.GetString("LocalCoop_Loading_Dots");
        consoleInstructionText.gameObject.SetActive(false);
        // LoadingDungeon has no case in Update's escape or confirm switches, so going back or
        // confirming changes nothing while the scene loads.
        currentStep = LocalCoopSetupStep.LoadingDungeon;
        GameObject gameObject = new GameObject();
        ((Object)gameObject).name = "NewGameInfo";
        Object.DontDestroyOnLoad(gameObject);
        GameInfo gameInfo = gameObject.AddComponent<GameInfo>();
        gameInfo.gameMode = GameMode.LocalCoop;
        gameInfo.totalPlayers = playerNames.Count;
        int num = 1;
        foreach (string playerName in playerNames)
        {
            gameInfo.playerNames.Add(playerName);
            PlayerPrefs.SetString(("PreviousPlayerName" + num), playerName);
            num++;
        }
        PlayerPrefsManager.SavePlayerPrefs();
        foreach (LocalCoopSetupInputType playerInputType in playerInputTypes)
        {
            gameInfo.PlayerInputTypes.Add(playerInputType);
        }
        foreach (LocalCoopSetupJoystickKeycodes playerJoystickKeycode in playerJoystickKeycodes)
        {
            gameInfo.playerJoystickKeycodes.Add(playerJoystickKeycode);
        }
        foreach (WiiUControllerType wiiUControllerType in wiiUControllerTypes)
        {
            gameInfo.wiiUControllerTypes.Add(wiiUControllerType);
        }
        foreach (int wiiUClassicControllerIndex in wiiUClassicControllerIndexes)
        {
            gameInfo.wiiUClassicControllerIndexes.Add(wiiUClassicControllerIndex);
        }
        foreach (int wiiUProControllerIndex in wiiUProControllerIndexes)
        {
            gameInfo.wiiUProControllerIndexes.Add(wiiUProControllerIndex);
        }
        Application.LoadLevel("Dungeon-Day14");
    }

    /// <summary>
    /// Saves the last group's mapping as KeyCode names under Player{n}_PS3Controller_{button},
    /// where n is the player number given by playerJoystickKeycodes.Count; for example, player 2's
    /// first mapped button goes to Player2_PS3Controller_Up. The fixed indexes 0 to 15 mean
    /// buttonsFinal must hold at least 16 entries in this order: Up, Down, Left, Right, Select,
    /// Start, Triangle, Circle, Cross, Square, L1, L2, L3, R1, R2, R3.
    /// </summary>
    public void SaveJoystickButtons()
    {
        int count = playerJoystickKeycodes.Count;
        LocalCoopSetupJoystickKeycodes localCoopSetupJoystickKeycodes = playerJoystickKeycodes[count - 1];
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Up"), localCoopSetupJoystickKeycodes.buttonsFinal[0].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Down"), localCoopSetupJoystickKeycodes.buttonsFinal[1].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Left"), localCoopSetupJoystickKeycodes.buttonsFinal[2].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Right"), localCoopSetupJoystickKeycodes.buttonsFinal[3].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Select"), localCoopSetupJoystickKeycodes.buttonsFinal[4].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Start"), localCoopSetupJoystickKeycodes.buttonsFinal[5].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Triangle"), localCoopSetupJoystickKeycodes.buttonsFinal[6].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Circle"), localCoopSetupJoystickKeycodes.buttonsFinal[7].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Cross"), localCoopSetupJoystickKeycodes.buttonsFinal[8].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_Square"), localCoopSetupJoystickKeycodes.buttonsFinal[9].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_L1"), localCoopSetupJoystickKeycodes.buttonsFinal[10].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_L2"), localCoopSetupJoystickKeycodes.buttonsFinal[11].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_L3"), localCoopSetupJoystickKeycodes.buttonsFinal[12].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_R1"), localCoopSetupJoystickKeycodes.buttonsFinal[13].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_R2"), localCoopSetupJoystickKeycodes.buttonsFinal[14].keyCode.ToString());
        PlayerPrefs.SetString(("Player" + count + "_PS3Controller_R3"), localCoopSetupJoystickKeycodes.buttonsFinal[15].keyCode.ToString());
    }
}
