/*
 * Holds a MimAction together with the Time.time it was recorded, which HeroInputRateLimiter
 * compares against its 0.1 second window.
 */
using UnityEngine;
using System;

[Serializable]
public class HeroInputRateLimiterEntry 
{
	public float timeAdded;
	public MimAction mimAction;

	public HeroInputRateLimiterEntry CreateEntry(MimAction newMimAction)
	{
		return new HeroInputRateLimiterEntry{timeAdded = Time.time, mimAction = newMimAction};
	}
}
