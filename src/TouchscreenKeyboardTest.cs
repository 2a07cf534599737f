/*
 * Holds a default name, a Text and a keyboard reference, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using InControl;

public class TouchscreenKeyboardTest : MonoBehaviour
{
    public string origString = "Player 1";
    public Text textComponent;
    public TouchScreenKeyboard touchscreenKeyboard;
}
