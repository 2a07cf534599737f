/*
 * Holds references to a canvas, a text and a disconnect sound, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class TvOS_ControllerHandler : MonoBehaviour
{
	[Header("TvOS_ControllerHandler")]
	public Canvas canvas;
	public Text textComponent;
	public AudioSource disconnectSound;
}
