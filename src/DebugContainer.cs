/*
 * Deactivates its own GameObject as soon as it wakes, so the object and its children start hidden.
 */
using UnityEngine;

public class DebugContainer : MonoBehaviour {
	
	void Awake () {
		this.gameObject.SetActive(false);
	}
}
