/*
 * Each frame waits for one of three inputs to reassign this hero's controls. Escape leaves
 * settings unchanged, Space switches the hero to keyboard, and any button on InControl's active
 * device assigns that device. Changes go to the hero's UI GameInfo and, when found, to the
 * GameInfo on the root object "/NewGameInfo", at the hero's index in the heroes list. Every exit
 * resets input for the frame, sets time scale to 1 and deactivates this object.
 */
using System;
using InControl;
using UnityEngine;
using UnityEngine.UI;

public class InputDeviceReassigner : MonoBehaviour
{
	public void Update()
	{
		// The slot index is the hero's position in the heroes list; it is used for every
		// per-player array below.
		int index = this.hero.ui.gameInfo.heroes.IndexOf(this.hero);
		GameInfo gameInfo = null;
		GameObject gameObject = GameObject.Find("/NewGameInfo");
		if (gameObject)
		{
			gameInfo = gameObject.GetComponent<GameInfo>();
		}
		// Escape is checked before Space and before gamepad buttons, so it takes priority within a
		// frame.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.hero.ui.gameInfo.ResetInputForThisFrame();
			TimeScaleHelper.SetTimeScale(1f);
			base.gameObject.SetActive(false);
			return;
		}
		if (Input.GetKeyDown(KeyCode.Space))
		{
			this.hero.inputDevice = null;
			if (gameInfo)
			{
				this.hero.ui.gameInfo.playerJoystickKeycodes[index].inputDevice = this.hero.inputDevice;
				gameInfo.playerJoystickKeycodes[index].inputDevice = this.hero.inputDevice;
			}
			this.hero.ui.gameInfo.PlayerInputTypes[index] = LocalCoopSetupInputType.Keyboard;
			if (gameInfo)
			{
				gameInfo.PlayerInputTypes[index] = LocalCoopSetupInputType.Keyboard;
			}
			this.hero.ui.gameInfo.ResetInputForThisFrame();
			TimeScaleHelper.SetTimeScale(1f);
			base.gameObject.SetActive(false);
			return;
		}
		if (InputManager.ActiveDevice != null && InputManager.ActiveDevice.AnyButton.WasPressed)
		{
			this.hero.inputDevice = InputManager.ActiveDevice;
			if (gameInfo)
			{
				this.hero.ui.gameInfo.playerJoystickKeycodes[index].inputDevice = this.hero.inputDevice;
				gameInfo.playerJoystickKeycodes[index].inputDevice = this.hero.inputDevice;
			}
			// Only a keyboard slot becomes Xbox; a slot already set to some other gamepad type
			// keeps it.
			if (this.hero.ui.gameInfo.PlayerInputTypes[index] == LocalCoopSetupInputType.Keyboard)
			{
				this.hero.ui.gameInfo.PlayerInputTypes[index] = LocalCoopSetupInputType.Xbox;
				if (gameInfo)
				{
					gameInfo.PlayerInputTypes[index] = LocalCoopSetupInputType.Xbox;
				}
			}
			this.hero.ui.gameInfo.ResetInputForThisFrame();
			// Each left-stick direction present gets a 0.5 threshold, so half deflection counts as
			// pressed.
			if (this.hero.inputDevice.LeftStickUp != null)
			{
				this.hero.inputDevice.LeftStickUp.StateThreshold = 0.5f;
			}
			if (this.hero.inputDevice.LeftStickDown != null)
			{
				this.hero.inputDevice.LeftStickDown.StateThreshold = 0.5f;
			}
			if (this.hero.inputDevice.LeftStickLeft != null)
			{
				this.hero.inputDevice.LeftStickLeft.StateThreshold = 0.5f;
			}
			if (this.hero.inputDevice.LeftStickRight != null)
			{
				this.hero.inputDevice.LeftStickRight.StateThreshold = 0.5f;
			}
			TimeScaleHelper.SetTimeScale(1f);
			base.gameObject.SetActive(false);
		}
	}

	public Hero hero;

	public Text text;
}
