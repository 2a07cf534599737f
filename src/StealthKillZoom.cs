/*
 * Eases the orthographic size of every camera in the container. Zoom sets the direction, a 1.5 s
 * duration in or 2.5 s out, and the start size, then enables this component. Update moves each
 * non-null camera toward zoomedInCameraSize or the container's targetSize, and turns itself off
 * when the timer ends.
 */
using UnityEngine;

public class StealthKillZoom : MonoBehaviour {

	public CameraContainer cameraContainer;
	public SmoothStepHelper ssh;
	public float startingSize;
	public bool zoomingIn;
	public MyUI ui;
	public float zoomedInCameraSize;
	public float justBackstabbedCameraSize;

	public void Zoom(bool zoom) {
		zoomingIn = zoom;
		ssh = SmoothStepHelper.CreateWithDuration ((zoomingIn ? 1.5F : 2.5F));
		if (zoomingIn) {
			startingSize = cameraContainer.cameras [0].orthographicSize;
		} else {
			// After a backstab with the equipped EmeraldDagger, zooming out starts from the preset
			// backstab size rather than the current one; an item must be equipped.
			EmeraldDagger rattlesnakeScript = ui.hero.inventory.equippedItem.GetComponent<EmeraldDagger>();
			if (rattlesnakeScript != null && rattlesnakeScript.justBackstabbed == true) {
				startingSize = justBackstabbedCameraSize;
			} else {
				startingSize = cameraContainer.cameras [0].orthographicSize;
			}
		}
		GetComponent<StealthKillZoom> ().enabled = true;
	}

	public void Update () {
		foreach (Camera camera in cameraContainer.cameras) {
			if (camera != null) {
				if (zoomingIn) {
					camera.orthographicSize = Mathf.SmoothStep (startingSize, zoomedInCameraSize, ssh.GetPercentage ());
				} else {
					camera.orthographicSize = Mathf.SmoothStep (startingSize, cameraContainer.targetSize, ssh.GetPercentage ());
				}
			}
		}
		if (ssh.IsDone ()) {
			GetComponent<StealthKillZoom> ().enabled = false;
		}
	}
}
