/*
 * Rebuilds an on-screen text every frame that lists the count and names of connected joysticks.
 */
using UnityEngine;

public class DevJoystickNamesOverlay : MonoBehaviour {

    public GUIText thisGuiText;


    void Update() {
        string[] joysticks;
        joysticks = Input.GetJoystickNames();

        // With no joysticks connected, only this count line shows.
        string s = "Total joysticks: " + joysticks.Length + ".";
        for (int i = 0; i < joysticks.Length; i++) {
            s = s + "\n" + joysticks[i];
        }

        thisGuiText.text = s;
    }
}
