/// <summary>
/// Values of AutomaticDeviceSelectionManager.SettingValue (the
/// AutomaticallySelectControllerIfDetected pref): 1 when a detected controller is picked
/// automatically, -1 when it is not.
/// </summary>
public enum AutomaticDeviceSelectionType
{
    Yes = 1,
    No = -1
}
