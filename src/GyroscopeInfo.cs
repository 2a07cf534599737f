/*
 * Turns on the gyroscope at Start, then each frame writes the attitude's y component into this
 * object's Text.
 */
using UnityEngine;

public class GyroscopeInfo : MonoBehaviour {

	private void Start () {
		Input.gyro.enabled = true;
	}
	
	private void Update () {
		UnityEngine.UI.Text txt = GetComponent<UnityEngine.UI.Text>();
		Quaternion oldAttitude = Input.gyro.attitude;
		txt.text = oldAttitude.y.ToString();
	}
}
