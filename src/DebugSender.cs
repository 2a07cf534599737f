/*
 * Destroys its own GameObject on Awake. The inspector fields only hold references to a canvas, a
 * text element and a version checker.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugSender : MonoBehaviour {
	
	[Header("Debug Sender")]
	public Canvas canvas;
	public Text canvasMessage;
	public VersionChecker versionChecker;
	
	
	void Awake () {
		Destroy(this.gameObject);
	}
}
