/*
 * Each frame lists the phase of every current touch, one per line, and shows an empty text when
 * nothing touches the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using InControl;

public class TouchscreenDebugger : MonoBehaviour
{
    public Text textComponent;

    void Update()
    {
        string dataString = "";

        foreach (Touch t in Input.touches)
        {
            dataString += t.phase.ToString() + "\n";
        }

        textComponent.text = dataString;
    }
}
