/*
 * Swings the jaw's local z rotation between closedZ and openedZ with smooth-step easing, while
 * keeping its x and y angles.
 */
using UnityEngine;

public class HydraJaw : MonoBehaviour
{
	public static float closedZ = 364.259f;
	public static float openedZ = 325.6481f;

	public SmoothStepHelper ssh;
	public HydraJawState state;
	public ParticleSystem spitSplash;
	public SpriteRenderer sr;

	public void OpenJaw(float duration)
	{
		// Each call restarts the timer and re-enables the component, so a new open or close
		// replaces one already running.
		ssh = SmoothStepHelper.CreateWithDuration(duration);
		state = HydraJawState.Opening;
		GetComponent<HydraJaw>().enabled = true;
	}
	
	public void CloseJaw(float duration)
	{
		ssh = SmoothStepHelper.CreateWithDuration(duration);
		state = HydraJawState.Closing;
		GetComponent<HydraJaw>().enabled = true;
	}

	public void Update()
	{
		switch (state)
		{
		case HydraJawState.Opening:
			transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x,
			                                           transform.localEulerAngles.y,
			                                           Mathf.SmoothStep(closedZ, openedZ, ssh.GetPercentage()));
			break;

		case HydraJawState.Closing:
			transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x,
			                                           transform.localEulerAngles.y,
			                                           Mathf.SmoothStep(openedZ, closedZ, ssh.GetPercentage()));
			break;
		}

		// When the duration ends the component disables itself, leaving the jaw at its last angle
		// until the next OpenJaw or CloseJaw.
		if (Time.time >= ssh.endTime)
		{
			GetComponent<HydraJaw>().enabled = false;
		}
	}
}
