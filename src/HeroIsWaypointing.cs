/*
 * Fades the hero's sprites out when leaving by waypoint and back in when arriving. OnEnable reads
 * isDeparting to pick the direction and duration, logs a departure, gathers the sprites and
 * restarts the swirls. Update sets each gathered sprite's alpha from the timer and disables this
 * component when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class HeroIsWaypointing : MonoBehaviour
{
	public HeroIsWaypointing()
	{
	}

	public SmoothStepHelper ssh;
	public bool isDeparting;
	public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();

	public void OnEnable()
	{
		Hero component = base.GetComponent<Hero>();
		if (this.isDeparting)
		{
			component.isWaypointing = true;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(LanguageManager.GetString("Waypoint_YouUsedAWaypoint"));
			// The localized text carries color placeholders that are swapped for rich-text color
			// tags.
			stringBuilder.Replace("%COLOR_ON%", "<color=#64d6ff>");
			stringBuilder.Replace("%COLOR_OFF%", "</color>");
			component.ui.combatLog.AddEntryWithTextures(stringBuilder.ToString(), component.ui.combatLog.waypointTexture, null, null);
		}
		else
		{
			component.isWaypointing = false;
		}
		this.spriteRenderers.Clear();
		if (this.isDeparting)
		{
			this.ssh = SmoothStepHelper.CreateWithDuration(1f);
		}
		else
		{
			this.ssh = SmoothStepHelper.CreateWithDuration(0.5f);
		}
		UnityEngine.SpriteRenderer[] componentsInChildren = base.GetComponentsInChildren<SpriteRenderer>();
		foreach (SpriteRenderer spriteRenderer in componentsInChildren)
		{
			// These four glow and gradient sprites are left out of the fade and keep their own
			// alpha.
			if (spriteRenderer.gameObject.name != "HeroHeartGradient" && spriteRenderer.gameObject.name != "HeroSoulGradient" && spriteRenderer.gameObject.name != "MultiplayerGlow" && spriteRenderer.gameObject.name != "HeroHealthPotionGlow")
			{
				this.spriteRenderers.Add(spriteRenderer.gameObject.GetComponent<SpriteRenderer>());
			}
		}
		// Cycles the swirl object off and on so its components get a fresh enable on every use.
		component.waypointSwirls.gameObject.SetActive(false);
		component.waypointSwirls.gameObject.SetActive(true);
	}

	public void Update()
	{
		float a = 0f;
		if (this.isDeparting)
		{
			// SmoothStep clamps the percentage, so departing eases alpha from 1 to 0 over 1 s and
			// arriving from 0 to 1 over 0.5 s.
			a = Mathf.SmoothStep(1f, 0f, this.ssh.GetPercentage());
		}
		else
		{
			a = Mathf.SmoothStep(0f, 1f, this.ssh.GetPercentage());
		}
		foreach (SpriteRenderer spriteRenderer in this.spriteRenderers)
		{
			if (spriteRenderer != null)
			{
				Color color = spriteRenderer.color;
				color.a = a;
				spriteRenderer.color = color;
			}
		}
		if (this.ssh.IsDone())
		{
			if (!this.isDeparting)
			{
				base.GetComponent<Hero>().isWaypointing = false;
			}
			base.GetComponent<HeroIsWaypointing>().enabled = false;
		}
	}
}
