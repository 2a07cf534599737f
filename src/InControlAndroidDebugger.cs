/*
 * An on-screen input readout for InControl. Start appends D-pad up, down, left and right plus
 * Button0 to Button19 to one list, and Analog0 to Analog19 to another. Each Update rebuilds the
 * Text from scratch. It shows the active device's name, then one line for each listed button
 * currently pressed, then one line with the raw value for each listed analog control the device
 * reports having. Because the text is rebuilt each frame, lines for released buttons disappear at
 * once.
 */
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.UI;

public class InControlAndroidDebugger : MonoBehaviour
{
	private void Start()
	{
		// List order sets the order of the lines shown. Start appends to any entries already
		// serialized in the inspector, so a type listed twice prints twice.
		this.inputControlTypes.Add(InputControlType.DPadUp);
		this.inputControlTypes.Add(InputControlType.DPadDown);
		this.inputControlTypes.Add(InputControlType.DPadLeft);
		this.inputControlTypes.Add(InputControlType.DPadRight);
		this.inputControlTypes.Add(InputControlType.Button0);
		this.inputControlTypes.Add(InputControlType.Button1);
		this.inputControlTypes.Add(InputControlType.Button2);
		this.inputControlTypes.Add(InputControlType.Button3);
		this.inputControlTypes.Add(InputControlType.Button4);
		this.inputControlTypes.Add(InputControlType.Button5);
		this.inputControlTypes.Add(InputControlType.Button6);
		this.inputControlTypes.Add(InputControlType.Button7);
		this.inputControlTypes.Add(InputControlType.Button8);
		this.inputControlTypes.Add(InputControlType.Button9);
		this.inputControlTypes.Add(InputControlType.Button10);
		this.inputControlTypes.Add(InputControlType.Button11);
		this.inputControlTypes.Add(InputControlType.Button12);
		this.inputControlTypes.Add(InputControlType.Button13);
		this.inputControlTypes.Add(InputControlType.Button14);
		this.inputControlTypes.Add(InputControlType.Button15);
		this.inputControlTypes.Add(InputControlType.Button16);
		this.inputControlTypes.Add(InputControlType.Button17);
		this.inputControlTypes.Add(InputControlType.Button18);
		this.inputControlTypes.Add(InputControlType.Button19);
		this.analogInputControlTypes.Add(InputControlType.Analog0);
		this.analogInputControlTypes.Add(InputControlType.Analog1);
		this.analogInputControlTypes.Add(InputControlType.Analog2);
		this.analogInputControlTypes.Add(InputControlType.Analog3);
		this.analogInputControlTypes.Add(InputControlType.Analog4);
		this.analogInputControlTypes.Add(InputControlType.Analog5);
		this.analogInputControlTypes.Add(InputControlType.Analog6);
		this.analogInputControlTypes.Add(InputControlType.Analog7);
		this.analogInputControlTypes.Add(InputControlType.Analog8);
		this.analogInputControlTypes.Add(InputControlType.Analog9);
		this.analogInputControlTypes.Add(InputControlType.Analog10);
		this.analogInputControlTypes.Add(InputControlType.Analog11);
		this.analogInputControlTypes.Add(InputControlType.Analog12);
		this.analogInputControlTypes.Add(InputControlType.Analog13);
		this.analogInputControlTypes.Add(InputControlType.Analog14);
		this.analogInputControlTypes.Add(InputControlType.Analog15);
		this.analogInputControlTypes.Add(InputControlType.Analog16);
		this.analogInputControlTypes.Add(InputControlType.Analog17);
		this.analogInputControlTypes.Add(InputControlType.Analog18);
		this.analogInputControlTypes.Add(InputControlType.Analog19);
	}

	private void Update()
	{
		// Assigning here resets the text, so each frame starts with only the device name.
		this.text.text = "Current device: " + InputManager.ActiveDevice.Name;
		foreach (InputControlType inputControlType in this.inputControlTypes)
		{
			// Buttons are checked only for IsPressed, and no HasControl test is made first.
			if (InputManager.ActiveDevice.GetControl(inputControlType).IsPressed)
			{
				// Concat calls ToString on the enum, so a line reads like "Button Button3 is
				// pressed." or "Button DPadUp is pressed."
				this.text.text = string.Concat(new object[]
				{
					this.text.text,
					"\nButton ",
					inputControlType,
					" is pressed."
				});
			}
		}
		foreach (InputControlType inputControlType2 in this.analogInputControlTypes)
		{
			// Analog controls the device lacks are skipped, so a pad with four axes prints four
			// lines.
			if (InputManager.ActiveDevice.HasControl(inputControlType2))
			{
				// A line reads like "Analog Analog2 raw value: 0.5"; the raw value is the
				// control's unfiltered reading.
				this.text.text = string.Concat(new object[]
				{
					this.text.text,
					"\nAnalog ",
					inputControlType2,
					" raw value: ",
					InputManager.ActiveDevice.GetControl(inputControlType2).RawValue
				});
			}
		}
	}

	public List<InputControlType> inputControlTypes = new List<InputControlType>();

	public List<InputControlType> analogInputControlTypes = new List<InputControlType>();

	public Text text;
}
