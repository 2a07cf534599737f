/*
 * A sprite that grows from zero to 0.6 scale over 2.4 s after Awake, then disables itself so its
 * size holds. FadeOut re-enables it to fade alpha from 0.2863 to 0 over 1.2 s, then destroys it.
 */
using System;
using UnityEngine;

public class HydraVomitGradient : MonoBehaviour
{
	public void Awake()
	{
		this.hero = Hero.GetHero();
		base.transform.localScale = Vector3.zero;
		this.isFadingOut = false;
		this.ssh = SmoothStepHelper.CreateWithDuration(2.4f);
	}

	public void Update()
	{
		if (this.isFadingOut)
		{
			Color color = base.GetComponent<SpriteRenderer>().color;
			// SmoothStep eases the alpha: halfway through the fade, alpha is about 0.143.
			color.a = Mathf.SmoothStep(0.2863f, 0f, this.ssh.GetPercentage());
			base.GetComponent<SpriteRenderer>().color = color;
			if (Time.time >= this.ssh.endTime)
			{
				UnityEngine.Object.Destroy(base.gameObject);
				return;
			}
		}
		else
		{
			float num = Mathf.SmoothStep(0f, 0.6f, this.ssh.GetPercentage());
			// z scale stays 0, so only x and y grow; halfway gives about 0.3.
			base.transform.localScale = new Vector3(num, num, 0f);
			if (Time.time >= this.ssh.endTime)
			{
				// Disabling stops Update, leaving the scale at 0.6 until FadeOut turns it back on.
				base.GetComponent<HydraVomitGradient>().enabled = false;
			}
		}
	}

	public void FadeOut()
	{
		this.hero.levelCreator.AddToCurrentLevel(base.gameObject);
		this.ssh = SmoothStepHelper.CreateWithDuration(1.2f);
		this.isFadingOut = true;
		base.GetComponent<HydraVomitGradient>().enabled = true;
	}

	public SmoothStepHelper ssh;

	public bool isFadingOut;

	public Hero hero;
}
