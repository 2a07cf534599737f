/*
 * FadeOut starts stealth. It records every hero sprite renderer other than the skin, skin shadow,
 * eye whites and emerald dagger pieces, together with its current colour. It then starts a 0.75
 * second timer and enables the component. Update blends the skin toward black, fades the recorded
 * sprites to transparent, fades the eyes and dagger glow in and dims the dagger to half alpha.
 * When the timer is done, Update logs a message and disables the component. Unstealth restores the
 * colours and effects, whether the fade is still running or already finished.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class HeroIsStealthed : MonoBehaviour 
{
	public Hero hero;
	public List<SpriteRenderer> skinSpriteRenderers = new List<SpriteRenderer>();
	public List<SpriteRenderer> skinShadowSpriteRenderers = new List<SpriteRenderer>();

	public List<SpriteRenderer> otherSpriteRenderers = new List<SpriteRenderer>();
	public List<Color> otherSpriteRendererColors = new List<Color>();

	public SmoothStepHelper ssh;

	public Color blackSkinColor;
	public Color emeraldEyeColor;
	public float timeCheck;

	public SpriteRenderer emeraldDagger;
	public Color normalHeroEmeraldDaggerGlow;

	public AudioSource fadeOutSound;

	public void FadeOut()
	{
		hero.isStealthed = true;

		// Both lists are cleared together so they stay parallel: each colour sits at the same
		// index as its renderer.
		otherSpriteRenderers.Clear();
		otherSpriteRendererColors.Clear();

		var spriteRenderers = hero.GetComponentsInChildren<SpriteRenderer>();

		foreach (var spriteRenderer in spriteRenderers)
		{
			var g = spriteRenderer.gameObject.GetComponent<SpriteRenderer>();

			var emeraldDagger = g.gameObject.GetComponent<EmeraldDagger>();

			// The last dagger renderer found is kept so Update can dim it and Unstealth can
			// restore it.
			if (emeraldDagger != null)
			{
				this.emeraldDagger = emeraldDagger.GetComponent<SpriteRenderer>();
			}

			// The excluded renderers have their own handling below, so only the remaining ones
			// fade out and get restored.
			if (skinSpriteRenderers.Contains(g) == false && skinShadowSpriteRenderers.Contains(g) == false && hero.eyesWhite != g && emeraldDagger == null && g.gameObject.name != "EmeraldDaggerGlow")
			{
				otherSpriteRenderers.Add(g);
				otherSpriteRendererColors.Add(g.color);
			}
		}

		// One timer drives every fade in Update.
		ssh = SmoothStepHelper.CreateWithDuration(0.75f);

		// Set eyes white color
		hero.eyesWhite.color = emeraldEyeColor;
		// The eye colour is set first, then its alpha is zeroed so the eyes fade in from
		// invisible.
		var c = hero.eyesWhite.color;
		c.a = 0f;
		hero.eyesWhite.color = c;
		hero.eyesWhite.gameObject.SetActive(true);
		
		hero.emeraldStealthSmoke.enableEmission = true;
		hero.emeraldStealthSmoke2.Emit(24);

		c = hero.emeraldDaggerGlow.color;
		c.a = 0f;
		hero.emeraldDaggerGlow.color = c;
		hero.emeraldDaggerGlow.gameObject.SetActive(true);

		hero.ui.vm.PlaySoundEffect(this.fadeOutSound);

		// Enabling the component starts Update, which runs until the timer finishes.
		enabled = true;
	}

	public void Unstealth()
	{
		timeCheck = Time.time;

		// This acts only if the fade is still running or stealth has been fully set; otherwise the
		// call does nothing beyond recording the time.
		if (hero.stealthComponent.enabled || hero.isStealthed)
		{
			if (hero.ui.cameraContainer.stealthKillZoom.zoomingIn)
			{
				hero.ui.cameraContainer.stealthKillZoom.Zoom(false);
			}

			hero.eyesWhite.gameObject.SetActive(false);

			foreach (SpriteRenderer s in skinSpriteRenderers)
			{
				s.color = hero.skinColor;
			}

			foreach (SpriteRenderer s in otherSpriteRenderers)
			{
				if (s != null)
				{
					// IndexOf finds the renderer's own slot in the colour list. Renderers that
					// have been destroyed since the snapshot read as null and are skipped.
					s.color = otherSpriteRendererColors[otherSpriteRenderers.IndexOf(s)];
				}
			}

			// The smoke burst and the wore-off message happen only if stealth had been set.
			if (hero.isStealthed)
			{
				hero.emeraldStealthSmoke2.Emit(50);
				hero.isStealthed = false;
				
				if (hero != null && hero.ui != null && hero.ui.combatLog != null)
				{
					var combatLog = hero.ui.combatLog; // Put in variable since we use it many times.

					var logEntry = new StringBuilder();
					logEntry.Append(LanguageManager.GetString("Stealth_YourStealthWoreOff"));
					logEntry.Replace("%COLOR_ON%", "<color=" + EmeraldDagger.fontColor + ">");
					logEntry.Replace("%COLOR_OFF%", "</color>");

					hero.ui.combatLog.AddEntryWithTextures(logEntry.ToString(), combatLog.stealthTexture,
						combatLog.rightArrowTexture, combatLog.heroTexture);
				}
			}
			
			if (emeraldDagger != null)
			{
				var color = emeraldDagger.color;
				color.a = 1f;
				emeraldDagger.color = color;
				// The reference is cleared so that a later FadeOut looks up the dagger renderer
				// again.
				emeraldDagger = null;
			}

			var c = hero.emeraldDaggerGlow.color;
			c.a = 0f;
			hero.emeraldDaggerGlow.color = c;
			hero.emeraldDaggerGlow.gameObject.SetActive(false);

			hero.emeraldStealthSmoke.enableEmission = false;

			// Disabling the component here stops a fade that is still running, so Update can't
			// reapply the stealth colours after the restore.
			if (hero.stealthComponent.enabled)
			{
				hero.stealthComponent.enabled = false;
			}
		}
	}

	public void Update()
	{
		foreach (SpriteRenderer s in skinSpriteRenderers)
		{
			s.color = Color.Lerp(hero.skinColor, blackSkinColor, Mathf.SmoothStep(0f, 1f, ssh.GetPercentage()));
		}

		foreach (SpriteRenderer s in otherSpriteRenderers)
		{
			if (s != null)
			{
				var color = s.color;
				// Each sprite fades from its own recorded alpha to 0. For example, an alpha of 0.8
				// is 0.4 halfway through, because SmoothStep gives the midpoint at 0.5.
				color.a = Mathf.SmoothStep(otherSpriteRendererColors[otherSpriteRenderers.IndexOf(s)].a, 0f, ssh.GetPercentage());
				s.color = color;
			}
		}

		var c = hero.eyesWhite.color;
		c.a = Mathf.SmoothStep(0f, 1f, ssh.GetPercentage());
		hero.eyesWhite.color = c;

		hero.emeraldDaggerGlow.color = Color.Lerp(new Color(0, 0, 0, 0), normalHeroEmeraldDaggerGlow, Mathf.SmoothStep(0f, 1f, ssh.GetPercentage()));

		if (emeraldDagger != null)
		{
			var color = emeraldDagger.color;
			color.a = Mathf.SmoothStep(1f, 0.5f, ssh.GetPercentage());
			emeraldDagger.color = color;
		}
		
		// The cloak message is logged once, because the component disables itself in the same
		// frame. hero.isStealthed stays true until Unstealth runs.
		if (ssh.IsDone())
		{
			var combatLog = hero.ui.combatLog; // Put in variable since we use it many times.
			
			var logEntry = new StringBuilder();
			logEntry.Append(LanguageManager.GetString("Stealth_CloakedYouWithStealth"));
			logEntry.Replace("%COLOR_ON%", "<color=" + EmeraldDagger.fontColor + ">");
			logEntry.Replace("%COLOR_OFF%", "</color>");

			hero.ui.combatLog.AddEntryWithTextures(logEntry.ToString(), combatLog.emeraldDaggerTexture,
				combatLog.plusTexture, combatLog.stealthTexture);

			GetComponent<HeroIsStealthed>().enabled = false;
		}
	}
}
