/*
 * Flinch tilts the neck to 16.4 degrees, sets hero.isFlinching and schedules StopFlinching after
 * 0.3 seconds reduced by the hero's passives. StopFlinching clears the flag, opens a 0.3 second
 * recovery window and re-enables the component. LateUpdate then eases the neck back to 0 and
 * disables the component when the window ends.
 */
using UnityEngine;

public class HeroIsFlinching : MonoBehaviour 
{
	public Hero hero;
	public GameObject neck;
	public bool isFlinching;

	public float healthyStartTime;
	public float healthyEndTime;

	public void Flinch()
	{
		hero.isFlinching = true;
		GetComponent<HeroIsFlinching>().enabled = false; // Fix fast flinch deadlock.
		
		Vector3 localEulerAngles = neck.transform.localEulerAngles;
		localEulerAngles.z = 16.4f;
		neck.transform.localEulerAngles = localEulerAngles;
		
		// This drops any pending StopFlinching, so a repeated flinch restarts the full duration
		// instead of ending at the earlier time.
		CancelInvoke();
		Invoke("StopFlinching", hero.passives.GetReducedStunDuration(0.3f));
		hero.interactionText.gameObject.SetActive(false);
	}

	public void StopFlinching()
	{
		hero.isFlinching = false;
		healthyStartTime = Time.time;
		healthyEndTime = healthyStartTime + 0.3f;
		GetComponent<HeroIsFlinching>().enabled = true;
	}

	public void LateUpdate()
	{
		// This is the fraction of the recovery window that has passed; for example, 0.15 seconds
		// in gives 0.5. SmoothStep clamps it, so values past 1 hold the angle at 0.
		var crapPercentage = (Time.time - healthyStartTime) / 0.3f;

		var localEulerAngles = neck.transform.localEulerAngles;
		localEulerAngles.z = Mathf.SmoothStep(16.4f, 0f, crapPercentage);
		neck.transform.localEulerAngles = localEulerAngles;
		
		if (Time.time >= healthyEndTime)
		{
			localEulerAngles = neck.transform.localEulerAngles;
			localEulerAngles.z = 0f;
			neck.transform.localEulerAngles = localEulerAngles;

			GetComponent<HeroIsFlinching>().enabled = false;
		}
	}
}
