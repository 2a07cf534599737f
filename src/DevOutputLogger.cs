/*
 * Holds inspector-set references and settings for a debug output panel, with no behaviour of its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;

public class DevOutputLogger : MonoBehaviour {

	[Header("DevOutputLogger")]
	public Canvas canvas;
	public Text output;
	public Transform uiContainer;
	public CanvasGroup canvasGroup;
	public float fadeDuration;
	public DevOutputLoggerState state;
	public Timer timer = new Timer();

}
