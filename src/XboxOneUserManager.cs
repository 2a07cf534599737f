/*
 * Holds a static Global slot plus references to a canvas, a text label and an avatar image.
 */
using UnityEngine;
using UnityEngine.UI;

public class XboxOneUserManager : MonoBehaviour
{
	public static XboxOneUserManager Global = null;

	[Header("Xbox One User Manager")]
	public Canvas canvas;
	public Text textComponent;
	public Image avatarImage;
}
