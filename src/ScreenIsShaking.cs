/*
 * Jitters the camera container for a quarter second once BeginShaking enables the component, then
 * turns itself off when the timer is done.
 */
using UnityEngine;

public class ScreenIsShaking : MonoBehaviour {

    public CameraContainer cameraContainer;
    public Timer timer = new Timer();

    public void Start()
    {
        // Falls back to finding the container by tag when none is assigned; this needs an object
        // tagged CameraContainer to exist.
        if (cameraContainer == null)
        {
            GameObject container = GameObject.FindGameObjectWithTag("CameraContainer");
            cameraContainer = container.GetComponent<CameraContainer>();
        }
    }
	public void BeginShaking()
    {
        timer.SetNewDuration(0.25f);
        enabled = true;
    }
	
	public void LateUpdate()
    {
        // While the game is paused nothing moves and the component stays enabled.
        if (Time.timeScale > 0)
        {
            // Eases from 0.05 at the start to 0 at the end; halfway through the timer, SmoothStep
            // gives 0.025.
            float shakeMagnitude = Mathf.SmoothStep(0.05f, 0f, timer.PercentageDone);
            cameraContainer.transform.position += new Vector3(Random.Range(-shakeMagnitude, shakeMagnitude), Random.Range(-shakeMagnitude, shakeMagnitude));
            if (timer.IsDone)
            {
                enabled = false;
            }
        }
	}// end LateUpdate()
}
