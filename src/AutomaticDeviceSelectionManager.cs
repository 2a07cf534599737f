/*
 * Keeps one integer setting in PlayerPrefs and exposes this instance as Global. Awake loads the
 * setting into the field directly; only a missing key goes through the setter, which writes and
 * saves the default of 1.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class AutomaticDeviceSelectionManager : MonoBehaviour
{
	public int SettingValue
	{
		get
		{
			return this.settingValue;
		}
		set
		{
			this.settingValue = value;
			PlayerPrefs.SetInt("AutomaticallySelectControllerIfDetected", this.settingValue);
			PlayerPrefsManager.SavePlayerPrefs();
		}
	}

	private void Awake()
	{
		AutomaticDeviceSelectionManager.Global = this;
		if (PlayerPrefs.HasKey("AutomaticallySelectControllerIfDetected"))
		{
			this.settingValue = PlayerPrefs.GetInt("AutomaticallySelectControllerIfDetected");
		}
		else
		{
			this.SettingValue = 1;
		}
	}

	public static AutomaticDeviceSelectionManager Global;

	[Header("State")]
	[SerializeField]
	private int settingValue;
}
