/*
 * Flags developer mode loudly at startup and toggles a saved controller-support preference.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DevHelper : MonoBehaviour {

	public Hero hero;


	void Awake() {
		Debug.LogError("NOTICE: DEV HELPER IS ENABLED!");
	}

	public static void ToggleXInputPlayerPref() {
		// Any value but 1, including an unset key, counts as off and becomes 1.
		if (PlayerPrefs.GetInt("EnableXInput") == 1) {
			PlayerPrefs.SetInt("EnableXInput", 0);
			Debug.Log("PlayerPref EnableXInput has been set to 0.");
		}
		else {
			PlayerPrefs.SetInt("EnableXInput", 1);
			Debug.Log("PlayerPref EnableXInput has been set to 1.");
		}
		PlayerPrefsManager.SavePlayerPrefs();
	}

}
