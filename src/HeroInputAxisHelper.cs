/*
 * Each frame, when only one hero is playing, this picks the input device the hero is using and
 * sets player one's input type (Xbox, PlayStation or Keyboard), then sets the press thresholds on
 * that device's stick and trigger controls. Start looks up platform marker objects by tag once. A
 * marker that is found (not null) turns on that platform's behaviour: the Fire TV marker forces
 * the Xbox type, and the iOS marker lowers the stick thresholds. Automatic switching between
 * keyboard and gamepad only happens when AutomaticDeviceSelectionManager.Global is set to Yes.
 */
using UnityEngine;
using InControl;

public class HeroInputAxisHelper : MonoBehaviour 
{
	public Hero hero;

	public bool thumbstickUp_getKeyDown;
	public bool thumbstickDown_getKeyDown;
	public bool thumbstickLeft_getKeyDown;
	public bool thumbstickRight_getKeyDown;
	
	public bool dpadUp_getKeyDown;
	public bool dpadDown_getKeyDown;
	public bool dpadLeft_getKeyDown;
	public bool dpadRight_getKeyDown;

	public bool rightTrigger_getKeyDown;
	public bool leftTrigger_getKeyDown;

	public bool thumbstickUp_getKey;
	public bool thumbstickDown_getKey;
	public bool thumbstickLeft_getKey;
	public bool thumbstickRight_getKey;
	
	public bool dpadUp_getKey;
	public bool dpadDown_getKey;
	public bool dpadLeft_getKey;
	public bool dpadRight_getKey;

	public bool rightTrigger_getKey;
	public bool leftTrigger_getKey;

	public bool thumbstickUp_getKeyUp;
	public bool thumbstickDown_getKeyUp;
	public bool thumbstickLeft_getKeyUp;
	public bool thumbstickRight_getKeyUp;
	
	public bool dpadUp_getKeyUp;
	public bool dpadDown_getKeyUp;
	public bool dpadLeft_getKeyUp;
	public bool dpadRight_getKeyUp;

	public bool rightTrigger_getKeyUp;
	public bool leftTrigger_getKeyUp;

	public float rightTriggerValue;
	public float leftTriggerValue;

	public bool mac;

	public GameObject IS_AMAZON_FIRE_TV;
	public GameObject IS_IOS;
	public bool isXboxOne;

	void Awake()
	{
	}

	public void Start ()
	{
		// These lookups run only once, in Start. A marker created later is not seen, and a null
		// result leaves that platform's behaviour off.
		IS_AMAZON_FIRE_TV = GameObject.FindWithTag("IS_AMAZON_FIRE_TV");
		IS_IOS = GameObject.FindWithTag("IS_IOS");
	}
	
	public void Update () 
	{
		// Device and input-type tracking only runs when gameInfo holds exactly one hero, so local
		// co-op setups are left alone. The threshold tuning below still runs in every case.
		if (hero.ui != null && hero.ui.gameInfo != null && hero.ui.gameInfo.heroes.Count == 1)
		{
			// Only a device that reports an Action1 control becomes the hero's device, so the
			// hero's device follows the last qualifying device InControl saw in use.
			if (InputManager.ActiveDevice != null && InputManager.ActiveDevice.HasControl(InputControlType.Action1))
			{
				hero.inputDevice = InputManager.ActiveDevice;
			}

			// On Xbox One, or when the Fire TV marker exists, player one is set to Xbox every
			// frame. The auto-selection setting is not checked on this path.
			if ((isXboxOne==true) || (IS_AMAZON_FIRE_TV != null))
			{
				if (hero.ui.gameInfo.PlayerInputTypes[0] != LocalCoopSetupInputType.Xbox)
				{
					hero.ui.gameInfo.PlayerInputTypes[0] = LocalCoopSetupInputType.Xbox;
				}
			}
			else if (hero.inputDevice != null)
			{
				// A device that has Action1 counts as a gamepad. This branch only switches away
				// from Keyboard, so an Xbox or PlayStation choice that is already set is never
				// swapped for the other gamepad type here.
				if (hero.inputDevice.HasControl(InControl.InputControlType.Action1))
				{
					var shouldAutoUpdateGamepadInputType = AutomaticDeviceSelectionManager.Global.SettingValue == (int)AutomaticDeviceSelectionType.Yes;

					if (hero.ui.gameInfo.PlayerInputTypes[0] == LocalCoopSetupInputType.Keyboard && shouldAutoUpdateGamepadInputType)
					{
						var didFindPSController = false;
						// This scans every attached device, not just the hero's. Any device whose
						// lowercased name contains "playstation" makes the type PlayStation;
						// otherwise the type defaults to Xbox.
						for (int i = 0; i < InControl.InputManager.Devices.Count; i ++)
						{
							if (InControl.InputManager.Devices[i].Name.ToLower().Contains("playstation"))
							{
								didFindPSController = true;
								break;
							}
						}
						
						if (didFindPSController)
						{
							hero.ui.gameInfo.PlayerInputTypes[0] = LocalCoopSetupInputType.PlayStation;
						}
						else
						{
							hero.ui.gameInfo.PlayerInputTypes[0] = LocalCoopSetupInputType.Xbox;
						}
					}
				}
				else if (hero.ui.gameInfo.PlayerInputTypes[0] != LocalCoopSetupInputType.Keyboard && AutomaticDeviceSelectionManager.Global.SettingValue == (int)AutomaticDeviceSelectionType.Yes)
				{
					hero.ui.gameInfo.PlayerInputTypes[0] = LocalCoopSetupInputType.Keyboard;
				}
			}
			else if (hero.ui.gameInfo.PlayerInputTypes[0] != LocalCoopSetupInputType.Keyboard && AutomaticDeviceSelectionManager.Global.SettingValue == (int)AutomaticDeviceSelectionType.Yes)
			{
				hero.ui.gameInfo.PlayerInputTypes[0] = LocalCoopSetupInputType.Keyboard;
			}
		}
		
		if (hero.inputDevice != null)
		{
			if (hero.inputDevice.LeftStickUp != null)
			{
				// StateThreshold is the axis value at which a direction counts as pressed. iOS
				// uses 0.15 so light tilts register; other platforms use 0.5. The value is written
				// every frame.
				hero.inputDevice.LeftStickUp.StateThreshold = (IS_IOS != null) ? 0.15f : 0.5f;
			}
			if (hero.inputDevice.LeftStickDown != null)
			{
				hero.inputDevice.LeftStickDown.StateThreshold = (IS_IOS != null) ? 0.15f : 0.5f;
			}
			if (hero.inputDevice.LeftStickLeft != null)
			{
				hero.inputDevice.LeftStickLeft.StateThreshold = (IS_IOS != null) ? 0.15f : 0.5f;
			}
			if (hero.inputDevice.LeftStickRight != null)
			{
				hero.inputDevice.LeftStickRight.StateThreshold = (IS_IOS != null) ? 0.15f : 0.5f;
			}
			// On iOS or tvOS the triggers also get a 0.5 press threshold.
			if (IS_IOS != null || ThisPlatform.IsTvOS)
			{
				if (hero.inputDevice.LeftTrigger != null)
				{
					hero.inputDevice.LeftTrigger.StateThreshold = 0.5f;
				}
				if (hero.inputDevice.RightTrigger != null)
				{
					hero.inputDevice.RightTrigger.StateThreshold = 0.5f;
				}
			}
		}
	}
}
