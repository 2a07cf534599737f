/*
 * Builds a HeroInput set of control bindings from a flat object list and keeps it on a static
 * Global instance. HeroInputOption pairs a keyboard KeyCode with a gamepad button string for one
 * action. GetDisplayName picks whichever of the two matches the hero's current input type and
 * turns it into a label for display. The label is localized through LanguageManager where a
 * mapping exists, and the raw name is returned otherwise.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// Used for keeping a record of the keys the user has assigned to perform actions (Eg. press A to sprint)
public class HeroInputBuilder : MonoBehaviour 
{
	/// <summary>
	/// Global is set in Awake. It stays null until an instance wakes, and if several instances
	/// exist, the last one to wake replaces the others.
	/// </summary>
	public static HeroInputBuilder Global = null;
	public HeroInput heroInput;
	
	void Awake ()
	{
		// This finds the HeroInputBuilder on this same GameObject, which is this component unless
		// more than one is attached.
		Global = GetComponent<HeroInputBuilder>();
	}

	// Creates a new HeroInput class from scratch.
	
	void CreateNewHeroInput(List<object> objects)
	{
		heroInput = new HeroInput();
		
		heroInput.moveUp = new HeroInputOption();
		heroInput.moveUp.keyboardKeyCode = (KeyCode)objects[0];
		// A null string here is kept as null. GetDisplayName reads its Length for gamepad types,
		// so it expects a non-null string there.
		heroInput.moveUp.gamepadButtonString = (string)objects[1];
		
		heroInput.moveDown = new HeroInputOption();
		heroInput.moveDown.keyboardKeyCode = (KeyCode)objects[2];
		heroInput.moveDown.gamepadButtonString = (string)objects[3];
		
		heroInput.moveLeft = new HeroInputOption();
		heroInput.moveLeft.keyboardKeyCode = (KeyCode)objects[4];
		heroInput.moveLeft.gamepadButtonString = (string)objects[5];
		
		heroInput.moveRight = new HeroInputOption();
		heroInput.moveRight.keyboardKeyCode = (KeyCode)objects[6];
		heroInput.moveRight.gamepadButtonString = (string)objects[7];

		heroInput.jump = new HeroInputOption();
		heroInput.jump.keyboardKeyCode = (KeyCode)objects[8];
		heroInput.jump.gamepadButtonString = (string)objects[9];

		heroInput.attack = new HeroInputOption();
		heroInput.attack.keyboardKeyCode = (KeyCode)objects[10];
		heroInput.attack.gamepadButtonString = (string)objects[11];

		heroInput.interact = new HeroInputOption();
		heroInput.interact.keyboardKeyCode = (KeyCode)objects[12];
		heroInput.interact.gamepadButtonString = (string)objects[13];

		heroInput.block = new HeroInputOption();
		heroInput.block.keyboardKeyCode = (KeyCode)objects[14];
		heroInput.block.gamepadButtonString = (string)objects[15];

		heroInput.prevItem = new HeroInputOption();
		heroInput.prevItem.keyboardKeyCode = (KeyCode)objects[16];
		heroInput.prevItem.gamepadButtonString = (string)objects[17];
		
		heroInput.nextItem = new HeroInputOption();
		heroInput.nextItem.keyboardKeyCode = (KeyCode)objects[18];
		heroInput.nextItem.gamepadButtonString = (string)objects[19];
		
		heroInput.showInventory = new HeroInputOption();
		heroInput.showInventory.keyboardKeyCode = (KeyCode)objects[20];
		heroInput.showInventory.gamepadButtonString = (string)objects[21];

		heroInput.combatLog = new HeroInputOption();
		heroInput.combatLog.keyboardKeyCode = (KeyCode)objects[22];
		heroInput.combatLog.gamepadButtonString = (string)objects[23];

		heroInput.devConsole = new HeroInputOption();
		heroInput.devConsole.keyboardKeyCode = (KeyCode)objects[24];
		heroInput.devConsole.gamepadButtonString = (string)objects[25];

		heroInput.confirm = new HeroInputOption();
		heroInput.confirm.keyboardKeyCode = (KeyCode)objects[26];
		heroInput.confirm.gamepadButtonString = (string)objects[27];
		
		heroInput.goBack = new HeroInputOption();
		heroInput.goBack.keyboardKeyCode = (KeyCode)objects[28];
		heroInput.goBack.gamepadButtonString = (string)objects[29];
		
		heroInput.pause = new HeroInputOption();
		heroInput.pause.keyboardKeyCode = (KeyCode)objects[30];
		heroInput.pause.gamepadButtonString = (string)objects[31];

		heroInput.showWeaponWheel = new HeroInputOption();
		heroInput.showWeaponWheel.keyboardKeyCode = (KeyCode)objects[32];
		heroInput.showWeaponWheel.gamepadButtonString = (string)objects[33];

		// Slot 34 must hold a boxed LocalCoopSetupInputType (or its underlying integer) for the
		// unbox to succeed.
		heroInput.playerInputType = (LocalCoopSetupInputType)objects[34];

		// The four flags are read in this order: D-pad X, D-pad Y, thumbstick X, thumbstick Y.
		heroInput.invertDPadXAxis = (bool)objects[35];
		heroInput.invertDPadYAxis = (bool)objects[36];
		heroInput.invertThumbstickXAxis = (bool)objects[37];
		heroInput.invertThumbstickYAxis = (bool)objects[38];

		Debug.Log ("Created new HeroInput.");
	}
}

/// <summary>
/// Serializable lets Unity store and show these bindings as part of a component's data.
/// </summary>
[Serializable]
public class HeroInputOption
{
	public KeyCode keyboardKeyCode; // What key the user wants to perform an action on keyboard

	public string gamepadButtonString; // What button the user wants to perform an action on the gamepad

	public Dictionary<KeyCode, string> keyCodesToStrings = new Dictionary<KeyCode, string>{};

	/// <summary>
	/// Player numbers start at 1, so player number 1 reads PlayerInputTypes[0]. A player number
	/// outside the list's range throws.
	/// </summary>
	public string GetDisplayName(Hero hero)
	{
		var chosenInputType = hero.ui.gameInfo.PlayerInputTypes[hero.player.number-1];

		string textToReturn = null;

		if (chosenInputType == LocalCoopSetupInputType.Keyboard){
			// KeyCode.ToString gives the enum member name, for example KeyCode.UpArrow becomes
			// "UpArrow", which the switch below maps to a localized label.
			textToReturn = this.keyboardKeyCode.ToString();
		}else{
			textToReturn = this.gamepadButtonString;

			// Eg. "X / B Button".
			if (textToReturn.Length >= 3)
			{
				// This drops the first three characters of the stored button string. A string of
				// exactly three characters becomes "", which then shows as not assigned. A string
				// shorter than three characters is kept whole.
				textToReturn = textToReturn.Substring(3);
			}
		}
		
		// Any text that matches no case is returned unchanged. For example, KeyCode.Return shows
		// as "Return", and a gamepad name without a mapping shows as stored.
		switch (textToReturn)
		{
			case "":
				textToReturn = LanguageManager.GetString("Keyboard_NotAssigned");
				break;
			case "Space":
				textToReturn = LanguageManager.GetString("Keyboard_Space");
				break;
			case "UpArrow":
				textToReturn = LanguageManager.GetString("Keyboard_UpArrow");
				break;
			case "DownArrow":
				textToReturn = LanguageManager.GetString("Keyboard_DownArrow");
				break;
			case "LeftArrow":
				textToReturn = LanguageManager.GetString("Keyboard_LeftArrow");
				break;
			case "RightArrow":
				textToReturn = LanguageManager.GetString("Keyboard_RightArrow");
				break;
			case "LeftShift":
				textToReturn = LanguageManager.GetString("Keyboard_LeftShift");
				break;
			case "BackQuote":
				textToReturn = LanguageManager.GetString("Keyboard_Tilde");
				break;

				// Xbox and also PlayStation.
			case "Back / Select":
				// For labels that name both controller families, the Xbox type gets the Xbox
				// wording. Every other non-keyboard type, such as PlayStation, gets the
				// PlayStation wording.
				if (chosenInputType == LocalCoopSetupInputType.Xbox){
					textToReturn = LanguageManager.GetString("Keyboard_Back");
				}else{
					textToReturn = LanguageManager.GetString("Keyboard_Select");
				}
				break;
			case "A / Cross":
				if (chosenInputType == LocalCoopSetupInputType.Xbox){
					textToReturn = "A";
				}else{
					textToReturn = LanguageManager.GetString("Keyboard_Cross");
				}
				break;
			case "B / Circle":
				if (chosenInputType == LocalCoopSetupInputType.Xbox){
					textToReturn = "B";
				}else{
					textToReturn = LanguageManager.GetString("Keyboard_Circle");
				}
				break;
			case "X / Square":
				if (chosenInputType == LocalCoopSetupInputType.Xbox){
					textToReturn = "X";
				}else{
					textToReturn = LanguageManager.GetString("Keyboard_Square");
				}
				break;
			case "Y / Triangle":
				if (chosenInputType == LocalCoopSetupInputType.Xbox){
					textToReturn = "Y";
				}else{
					textToReturn = LanguageManager.GetString("Keyboard_Triangle");
				}
				break;
			case "Left Bumper / L1":
				// Shoulder and trigger labels use Xbox wording only when the type is Xbox and no
				// Fire TV marker exists. If the marker exists, the short L1, L2, R1 or R2 names
				// are used even for Xbox. The tag is searched again on every call.
				if ((chosenInputType == LocalCoopSetupInputType.Xbox) && (GameObject.FindWithTag("IS_AMAZON_FIRE_TV")) == null){
					textToReturn = LanguageManager.GetString("Keyboard_LeftBumper");
				}else{
					textToReturn = "L1";
				}
				break;
			case "Left Trigger / L2":
				if ((chosenInputType == LocalCoopSetupInputType.Xbox) && (GameObject.FindWithTag("IS_AMAZON_FIRE_TV")) == null){
					textToReturn = LanguageManager.GetString("Keyboard_LeftTrigger");
				}else{
					textToReturn = "L2";
				}
				break;
			// The analog trigger axes share the labels of the matching trigger buttons.
			case "Left Trigger Axis":
				if ((chosenInputType == LocalCoopSetupInputType.Xbox) && (GameObject.FindWithTag("IS_AMAZON_FIRE_TV")) == null){
					textToReturn = LanguageManager.GetString("Keyboard_LeftTrigger");
				}else{
					textToReturn = "L2";
				}
				break;
			case "Right Bumper / R1":
				if ((chosenInputType == LocalCoopSetupInputType.Xbox) && (GameObject.FindWithTag("IS_AMAZON_FIRE_TV")) == null){
					textToReturn = LanguageManager.GetString("Keyboard_RightBumper");
				}else{
					textToReturn = "R1";
				}
				break;
			case "Right Trigger / R2":
				if ((chosenInputType == LocalCoopSetupInputType.Xbox) && (GameObject.FindWithTag("IS_AMAZON_FIRE_TV")) == null){
					textToReturn = LanguageManager.GetString("Keyboard_RightTrigger");
				}else{
					textToReturn = "R2";
				}
				break;
			case "Right Trigger Axis":
				if ((chosenInputType == LocalCoopSetupInputType.Xbox) && (GameObject.FindWithTag("IS_AMAZON_FIRE_TV")) == null){
					textToReturn = LanguageManager.GetString("Keyboard_RightTrigger");
				}else{
					textToReturn = "R2";
				}
				break;
			case "D-Pad Up":
				textToReturn = LanguageManager.GetString("DPad_Up");
				break;
			case "D-Pad Down":
				textToReturn = LanguageManager.GetString("DPad_Down");
				break;
			case "D-Pad Left":
				textToReturn = LanguageManager.GetString("DPad_Left");
				break;
			case "D-Pad Right":
				textToReturn = LanguageManager.GetString("DPad_Right");
				break;
			default:
				break;
		}
		
		return textToReturn;
	}
}
