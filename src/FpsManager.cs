/*
 * Applies a frame-rate cap at startup and exposes the counter state through a static Global set in
 * Awake. The first run picks a target and stores it under TargetFPS. Later runs apply the stored
 * value, and SetTargetFps changes and saves it.
 */
using UnityEngine;

public class FpsManager : MonoBehaviour {

	public static FpsManager Global;

	public FpsCounter fpsCounter;

	void Awake () {
		Global = this;
		if (fpsCounter) {
			fpsCounter.gameObject.SetActive(false);
		}
		
		if (PlayerPrefs.HasKey("ShowFPS") && PlayerPrefs.GetInt("ShowFPS") == 1) {
			ToggleFpsCounter();
		}

		if (GameObject.FindWithTag("IS_ANDROID")) {
			QualitySettings.vSyncCount = 0;
		}

		// In Unity, -1 means the platform's default rate. iOS, Android, Jump and tvOS get 60 on
		// the first run instead.
		int newFps = -1;
		if (!PlayerPrefs.HasKey("TargetFPS")) {
			if (GameObject.FindWithTag("IS_IOS") || GameObject.FindWithTag("IS_ANDROID") || Game.IsJump || ThisPlatform.IsTvOS) {
				newFps = 60;
			} else {
				newFps = -1;
			}
			PlayerPrefs.SetInt("TargetFPS", newFps);
			PlayerPrefsManager.SavePlayerPrefs();
			Application.targetFrameRate = newFps;
		} else {
			Application.targetFrameRate = PlayerPrefs.GetInt("TargetFPS");
		}
	}

	public void ToggleFpsCounter () {
		if (fpsCounter) {
			fpsCounter.gameObject.SetActive(!fpsCounter.gameObject.activeSelf);
		}
	}

	public static bool CounterIsEnabled {
		get {
			// Global is only set in Awake, so reading this before any FpsManager has woken throws.
			return Global.fpsCounter && Global.fpsCounter.gameObject.activeSelf;
		}
	}

	public static void SetTargetFps (int newTarget) {
		Application.targetFrameRate = newTarget;
		PlayerPrefs.SetInt("TargetFPS", newTarget);
		PlayerPrefsManager.SavePlayerPrefs();
		Debug.Log("Target framerate set to " + newTarget + ".");
	}
}
