/*
 * When enabled, this spins the transform one full turn about z over 0.3 seconds, shortened by the
 * gear movement-speed percentage, then resets the rotation and disables itself.
 */
using UnityEngine;

public class HeroIsSpinning : MonoBehaviour 
{
	public Hero hero;
	public SmoothStepHelper ssh;

	public void OnEnable()
	{
		if (hero == null)
		{
			hero = GetComponent<Hero>();
		}

		// gear_movementSpeed is treated as a percentage. For example, 20 gives 0.2, so the spin
		// lasts 0.3 × 0.8 = 0.24 seconds.
		float movementSpeedAmount = hero.passives.gear_movementSpeed * 1f/100f;
		ssh = SmoothStepHelper.CreateWithDuration(0.3f*(1f-movementSpeedAmount));
	}

	public void Update()
	{
		var localEulerAngles = transform.localEulerAngles;
		// Facing sets the direction: a non-negative x scale turns to -360 degrees, and a mirrored
		// (negative) x scale turns to +360.
		localEulerAngles.z = Mathf.SmoothStep(0f, transform.localScale.x >= 0f ? -360f : 360f, ssh.GetPercentage());
		transform.localEulerAngles = localEulerAngles;
		
		if (Time.time >= ssh.endTime)
		{
			localEulerAngles = transform.localEulerAngles;
			localEulerAngles.z = 0f;
			transform.localEulerAngles = localEulerAngles;
			
			GetComponent<HeroIsSpinning>().enabled = false;
		}
	}
}
