/*
 * One key of the on-screen keyboard: its label and four neighbours, which OnscreenKeyboard follows
 * on directional input; a null neighbour blocks movement that way.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnscreenKeyboardKey : MonoBehaviour
{
	public void Start()
	{
		base.GetComponent<Image>().color = OnscreenKeyboard.InactiveKeyColor;
	}

	public Text text;

	public OnscreenKeyboardKey keyAbove;

	public OnscreenKeyboardKey keyBelow;

	public OnscreenKeyboardKey keyLeft;

	public OnscreenKeyboardKey keyRight;
}
