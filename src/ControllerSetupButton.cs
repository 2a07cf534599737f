using UnityEngine;

/// <summary>
/// One button of the manual gamepad set-up: the name shown to the player and the key code
/// captured for it.
/// </summary>
[System.Serializable]
public class ControllerSetupButton
{
    public string displayName;
    public KeyCode keyCode;
}
