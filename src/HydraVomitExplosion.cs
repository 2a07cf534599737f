/*
 * On Init, plays its AudioSource at a random pitch between 0.85 and 1.15 through the hero's sound
 * manager, then destroys itself 1.4 seconds later.
 */
using System;
using UnityEngine;

public class HydraVomitExplosion : MonoBehaviour
{
	public void Init(Hero hero)
	{
		GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.85f, 1.15f);
		hero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
		Invoke("DestroyThis", 1.4f);
	}

	public void DestroyThis()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
