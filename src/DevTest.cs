/*
 * Shares a Text through a static reference, which the last instance to wake overwrites.
 */
using UnityEngine;
using UnityEngine.UI;

public class DevTest : MonoBehaviour {

	public static DevTest Global;
	public Text text;

	void Awake() {
		Global = this;
	}

	void Update() {
	}
}
