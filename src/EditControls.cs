/*
 * Runs a pause-screen menu where one player picks a row from keybindOptions and rebinds it to a
 * keyboard key or gamepad button. ShowControls stores the hero, fills the title and help line,
 * freezes time, resets the selection and activates the object. From then on Update handles one
 * action per frame: moving the arrow, arming a capture with waitingForInput, unassigning,
 * resetting to defaults, or closing. While waitingForInput is set, the next key or button is
 * written into that row's HeroInputOption, prefs are saved and the row text is refreshed.
 * ShowPs3Buttons rewrites row texts and icons from the hero's current bindings and flags that
 * UpdateAllTexts should run at the end of Update.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;

public class EditControls : MonoBehaviour
{
    /// <summary>
    /// These four textures form the panel frame; OnEnable widens the background, top and bottom to
    /// a per-language width and moves the right border to their new right edge.
    /// </summary>
    public GUITexture backgroundTexture;
    public GUITexture topBorder;
    public GUITexture bottomBorder;
    public GUITexture rightBorder;

    public GUIText toChangeMessage;
    /// <summary>
    /// Rows shown only to keyboard players; ShowControls toggles them, and the up/down navigation
    /// in Update steps over devConsole2 while it is inactive.
    /// </summary>
    public GameObject devConsole1;
    public GameObject devConsole2;
    public GUIText title;

    /// <summary>
    /// Rows in on-screen order; keybindIndex indexes this list, UpdateArrowPosition derives the
    /// arrow height from that index, and navigation wraps between 0 and Count - 1.
    /// </summary>
    public List<KeybindOption> keybindOptions = new List<KeybindOption>();
    public int keybindIndex;
    public GUITexture arrow;
    /// <summary>
    /// Set when a row is confirmed and cleared by a successful capture, an unassign or a cancel;
    /// while true, Update only captures or cancels and skips navigation and closing.
    /// </summary>
    public bool waitingForInput;

    public AudioSource moveArrowSound;
    public AudioSource preChangeSound;
    public AudioSource cancelSound;
    public AudioSource applySound;
    public AudioSource resetSound;
    public AudioSource switchInputTypeSound;
    public AudioSource errorSound;

    public GUIText visitLilWizard;

    /// <summary>
    /// Keys that can be captured for a keyboard player; Update tests them in list order and binds
    /// the first one pressed this frame, so a key missing from this list cannot be bound.
    /// </summary>
    public List<KeyCode> bigListOfKeyCodes = new List<KeyCode>();
    public List<string> bigListOfButtonStrings = new List<string>();

    public Hero hero;
    public HeroInputOption currentHeroInputOption;

    void OnEnable()
    {
        // Languages listed here get a wider panel; any other language leaves customWidth false and
        // keeps the widths set on the textures.
        int width = 0;

        bool customWidth = false;
        Language language = LanguageManager.Global.currentLanguage;
        if (language == Language.Spanish)
        {
            customWidth = true;
            width = 650;
        }
        else if (language == Language.Russian)
        {
            customWidth = true;
            width = 610;
        }
        else if (language == Language.German)
        {
            customWidth = true;
            width = 550;
        }
        else if (language == Language.Finnish)
        {
            customWidth = true;
            width = 600;
        }
        else if (language == Language.PortugueseBrazil)
        {
            customWidth = true;
            width = 600;
        }

        if (customWidth)
        {
            Rect r = backgroundTexture.pixelInset;
            r.width = width;
            backgroundTexture.pixelInset = r;

            r = topBorder.pixelInset;
            r.width = width;
            topBorder.pixelInset = r;

            r = bottomBorder.pixelInset;
            r.width = width;
            bottomBorder.pixelInset = r;

            r = rightBorder.pixelInset;
            // The right border keeps its own width and is moved to the background's new right
            // edge; for example with a background x of 20 and the Spanish width of 650 it lands at
            // x = 670.
            r.x = backgroundTexture.pixelInset.x + backgroundTexture.pixelInset.width;
            rightBorder.pixelInset = r;
        }

        // Set on every enable, so the heading follows whichever language is current when the menu
        // opens.
        GetComponent<GUIText>().text = LanguageManager.GetString("MassiveGui_Controls");
    }
	
	/// <summary>
	/// Fills both lists once per component lifetime; the order of the key codes below is the
	/// priority Update uses when several keys go down in the same frame.
	/// </summary>
	public void Awake ()
    {
        //Fill in the list of buttons
        bigListOfButtonStrings.Add("Back / Select");
        bigListOfButtonStrings.Add("Start");
        bigListOfButtonStrings.Add("A / Cross");
        bigListOfButtonStrings.Add("B / Circle");
        bigListOfButtonStrings.Add("X / Square");
        bigListOfButtonStrings.Add("Y / Triangle");
        bigListOfButtonStrings.Add("Left Bumper / L1");
        bigListOfButtonStrings.Add("Left Trigger / L2");
        bigListOfButtonStrings.Add("Right Bumper / R1");
        bigListOfButtonStrings.Add("Right Trigger / R2");
        bigListOfButtonStrings.Add("D-Pad Up");
        bigListOfButtonStrings.Add("D-Pad Down");
        bigListOfButtonStrings.Add("D-Pad Left");
        bigListOfButtonStrings.Add("D-Pad Right");

        //Fill in the list of key codes
        bigListOfKeyCodes.Add(KeyCode.None);

        bigListOfKeyCodes.Add(KeyCode.Backspace);
        bigListOfKeyCodes.Add(KeyCode.Delete);
        bigListOfKeyCodes.Add(KeyCode.Tab);
        bigListOfKeyCodes.Add(KeyCode.Clear);
        bigListOfKeyCodes.Add(KeyCode.Pause);
        bigListOfKeyCodes.Add(KeyCode.Space);

        bigListOfKeyCodes.Add(KeyCode.Keypad0);
        bigListOfKeyCodes.Add(KeyCode.Keypad1);
        bigListOfKeyCodes.Add(KeyCode.Keypad2);
        bigListOfKeyCodes.Add(KeyCode.Keypad3);
        bigListOfKeyCodes.Add(KeyCode.Keypad4);
        bigListOfKeyCodes.Add(KeyCode.Keypad5);
        bigListOfKeyCodes.Add(KeyCode.Keypad6);
        bigListOfKeyCodes.Add(KeyCode.Keypad7);
        bigListOfKeyCodes.Add(KeyCode.Keypad8);
        bigListOfKeyCodes.Add(KeyCode.Keypad9);
        bigListOfKeyCodes.Add(KeyCode.KeypadPeriod);
        bigListOfKeyCodes.Add(KeyCode.KeypadDivide);
        bigListOfKeyCodes.Add(KeyCode.KeypadMultiply);
        bigListOfKeyCodes.Add(KeyCode.KeypadMinus);
        bigListOfKeyCodes.Add(KeyCode.KeypadPlus);
        bigListOfKeyCodes.Add(KeyCode.KeypadEnter);
        bigListOfKeyCodes.Add(KeyCode.KeypadEquals);
        bigListOfKeyCodes.Add(KeyCode.UpArrow);
        bigListOfKeyCodes.Add(KeyCode.DownArrow);
        bigListOfKeyCodes.Add(KeyCode.RightArrow);
        bigListOfKeyCodes.Add(KeyCode.LeftArrow);
        bigListOfKeyCodes.Add(KeyCode.Insert);
        bigListOfKeyCodes.Add(KeyCode.Home);
        bigListOfKeyCodes.Add(KeyCode.End);
        bigListOfKeyCodes.Add(KeyCode.PageUp);
        bigListOfKeyCodes.Add(KeyCode.PageDown);
        bigListOfKeyCodes.Add(KeyCode.F1);
        bigListOfKeyCodes.Add(KeyCode.F2);
        bigListOfKeyCodes.Add(KeyCode.F3);
        bigListOfKeyCodes.Add(KeyCode.F4);
        bigListOfKeyCodes.Add(KeyCode.F5);
        bigListOfKeyCodes.Add(KeyCode.F6);
        bigListOfKeyCodes.Add(KeyCode.F7);
        bigListOfKeyCodes.Add(KeyCode.F8);
        bigListOfKeyCodes.Add(KeyCode.F9);
        bigListOfKeyCodes.Add(KeyCode.F10);
        bigListOfKeyCodes.Add(KeyCode.F11);
        bigListOfKeyCodes.Add(KeyCode.F12);
        bigListOfKeyCodes.Add(KeyCode.F13);
        bigListOfKeyCodes.Add(KeyCode.F14);
        bigListOfKeyCodes.Add(KeyCode.F15);

        bigListOfKeyCodes.Add(KeyCode.Alpha0);
        bigListOfKeyCodes.Add(KeyCode.Alpha1);
        bigListOfKeyCodes.Add(KeyCode.Alpha2);
        bigListOfKeyCodes.Add(KeyCode.Alpha3);
        bigListOfKeyCodes.Add(KeyCode.Alpha4);
        bigListOfKeyCodes.Add(KeyCode.Alpha5);
        bigListOfKeyCodes.Add(KeyCode.Alpha6);
        bigListOfKeyCodes.Add(KeyCode.Alpha7);
        bigListOfKeyCodes.Add(KeyCode.Alpha8);
        bigListOfKeyCodes.Add(KeyCode.Alpha9);

        bigListOfKeyCodes.Add(KeyCode.Exclaim);
        bigListOfKeyCodes.Add(KeyCode.DoubleQuote);
        bigListOfKeyCodes.Add(KeyCode.Hash);
        bigListOfKeyCodes.Add(KeyCode.Dollar);
        bigListOfKeyCodes.Add(KeyCode.Ampersand);
        bigListOfKeyCodes.Add(KeyCode.Quote);
        bigListOfKeyCodes.Add(KeyCode.LeftParen);
        bigListOfKeyCodes.Add(KeyCode.RightParen);
        bigListOfKeyCodes.Add(KeyCode.Asterisk);
        bigListOfKeyCodes.Add(KeyCode.Plus);
        bigListOfKeyCodes.Add(KeyCode.Comma);
        bigListOfKeyCodes.Add(KeyCode.Minus);
        bigListOfKeyCodes.Add(KeyCode.Period);
        bigListOfKeyCodes.Add(KeyCode.Slash);

        bigListOfKeyCodes.Add(KeyCode.Colon);
        bigListOfKeyCodes.Add(KeyCode.Semicolon);
        bigListOfKeyCodes.Add(KeyCode.Less);
        bigListOfKeyCodes.Add(KeyCode.Equals);
        bigListOfKeyCodes.Add(KeyCode.Greater);
        bigListOfKeyCodes.Add(KeyCode.Question);
        bigListOfKeyCodes.Add(KeyCode.At);

        bigListOfKeyCodes.Add(KeyCode.LeftBracket);
        bigListOfKeyCodes.Add(KeyCode.Backslash);
        bigListOfKeyCodes.Add(KeyCode.RightBracket);
        bigListOfKeyCodes.Add(KeyCode.Caret);
        bigListOfKeyCodes.Add(KeyCode.Underscore);
        bigListOfKeyCodes.Add(KeyCode.BackQuote);

        bigListOfKeyCodes.Add(KeyCode.A);
        bigListOfKeyCodes.Add(KeyCode.B);
        bigListOfKeyCodes.Add(KeyCode.C);
        bigListOfKeyCodes.Add(KeyCode.D);
        bigListOfKeyCodes.Add(KeyCode.E);
        bigListOfKeyCodes.Add(KeyCode.F);
        bigListOfKeyCodes.Add(KeyCode.G);
        bigListOfKeyCodes.Add(KeyCode.H);
        bigListOfKeyCodes.Add(KeyCode.I);
        bigListOfKeyCodes.Add(KeyCode.J);
        bigListOfKeyCodes.Add(KeyCode.K);
        bigListOfKeyCodes.Add(KeyCode.L);
        bigListOfKeyCodes.Add(KeyCode.M);
        bigListOfKeyCodes.Add(KeyCode.N);
        bigListOfKeyCodes.Add(KeyCode.O);
        bigListOfKeyCodes.Add(KeyCode.P);
        bigListOfKeyCodes.Add(KeyCode.Q);
        bigListOfKeyCodes.Add(KeyCode.R);
        bigListOfKeyCodes.Add(KeyCode.S);
        bigListOfKeyCodes.Add(KeyCode.T);
        bigListOfKeyCodes.Add(KeyCode.U);
        bigListOfKeyCodes.Add(KeyCode.V);
        bigListOfKeyCodes.Add(KeyCode.W);
        bigListOfKeyCodes.Add(KeyCode.X);
        bigListOfKeyCodes.Add(KeyCode.Y);
        bigListOfKeyCodes.Add(KeyCode.Z);

        bigListOfKeyCodes.Add(KeyCode.Numlock);
        bigListOfKeyCodes.Add(KeyCode.CapsLock);
        bigListOfKeyCodes.Add(KeyCode.ScrollLock);
        bigListOfKeyCodes.Add(KeyCode.RightShift);
        bigListOfKeyCodes.Add(KeyCode.LeftShift);
        bigListOfKeyCodes.Add(KeyCode.RightControl);
        bigListOfKeyCodes.Add(KeyCode.LeftControl);
        bigListOfKeyCodes.Add(KeyCode.RightAlt);
        bigListOfKeyCodes.Add(KeyCode.LeftAlt);
        bigListOfKeyCodes.Add(KeyCode.LeftCommand);
        bigListOfKeyCodes.Add(KeyCode.LeftApple);
        bigListOfKeyCodes.Add(KeyCode.LeftWindows);
        bigListOfKeyCodes.Add(KeyCode.RightCommand);
        bigListOfKeyCodes.Add(KeyCode.RightApple);
        bigListOfKeyCodes.Add(KeyCode.RightWindows);
        bigListOfKeyCodes.Add(KeyCode.AltGr);

        bigListOfKeyCodes.Add(KeyCode.Help);
        bigListOfKeyCodes.Add(KeyCode.Print);
        bigListOfKeyCodes.Add(KeyCode.SysReq);
        bigListOfKeyCodes.Add(KeyCode.Break);
        bigListOfKeyCodes.Add(KeyCode.Menu);
    }

    /// <summary>
    /// Returns true unconditionally, so every guarded call in this class goes on to run
    /// ShowPs3Buttons.
    /// </summary>
    public bool WeShouldShowPs3Buttons()
    {
        return true;
    }

    /// <summary>
    /// Binds this menu to one hero, prepares its texts, pauses the game and finally activates the
    /// object. The zero timeScale and the disabled prefabMaster stay in force until the close
    /// branch of Update restores both.
    /// </summary>
    public void ShowControls(Hero newHero)
    {
        hero = newHero;

        //Update the "edit controls for player n" title to have the right name
        if (hero.ui.gameInfo.heroes.Count > 1)
        {
            // Only with more than one hero is the title personalised; playerNames is indexed by
            // player.number - 1, so player 1 reads playerNames[0]. With one hero the title keeps
            // its existing text.
            StringBuilder editedTitle = new StringBuilder();
            editedTitle.Append(LanguageManager.GetString("EditControls_EditControlsForPlayerName"));
            editedTitle.Replace("%PLAYER_NAME%", (hero.ui.gameInfo.playerNames[hero.player.number - 1]));
            title.text = editedTitle.ToString();
        }


        // Shows the dev-console rows only for keyboard players; hiding devConsole2 here is what
        // makes the arrow navigation skip it.
        if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard)
        {
            devConsole1.SetActive(true);
            devConsole2.SetActive(true);
        }
        else
        {
            devConsole1.SetActive(false);
            devConsole2.SetActive(false);
        }

        //OK, update the line that tells them how to edit the controls
        StringBuilder sb = new StringBuilder();

        // Builds two help lines: each localized template has its placeholder replaced by the
        // current confirm or interact binding, wrapped in a rich-text color tag, with a newline
        // between them.
        sb.Append(LanguageManager.GetString("EditControls_ToChangeAnActionPressKey"));
        sb.Replace("%KEY_1%", "<color=#dfb169>" + hero.input.confirm.GetDisplayName(hero) + "</color>");
        sb.Append("\n");

        sb.Append(LanguageManager.GetString("EditControls_ToUnassignAnActionPressKey"));
        sb.Replace("%KEY_2%", "<color=#dfb169>" + hero.input.interact.GetDisplayName(hero) + "</color>");
        toChangeMessage.text = sb.ToString();
        
        hero.ui.prefabMaster.enabled = false;
        // Freezes game time while the menu is open; the close branch of Update sets it back to 1
        // through TimeScaleHelper.
        Time.timeScale = 0;
        // The selection restarts at the top row on each open; the index is set first because
        // UpdateArrowPosition reads it.
        keybindIndex = 0;
        UpdateArrowPosition();

        if (WeShouldShowPs3Buttons())
        {
            ShowPs3Buttons();
        }

        hero.ui.HideCornerGUIs();

        // Activation comes last so Update, which reads hero immediately, only starts after hero
        // and all texts are in place.
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Calls UpdateText on each row; Update runs this at its end whenever ShowPs3Buttons rewrote a
    /// row during that frame.
    /// </summary>
    public void UpdateAllTexts()
    {
        foreach (KeybindOption keybind in keybindOptions)
        {
            keybind.UpdateText();
        }
    }



    /// <summary>
    /// Cleared at the start of every Update and set by ShowPs3Buttons when it rewrites at least one
    /// row.
    /// </summary>
    public bool ps3ButtonsHaveBeenShown;
    /// <summary>
    /// Extra close trigger checked by the close branch of Update and cleared there; nothing in this
    /// class sets it to true.
    /// </summary>
    public bool userTouchedTheScreen;
    /// <summary>
    /// Handles at most one menu action per frame through an if/else chain: capture or cancel while
    /// waitingForInput, otherwise close, move down, move up, confirm, or unassign, in that
    /// priority. It dereferences hero at once, so it must only run after ShowControls has assigned
    /// one.
    /// </summary>
    public void Update()
    {
        this.ps3ButtonsHaveBeenShown = false;
        MyUI ui = hero.ui;
        if (waitingForInput)
        {
            // Keyboard capture needs a key-down this frame and a keyboard player; otherwise
            // control falls to the cancel and gamepad branches below.
            if (Input.anyKeyDown && hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard)
            {
                // Cancel keeps the old binding and only restores the row's text, replacing the
                // prompt shown while waiting.
                if (Input.GetKeyDown(KeyCode.Escape) || HeroInput.GetActionDown(MimAction.Pause, hero))
                {
                    ui.vm.PlaySoundEffect(cancelSound);
                    waitingForInput = false;
                    keybindOptions[keybindIndex].UpdateText();
                    
                    if (WeShouldShowPs3Buttons())
                    {
                        ShowPs3Buttons();
                    }
                        
                }
                else if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard)
                {
                    // The first listed key with a down event wins; break stops the scan so one
                    // press binds exactly one key.
                    foreach (KeyCode k in bigListOfKeyCodes)
                    {
                        if (Input.GetKeyDown(k))
                        {
                            bool foundIllegalString = false;
                            // Key names starting with "Joystick" are rejected: the binding is
                            // untouched, the error sound plays and waitingForInput stays true, so
                            // the player can press another key.
                            string str = k.ToString();

                            //Illegal
                            if (str.Length >= 8 && str.Substring(0, 8) == "Joystick")
                            {
                                foundIllegalString = true;
                            }
                            else
                            {
                                keybindOptions[keybindIndex].GetHeroInputOption().keyboardKeyCode = k;
                            }

                            if (foundIllegalString == false)
                            {
                                // Prefs are saved before the row is refreshed and capture ends, so
                                // the stored binding matches what the row then shows.
                                PlayerPrefsManager.SavePlayerPrefs();
                                keybindOptions[keybindIndex].UpdateText();

                                if (WeShouldShowPs3Buttons())
                                {
                                    ShowPs3Buttons();
                                }

                                waitingForInput = false;
                                ui.vm.PlaySoundEffect(applySound);
                                break;
                            }
                            else
                            {
                                ui.vm.PlaySoundEffect(errorSound);
                                break;
                            }
                        }
                    }

                }
            }
            else if (Input.GetKeyDown(KeyCode.Escape) || HeroInput.GetActionDown(MimAction.Pause, hero))
            {
                // Reached for non-keyboard players, or for a keyboard player on a frame with no
                // key-down; cancelling works the same as above.
                ui.vm.PlaySoundEffect(cancelSound);
                waitingForInput = false;
                keybindOptions[keybindIndex].UpdateText();
                
                if (WeShouldShowPs3Buttons())
                {
                    ShowPs3Buttons();
                }
            }
            else if (hero.inputDevice != null)
            {
                // The stored string is the player prefix plus a button name, e.g. player 2
                // pressing Action1 stores "P2 A / Cross". Checks run in a fixed order, so if two
                // buttons go down in one frame the earlier one wins (triggers first, Start last).
                // With no match, foundOne stays false and capture continues next frame.
                string prefix = "P" + hero.player.number + " ";

                bool foundOne = false;
                if (hero.inputDevice.RightTrigger != null && hero.inputDevice.RightTrigger.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "Right Trigger / R2";
                    foundOne = true;
                }
                else if (hero.inputDevice.LeftTrigger != null && hero.inputDevice.LeftTrigger.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "Left Trigger / L2";
                    foundOne = true;
                }
                else if (hero.inputDevice.DPadUp != null && hero.inputDevice.DPadUp.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "D-Pad Up";
                    foundOne = true;
                }
                else if (hero.inputDevice.DPadDown != null && hero.inputDevice.DPadDown.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "D-Pad Down";
                    foundOne = true;
                }
                else if (hero.inputDevice.DPadLeft != null && hero.inputDevice.DPadLeft.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "D-Pad Left";
                    foundOne = true;
                }
                else if (hero.inputDevice.DPadRight != null && hero.inputDevice.DPadRight.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "D-Pad Right";
                    foundOne = true;
                }
                else if (hero.inputDevice.LeftBumper != null && hero.inputDevice.LeftBumper.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "Left Bumper / L1";
                    foundOne = true;
                }
                else if (hero.inputDevice.RightBumper != null && hero.inputDevice.RightBumper.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "Right Bumper / R1";
                    foundOne = true;
                }
                else if (hero.inputDevice.Action1 != null && hero.inputDevice.Action1.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "A / Cross";
                    foundOne = true;
                }
                else if (hero.inputDevice.Action2 != null && hero.inputDevice.Action2.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "B / Circle";
                    foundOne = true;
                }
                else if (hero.inputDevice.Action3 != null && hero.inputDevice.Action3.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "X / Square";
                    foundOne = true;
                }
                else if (hero.inputDevice.Action4 != null && hero.inputDevice.Action4.WasPressed)
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "Y / Triangle";
                    foundOne = true;
                }
                else if ((hero.inputDevice.HasControl(InControl.InputControlType.Back) && hero.inputDevice.GetControl(InControl.InputControlType.Back).WasPressed) ||
                         (hero.inputDevice.HasControl(InControl.InputControlType.Select) && hero.inputDevice.GetControl(InControl.InputControlType.Select).WasPressed) ||
                         (hero.inputDevice.HasControl(InControl.InputControlType.Share) && hero.inputDevice.GetControl(InControl.InputControlType.Share).WasPressed) ||
                         (hero.inputDevice.HasControl(InControl.InputControlType.View) && hero.inputDevice.GetControl(InControl.InputControlType.View).WasPressed))
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "Back / Select";
                    foundOne = true;
                }
                else if ((hero.inputDevice.HasControl(InControl.InputControlType.Start) && hero.inputDevice.GetControl(InControl.InputControlType.Start).WasPressed) ||
                         (hero.inputDevice.HasControl(InControl.InputControlType.Menu) && hero.inputDevice.GetControl(InControl.InputControlType.Menu).WasPressed) ||
                         (hero.inputDevice.HasControl(InControl.InputControlType.Options) && hero.inputDevice.GetControl(InControl.InputControlType.Options).WasPressed) ||
                         (hero.inputDevice.HasControl(InControl.InputControlType.Pause) && hero.inputDevice.GetControl(InControl.InputControlType.Pause).WasPressed))
                {
                    keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = prefix + "Start";
                    foundOne = true;
                }
                if (foundOne == true)
                {
                    // Same completion order as the keyboard path: save, refresh the row, redraw
                    // icons, end capture, then play the confirm sound.
                    PlayerPrefsManager.SavePlayerPrefs();
                    keybindOptions[keybindIndex].UpdateText();
                    ShowPs3Buttons();
                    waitingForInput = false;
                    ui.vm.PlaySoundEffect(applySound);
                }
            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape) || HeroInput.GetActionDown(MimAction.Pause, hero) || HeroInput.GetActionDown(MimAction.GoBack, hero) || userTouchedTheScreen)
        {
            // Closing writes the hero's bindings to file, then undoes what ShowControls did: time
            // scale back to 1, prefabMaster re-enabled and corner GUIs shown.
            // ResetInputForThisFrame is called before any of that, and deactivating the object
            // stops further Update calls.
            userTouchedTheScreen = false;
            HeroInput.SaveInputToFile(hero);
            hero.ui.gameInfo.ResetInputForThisFrame();
            TimeScaleHelper.SetTimeScale(1.0f);
            hero.ui.prefabMaster.enabled = true;
            hero.ui.vm.PlaySoundEffect(hero.ui.editControlsCloseSound);
            hero.ui.ShowCornerGUIs();
            
            gameObject.SetActive(false);
            
        }
        else if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow) || HeroInput.GetActionDown(MimAction.MoveDown, hero) || hero.inputAxisHelper.thumbstickDown_getKeyDown || hero.inputAxisHelper.dpadDown_getKeyDown)
        {
            // Moving down wraps from the last row to row 0. Landing on a hidden devConsole2 steps
            // one more row, e.g. with devConsole2 at row 7 and hidden, pressing down on row 6 ends
            // on row 8.
            if (keybindIndex < keybindOptions.Count - 1)
            {
                keybindIndex++;

                if (keybindOptions[keybindIndex].gameObject == devConsole2 && devConsole2.activeSelf == false)
                {
                    keybindIndex++;
                }
            }
            else
            {
                keybindIndex = 0;
            }
            hero.ui.vm.PlaySoundEffect(moveArrowSound);
            UpdateArrowPosition();
        }
        else if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || HeroInput.GetActionDown(MimAction.MoveUp, hero) || hero.inputAxisHelper.thumbstickUp_getKeyDown || hero.inputAxisHelper.dpadUp_getKeyDown)
        {
            // Moving up from row 0 wraps to the last row; a hidden devConsole2 is stepped over by
            // going one further row up.
            if (keybindIndex > 0)
            {
                keybindIndex--;

                if (keybindOptions[keybindIndex].gameObject == devConsole2 && devConsole2.activeSelf == false)
                {
                    keybindIndex--;
                }
            }
            else
            {
                keybindIndex = keybindOptions.Count - 1;
            }

            hero.ui.vm.PlaySoundEffect(moveArrowSound);
            UpdateArrowPosition();
        }
        else if (Input.GetKeyDown(Game.GetReturnKeyCode()) || HeroInput.GetActionDown(MimAction.Confirm, hero))
        {
            // Resetting calls hero.input.Init(hero, true) and then BroadcastMessage, which calls
            // UpdateText on components of this object and its children; RequireReceiver makes
            // Unity log an error if none has that method.
            if (keybindOptions[keybindIndex].keyBind == KeyBind.ResetToDefaults)
            {
                hero.input.Init(hero, true);
                BroadcastMessage("UpdateText", SendMessageOptions.RequireReceiver);
                ui.vm.PlaySoundEffect(resetSound);
                
                if (WeShouldShowPs3Buttons())
                {
                    ShowPs3Buttons();
                }
                
            }
            else if (keybindOptions[keybindIndex].keyBind == KeyBind.SwitchInputType || keybindOptions[keybindIndex].keyBind == KeyBind.SwitchInputDriver)
            {
                //Now do it in the setup screen
            }
            else
            {
                // Arms capture: the row shows a press-any prompt, gamepad rows also lose their
                // icon material, and waitingForInput is set. The flag is only tested at the start
                // of the next Update, so capture begins on the following frame.
                ui.vm.PlaySoundEffect(preChangeSound);

                if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard)
                {
                    keybindOptions[keybindIndex].GetComponent<GUIText>().text = LanguageManager.GetString("EditControls_PressAnyKey");
                }
                else
                {
                    keybindOptions[keybindIndex].GetComponent<GUIText>().text = LanguageManager.GetString("EditControls_PressAnyButton");
                    keybindOptions[keybindIndex].buttonIcon.material = null;
                }

                waitingForInput = true;
            }
        }
        else if (HeroInput.GetActionDown(MimAction.Interact, hero))
        {
            // Unassigns the selected row: keyboard players get KeyCode.None and other players an
            // empty button string, then the change is saved and the row redrawn like a normal
            // capture.
            if (hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard)
            {
                keybindOptions[keybindIndex].GetHeroInputOption().keyboardKeyCode = KeyCode.None;
            }
            else
            {
                keybindOptions[keybindIndex].GetHeroInputOption().gamepadButtonString = "";
            }
            
            PlayerPrefsManager.SavePlayerPrefs();
            keybindOptions[keybindIndex].UpdateText();
            ShowPs3Buttons();
            waitingForInput = false;
            ui.vm.PlaySoundEffect(applySound);
        }

        // Runs after every branch, so any ShowPs3Buttons call made this frame is followed by
        // UpdateText on all rows.
        if (ps3ButtonsHaveBeenShown)
        {
            UpdateAllTexts();
        }
    }

    /// <summary>
    /// Each row sits 26 pixels below the previous one, starting at -76: row 0 gives -76 and row 3
    /// gives -76 + 3 * -26 = -154.
    /// </summary>
    public void UpdateArrowPosition()
    {
        float arrowYPos = -76 + keybindIndex * -26;
        
        // The last row gets an extra 14-pixel drop, e.g. with five rows, row 4 gives -76 - 104 -
        // 14 = -194.
        if (keybindIndex >= keybindOptions.Count - 1)
        {
            arrowYPos += -14;
        }
         
        Rect r = arrow.pixelInset;
        r.y = arrowYPos;
        arrow.pixelInset = r;
    }

    /// <summary>
    /// For each row, looks up the display name and stored gamepad string of the action named by its
    /// player1ControllerKeyBind, writes the name after the indent into the row's GUIText and sets
    /// the row's icon material from the button string.
    /// </summary>
    public void ShowPs3Buttons()
    {
        GUIText textForThisEntry = null;
        // The indent is empty for keyboard players and a run of spaces for everyone else.
        string fourSpaces = hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard ? "" : "       ";


        // Rebuilt from the hero's player number so every icon lookup uses this hero's prefix.
        string prefix = "P" + hero.player.number + " ";

        foreach (KeybindOption keybind in keybindOptions)
        {
            textForThisEntry = keybind.GetComponent<GUIText>();
            
            // Icons are re-enabled for every row that has one, including rows whose text is left
            // alone below.
            if (keybind.buttonIcon != null)
            {
                if (keybind.buttonIcon.gameObject.activeSelf == false)
                {
                    keybind.buttonIcon.gameObject.SetActive(true);
                }
            }
            
            string keyBindNameForThis = null;
            Material materialForThis = null;
            bool weShouldShowButtonForThisOne = true;
            string physicalButtonThisKeyBindIsPointedAt = null;

            switch (keybind.player1ControllerKeyBind)
            {
                case KeyBind.Player1_Controller_MoveLeft:
                    keyBindNameForThis = hero.input.moveLeft.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.moveLeft.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_MoveRight:
                    keyBindNameForThis = hero.input.moveRight.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.moveRight.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_Jump:
                    keyBindNameForThis = hero.input.jump.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.jump.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_Interact:
                    keyBindNameForThis = hero.input.interact.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.interact.gamepadButtonString;
                    // Interact also sets the hero's interaction prompt icon, using the same
                    // three-character strip and re-prefix applied to row icons further down.
                    hero.interactionText.controllerButton.material = HeroInput.GetButtonMaterialFromButtonName(prefix + (string.IsNullOrEmpty(physicalButtonThisKeyBindIsPointedAt) == false && physicalButtonThisKeyBindIsPointedAt.Length >= 3 ? physicalButtonThisKeyBindIsPointedAt.Substring(3) : physicalButtonThisKeyBindIsPointedAt), hero);
                    break;
                case KeyBind.Player1_Controller_Attack:
                    keyBindNameForThis = hero.input.attack.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.attack.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_Block:
                    keyBindNameForThis = hero.input.block.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.block.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_SwitchWeaponUp:
                    keyBindNameForThis = hero.input.prevItem.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.prevItem.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_SwitchWeaponDown:
                    keyBindNameForThis = hero.input.nextItem.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.nextItem.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_ShowCombatLog:
                    keyBindNameForThis = hero.input.combatLog.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.combatLog.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_ShowInventory:
                    keyBindNameForThis = hero.input.showInventory.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.showInventory.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_ShowWeaponWheel:
                    keyBindNameForThis = hero.input.showWeaponWheel.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.showWeaponWheel.gamepadButtonString;
                    break;
                case KeyBind.Player1_Controller_DevConsole:
                    keyBindNameForThis = hero.input.devConsole.GetDisplayName(hero);
                    physicalButtonThisKeyBindIsPointedAt = hero.input.devConsole.gamepadButtonString;
                    break;
                // Leaves both values null with weShouldShowButtonForThisOne still true, so the
                // row's text becomes only the indent and its icon is looked up from the prefix
                // alone.
                case KeyBind.Player1_Controller_SwitchInventoryType:
                    break;

                //Intentially unimplemented, it's cause it doesnt have a controller button field really
                case KeyBind.ShowInventory:
                case KeyBind.ShowWeaponWheel:
                case KeyBind.DevConsole:
                // Rows falling here keep their current text and icon material and do not set
                // ps3ButtonsHaveBeenShown.
                default:
                    weShouldShowButtonForThisOne = false;
                    break;
            }
            if (weShouldShowButtonForThisOne)
            {
                textForThisEntry.text = fourSpaces + keyBindNameForThis;
                if (keybind.buttonIcon != null)
                {
                    // Stored strings begin with a three-character prefix such as "P1 "; it is cut
                    // off and this hero's prefix is added back, so "P1 D-Pad Up" becomes "D-Pad
                    // Up" and then "P1 D-Pad Up". Strings under three characters, empty included,
                    // pass through unchanged.
                    if (string.IsNullOrEmpty(physicalButtonThisKeyBindIsPointedAt) == false && physicalButtonThisKeyBindIsPointedAt.Length >= 3)
                    {
                        physicalButtonThisKeyBindIsPointedAt = physicalButtonThisKeyBindIsPointedAt.Substring(3);
                    }
                    materialForThis = HeroInput.GetButtonMaterialFromButtonName(prefix + physicalButtonThisKeyBindIsPointedAt, hero);
                    keybind.buttonIcon.material = materialForThis;
                }

                // Set if any row is rewritten, so Update runs UpdateAllTexts once at its end.
                ps3ButtonsHaveBeenShown = true;
            }
        }
    }

}
