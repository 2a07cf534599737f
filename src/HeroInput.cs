/*
 * Binds each game action of one hero to a keyboard key and a gamepad button name, loads and saves
 * those bindings per player, and answers per-frame questions about whether an action is held, was
 * pressed or was released. GetAction, GetActionDown and GetActionUp first consult keyboard, mouse
 * or on-screen touch flags when the hero uses keyboard or is the only hero. They then fall back to
 * GetButton, GetButtonDown or GetButtonUp, which turn a stored name such as "P1 A / Cross" into an
 * InControl control reading. The queries dereference every HeroInputOption field, and Init is what
 * fills them. The two lookup methods at the end turn the same names into button glyphs for the UI.
 */
using UnityEngine;
using InControl;

[System.Serializable]
public class HeroInput
{
	/// <summary>
	/// One binding per game action, each holding a keyboardKeyCode and a gamepadButtonString that
	/// the query methods read. Default gamepad strings carry the player prefix, so player 2 jumps
	/// on "P2 A / Cross". By default moveUp and prevItem share "D-Pad Up", moveDown and nextItem
	/// share "D-Pad Down", jump and confirm share "A / Cross", and goBack and showWeaponWheel share
	/// "B / Circle", so one press can satisfy two actions.
	/// </summary>
	public HeroInputOption moveUp, moveDown, moveLeft, moveRight,
		jump, attack, interact, block,
		prevItem, nextItem, showInventory,
		combatLog, devConsole,
		confirm, goBack, pause, 
		showWeaponWheel;

	/// <summary>
	/// Input type copied from hero.GetPlayerInputType() just before saving, so that Init can
	/// restore it into gameInfo.PlayerInputTypes in singleplayer. The query methods never read this
	/// field; they ask the hero directly each time.
	/// </summary>
	public LocalCoopSetupInputType playerInputType;

	/// <summary>
	/// When set, the opposite direction is read: with invertDPadYAxis true, a "D-Pad Up" binding
	/// fires on DPadDown. The D-pad pair is honoured by the GetButton family and by the movement
	/// fallbacks. The thumbstick pair is honoured only by the movement fallbacks in GetAction and
	/// GetActionDown.
	/// </summary>
	public bool invertDPadXAxis, invertDPadYAxis, invertThumbstickXAxis, invertThumbstickYAxis;
	
	/// <summary>
	/// Reports whether any of thirteen non-movement actions was pressed this frame, and optionally
	/// the Escape key as well. Movement actions are not polled, so a D-pad or stick push alone
	/// counts only when that button is also bound to another action, as "D-Pad Up" is for prevItem
	/// by default.
	/// </summary>
	public static bool AnyActionDown(Hero hero, bool includeKeyCodeEscape = false)
	{
		bool anyActionDown = false;

		// Escape is read straight from Unity, independent of any binding, so it counts even when
		// goBack or pause has been rebound to another key.
		if ( includeKeyCodeEscape )
		{
			anyActionDown = Input.GetKeyDown( KeyCode.Escape);
		}

		// The || chain stops at the first true result, so later actions are not polled; a true
		// Escape check skips all of them. This matters for Attack: GetActionDown stamps
		// hero.timeLastAttacked when it reports an attack, so calling this method can start the
		// attack cooldown as a side effect.
		anyActionDown =  anyActionDown ||
		
			GetActionDown( MimAction.Jump, hero) ||
			GetActionDown( MimAction.Attack, hero) ||
			GetActionDown( MimAction.Interact, hero) ||
			GetActionDown( MimAction.ShieldBlock, hero) ||
			GetActionDown( MimAction.PrevItem, hero) ||
			GetActionDown( MimAction.NextItem, hero) ||
			GetActionDown( MimAction.ShowInventory, hero) ||
			GetActionDown( MimAction.CombatLog, hero) ||
			GetActionDown( MimAction.DevConsole, hero) ||
			GetActionDown( MimAction.Confirm, hero) ||
			GetActionDown( MimAction.GoBack, hero) ||
			GetActionDown( MimAction.Pause, hero) ||
			GetActionDown( MimAction.ShowWeaponWheel, hero);

		// The reset flag overrides every result, the Escape key included, so nothing counts as a
		// fresh press in the frame in which input was reset.
		if ( hero.ui.gameInfo.inputWasResetThisFrame )
		{
			anyActionDown = false;
		}

		return anyActionDown;
	}// AnyActionDown -------------------------------------- <<<


