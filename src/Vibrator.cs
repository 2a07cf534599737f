/*
 * Queues rumble requests for one hero and drives its input device. Each entry is a Vector2 of
 * (intensity, end time). Update adds up the intensities of entries not yet expired and sends the
 * total to the device. Start disables the component, so Update runs only once something else
 * enables it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Vibrator : MonoBehaviour
{
	public List<Vector2> vibrations = new List<Vector2>();

	public Hero hero;
	public float minIntensity;

	public void AddVibration(float intensity, float duration)
	{
		int myHeroIndex = hero.ui.gameInfo.heroes.IndexOf(hero);
		if(hero.inputDevice != null || ThisPlatform.IsWiiU)
		{
			// The rumble setting is stored per hero, keyed by the hero's index in the list of
			// heroes.
			if(PlayerPrefs.GetInt("Hero" + myHeroIndex + "_AllowVibration") == 1)
			{
				// x is at least minIntensity; y is an absolute end time, so duration 0.5 at time
				// 10 expires at 10.5.
				vibrations.Add(new Vector2(Mathf.Max(minIntensity, intensity), Time.time + duration));
			}
		}
	}

	void Start()
	{
		this.enabled = false;
	}

	public void Update()
	{
		if(hero.inputDevice != null || ThisPlatform.IsWiiU)
		{
			// When the game is paused, a zero vibration is sent and the queue is left untouched.
			if(Time.timeScale <= 0)
			{
				hero.inputDevice.Vibrate(0);
				return;
			}

			float intensity = 0;
			// -10 means nothing expired; only the last expired index found is removed each frame,
			// and other expired entries go in later frames.
			int toDelete = -10;
			int i = 0;
			foreach(Vector2 v in vibrations)
			{
				if(v.y <= Time.time)
				{
					toDelete = i;
				}
				else
				{
					intensity += v.x;
				}
				i++;
			}
			if(toDelete >= 0)
			{
				vibrations.RemoveAt(toDelete);
			}
			hero.inputDevice.Vibrate(intensity);
		}
	}

	public void OnApplicationQuit()
	{
		if(hero.inputDevice != null)
		{
			hero.inputDevice.Vibrate(0);
		}
	}
}
