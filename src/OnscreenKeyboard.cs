/*
 * Moves a highlight over a grid of on-screen keys with a gamepad and types into the lobby name box
 * held by localCoopSetup. Each frame Update reads the chosen device and either steps to a
 * neighbouring key on a fresh stick or d-pad press, or, on Action1, applies the highlighted key
 * according to its GameObject name. Key colors are shared through static fields set in Awake, and
 * ActivateKey is the single place that moves the highlight and plays the move sound.
 */
using System;
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.UI;

public class OnscreenKeyboard : MonoBehaviour
{
	/// <summary>
	/// Copies the inspector colors to the statics so each key can color itself in its own Start
	/// without a reference back here. For scene objects, Unity runs every Awake before any Start.
	/// </summary>
	public void Awake()
	{
		OnscreenKeyboard.InactiveKeyColor = this.inactiveKeyColor;
		OnscreenKeyboard.ActiveKeyColor = this.activeKeyColor;
	}

	public void Start()
	{
		// Paints the inspector-assigned starting key as active. currentKey must be set before this
		// runs, and the move sound plays once here.
		this.ActivateKey(this.currentKey);
	}

	public void Update()
	{
		if (this.useAnyInputDevice)
		{
			// With useAnyInputDevice set, whichever device InputManager last saw in use drives the
			// keyboard. Otherwise currentInputDevice must be assigned from outside.
			this.currentInputDevice = InputManager.ActiveDevice;
		}
		if (this.currentInputDevice != null || ThisPlatform.IsWiiU)
		{
			if (this.currentInputDevice.LeftStickUp != null)
			{
				this.currentInputDevice.LeftStickUp.StateThreshold = 0.5f;
			}
			if (this.currentInputDevice.LeftStickDown != null)
			{
				this.currentInputDevice.LeftStickDown.StateThreshold = 0.5f;
			}
			if (this.currentInputDevice.LeftStickLeft != null)
			{
				this.currentInputDevice.LeftStickLeft.StateThreshold = 0.5f;
			}
			if (this.currentInputDevice.LeftStickRight != null)
			{
				this.currentInputDevice.LeftStickRight.StateThreshold = 0.5f;
			}
			OnscreenKeyboardKey onscreenKeyboardKey = null;
			// WasPressed fires only on the frame a direction goes down, so holding a direction
			// moves just one key. Directions are checked up, down, left, right, and only the first
			// match is used.
			if ((this.currentInputDevice.LeftStickUp != null && this.currentInputDevice.LeftStickUp.WasPressed) || (this.currentInputDevice.DPadUp != null && this.currentInputDevice.DPadUp.WasPressed))
			{
				onscreenKeyboardKey = this.currentKey.keyAbove;
			}
			else if ((this.currentInputDevice.LeftStickDown != null && this.currentInputDevice.LeftStickDown.WasPressed) || (this.currentInputDevice.DPadDown != null && this.currentInputDevice.DPadDown.WasPressed))
			{
				onscreenKeyboardKey = this.currentKey.keyBelow;
			}
			else if ((this.currentInputDevice.LeftStickLeft != null && this.currentInputDevice.LeftStickLeft.WasPressed) || (this.currentInputDevice.DPadLeft != null && this.currentInputDevice.DPadLeft.WasPressed))
			{
				onscreenKeyboardKey = this.currentKey.keyLeft;
			}
			else if ((this.currentInputDevice.LeftStickRight != null && this.currentInputDevice.LeftStickRight.WasPressed) || (this.currentInputDevice.DPadRight != null && this.currentInputDevice.DPadRight.WasPressed))
			{
				onscreenKeyboardKey = this.currentKey.keyRight;
			}
			// A null neighbour marks the keyboard edge, so nothing moves and the frame falls
			// through to the Action1 check. Returning after a move stops a move and a key press
			// from both applying in the same frame.
			if (onscreenKeyboardKey != null)
			{
				this.ActivateKey(onscreenKeyboardKey);
				return;
			}
			if (this.currentInputDevice.Action1 != null && this.currentInputDevice.Action1.WasPressed)
			{
				// Special keys are recognised by their exact GameObject name. Renaming one in the
				// scene turns it into an ordinary character key.
				switch (this.currentKey.gameObject.name)
				{
				case "KeyboardKey Space":
					if (this.localCoopSetup.inputBoxInput.text.Length < 18)
					{
						this.localCoopSetup.inputBoxInput.text += " ";
					}
					break;
				case "KeyboardKey Capslock":
					this.ToggleCapslock();
					break;
				case "KeyboardKey Backspace":
					if (this.localCoopSetup.inputBoxInput.text.Length > 0)
					{
						this.localCoopSetup.inputBoxInput.text = this.localCoopSetup.inputBoxInput.text.Substring(0, this.localCoopSetup.inputBoxInput.text.Length - 1);
					}
					break;
				case "KeyboardKey Cancel":
					this.localCoopSetup.needToEscape = true;
					break;
				case "KeyboardKey Done":
					this.localCoopSetup.needToConfirm = true;
					break;
				default:
					// Names are capped at 18 characters. Further character presses are ignored but
					// still play the confirm sound below.
					if (this.localCoopSetup.inputBoxInput.text.Length < 18)
					{
						this.localCoopSetup.inputBoxInput.text += this.currentKey.text.text;
					}
					break;
				}
				this.localCoopSetup.confirmSound.Play();
			}
		}
	}

	public void ToggleCapslock()
	{
		this.capslockIsPressed = !this.capslockIsPressed;
		foreach (OnscreenKeyboardKey onscreenKeyboardKey in this.keys)
		{
			// Only one-character labels change case, so word labels keep their spelling. The
			// starting case of the labels has to match capslockIsPressed for the toggle to line
			// up.
			if (onscreenKeyboardKey.text.text.Length == 1)
			{
				onscreenKeyboardKey.text.text = (this.capslockIsPressed ? onscreenKeyboardKey.text.text.ToUpper() : onscreenKeyboardKey.text.text.ToLower());
			}
		}
	}

	public void ActivateKey(OnscreenKeyboardKey keyToActivate)
	{
		// The old key is reset before the new one is painted, so activating the current key again
		// leaves it active.
		this.currentKey.GetComponent<Image>().color = OnscreenKeyboard.InactiveKeyColor;
		this.currentKey = keyToActivate;
		this.currentKey.GetComponent<Image>().color = OnscreenKeyboard.ActiveKeyColor;
		this.localCoopSetup.keyDownSound.Play();
	}

	public LocalCoopSetup localCoopSetup;

	public List<OnscreenKeyboardKey> keys;

	public OnscreenKeyboardKey currentKey;

	public InputDevice currentInputDevice;

	public Color inactiveKeyColor;

	public Color activeKeyColor;

	public static Color InactiveKeyColor;

	public static Color ActiveKeyColor;

	public bool useAnyInputDevice;

	public bool capslockIsPressed;
}
