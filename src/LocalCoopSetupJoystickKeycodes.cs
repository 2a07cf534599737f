/*
 * Holds one local co-op player's controller binding data. Setup records the input type and appends
 * sixteen button display names in a fixed index order, using PlayStation labels only for the
 * PlayStation type. For keyboard input it also appends matching entries to buttonsFinal with no
 * key bound and an empty axis name. This keeps buttonsFinal and axisNames index-aligned with
 * buttons. Each call appends to the existing lists rather than replacing them.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LocalCoopSetupJoystickKeycodes
{
    public InControl.InputDevice inputDevice;
    public List<ControllerSetupButton> buttons = new List<ControllerSetupButton>();
    public List<ControllerSetupButton> buttonsFinal = new List<ControllerSetupButton>();
    public List<string> axisNames = new List<string>();
    public LocalCoopSetupInputType inputType;

    public bool tattieBogle;
    public string joystickName;

    public void Setup (LocalCoopSetupInputType newInputType)
    {
        // The type is stored first because every IsPS3 check in the AddButton calls below reads
        // it.
        inputType = newInputType;
        AddButton ("D-Pad Up");        // 0
        AddButton ("D-Pad Down");       // 1
        AddButton ("D-Pad Left");       // 2
        AddButton ("D-Pad Right");      // 3
        AddButton (IsPS3 () ? "Select" : "Back");            // 4
        AddButton ("Start");            // 5
        AddButton (IsPS3 () ? "Triangle" : "Y");            // 6
        AddButton (IsPS3 () ? "Circle" : "B");             // 7
        AddButton (IsPS3 () ? "Cross" : "A");          // 8
        AddButton (IsPS3 () ? "Square" : "X");       // 9
        AddButton (IsPS3 () ? "L1" : "Left Bumper");          // 10
        AddButton (IsPS3 () ? "L2" : "Left Trigger");         // 11
        AddButton (IsPS3 () ? "L3" : "Left Stick");       // 12
        AddButton (IsPS3 () ? "R1" : "Right Bumper");         // 13
        AddButton (IsPS3 () ? "R2" : "Right Trigger");        // 14
        AddButton (IsPS3 () ? "R3" : "Right Stick");      // 15

        // Only keyboard setup pre-fills these lists, so other input types leave buttonsFinal and
        // axisNames empty here.
        if (inputType == LocalCoopSetupInputType.Keyboard)
        {
            foreach (var b in buttons)
            {
                var newButton = new ControllerSetupButton ();
                newButton.displayName = b.displayName;
                newButton.keyCode = KeyCode.None;
                buttonsFinal.Add (newButton);
                // The empty axis name keeps axisNames at the same index as its buttonsFinal entry.
                axisNames.Add ("");
            }
        }
    }

    public void AddButton (string displayName)
    {
        var b = new ControllerSetupButton ();
        b.displayName = displayName;
        buttons.Add (b);
    }

    public bool IsPS3 ()
    {
        return inputType == LocalCoopSetupInputType.PlayStation;
    }
}
