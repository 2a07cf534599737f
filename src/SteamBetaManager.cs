/*
 * Exposes the most recently awakened instance through the static Global field.
 */
using UnityEngine;

public class SteamBetaManager : MonoBehaviour {

	public static SteamBetaManager Global;

	void Awake() {
		Global = this;
	}
}
