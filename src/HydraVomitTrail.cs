/*
 * Detatch hands the trail to the hero's current level, stops emission, and destroys the trail 0.75
 * s later, so particles already emitted stay visible until then.
 */
using System;
using UnityEngine;

public class HydraVomitTrail : MonoBehaviour
{
	public void Detatch(Hero newHero)
	{
		newHero.levelCreator.AddToCurrentLevel(base.gameObject);
		base.GetComponent<ParticleSystem>().enableEmission = false;
		base.Invoke("DestroyThis", 0.75f);
	}

	public void DestroyThis()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
