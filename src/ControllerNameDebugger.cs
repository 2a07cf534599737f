/*
 * Writes a live list of connected controllers into a UI text every FixedUpdate.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ControllerNameDebugger : MonoBehaviour
{
    private void FixedUpdate()
    {
        string[] joystickNames = Input.GetJoystickNames();
        StringBuilder stringBuilder = new StringBuilder();
        // Produces e.g. "Controllers connected (2):" followed by one name per line; with no
        // controllers the colon is left off, giving "Controllers connected (0)".
        stringBuilder.Append("Controllers connected (").Append(joystickNames.Length.ToString()).Append(")");
        if (joystickNames.Length > 0)
        {
            stringBuilder.Append(":");
        }
        for (int i = 0; i < joystickNames.Length; i++)
        {
            stringBuilder.Append("\n").Append(joystickNames[i]);
        }
        this.textComponent.text = stringBuilder.ToString();
    }

    public Text textComponent;
}
