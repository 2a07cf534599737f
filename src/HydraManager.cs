/*
 * Coordinates the set of hydras: it layers their sprites, loops two music tracks, then fanfares,
 * and reports whether any hydra is alive.
 */
using UnityEngine;

public class HydraManager : MonoBehaviour
{
	public Hydra[] hydras;
	public AudioSource musicA;
	public AudioSource musicB;
	public AudioSource fanfareA;
	public AudioSource fanfareB;
	public bool enableSounds;
	public GameObject starPosition;
	public Hero hero;

	public void Init(Hero newHero)
	{
		hero = newHero;

		int layerOrder = 1;

		for (int i = 0; i < hydras.Length; i++)
		{
			Hydra hydra = hydras[i];
			
			Vector3 pos = hydra.transform.localPosition;
			// Hydra i gets layerOrder i+1, so z grows by 1 per hydra.
			pos.z = 1f * layerOrder;
			hydra.transform.localPosition = pos;

			foreach (SpriteRenderer r in hydra.transform.GetComponentsInChildren<SpriteRenderer>())
			{
				if (r.gameObject.tag == "BossBody")
				{
					SpriteRenderer sr = r.GetComponent<SpriteRenderer>();
					
					if (sr.gameObject.name == "HydraJawSprite")
					{
						// Example: hydra 2 has body sprites at -4 and its jaw at -3. That puts the
						// jaw just above its own body but below hydra 1's body at -2.
						sr.sortingOrder = (layerOrder * -2) + 1;
					}
					else
					{
						sr.sortingOrder = layerOrder * -2;
					}
				}
			}

			layerOrder++;
		}
	}
	
	public void PlayMusic()
	{
		if (hero == null)
		{
			// Falls back to Hero.GetHero when PlayMusic runs before Init has set the hero.
			hero = Hero.GetHero();
		}
		
		if (musicA.isPlaying)
		{
			hero.ui.vm.PlayMusic(musicB);
		}
		else
		{
			hero.ui.vm.PlayMusic(musicA);
		}
		
		// Reschedules itself every 8 seconds, switching to musicB while musicA is still playing;
		// PlayFanfare or OnDisable ends the loop.
		Invoke ("PlayMusic", 8f);
	}

	public bool HydrasAreAlive()
	{
		for (var i = 0; i < hydras.Length; i++)
		{
			if (hydras[i].isAlive)
			{
				return true;
			}
		}
		
		// Also returns false for an empty array.
		return false;
	}

	public void PlayFanfare()
	{
		// Cancelling first stops the PlayMusic loop before the fanfare loop takes over.
		CancelInvoke();
		musicA.Stop();
		musicB.Stop();
		
		if (fanfareA.isPlaying)
		{
			hero.ui.vm.PlayMusic(fanfareB);
		}
		else
		{			
			hero.ui.vm.PlayMusic(fanfareA);
		}
		
		// Repeats every 32.255 seconds.
		Invoke ("PlayFanfare", 8f + 8f + 8f + 8.255f);
	}

	public void OnDisable()
	{
		CancelInvoke();
	}
}
