/*
 * Exposes an OpenURL method that other code can call with a URL.
 */
using UnityEngine;

public class SteamOverlayHelper : MonoBehaviour {

	public void OpenURL(string url) {
	}
}