	/// <summary>
	/// Writes this hero's bindings to a per-player file under Application.persistentDataPath and
	/// returns whether SaveLoad.SaveFile succeeded. It logs either outcome but does not throw on
	/// failure.
	/// </summary>
	public static bool SaveInputToFile(Hero hero)
	{
		// Player 1 with SaveLoad.FileExtension "dat" would write persistentDataPath +
		// "/HeroInput_Player1.dat.tallowmere". Each player number gets its own file, and
		// FileLoader.GetHeroInput is what Init uses to read it back.
		string fileName = Application.persistentDataPath + "/HeroInput_Player" + hero.player.number + "." + SaveLoad.FileExtension + ".tallowmere";
		// The current input type is stored in the object before it is serialised. Init reads it
		// back to pick keyboard or gamepad for a singleplayer session.
		hero.input.playerInputType = hero.GetPlayerInputType();
		// The whole hero.input object is saved, including all bindings and the four invert flags.
		bool success = SaveLoad.SaveFile(fileName, hero.input);
		if ( success )
		{
			Debug.Log( fileName + " saved successfully") ;
		}
		else
		{
			Debug.LogWarning("Failed to save HeroInput" );
		}

		return success;
		
	}// SaveInputToFile -------------------------------------- <<<

	
	/// <summary>
	/// Rebuilds every binding from scratch, then fills each one from the player's saved file or
	/// from built-in defaults. With useDefaults false, the whole set falls back to defaults when
	/// the file is missing or its jump binding has no gamepad string; that single field is the
	/// validity test. playerInputType is not assigned here.
	/// </summary>
	public void Init(Hero hero, bool useDefaults)
	{
		// Prefix shared by every default gamepad name. Player 2 gives "P2 ", so the default jump
		// button becomes "P2 A / Cross". The GetButton family builds the same prefix to match
		// these names.
		string playerPrefix = "P" + hero.player.number + " ";
		
		// New option objects replace any earlier ones before values are copied in. This means the
		// loaded HeroInput is only a source to copy from; it is never kept as this instance's
		// options.
		moveUp 					= new HeroInputOption();
		moveDown 				= new HeroInputOption();
		moveLeft 				= new HeroInputOption();
		moveRight 				= new HeroInputOption();
		jump 					= new HeroInputOption();
		attack 					= new HeroInputOption();
		interact 				= new HeroInputOption();
		block 					= new HeroInputOption();
		prevItem 				= new HeroInputOption();
		nextItem 				= new HeroInputOption();
		showInventory 			= new HeroInputOption();
		combatLog 				= new HeroInputOption();
		devConsole 				= new HeroInputOption();
		confirm 				= new HeroInputOption();
		goBack 					= new HeroInputOption();
		pause 					= new HeroInputOption();

		// The invert flags start cleared, and they are overwritten only from a file that passed
		// the validity test below.
		invertDPadXAxis = false;
		invertDPadYAxis = false;
		invertThumbstickXAxis = false;
		invertThumbstickYAxis = false;

		// The weapon wheel option is created separately from the others, but it still exists
		// before the fill step at the end.
		showWeaponWheel 		= new HeroInputOption ();

		// A saved file with no showWeaponWheel entry deserialises with that option null. This flag
		// lets that one binding take its default while the rest still load from the file.
		bool wheelDidntExist = false;
		HeroInput loadedHeroInput = null;
		if ( !useDefaults )
		{
			loadedHeroInput = FileLoader.GetHeroInput(hero);
			// Each test guards the next dereference, so a null file or a null jump option is
			// caught before gamepadButtonString is read. A file whose jump gamepad string is null
			// or has length 0 makes every binding below take its default.
			if ( loadedHeroInput == null || loadedHeroInput.jump == null || loadedHeroInput.jump.gamepadButtonString == null || loadedHeroInput.jump.gamepadButtonString.Length == 0 )
			{
				useDefaults = true;	
			}

			// This is checked separately from the test above. A valid file can still lack the
			// wheel binding, and a missing file sets both flags.
			if ( loadedHeroInput == null || loadedHeroInput.showWeaponWheel == null )
			{
				wheelDidntExist = true;
			}
			
		}

		// Singleplayer only: restores the saved input type into gameInfo.PlayerInputTypes at index
		// number - 1, so player 1 uses slot 0. In other game modes that array is left untouched
		// here.
		if ( !useDefaults &&  hero.ui.gameInfo.gameMode == GameMode.Singleplayer )
		{
			// A saved gamepad type is kept only when InControl reports at least one connected
			// device. A saved Keyboard type, or zero devices, resolves to Keyboard; a file saved
			// on a gamepad and loaded with no pad attached therefore starts on keyboard.
			if ( loadedHeroInput.playerInputType != LocalCoopSetupInputType.Keyboard && InputManager.Devices.Count > 0 )
			{
				hero.ui.gameInfo.PlayerInputTypes[ hero.player.number - 1 ] = loadedHeroInput.playerInputType;
			}
			else
			{
				hero.ui.gameInfo.PlayerInputTypes[ hero.player.number - 1 ] = LocalCoopSetupInputType.Keyboard;
			}
		}

		// Invert flags are copied only on the loaded path, so with defaults they keep the false
		// values set above.
		if ( !useDefaults )
		{
			invertDPadXAxis = loadedHeroInput.invertDPadXAxis;
			invertDPadYAxis = loadedHeroInput.invertDPadYAxis;
			invertThumbstickXAxis = loadedHeroInput.invertThumbstickXAxis;
			invertThumbstickYAxis = loadedHeroInput.invertThumbstickYAxis;
		}
		
		// Each assignment picks the default or the loaded value field by field. The loaded path
		// expects every option in the file to be non-null; only jump and showWeaponWheel are
		// checked above.
		moveUp.keyboardKeyCode 					= useDefaults ? KeyCode.W 					: loadedHeroInput.moveUp.keyboardKeyCode;
		moveUp.gamepadButtonString 				= useDefaults ? playerPrefix + "D-Pad Up" 	: loadedHeroInput.moveUp.gamepadButtonString;
		moveDown.keyboardKeyCode 				= useDefaults ? KeyCode.S 					: loadedHeroInput.moveDown.keyboardKeyCode;
		moveDown.gamepadButtonString 			= useDefaults ? playerPrefix + "D-Pad Down"	: loadedHeroInput.moveDown.gamepadButtonString;
		moveLeft.keyboardKeyCode 				= useDefaults ? KeyCode.A 					: loadedHeroInput.moveLeft.keyboardKeyCode;
		moveLeft.gamepadButtonString 			= useDefaults ? playerPrefix + "D-Pad Left"	: loadedHeroInput.moveLeft.gamepadButtonString;
		moveRight.keyboardKeyCode 				= useDefaults ? KeyCode.D 					: loadedHeroInput.moveRight.keyboardKeyCode;
		moveRight.gamepadButtonString 			= useDefaults ? playerPrefix + "D-Pad Right": loadedHeroInput.moveRight.gamepadButtonString;
		jump.keyboardKeyCode 					= useDefaults ? KeyCode.Space 				: loadedHeroInput.jump.keyboardKeyCode;
		// Jump defaults to the same gamepad button as confirm, so on the default layout the A /
		// Cross press that confirms a menu also reads as a jump.
		jump.gamepadButtonString 				= useDefaults ? playerPrefix + "A / Cross"	: loadedHeroInput.jump.gamepadButtonString;
		// Attack and block default to the left and right arrow keys. The mouse buttons are added
		// on top of these in the query methods, not stored here.
		attack.keyboardKeyCode 					= useDefaults ? KeyCode.LeftArrow 			: loadedHeroInput.attack.keyboardKeyCode;
		attack.gamepadButtonString 				= useDefaults ? playerPrefix + "X / Square"	: loadedHeroInput.attack.gamepadButtonString;
		interact.keyboardKeyCode 				= useDefaults ? KeyCode.E 					: loadedHeroInput.interact.keyboardKeyCode;
		interact.gamepadButtonString 			= useDefaults ? playerPrefix + "Y / Triangle" : loadedHeroInput.interact.gamepadButtonString;
		block.keyboardKeyCode 					= useDefaults ? KeyCode.RightArrow 			: loadedHeroInput.block.keyboardKeyCode;
		block.gamepadButtonString 				= useDefaults ? playerPrefix + "Right Trigger / R2" : loadedHeroInput.block.gamepadButtonString;
		// Item cycling defaults to the up and down arrows and to the same D-pad directions as
		// moveUp and moveDown.
		prevItem.keyboardKeyCode 				= useDefaults ? KeyCode.UpArrow 			: loadedHeroInput.prevItem.keyboardKeyCode;
		prevItem.gamepadButtonString 			= useDefaults ? playerPrefix + "D-Pad Up" 	: loadedHeroInput.prevItem.gamepadButtonString;
		nextItem.keyboardKeyCode 				= useDefaults ? KeyCode.DownArrow			: loadedHeroInput.nextItem.keyboardKeyCode;
		nextItem.gamepadButtonString 			= useDefaults ? playerPrefix + "D-Pad Down"	: loadedHeroInput.nextItem.gamepadButtonString;
		showInventory.keyboardKeyCode 			= useDefaults ? KeyCode.I			 		: loadedHeroInput.showInventory.keyboardKeyCode;
		showInventory.gamepadButtonString 		= useDefaults ? playerPrefix + "Back / Select" : loadedHeroInput.showInventory.gamepadButtonString;
		combatLog.keyboardKeyCode 				= useDefaults ? KeyCode.Tab 				: loadedHeroInput.combatLog.keyboardKeyCode;
		combatLog.gamepadButtonString 			= useDefaults ? playerPrefix + "Left Bumper / L1": loadedHeroInput.combatLog.gamepadButtonString;
		devConsole.keyboardKeyCode 				= useDefaults ? KeyCode.BackQuote 			: loadedHeroInput.devConsole.keyboardKeyCode;
		// The devConsole option has no default gamepad button. GetActionDown skips the gamepad
		// lookup for an empty string, so on defaults only the BackQuote key opens it.
		devConsole.gamepadButtonString 			= useDefaults ? "" 							: loadedHeroInput.devConsole.gamepadButtonString;
		// The default confirm key comes from Game.GetReturnKeyCode(), not a fixed constant, so it
		// can differ between builds.
		confirm.keyboardKeyCode 				= useDefaults ? Game.GetReturnKeyCode() 	: loadedHeroInput.confirm.keyboardKeyCode;
		confirm.gamepadButtonString 			= useDefaults ? playerPrefix + "A / Cross"	: loadedHeroInput.confirm.gamepadButtonString;
		goBack.keyboardKeyCode 					= useDefaults ? KeyCode.Escape 				: loadedHeroInput.goBack.keyboardKeyCode;
		goBack.gamepadButtonString 				= useDefaults ? playerPrefix + "B / Circle"	: loadedHeroInput.goBack.gamepadButtonString;
		
		// Platform is detected from scene objects carrying the IS_ANDROID and IS_AMAZON_FIRE_TV
		// tags, looked up with GameObject.FindWithTag.
		GameObject androidGameObject =  GameObject.FindWithTag("IS_ANDROID");
		if ( androidGameObject != null  && GameObject.FindWithTag("IS_AMAZON_FIRE_TV") == null )
		{
			// Pause defaults to Escape and to "P# Start". GetButtonDown resolves that name to
			// whichever of Start, Menu, Options or Pause the device reports.
			pause.keyboardKeyCode 					= useDefaults ? KeyCode.Escape : loadedHeroInput.pause.keyboardKeyCode;
			pause.gamepadButtonString 				= useDefaults ? playerPrefix + "Start" 		: loadedHeroInput.pause.gamepadButtonString;
		}
		else
		{
			pause.keyboardKeyCode 					= useDefaults ? KeyCode.Escape 				: loadedHeroInput.pause.keyboardKeyCode;
			pause.gamepadButtonString 				= useDefaults ? playerPrefix + "Start" 		: loadedHeroInput.pause.gamepadButtonString;
		}
		
		// In a scene with an IS_AMAZON_FIRE_TV object the wheel gets no default key, which is
		// KeyCode.None. Elsewhere it defaults to LeftShift.
		if(GameObject.FindWithTag("IS_AMAZON_FIRE_TV") != null)
		{
			showWeaponWheel.keyboardKeyCode		   = useDefaults || wheelDidntExist ? KeyCode.None 		: loadedHeroInput.showWeaponWheel.keyboardKeyCode;
		}		
		else
		{
			showWeaponWheel.keyboardKeyCode		   = useDefaults || wheelDidntExist ? KeyCode.LeftShift 		: loadedHeroInput.showWeaponWheel.keyboardKeyCode;
		}
		// wheelDidntExist forces the default even when every other binding came from the file.
		// Older saves therefore get "B / Circle" for the wheel, the same default button as goBack.
		showWeaponWheel.gamepadButtonString    = useDefaults || wheelDidntExist ? playerPrefix + "B / Circle" 	: loadedHeroInput.showWeaponWheel.gamepadButtonString;
	}// Init ------------------------------------- <<<


