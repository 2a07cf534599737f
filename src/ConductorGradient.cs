/*
 * Fades the conductor's circle glow in and then out, each phase lasting duration (0.5 s), and
 * disables itself when finished or off screen. BeginLightingUp restarts the cycle.
 * justShotLightning, set by Conductor.ShootLightning, raises the peak alpha from 0.0784 to 0.4.
 */
using UnityEngine;

public class ConductorGradient : MonoBehaviour
{
	public SpriteRenderer circleGradient;

	public float startTime;

	public float endTime;

	public float duration;

	public bool fadingIn;

	public float alphaPercentage;

	public bool justShotLightning;

	public void Awake()
	{
		duration = 0.5f;
		alphaPercentage = 0.0784f;
		justShotLightning = false;
	}

	public void BeginLightingUp()
	{
		startTime = Time.time;
		endTime = startTime + duration;
		fadingIn = true;
		justShotLightning = false;
		GetComponent<ConductorGradient>().enabled = true;
		GetComponent<Conductor>().earSparks.enableEmission = true;
	}

	public void Update()
	{
		float num = (justShotLightning ? 0.4f : alphaPercentage);
		if (circleGradient.GetComponent<Renderer>().isVisible)
		{
			// num2 is elapsed / 0.5; e.g. 0.25 s into the fade-in gives 0.5 and an alpha of
			// SmoothStep(0, 0.0784, 0.5) = 0.0392.
			float num2 = (Time.time - startTime) / duration;
			if (fadingIn)
			{
				Color color = circleGradient.color;
				color.a = Mathf.SmoothStep(0f, num, num2);
				circleGradient.color = color;
				if (Time.time >= endTime)
				{
					startTime = Time.time;
					endTime = startTime + duration;
					fadingIn = false;
				}
				return;
			}
			Color color2 = circleGradient.color;
			color2.a = Mathf.SmoothStep(num, 0f, num2);
			circleGradient.color = color2;
			if (Time.time >= endTime)
			{
				Color color3 = circleGradient.color;
				color3.a = 0f;
				circleGradient.color = color3;
				GetComponent<ConductorGradient>().enabled = false;
			}
		}
		else
		{
			GetComponent<ConductorGradient>().enabled = false;
		}
	}
}
