/*
 * Short-lived explosion effect: Init plays its sound at a random pitch, adds the object to the
 * current level and starts two timers. Update shrinks the gradient from full size to zero over 1.5
 * s, and the object is destroyed after 2 s by either the timer check or the Invoke, whichever runs
 * first.
 */
using System;
using UnityEngine;

public class OgreBottleExplosion : MonoBehaviour
{
	public SpriteRenderer gradient;
	public SmoothStepHelper ssh;
	public SmoothStepHelper sshFinal;

	public void Init(Hero newHero)
	{
		Invoke("DestroyThis", 2f);
		GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.7f, 1.3f);
		newHero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
		ssh = SmoothStepHelper.CreateWithDuration(1.5f);
		newHero.levelCreator.AddToCurrentLevel(gameObject);
		sshFinal = SmoothStepHelper.CreateWithDuration(2f);
	}

	public void DestroyThis()
	{
		Destroy(gameObject);
	}

	public void Update()
	{
		float scaleAmount = Mathf.SmoothStep(1f, 0f, ssh.GetPercentage());
		gradient.transform.localScale = new Vector3(scaleAmount, scaleAmount, scaleAmount);
		if(sshFinal.IsDone())
		{
			Destroy(gameObject);
		}
	}
}