	/// <summary>
	/// Turns a stored gamepad name into this frame's press edge on hero.inputDevice. The name must
	/// carry this hero's prefix: for player 1, "P1 Start" matches, but "P2 Start" falls through
	/// every branch and returns false. A null device or an unlisted name also returns false.
	/// </summary>
	public static bool GetButtonDown( string string_cs1, Hero hero)
	{
		bool buttonDown = false;
		// Rebuilt on every call and compared by string equality, so a saved name must match one of
		// the literals below exactly, spacing and slashes included.
		string playerPrefix = "P" + hero.player.number + " ";

		
		if ( hero.inputDevice != null )
		{
			// The "Axis" and "/ L2" names for a trigger read the same InControl control, so either
			// form saved in a file behaves the same.
			if (string_cs1 == playerPrefix + "Left Trigger Axis" ) //If there is an axis
			{
				buttonDown =  hero.inputDevice.LeftTrigger != null && hero.inputDevice.LeftTrigger.WasPressed;
			}
			else
			if (string_cs1 == playerPrefix + "Left Trigger / L2" ) //If there is a button
			{
				buttonDown =  hero.inputDevice.LeftTrigger != null && hero.inputDevice.LeftTrigger.WasPressed;
			}
			else
			if (string_cs1 == playerPrefix + "Right Trigger Axis" ) //If there is an axis
			{
				buttonDown =  hero.inputDevice.RightTrigger != null && hero.inputDevice.RightTrigger.WasPressed;
			}
			else
			if (string_cs1 == playerPrefix + "Right Trigger / R2" ) //If there is a button
			{
				buttonDown =  hero.inputDevice.RightTrigger != null && hero.inputDevice.RightTrigger.WasPressed;
			}
			else
			if (string_cs1 == playerPrefix + "Left Bumper / L1" ) //If there is a button
			{
				// Bumpers are checked for null like the triggers; a device without the control
				// reports false instead of throwing.
				buttonDown =  hero.inputDevice.LeftBumper != null && hero.inputDevice.LeftBumper.WasPressed;
			}
			else
			if (string_cs1 == playerPrefix + "Right Bumper / R1" ) //If there is a button
			{
				buttonDown =  hero.inputDevice.RightBumper != null && hero.inputDevice.RightBumper.WasPressed;
			}
			else
			if (string_cs1 == playerPrefix + "D-Pad Up" ) //If there is a button
			{
				// Inversion swaps opposite directions. With invertDPadYAxis set, a "D-Pad Up"
				// binding is answered by DPadDown and "D-Pad Down" by DPadUp; the X flag does the
				// same for left and right.
				if ( hero.input.invertDPadYAxis )
				{
					buttonDown =  hero.inputDevice.DPadDown != null && hero.inputDevice.DPadDown.WasPressed;
				}
				else
				{
					buttonDown =  hero.inputDevice.DPadUp != null && hero.inputDevice.DPadUp.WasPressed;
				}
			}
			else
			if (string_cs1 == playerPrefix + "D-Pad Down" ) //If there is a button
			{
				if ( hero.input.invertDPadYAxis )
				{
					buttonDown =  hero.inputDevice.DPadUp != null && hero.inputDevice.DPadUp.WasPressed;
				}
				else
				{
					buttonDown =  hero.inputDevice.DPadDown != null && hero.inputDevice.DPadDown.WasPressed;
				}
			}
			else
			if (string_cs1 == playerPrefix + "D-Pad Left" ) //If there is a button
			{
				if ( hero.input.invertDPadXAxis )
				{
					buttonDown =  hero.inputDevice.DPadRight != null && hero.inputDevice.DPadRight.WasPressed;
				}
				else
				{
					buttonDown =  hero.inputDevice.DPadLeft != null && hero.inputDevice.DPadLeft.WasPressed;
				}
			}
			else
			if (string_cs1 == playerPrefix + "D-Pad Right" ) //If there is a button
			{
				if ( hero.input.invertDPadXAxis )
				{
					buttonDown =  hero.inputDevice.DPadLeft != null && hero.inputDevice.DPadLeft.WasPressed;
				}
				else
				{
					buttonDown =  hero.inputDevice.DPadRight != null && hero.inputDevice.DPadRight.WasPressed;
				}
			}
			else
			if (string_cs1 == playerPrefix + "Back / Select" )
			{
				// Pads label this button differently. The first control the device reports having,
				// tried in the order Back, Select, Share, View, decides the answer; if none exists
				// the result stays false.
				if ( hero.inputDevice.HasControl( InputControlType.Back ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Back ).WasPressed;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Select ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Select ).WasPressed;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.Share ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Share ).WasPressed;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.View ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.View ).WasPressed;
				}
			}
			else
				if (string_cs1 == playerPrefix + "Start" )
			{
				// Tried in the order Start, Menu, Options, Pause. A device that has both Start and
				// Menu is read only on Start.
				if ( hero.inputDevice.HasControl( InputControlType.Start ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Start ).WasPressed;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Menu ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Menu ).WasPressed;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Options ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Options ).WasPressed;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.Pause ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Pause ).WasPressed;
				}
			}
			else if (string_cs1 == playerPrefix + "A / Cross" ) 
			{
				// The face-button names map in order to InControl's Action1 to Action4: "A /
				// Cross" is Action1, "B / Circle" Action2, "X / Square" Action3 and "Y / Triangle"
				// Action4.
				buttonDown =  hero.inputDevice.Action1 != null && hero.inputDevice.Action1.WasPressed;
			}
			else if (string_cs1 == playerPrefix + "B / Circle" ) 
			{
				buttonDown =  hero.inputDevice.Action2 != null && hero.inputDevice.Action2.WasPressed;
			}
			else if (string_cs1 == playerPrefix + "X / Square" ) 
			{
				buttonDown =  hero.inputDevice.Action3 != null && hero.inputDevice.Action3.WasPressed;
			}
			else if (string_cs1 == playerPrefix + "Y / Triangle" ) 
			{
				buttonDown =  hero.inputDevice.Action4 != null && hero.inputDevice.Action4.WasPressed;
			}

			
		}

		// Any press detected in a frame where input was reset is discarded, matching
		// AnyActionDown.
		if ( hero.ui.gameInfo.inputWasResetThisFrame )
		{
			buttonDown = false;
		}
		
		
		return buttonDown;
	}// GetButtonDown ---- <<<


	/// <summary>
	/// Same name lookup as GetButtonDown, but it reads IsPressed, so it returns true on every frame
	/// the control is held rather than only on the frame it goes down. Prefix, inversion, fallback
	/// order and reset masking all work the same way.
	/// </summary>
	public static bool GetButton( string string_cs2, Hero hero)
	{
		bool buttonDown = false;
		string playerPrefix = "P" + hero.player.number + " ";

		if (hero.inputDevice != null)
		{
			// Trigger axis and button names again share one control, so a held trigger counts
			// under either saved name.
			if(string_cs2 == playerPrefix + "Left Trigger Axis")
			{
				buttonDown = hero.inputDevice.LeftTrigger != null && hero.inputDevice.LeftTrigger.IsPressed; 
			}
			else if(string_cs2 == playerPrefix + "Left Trigger / L2")
			{
				buttonDown = hero.inputDevice.LeftTrigger != null && hero.inputDevice.LeftTrigger.IsPressed;
			}
			else if(string_cs2 == playerPrefix + "Right Trigger Axis")
			{
				buttonDown = hero.inputDevice.RightTrigger != null && hero.inputDevice.RightTrigger.IsPressed; 
			}
			else if(string_cs2 == playerPrefix + "Right Trigger / R2")
			{
				buttonDown = hero.inputDevice.RightTrigger != null && hero.inputDevice.RightTrigger.IsPressed;
			}
			else if(string_cs2 == playerPrefix + "Left Bumper / L1")
			{
				buttonDown = hero.inputDevice.LeftBumper != null && hero.inputDevice.LeftBumper.IsPressed;
			}
			else if(string_cs2 == playerPrefix + "Right Bumper / R1")
			{
				buttonDown = hero.inputDevice.RightBumper != null && hero.inputDevice.RightBumper.IsPressed;
			}
			else if(string_cs2 == playerPrefix + "D-Pad Up")
			{
				// With invertDPadYAxis set, holding the physical down direction satisfies an up
				// binding for as long as it is held.
				if ( hero.input.invertDPadYAxis )
				{
					buttonDown = hero.inputDevice.DPadDown != null && hero.inputDevice.DPadDown.IsPressed;
				}
				else
				{
					buttonDown = hero.inputDevice.DPadUp != null && hero.inputDevice.DPadUp.IsPressed;
				}
			}
			else if(string_cs2 == playerPrefix + "D-Pad Down")
			{
				if ( hero.input.invertDPadYAxis )
				{
					buttonDown = hero.inputDevice.DPadUp != null && hero.inputDevice.DPadUp.IsPressed;
				}
				else
				{
					buttonDown = hero.inputDevice.DPadDown != null && hero.inputDevice.DPadDown.IsPressed;
				}
			}
			else if(string_cs2 == playerPrefix + "D-Pad Left")
			{
				if ( hero.input.invertDPadXAxis )
				{
					buttonDown = hero.inputDevice.DPadRight != null && hero.inputDevice.DPadRight.IsPressed;
				}
				else
				{
					buttonDown = hero.inputDevice.DPadLeft != null && hero.inputDevice.DPadLeft.IsPressed;
				}
			}
			else if(string_cs2 == playerPrefix + "D-Pad Right")
			{
				if ( hero.input.invertDPadXAxis )
				{
					buttonDown = hero.inputDevice.DPadLeft != null && hero.inputDevice.DPadLeft.IsPressed;
				}
				else
				{
					buttonDown = hero.inputDevice.DPadRight != null && hero.inputDevice.DPadRight.IsPressed;
				}
			}
			else if (string_cs2 == playerPrefix + "Back / Select" )
			{
				// Back, Select, Share and View are tried in that order, and the first one the
				// device has decides the result.
				if ( hero.inputDevice.HasControl( InputControlType.Back ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Back ).IsPressed;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Select ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Select ).IsPressed;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.Share ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Share ).IsPressed;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.View ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.View ).IsPressed;
				}
			}
			else if (string_cs2 == playerPrefix + "Start" )
			{
				// Start, Menu, Options and Pause are tried in that order, as in GetButtonDown.
				if ( hero.inputDevice.HasControl( InputControlType.Start ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Start ).IsPressed;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Menu ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Menu ).IsPressed;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Options ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Options ).IsPressed;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.Pause ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Pause ).IsPressed;
				}
			}
			else if(string_cs2 == playerPrefix + "A / Cross")
			{
				buttonDown = hero.inputDevice.Action1 != null && hero.inputDevice.Action1.IsPressed;
			}
			else if(string_cs2 == playerPrefix + "B / Circle")
			{
				buttonDown = hero.inputDevice.Action2 != null && hero.inputDevice.Action2.IsPressed;
			}
			else if(string_cs2 == playerPrefix + "X / Square")
			{
				buttonDown = hero.inputDevice.Action3 != null && hero.inputDevice.Action3.IsPressed;
			}
			else if(string_cs2 == playerPrefix + "Y / Triangle")
			{
				buttonDown = hero.inputDevice.Action4 != null && hero.inputDevice.Action4.IsPressed;
			}
		}

		// Held state is also masked on a reset frame, so a button held across the reset reads as
		// not held for that one frame.
		if ( hero.ui.gameInfo.inputWasResetThisFrame )
		{
			buttonDown = false;
		}

		return buttonDown;
	}// GetButton ---------- <<<


	/// <summary>
	/// Same name lookup as GetButtonDown, but it reads WasReleased, giving true only on the frame
	/// the control comes up. It applies the same prefix matching, D-pad inversion, fallback order
	/// and reset masking.
	/// </summary>
	public static bool GetButtonUp( string string_cs3, Hero hero)
	{
		bool buttonDown = false;
		string playerPrefix = "P" + hero.player.number + " ";
		
		if ( hero.inputDevice != null )
		{
			// Both trigger names report the release of the same InControl trigger.
			if (string_cs3 == playerPrefix + "Left Trigger Axis" ) //If there is an axis
			{
				buttonDown =  hero.inputDevice.LeftTrigger != null && hero.inputDevice.LeftTrigger.WasReleased;
			}
			else
			if (string_cs3 == playerPrefix + "Left Trigger / L2" ) //If there is a button
			{
				buttonDown =  hero.inputDevice.LeftTrigger != null && hero.inputDevice.LeftTrigger.WasReleased;
			}
			else
			if (string_cs3 == playerPrefix + "Right Trigger Axis" ) //If there is an axis
			{
				buttonDown =  hero.inputDevice.RightTrigger != null && hero.inputDevice.RightTrigger.WasReleased;
			}
			else
			if (string_cs3 == playerPrefix + "Right Trigger / R2" ) //If there is a button
			{
				buttonDown =  hero.inputDevice.RightTrigger != null && hero.inputDevice.RightTrigger.WasReleased;
			}
			else
			if (string_cs3 == playerPrefix + "Left Bumper / L1" ) //If there is a button
			{
				buttonDown =  hero.inputDevice.LeftBumper != null && hero.inputDevice.LeftBumper.WasReleased;
			}
			else
			if (string_cs3 == playerPrefix + "Right Bumper / R1" ) //If there is a button
			{
				buttonDown =  hero.inputDevice.RightBumper != null && hero.inputDevice.RightBumper.WasReleased;
			}
			else
			if (string_cs3 == playerPrefix + "D-Pad Up" ) //If there is a button
			{
				// Inversion also applies to release edges, so with invertDPadYAxis set, letting go
				// of the physical down direction ends an up binding.
				if ( hero.input.invertDPadYAxis )
				{
					buttonDown =  hero.inputDevice.DPadDown != null && hero.inputDevice.DPadDown.WasReleased;
				}
				else
				{
					buttonDown =  hero.inputDevice.DPadUp != null && hero.inputDevice.DPadUp.WasReleased;
				}
			}
			else
			if (string_cs3 == playerPrefix + "D-Pad Down" ) //If there is a button
			{
				if ( hero.input.invertDPadYAxis )
				{
					buttonDown =  hero.inputDevice.DPadUp != null && hero.inputDevice.DPadUp.WasReleased;
				}
				else
				{
					buttonDown =  hero.inputDevice.DPadDown != null && hero.inputDevice.DPadDown.WasReleased;
				}
			}
			else
			if (string_cs3 == playerPrefix + "D-Pad Left" ) //If there is a button
			{
				if ( hero.input.invertDPadXAxis )
				{
					buttonDown =  hero.inputDevice.DPadRight != null && hero.inputDevice.DPadRight.WasReleased;
				}
				else
				{
					buttonDown =  hero.inputDevice.DPadLeft != null && hero.inputDevice.DPadLeft.WasReleased;
				}
			}
			else
			if (string_cs3 == playerPrefix + "D-Pad Right" ) //If there is a button
			{
				if ( hero.input.invertDPadXAxis )
				{
					buttonDown =  hero.inputDevice.DPadLeft != null && hero.inputDevice.DPadLeft.WasReleased;
				}
				else
				{
					buttonDown =  hero.inputDevice.DPadRight != null && hero.inputDevice.DPadRight.WasReleased;
				}
			}
			else
			if (string_cs3 == playerPrefix + "Back / Select" )
			{
				// The release is read from the same first-present control that GetButtonDown and
				// GetButton would pick.
				if ( hero.inputDevice.HasControl( InputControlType.Back ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Back ).WasReleased;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Select ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Select ).WasReleased;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.Share ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Share ).WasReleased;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.View ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.View ).WasReleased;
				}
			}
			else
			if (string_cs3 == playerPrefix + "Start" )
			{
				// The same Start, Menu, Options, Pause order is used, so press and release are
				// read from one control.
				if ( hero.inputDevice.HasControl( InputControlType.Start ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Start ).WasReleased;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Menu ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Menu ).WasReleased;
				} 
				else if ( hero.inputDevice.HasControl( InputControlType.Options ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Options ).WasReleased;
				}
				else if ( hero.inputDevice.HasControl( InputControlType.Pause ) )
				{
					buttonDown = hero.inputDevice.GetControl( InputControlType.Pause ).WasReleased;
				}
			}
			else if (string_cs3 == playerPrefix + "A / Cross" ) 
			{
				buttonDown =  hero.inputDevice.Action1 != null && hero.inputDevice.Action1.WasReleased;
			}
			else if (string_cs3 == playerPrefix + "B / Circle" ) 
			{
				buttonDown =  hero.inputDevice.Action2 != null && hero.inputDevice.Action2.WasReleased;
			}
			else if (string_cs3 == playerPrefix + "X / Square" ) 
			{
				buttonDown =  hero.inputDevice.Action3 != null && hero.inputDevice.Action3.WasReleased;
			}
			else if (string_cs3 == playerPrefix + "Y / Triangle" ) 
			{
				buttonDown =  hero.inputDevice.Action4 != null && hero.inputDevice.Action4.WasReleased;
			}
			
		}

		// A release in a reset frame is discarded, the same as a press.
		if ( hero.ui.gameInfo.inputWasResetThisFrame )
		{
			buttonDown = false;
		}

		
		return buttonDown;

	}// GetButtonUp--------------------<<<


	//HOLDING-DOWN button functions

	public static bool GetAction( MimAction action, Hero hero)
	{
		// Answers whether an action is held this frame. It checks keyboard, mouse or touch-area
		// flags first, then falls back to the gamepad binding through GetButton. Keyboard results
		// are not masked by inputWasResetThisFrame; only the gamepad lookups are.
		bool actionDown = false;

		HeroInput heroInput = hero.input;
		bool doMobileButtonChecks = false;
		doMobileButtonChecks = true;
		
		// This block runs for a keyboard player or whenever gameInfo.heroes has exactly one hero.
		// In local coop a gamepad hero skips it, so keyboard keys count only for keyboard players.
		// A lone hero on a pad has keyboard checked first, then the gamepad.
		if ( hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard || ( doMobileButtonChecks && hero.ui.gameInfo.heroes.Count == 1 ) )
		{
			switch ( action )
			{
			case MimAction.MoveUp:
				// When hero.mobileButtonArea exists, its flag replaces the key check entirely. The
				// same pattern applies to every case that tests mobileButtonArea or
				// mobileMovementArea.
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.triangleUp : Input.GetKey( heroInput.moveUp.keyboardKeyCode );
				break;
			case MimAction.MoveDown:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.triangleDown : Input.GetKey( heroInput.moveDown.keyboardKeyCode );
				break;
			case MimAction.MoveLeft:
				// Horizontal movement is read from mobileMovementArea rather than
				// mobileButtonArea, so the two touch components can be present independently.
				actionDown = hero.mobileMovementArea != null ? hero.mobileMovementArea.movingLeft : Input.GetKey( heroInput.moveLeft.keyboardKeyCode );
				break;
			case MimAction.MoveRight:
				actionDown = hero.mobileMovementArea != null ? hero.mobileMovementArea.movingRight : Input.GetKey( heroInput.moveRight.keyboardKeyCode );
				break;
			case MimAction.Jump:
				// Jump, Interact and the item, log, console and pause actions have no touch flag
				// in this held check, so only their keys count here.
				actionDown = Input.GetKey( heroInput.jump.keyboardKeyCode );
				break;
			case MimAction.Attack:
				bool mouseButton0 = Input.GetMouseButton( 0 );
				// The ?: operator binds more loosely than ||, so the left mouse button is part of
				// the keyboard branch only. With a touch area present, a mouse click does not
				// count as attack.
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.attack : Input.GetKey( heroInput.attack.keyboardKeyCode ) || mouseButton0;
				break;
			case MimAction.Interact:
				actionDown = Input.GetKey( heroInput.interact.keyboardKeyCode );
				break;
			case MimAction.ShieldBlock:
				// Right mouse button (1) also holds block, again only when no touch area exists.
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.shield : Input.GetKey( heroInput.block.keyboardKeyCode ) || Input.GetMouseButton(1);
				break;
			case MimAction.PrevItem:
				actionDown = Input.GetKey( heroInput.prevItem.keyboardKeyCode );
				break;
			case MimAction.NextItem:
				actionDown = Input.GetKey( heroInput.nextItem.keyboardKeyCode );
				break;
			case MimAction.ShowInventory:
				actionDown = Input.GetKey( heroInput.showInventory.keyboardKeyCode );
				break;
			case MimAction.CombatLog:
				actionDown = Input.GetKey( heroInput.combatLog.keyboardKeyCode );
				break;
			case MimAction.DevConsole:
				actionDown = Input.GetKey( heroInput.devConsole.keyboardKeyCode );
				break;
			case MimAction.Confirm:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.confirm : Input.GetKey( heroInput.confirm.keyboardKeyCode );
				break;
			case MimAction.GoBack:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.escape : Input.GetKey( heroInput.goBack.keyboardKeyCode );
				break;
			case MimAction.Pause:
				actionDown = Input.GetKey( heroInput.pause.keyboardKeyCode );
				break;
			case MimAction.ShowWeaponWheel:
				// KeyCode.Mouse2 adds the middle mouse button to the wheel binding alongside its
				// bound key.
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.wheel : Input.GetKey( heroInput.showWeaponWheel.keyboardKeyCode ) || Input.GetKey(KeyCode.Mouse2);
				break;
			}
		}

		//If there's no keyboard or the above checks gave us a false reading, check for gamepad input...
		if ( !actionDown && hero.GetPlayerInputType() != LocalCoopSetupInputType.Keyboard )
		{
			// Runs only for non-keyboard players, and only when the block above found nothing. For
			// a lone gamepad hero this combines keyboard and gamepad with a logical OR.
			switch ( action )
			{
			case MimAction.MoveUp:
				// If the bound button is not held, movement also accepts the raw D-pad and left
				// stick in that direction. A rebound move action therefore still responds to the
				// default directional controls, and each invert flag swaps only its own pair.
				actionDown = GetButton( heroInput.moveUp.gamepadButtonString, hero );
				if ( !actionDown && hero.inputDevice != null )
				{
					actionDown = (hero.input.invertDPadYAxis ? hero.inputDevice.DPadDown.IsPressed : hero.inputDevice.DPadUp.IsPressed ) ||
						( hero.input.invertThumbstickYAxis ? hero.inputDevice.LeftStickDown.IsPressed : hero.inputDevice.LeftStickUp.IsPressed );
				}
				break;
			case MimAction.MoveDown:
				actionDown = GetButton( heroInput.moveDown.gamepadButtonString, hero );
				if ( !actionDown && hero.inputDevice != null )
				{
					actionDown = (hero.input.invertDPadYAxis ? hero.inputDevice.DPadUp.IsPressed : hero.inputDevice.DPadDown.IsPressed ) ||
						( hero.input.invertThumbstickYAxis ? hero.inputDevice.LeftStickUp.IsPressed : hero.inputDevice.LeftStickDown.IsPressed );
				}
				break;
			case MimAction.MoveLeft:
				actionDown = GetButton( heroInput.moveLeft.gamepadButtonString, hero );
				if ( !actionDown && hero.inputDevice != null )
				{
					actionDown = (hero.input.invertDPadXAxis ? hero.inputDevice.DPadRight.IsPressed : hero.inputDevice.DPadLeft.IsPressed ) ||
						( hero.input.invertThumbstickXAxis ? hero.inputDevice.LeftStickRight.IsPressed : hero.inputDevice.LeftStickLeft.IsPressed );
				}
				break;
			case MimAction.MoveRight:
				actionDown = GetButton( heroInput.moveRight.gamepadButtonString, hero );
				if ( !actionDown && hero.inputDevice != null )
				{
					actionDown = (hero.input.invertDPadXAxis ? hero.inputDevice.DPadLeft.IsPressed : hero.inputDevice.DPadRight.IsPressed ) ||
						( hero.input.invertThumbstickXAxis ? hero.inputDevice.LeftStickLeft.IsPressed : hero.inputDevice.LeftStickRight.IsPressed );
				}
				break;
			case MimAction.Jump:
				actionDown = GetButton( heroInput.jump.gamepadButtonString, hero );
				break;
			case MimAction.Attack:
				actionDown = GetButton( heroInput.attack.gamepadButtonString, hero );
				break;
			case MimAction.Interact:
				// Interact is the one gamepad case that consults a touch flag. With
				// mobileButtonArea present, its interact flag replaces the gamepad lookup.
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.interact : GetButton( heroInput.interact.gamepadButtonString, hero );
				break;
			case MimAction.ShieldBlock:
				actionDown = GetButton( heroInput.block.gamepadButtonString, hero );
				break;
			case MimAction.PrevItem:
				actionDown = GetButton( heroInput.prevItem.gamepadButtonString, hero );
				break;
			case MimAction.NextItem:
				actionDown = GetButton( heroInput.nextItem.gamepadButtonString, hero );
				break;
			case MimAction.ShowInventory:
				actionDown = GetButton( heroInput.showInventory.gamepadButtonString, hero );
				break;
			case MimAction.CombatLog:
				actionDown = GetButton( heroInput.combatLog.gamepadButtonString, hero );
				break;
			case MimAction.DevConsole:
				actionDown = GetButton( heroInput.devConsole.gamepadButtonString, hero );
				break;
			case MimAction.Confirm:
				actionDown = GetButton( heroInput.confirm.gamepadButtonString, hero );
				break;
			case MimAction.GoBack:
				actionDown = GetButton( heroInput.goBack.gamepadButtonString, hero );
				break;
			case MimAction.Pause:
				actionDown = GetButton( heroInput.pause.gamepadButtonString, hero );
				break;
			case MimAction.ShowWeaponWheel:
				actionDown = GetButton( heroInput.showWeaponWheel.gamepadButtonString, hero );
				break;
			}
		}

		// False when no source reports the action held, including when the action value matches no
		// case.
		return actionDown;
	}// GetAction ----------------- <<<


	/// <summary>
	/// Answers whether an action was released this frame, with the same keyboard-first,
	/// gamepad-second order as GetAction. Only Attack and ShieldBlock read touch flags here, and
	/// movement has no raw D-pad or stick fallback, so a release counts only for the bound button.
	/// </summary>
	public static bool GetActionUp( MimAction action, Hero hero)
	{
		bool actionDown = false;
		HeroInput heroInput = hero.input;

		bool doMobileButtonChecks = false;
		doMobileButtonChecks = true;

		//If there's a keyboard, check it first...
		if ( hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard || ( doMobileButtonChecks && hero.ui.gameInfo.heroes.Count == 1 ) )
		{
			
			// Release edges for keys come from Input.GetKeyUp, which is true only on the frame the
			// key goes up.
			switch ( action )
			{
			case MimAction.MoveUp:
				actionDown = Input.GetKeyUp( heroInput.moveUp.keyboardKeyCode );
				break;
			case MimAction.MoveDown:
				actionDown = Input.GetKeyUp( heroInput.moveDown.keyboardKeyCode );
				break;
			case MimAction.MoveLeft:
				actionDown = Input.GetKeyUp( heroInput.moveLeft.keyboardKeyCode );
				break;
			case MimAction.MoveRight:
				actionDown = Input.GetKeyUp( heroInput.moveRight.keyboardKeyCode );
				break;
			case MimAction.Jump:
				actionDown = Input.GetKeyUp( heroInput.jump.keyboardKeyCode );
				break;
			case MimAction.Attack:
				bool mouseButton0 = Input.GetMouseButtonUp( 0 );
				// Releasing either the bound key or the left mouse button counts. When a touch
				// area exists, its attackUp flag is used instead of both.
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.attackUp : Input.GetKeyUp( heroInput.attack.keyboardKeyCode ) || mouseButton0;
				break;
			case MimAction.Interact:
				actionDown = Input.GetKeyUp( heroInput.interact.keyboardKeyCode );
				break;
			case MimAction.ShieldBlock:
                actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.shieldUp : Input.GetKeyUp( heroInput.block.keyboardKeyCode ) || Input.GetMouseButtonUp(1);
                break;
			case MimAction.PrevItem:
				actionDown = Input.GetKeyUp( heroInput.prevItem.keyboardKeyCode );
				break;
			case MimAction.NextItem:
				actionDown = Input.GetKeyUp( heroInput.nextItem.keyboardKeyCode );
				break;
			case MimAction.ShowInventory:
				actionDown = Input.GetKeyUp( heroInput.showInventory.keyboardKeyCode );
				break;
			case MimAction.CombatLog:
				actionDown = Input.GetKeyUp( heroInput.combatLog.keyboardKeyCode );
				break;
			case MimAction.DevConsole:
				actionDown = Input.GetKeyUp( heroInput.devConsole.keyboardKeyCode );
				break;
			case MimAction.Confirm:
				actionDown = Input.GetKeyUp( heroInput.confirm.keyboardKeyCode );
				break;
			case MimAction.GoBack:
				actionDown = Input.GetKeyUp( heroInput.goBack.keyboardKeyCode );
				break;
			case MimAction.Pause:
				actionDown = Input.GetKeyUp( heroInput.pause.keyboardKeyCode );
				break;
			case MimAction.ShowWeaponWheel:
				// The middle mouse button release ends the wheel action, matching the held and
				// pressed checks.
				actionDown = Input.GetKeyUp( heroInput.showWeaponWheel.keyboardKeyCode ) || Input.GetKeyUp(KeyCode.Mouse2);
				break;
			}
		}

		//If there's no keyboard or the above checks gave us a false reading, check for gamepad input...
		if ( !actionDown && hero.GetPlayerInputType() != LocalCoopSetupInputType.Keyboard )
		{
			// Each gamepad release goes through GetButtonUp, which also handles D-pad inversion
			// and prefix matching.
			switch ( action )
			{
			case MimAction.MoveUp:
				actionDown = GetButtonUp( heroInput.moveUp.gamepadButtonString, hero );
				break;
			case MimAction.MoveDown:
				actionDown = GetButtonUp( heroInput.moveDown.gamepadButtonString, hero );
				break;
			case MimAction.MoveLeft:
				actionDown = GetButtonUp( heroInput.moveLeft.gamepadButtonString, hero );
				break;
			case MimAction.MoveRight:
				actionDown = GetButtonUp( heroInput.moveRight.gamepadButtonString, hero );
				break;
			case MimAction.Jump:
				actionDown = GetButtonUp( heroInput.jump.gamepadButtonString, hero );
				break;
			case MimAction.Attack:
				actionDown = GetButtonUp( heroInput.attack.gamepadButtonString, hero );
				break;
			case MimAction.Interact:
				actionDown = GetButtonUp( heroInput.interact.gamepadButtonString, hero );
				break;
			case MimAction.ShieldBlock:
				actionDown = GetButtonUp( heroInput.block.gamepadButtonString, hero );
				break;
			case MimAction.PrevItem:
				actionDown = GetButtonUp( heroInput.prevItem.gamepadButtonString, hero );
				break;
			case MimAction.NextItem:
				actionDown = GetButtonUp( heroInput.nextItem.gamepadButtonString, hero );
				break;
			case MimAction.ShowInventory:
				actionDown = GetButtonUp( heroInput.showInventory.gamepadButtonString, hero );
				break;
			case MimAction.CombatLog:
				actionDown = GetButtonUp( heroInput.combatLog.gamepadButtonString, hero );
				break;
			case MimAction.DevConsole:
				actionDown = GetButtonUp( heroInput.devConsole.gamepadButtonString, hero );
				break;
			case MimAction.Confirm:
				actionDown = GetButtonUp( heroInput.confirm.gamepadButtonString, hero );
				break;
			case MimAction.GoBack:
				actionDown = GetButtonUp( heroInput.goBack.gamepadButtonString, hero );
				break;
			case MimAction.Pause:
				actionDown = GetButtonUp( heroInput.pause.gamepadButtonString, hero );
				break;
			case MimAction.ShowWeaponWheel:
				actionDown = GetButtonUp( heroInput.showWeaponWheel.gamepadButtonString, hero );
				break;
			}
		}

		return actionDown;
		
	}// GetActionUp---------------- <<<


	//Momentary-button functions

	public static bool GetActionDown( MimAction action, Hero hero)
	{
		// Answers whether an action was pressed this frame, with the same keyboard-first,
		// gamepad-second order as GetAction. Attack is rate limited and stamps
		// hero.timeLastAttacked when it fires, so the method changes hero state as well as reading
		// input.
		bool actionDown = false;

		HeroInput heroInput = hero.input;

		bool doMobileButtonChecks = false;
		doMobileButtonChecks = true;

		//If there's a keyboard, check it first...
		if ( hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard || ( doMobileButtonChecks && hero.ui.gameInfo.heroes.Count == 1 ) )
		{
			switch ( action )
			{
			case MimAction.MoveUp:
				// Touch flags with a _Down or Down suffix are used here, the press-edge
				// counterparts of the held flags read by GetAction.
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.triangleUp_Down : Input.GetKeyDown( heroInput.moveUp.keyboardKeyCode );
				break;
			case MimAction.MoveDown:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.triangleDown_Down : Input.GetKeyDown( heroInput.moveDown.keyboardKeyCode );
				break;
			case MimAction.MoveLeft:
				// Horizontal movement has no touch flag in the press check; only the keys count
				// before the gamepad block.
				actionDown = Input.GetKeyDown( heroInput.moveLeft.keyboardKeyCode );
				break;
			case MimAction.MoveRight:
				actionDown = Input.GetKeyDown( heroInput.moveRight.keyboardKeyCode );
                break;
			case MimAction.Jump:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.jumpDown : Input.GetKeyDown( heroInput.jump.keyboardKeyCode );
				break;
			case MimAction.Attack:
				// Attack is accepted once attackRateLimit seconds have passed since the last one.
				// With a limit of 0.25 and a last attack at 10.0, the test at time 10.2 is 10.0 <=
				// 9.95, which blocks it, and at 10.3 it is 10.0 <= 10.05, which allows it.
				// Tutorial position 3 bypasses the limit.
				if ( (hero.timeLastAttacked <= Time.time - hero.attackRateLimit ) || (hero.ui.tutorial.enabled && hero.ui.tutorial.position == 3) )
				{
				    bool mouseButtonDown0 = Input.GetMouseButtonDown( 0 );
				    actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.attackDown : Input.GetKeyDown( heroInput.attack.keyboardKeyCode ) || mouseButtonDown0;
					
					// Stamping the time only on a real press means a blocked or idle check never
					// extends the cooldown.
					if ( actionDown )
					{
						hero.timeLastAttacked = Time.time;
						// Returning here skips the gamepad block, which would otherwise test the
						// same cooldown against the time just stamped.
						return actionDown;
					}
				}
                // When the cooldown has not elapsed actionDown stays false, and the gamepad block
                // applies the same cooldown test before reading the pad.
                break;
			case MimAction.Interact:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.interactDown : Input.GetKeyDown( heroInput.interact.keyboardKeyCode );
                break;
			case MimAction.ShieldBlock:
                // The right mouse button press also starts blocking, unless a touch area supplies
                // shieldDown instead.
                actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.shieldDown : Input.GetKeyDown( heroInput.block.keyboardKeyCode ) || Input.GetMouseButtonDown(1);
                break;
			case MimAction.PrevItem:
				actionDown = Input.GetKeyDown( heroInput.prevItem.keyboardKeyCode );
				break;
			case MimAction.NextItem:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.nextItemDown : Input.GetKeyDown( heroInput.nextItem.keyboardKeyCode );
				break;
			case MimAction.ShowInventory:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.showInventoryDown : Input.GetKeyDown( heroInput.showInventory.keyboardKeyCode );
				break;
			case MimAction.CombatLog:
				actionDown = Input.GetKeyDown( heroInput.combatLog.keyboardKeyCode );
				break;
			case MimAction.DevConsole:
				actionDown = Input.GetKeyDown( heroInput.devConsole.keyboardKeyCode );
				break;
			case MimAction.Confirm:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.confirmDown : Input.GetKeyDown( heroInput.confirm.keyboardKeyCode );
				break;
			case MimAction.GoBack:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.escapeDown : Input.GetKeyDown( heroInput.goBack.keyboardKeyCode );
				break;
			case MimAction.Pause:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.pauseDown : Input.GetKeyDown( heroInput.pause.keyboardKeyCode );
				break;
			case MimAction.ShowWeaponWheel:
				actionDown = hero.mobileButtonArea != null ? hero.mobileButtonArea.wheelDown : Input.GetKeyDown( heroInput.showWeaponWheel.keyboardKeyCode ) || Input.GetKeyDown(KeyCode.Mouse2);
				break;
			}
		}

		//If there's no keyboard or the above checks gave us a false reading, check for gamepad input...
		if ( !actionDown && hero.GetPlayerInputType() != LocalCoopSetupInputType.Keyboard )
		{
			// Gamepad press edges go through GetButtonDown, which applies prefix matching, D-pad
			// inversion and reset masking.
			switch ( action )
			{
			case MimAction.MoveUp:
				actionDown = GetButtonDown( heroInput.moveUp.gamepadButtonString, hero );
				// If the bound button was not pressed, the raw D-pad and left-stick press edges in
				// that direction also count. InControl's WasPressed on a stick direction fires
				// once when the stick crosses into that direction, which gives one step per push
				// in menus.
				if ( !actionDown && hero.inputDevice != null )
				{
					actionDown = (hero.input.invertDPadYAxis ? hero.inputDevice.DPadDown.WasPressed : hero.inputDevice.DPadUp.WasPressed ) ||
						( hero.input.invertThumbstickYAxis ? hero.inputDevice.LeftStickDown.WasPressed : hero.inputDevice.LeftStickUp.WasPressed );
				}
				break;
			case MimAction.MoveDown:
				actionDown = GetButtonDown( heroInput.moveDown.gamepadButtonString, hero );
				if ( !actionDown && hero.inputDevice != null )
				{
					actionDown = (hero.input.invertDPadYAxis ? hero.inputDevice.DPadUp.WasPressed : hero.inputDevice.DPadDown.WasPressed ) ||
						( hero.input.invertThumbstickYAxis ? hero.inputDevice.LeftStickUp.WasPressed : hero.inputDevice.LeftStickDown.WasPressed );
				}
				break;
			case MimAction.MoveLeft:
				actionDown = GetButtonDown( heroInput.moveLeft.gamepadButtonString, hero );
				if ( !actionDown && hero.inputDevice != null )
				{
					actionDown = (hero.input.invertDPadXAxis ? hero.inputDevice.DPadRight.WasPressed : hero.inputDevice.DPadLeft.WasPressed ) ||
						( hero.input.invertThumbstickXAxis ? hero.inputDevice.LeftStickRight.WasPressed : hero.inputDevice.LeftStickLeft.WasPressed );
				}
				break;
			case MimAction.MoveRight:
				actionDown = GetButtonDown( heroInput.moveRight.gamepadButtonString, hero );
				if ( !actionDown && hero.inputDevice != null )
				{
					actionDown = (hero.input.invertDPadXAxis ? hero.inputDevice.DPadLeft.WasPressed : hero.inputDevice.DPadRight.WasPressed ) ||
						( hero.input.invertThumbstickXAxis ? hero.inputDevice.LeftStickLeft.WasPressed : hero.inputDevice.LeftStickRight.WasPressed );
				}
				break;
			case MimAction.Jump:
				actionDown = GetButtonDown( heroInput.jump.gamepadButtonString, hero );
				break;
			case MimAction.Attack:
				// The same cooldown guards the gamepad attack, and a successful press stamps
				// timeLastAttacked just like the keyboard path.
				if ( (hero.timeLastAttacked <= Time.time - hero.attackRateLimit ) || (hero.ui.tutorial.enabled && hero.ui.tutorial.position == 3) )
				{
					actionDown = GetButtonDown( heroInput.attack.gamepadButtonString, hero );
					if ( actionDown )
					{
						hero.timeLastAttacked = Time.time;
					}
				}
				break;
			case MimAction.Interact:
				actionDown = GetButtonDown( heroInput.interact.gamepadButtonString, hero );
				break;
			case MimAction.ShieldBlock:
				actionDown = GetButtonDown( heroInput.block.gamepadButtonString, hero );
				break;
			case MimAction.PrevItem:
				actionDown = GetButtonDown( heroInput.prevItem.gamepadButtonString, hero );
				break;
			case MimAction.NextItem:
				actionDown = GetButtonDown( heroInput.nextItem.gamepadButtonString, hero );
				break;
			case MimAction.ShowInventory:
				actionDown = GetButtonDown( heroInput.showInventory.gamepadButtonString, hero );
				break;
			case MimAction.CombatLog:
				actionDown = GetButtonDown( heroInput.combatLog.gamepadButtonString, hero );
				break;
			case MimAction.DevConsole:
				// An empty console binding, the default, skips the lookup, so the default gamepad
				// layout cannot trigger the console.
				if ( heroInput.devConsole.gamepadButtonString != "" )
				{
					actionDown = GetButtonDown( heroInput.devConsole.gamepadButtonString, hero );
				}
				break;
			case MimAction.Confirm:
				actionDown = GetButtonDown( heroInput.confirm.gamepadButtonString, hero );
				break;
			case MimAction.GoBack:
				actionDown = GetButtonDown( heroInput.goBack.gamepadButtonString, hero );
				break;
			case MimAction.Pause:
				actionDown = GetButtonDown( heroInput.pause.gamepadButtonString, hero );
				break;
			case MimAction.ShowWeaponWheel:
				actionDown = GetButtonDown( heroInput.showWeaponWheel.gamepadButtonString, hero );
				break;
			}
		}

		// False when nothing fired, when the attack cooldown blocked the press, or when the action
		// matches no case.
		return actionDown;
	}// GetActionDown------------- <<<



	/// <summary>
	/// Maps a stored gamepad name to the UI font material for that button. Keyboard players, names
	/// shorter than three characters and unlisted names all return null.
	/// </summary>
	public static Material GetButtonMaterialFromButtonName( string buttonName, Hero hero )
	{
		Material mat = null;
		// Three characters is the length of a single-digit player prefix such as "P1 ", so shorter
		// names hold nothing to look up.
		if ( buttonName.Length >= 3 )// Remove the "P# " from the inputs
		{
			// Keyboard players get no glyph, so they receive null even for a valid gamepad name.
			if ( hero.GetPlayerInputType() != LocalCoopSetupInputType.Keyboard )
			{
				// Drops the first three characters, so "P2 D-Pad Up" becomes "D-Pad Up" before the
				// switch.
				buttonName = buttonName.Substring(3);// Remove the "P# " from the inputs

				// Only LocalCoopSetupInputType.Xbox selects the xbox-named materials. Every other
				// non-keyboard type gets the ps3-named set.
				bool xboxSprite = hero.GetPlayerInputType() == LocalCoopSetupInputType.Xbox;

				// The switch accepts both the combined names stored in bindings and their
				// single-side forms. For example, "Back", "Select" and "Back / Select" all resolve
				// to the same pair, and both trigger names map to one trigger glyph.
				switch( buttonName )
				{
					case "Back / Select":
						mat = xboxSprite ? hero.ui.fontManager.xboxBackMaterial : hero.ui.fontManager.ps3SelectMaterial;
						break;
					case "Back":
						mat = xboxSprite ? hero.ui.fontManager.xboxBackMaterial : hero.ui.fontManager.ps3SelectMaterial;
						break;
					case "Select":
						mat = xboxSprite ? hero.ui.fontManager.xboxBackMaterial : hero.ui.fontManager.ps3SelectMaterial;
						break;
					case "Start":
						mat = xboxSprite ? hero.ui.fontManager.xboxStartMaterial : hero.ui.fontManager.ps3StartMaterial;
						break;
					case "A / Cross":
						mat = xboxSprite ? hero.ui.fontManager.xboxAMaterial : hero.ui.fontManager.ps3CrossMaterial;
						break;
					case "A":
						mat = xboxSprite ? hero.ui.fontManager.xboxAMaterial : hero.ui.fontManager.ps3CrossMaterial;
						break;
					case "Cross":
						mat = xboxSprite ? hero.ui.fontManager.xboxAMaterial : hero.ui.fontManager.ps3CrossMaterial;
						break;
					case "B / Circle":
						mat = xboxSprite ? hero.ui.fontManager.xboxBMaterial : hero.ui.fontManager.ps3CircleMaterial;
						break;
					case "B":
						mat = xboxSprite ? hero.ui.fontManager.xboxBMaterial : hero.ui.fontManager.ps3CircleMaterial;
						break;
					case "Circle":
						mat = xboxSprite ? hero.ui.fontManager.xboxBMaterial : hero.ui.fontManager.ps3CircleMaterial;
						break;
					case "X / Square":
						mat = xboxSprite ? hero.ui.fontManager.xboxXMaterial : hero.ui.fontManager.ps3SquareMaterial;
						break;
					case "X":
						mat = xboxSprite ? hero.ui.fontManager.xboxXMaterial : hero.ui.fontManager.ps3SquareMaterial;
						break;
					case "Square":
						mat = xboxSprite ? hero.ui.fontManager.xboxXMaterial : hero.ui.fontManager.ps3SquareMaterial;
						break;
					case "Y / Triangle":
						mat = xboxSprite ? hero.ui.fontManager.xboxYMaterial : hero.ui.fontManager.ps3TriangleMaterial;
						break;
					case "Y":
						mat = xboxSprite ? hero.ui.fontManager.xboxYMaterial : hero.ui.fontManager.ps3TriangleMaterial;
						break;
					case "Triangle":
						mat = xboxSprite ? hero.ui.fontManager.xboxYMaterial : hero.ui.fontManager.ps3TriangleMaterial;
						break;
					case "Left Bumper / L1":
						mat = xboxSprite ? hero.ui.fontManager.xboxLBMaterial : hero.ui.fontManager.ps3L1Material;
						break;
					case "Left Bumper":
						mat = xboxSprite ? hero.ui.fontManager.xboxLBMaterial : hero.ui.fontManager.ps3L1Material;
						break;
					case "L1":
						mat = xboxSprite ? hero.ui.fontManager.xboxLBMaterial : hero.ui.fontManager.ps3L1Material;
						break;
					case "Right Bumper / R1":
						mat = xboxSprite ? hero.ui.fontManager.xboxRBMaterial : hero.ui.fontManager.ps3R1Material;
						break;
					case "Right Bumper":
						mat = xboxSprite ? hero.ui.fontManager.xboxRBMaterial : hero.ui.fontManager.ps3R1Material;
						break;
					case "R1":
						mat = xboxSprite ? hero.ui.fontManager.xboxRBMaterial : hero.ui.fontManager.ps3R1Material;
						break;
					case "Left Trigger / L2":
						mat = xboxSprite ? hero.ui.fontManager.xboxLTMaterial : hero.ui.fontManager.ps3L2Material;
						break;
					case "Left Trigger":
						mat = xboxSprite ? hero.ui.fontManager.xboxLTMaterial : hero.ui.fontManager.ps3L2Material;
						break;
					case "Left Trigger Axis":
						mat = xboxSprite ? hero.ui.fontManager.xboxLTMaterial : hero.ui.fontManager.ps3L2Material;
						break;
					case "L2":
						mat = xboxSprite ? hero.ui.fontManager.xboxLTMaterial : hero.ui.fontManager.ps3L2Material;
						break;
					case "Right Trigger / R2":
						mat = xboxSprite ? hero.ui.fontManager.xboxRTMaterial : hero.ui.fontManager.ps3R2Material;
						break;
					case "Right Trigger":
						mat = xboxSprite ? hero.ui.fontManager.xboxRTMaterial : hero.ui.fontManager.ps3R2Material;
						break;
					case "Right Trigger Axis":
						mat = xboxSprite ? hero.ui.fontManager.xboxRTMaterial : hero.ui.fontManager.ps3R2Material;
						break;
					case "R2":
						mat = xboxSprite ? hero.ui.fontManager.xboxRTMaterial : hero.ui.fontManager.ps3R2Material;
						break;
					// Each D-pad direction has its own glyph. Invert flags are not applied here,
					// so a "D-Pad Up" binding shows the up glyph even when it is answered by the
					// down direction.
					case "D-Pad Up":
						mat = xboxSprite ? hero.ui.fontManager.xboxUpMaterial : hero.ui.fontManager.ps3UpMaterial;
						break;
					case "D-Pad Down":
						mat = xboxSprite ? hero.ui.fontManager.xboxDownMaterial : hero.ui.fontManager.ps3DownMaterial;
						break;
					case "D-Pad Left":
						mat = xboxSprite ? hero.ui.fontManager.xboxLeftMaterial : hero.ui.fontManager.ps3LeftMaterial;
						break;
					case "D-Pad Right":
						mat = xboxSprite ? hero.ui.fontManager.xboxRightMaterial : hero.ui.fontManager.ps3RightMaterial;
						break;
					
				}
			}
		}

		// Stays null for any name that matched no case.
		return mat;
	}// GetButtonMaterialFromButtonName ------------- <<<


	/// <summary>
	/// Same lookup as GetButtonMaterialFromButtonName, but it returns Sprite assets held by
	/// hero.ui.newCanvas instead of font materials. It uses the same null cases, prefix stripping
	/// and xbox or ps3 selection.
	/// </summary>
	public static Sprite GetButtonSpriteFromButtonName( string buttonName, Hero hero )
	{
		Sprite sprite = null;
		// Names under three characters cannot hold a player prefix, so they return null.
		if ( buttonName.Length >= 3 )// Remove the "P# " from the inputs
		{
			if ( hero.GetPlayerInputType() != LocalCoopSetupInputType.Keyboard )
			{
				// "P1 A / Cross" becomes "A / Cross" before the switch, exactly as in the material
				// lookup.
				buttonName = buttonName.Substring(3);// Remove the "P# " from the inputs

				// Any non-keyboard type other than Xbox falls through to the ps3-named sprites.
				bool xboxSprite = hero.GetPlayerInputType() == LocalCoopSetupInputType.Xbox;

				// Combined and single-side names share one sprite pair, and any name not listed
				// leaves the result null.
				switch( buttonName )
				{
					case "Back / Select":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxBackSprite : hero.ui.newCanvas.ps3SelectSprite;
						break;
					case "Back":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxBackSprite : hero.ui.newCanvas.ps3SelectSprite;
						break;
					case "Select":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxBackSprite : hero.ui.newCanvas.ps3SelectSprite;
						break;
					case "Start":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxStartSprite : hero.ui.newCanvas.ps3StartSprite;
						break;
					case "A / Cross":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxASprite : hero.ui.newCanvas.ps3CrossSprite;
						break;
					case "A":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxASprite : hero.ui.newCanvas.ps3CrossSprite;
						break;
					case "Cross":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxASprite : hero.ui.newCanvas.ps3CrossSprite;
						break;
					case "B / Circle":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxBSprite : hero.ui.newCanvas.ps3CircleSprite;
						break;
					case "B":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxBSprite : hero.ui.newCanvas.ps3CircleSprite;
						break;
					case "Circle":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxBSprite : hero.ui.newCanvas.ps3CircleSprite;
						break;
					case "X / Square":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxXSprite : hero.ui.newCanvas.ps3SquareSprite;
						break;
					case "X":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxXSprite : hero.ui.newCanvas.ps3SquareSprite;
						break;
					case "Square":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxXSprite : hero.ui.newCanvas.ps3SquareSprite;
						break;
					case "Y / Triangle":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxYSprite : hero.ui.newCanvas.ps3TriangleSprite;
						break;
					case "Y":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxYSprite : hero.ui.newCanvas.ps3TriangleSprite;
						break;
					case "Triangle":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxYSprite : hero.ui.newCanvas.ps3TriangleSprite;
						break;
					case "Left Bumper / L1":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxLBSprite : hero.ui.newCanvas.ps3L1Sprite;
						break;
					case "Left Bumper":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxLBSprite : hero.ui.newCanvas.ps3L1Sprite;
						break;
					case "L1":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxLBSprite : hero.ui.newCanvas.ps3L1Sprite;
						break;
					case "Right Bumper / R1":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxRBSprite : hero.ui.newCanvas.ps3R1Sprite;
						break;
					case "Right Bumper":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxRBSprite : hero.ui.newCanvas.ps3R1Sprite;
						break;
					case "R1":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxRBSprite : hero.ui.newCanvas.ps3R1Sprite;
						break;
					case "Left Trigger / L2":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxLTSprite : hero.ui.newCanvas.ps3L2Sprite;
						break;
					case "Left Trigger":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxLTSprite : hero.ui.newCanvas.ps3L2Sprite;
						break;
					case "Left Trigger Axis":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxLTSprite : hero.ui.newCanvas.ps3L2Sprite;
						break;
					case "L2":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxLTSprite : hero.ui.newCanvas.ps3L2Sprite;
						break;
					case "Right Trigger / R2":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxRTSprite : hero.ui.newCanvas.ps3R2Sprite;
						break;
					case "Right Trigger":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxRTSprite : hero.ui.newCanvas.ps3R2Sprite;
						break;
					case "Right Trigger Axis":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxRTSprite : hero.ui.newCanvas.ps3R2Sprite;
						break;
					case "R2":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxRTSprite : hero.ui.newCanvas.ps3R2Sprite;
						break;
					case "D-Pad Up":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxUpSprite : hero.ui.newCanvas.ps3UpSprite;
						break;
					case "D-Pad Down":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxDownSprite : hero.ui.newCanvas.ps3DownSprite;
						break;
					case "D-Pad Left":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxLeftSprite : hero.ui.newCanvas.ps3LeftSprite;
						break;
					case "D-Pad Right":
						sprite = xboxSprite ? hero.ui.newCanvas.xboxRightSprite : hero.ui.newCanvas.ps3RightSprite;
						break;
					
				}
			}
		}
		
		// Null whenever no glyph applies, so callers receive null for keyboard players.
		return sprite;
	}// GetButtonSpriteFromButtonName ------------- <<<
	
	
}// HeroInput ----------------------- <<<
