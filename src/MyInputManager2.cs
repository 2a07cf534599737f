/*
 * Reports whether a hero's player is holding an action, reading Unity legacy Input names prefixed
 * with the player number, for example "P2 Walk Left" for player 2.
 */
using InControl;
using UnityEngine;

[System.Serializable]
public class MyInputManager2 : MonoBehaviour
{
    public bool GetKey(MimAction action, Hero hero)
    {
        bool keyPress = false;

        string prefix = "P" + hero.player.number + " ";

        switch (action)
        {
            case MimAction.MoveUp:
                if (Input.GetKey(prefix + "Navigate Up") || Input.GetAxisRaw(prefix + "D-Pad Y Axis") >= 0.5f || Input.GetAxisRaw(prefix + "Left Stick Y Axis") >= 0.5f)
                    keyPress = true;
                break;
            case MimAction.MoveDown:
                if (Input.GetKey(prefix + "Navigate Down") || Input.GetAxisRaw(prefix + "D-Pad Y Axis") <= -0.5f || Input.GetAxisRaw(prefix + "Left Stick Y Axis") <= -0.5f)
                    keyPress = true;
                break;
            case MimAction.MoveLeft:
                if (Input.GetKey(prefix + "Walk Left") || Input.GetAxisRaw(prefix + "D-Pad X Axis") <= -0.5f || Input.GetAxisRaw(prefix + "Left Stick X Axis") <= -0.5f)
                    keyPress = true;
                break;
            case MimAction.MoveRight:
                if (Input.GetKey(prefix + "Walk Right") || Input.GetAxisRaw(prefix + "D-Pad X Axis") >= 0.5f || Input.GetAxisRaw(prefix + "Left Stick X Axis") >= 0.5f)
                    keyPress = true;
                break;
            case MimAction.ShieldBlock:
                if (Input.GetKey(prefix + "Shield Block") || Input.GetAxisRaw(prefix + "Shield Trigger Axis") >= 0.5f)
                    keyPress = true;
                break;
            default:
                // Any other action reads an input named "P" plus the player number, a space, and
                // the enum member's ToString text.
                keyPress = Input.GetKey(prefix + action.ToString());
                break;
        }

        return keyPress;
    }
}
