/*
 * Keeps a list of timestamped action entries, and on each Update removes every entry that was
 * added more than 0.1 seconds ago.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroInputRateLimiter : MonoBehaviour 
{
	public List<HeroInputRateLimiterEntry> entries = new List<HeroInputRateLimiterEntry>();

	public void Update()
	{
		var shouldCheckEntryListAgain = true;

		// Each pass removes only the last expired entry it found, because removing inside the
		// foreach would break the enumerator. Passes repeat until one finds nothing, so three
		// expired entries take four passes.
		while (shouldCheckEntryListAgain)
		{
			shouldCheckEntryListAgain = false;

			HeroInputRateLimiterEntry entryToRemove = null;
			foreach (var entry in entries)
			{
				if (entry.timeAdded + 0.1f < Time.time)
				{
					entryToRemove = entry;
					shouldCheckEntryListAgain = true;
				}
			}

			if (entryToRemove != null)
			{
				entries.Remove(entryToRemove);
			}
		}
	}
}
