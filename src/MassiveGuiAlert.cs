/*
 * Shows a full-screen alert banner that fades in, holds, then fades out and hides itself.
 * ShowAlert sets the text and colours the background, glow and fade strips from the inspector
 * palette for the chosen AlertColor. For Red it also plays the error sound and shakes the screen.
 * It then zeroes every alpha and starts a 0.2 second fade-in. Update runs three phases in turn:
 * fade-in with a slide from y -0.015 up to 0, a 2 second hold timed by sshFadeOut, and a 0.75
 * second fade-out set up by FadeOut. After the fade-out the component is disabled and the
 * GameObject deactivated.
 */
using UnityEngine;
using System.Collections.Generic;

public class MassiveGuiAlert : MonoBehaviour
{
	public AlertColor color;
	public Color backgroundColorGreen;
	public Color backgroundColorOrange;
	public Color backgroundColorRed;
	public Color glowColorGreen;
	public Color glowColorOrange;
	public Color glowColorRed;
	public Color fadeColorGreen;
	public Color fadeColorOrange;
	public Color fadeColorRed;
	public GUIText text;
	public GUIText textShadow;
	public GUITexture background;
	public GUITexture glow;
	public GUITexture fadeTop;
	public GUITexture fadeBottom;
	/// <summary>
	/// Timer for the current animation phase. ShowAlert gives it 0.2 seconds for the fade-in and
	/// FadeOut gives it 0.75 seconds for the fade-out.
	/// </summary>
	public SmoothStepHelperRealTime ssh;
	/// <summary>
	/// Extra textures that fade between alpha 0 and 0.5, separate from the palette-coloured pieces.
	/// </summary>
	public List<GUITexture> textures = new List<GUITexture>();

	/// <summary>
	/// True only during the fade-in phase; Update checks it first to pick which phase to run.
	/// </summary>
	public bool fadingIn;
	[Header("Fade Out")]
	bool needToFadeOut;
	/// <summary>
	/// Hold timer between fade-in and fade-out. It is created when the fade-in finishes and read
	/// only while needToFadeOut is set.
	/// </summary>
	public SmoothStepHelperRealTime sshFadeOut;

	//----------------------------------------------------------------------------

	public void ShowAlert(string newText, AlertColor newColor, Hero hero)
	{
		// Cancels any Invoke calls still pending on this behaviour before the alert restarts.
		CancelInvoke();

		color = newColor;
		text.text = newText;
		textShadow.text = newText;

		// Text starts fully transparent so the fade-in grows its alpha from 0.
		Color textColor = text.color;
		textColor.a = 0f;
		text.color = textColor;

		Color textShadowColor = textShadow.color;
		textShadowColor.a = 0f;
		textShadow.color = textShadowColor;

		switch (color)
		{
			case AlertColor.Green:
			{
				background.color = backgroundColorGreen;
				glow.color = glowColorGreen;
				fadeTop.color = fadeColorGreen;
				fadeBottom.color = fadeColorGreen;
			}
			break;

			case AlertColor.Orange:
			{
				background.color = backgroundColorOrange;
				glow.color = glowColorOrange;
				fadeTop.color = fadeColorOrange;
				fadeBottom.color = fadeColorOrange;
			}
			break;

			case AlertColor.Red:
			{
				background.color = backgroundColorRed;
				glow.color = glowColorRed;
				fadeTop.color = fadeColorRed;
				fadeBottom.color = fadeColorRed;
				hero.ui.vm.PlaySoundEffect(hero.ui.massiveGui.errorSound);
				hero.ShakeScreen();
			}
			break;
		}

		// The palette colour was just copied in, so only its alpha is zeroed here. Update reads
		// the target alpha from the inspector colour fields, not from the texture, so the target
		// is not lost.
		Color backgroundColor = background.color;
		backgroundColor.a = 0f;
		background.color = backgroundColor;

		Color glowColor = glow.color;
		glowColor.a = 0f;
		glow.color = glowColor;

		Color fadeTopColor = fadeTop.color;
		fadeTopColor.a = 0f;
		fadeTop.color = fadeTopColor;

		Color fadeBottomColor = fadeBottom.color;
		fadeBottomColor.a = 0f;
		fadeBottom.color = fadeBottomColor;

		for (int i = 0; i < textures.Count; i++)
		{
			GUITexture bg = textures[i];

			Color bgColor = bg.color;
			bgColor.a = 0f;
			bg.color = bgColor;
		}

		fadingIn = true;
		Vector3 pos = transform.localPosition;
		// Starts slightly below rest; the fade-in slides it up to y = 0.
		pos.y = -0.015f;
		transform.localPosition = pos;
		// A new helper replaces any fade already running, so calling ShowAlert again restarts the
		// animation.
		ssh = SmoothStepHelperRealTime.CreateWithDuration(0.2f);

		// Re-enables the script in case an earlier fade-out disabled it, then reactivates the
		// object so Update runs again.
		GetComponent<MassiveGuiAlert>().enabled = true;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Switches Update to the fade-out branch by clearing fadingIn and starting a 0.75 second
	/// timer. If this is called during the hold, needToFadeOut is still true, so the hold branch
	/// keeps running until its timer ends and then calls this again.
	/// </summary>
	public void FadeOut()
	{
		fadingIn = false;
		ssh = SmoothStepHelperRealTime.CreateWithDuration(0.75f);
		enabled = true;
	}

	//------------------------------------------------------------------------------

	public void Update()
	{
		// i is declared once and reset before each texture loop.
		int i = 0;

		if (fadingIn)
		{
			i = 0;
			while (i < textures.Count)
			{
				GUITexture bg = textures[i];

				Color bgColor = bg.color;
				// Mathf.SmoothStep clamps the factor to 0..1 and eases the value. At halfway (0.5)
				// the alpha is 0.25, and at the end it is 0.5.
				bgColor.a = Mathf.SmoothStep(0f, 0.5f, ssh.GetPercentage());
				bg.color = bgColor;

				i++;
			}

			switch (color)
			{
				case AlertColor.Green:
				{
					Color backgroundColor = background.color;
					// Fades up to the alpha set in the inspector colour, not to 1.
					backgroundColor.a = Mathf.SmoothStep(0f, backgroundColorGreen.a, ssh.GetPercentage());
					background.color = backgroundColor;

					Color glowColor = glow.color;
					glowColor.a = Mathf.SmoothStep(0f, glowColorGreen.a, ssh.GetPercentage());
					glow.color = glowColor;

					Color fadeTopColor = fadeTop.color;
					fadeTopColor.a = Mathf.SmoothStep(0f, fadeColorGreen.a, ssh.GetPercentage());
					fadeTop.color = fadeTopColor;

					Color fadeBottomColor = fadeBottom.color;
					fadeBottomColor.a = Mathf.SmoothStep(0f, fadeColorGreen.a, ssh.GetPercentage());
					fadeBottom.color = fadeBottomColor;
				}
				break;

				case AlertColor.Red:
				{
					Color backgroundColor = background.color;
					backgroundColor.a = Mathf.SmoothStep(0f, backgroundColorRed.a, ssh.GetPercentage());
					background.color = backgroundColor;

					Color glowColor = glow.color;
					glowColor.a = Mathf.SmoothStep(0f, glowColorRed.a, ssh.GetPercentage());
					glow.color = glowColor;

					Color fadeTopColor = fadeTop.color;
					fadeTopColor.a = Mathf.SmoothStep(0f, fadeColorRed.a, ssh.GetPercentage());
					fadeTop.color = fadeTopColor;

					Color fadeBottomColor = fadeBottom.color;
					fadeBottomColor.a = Mathf.SmoothStep(0f, fadeColorRed.a, ssh.GetPercentage());
					fadeBottom.color = fadeBottomColor;
				}
				break;
			}

			Color textColor = text.color;
			textColor.a = Mathf.SmoothStep(0f, 1f, ssh.GetPercentage());
			text.color = textColor;

			Color textShadowColor = textShadow.color;
			textShadowColor.a = Mathf.SmoothStep(0f, 1f, ssh.GetPercentage());
			textShadow.color = textShadowColor;

			Vector3 pos = transform.localPosition;
			// Eases the banner from -0.015 up to its rest height of 0 in step with the alpha.
			pos.y = Mathf.SmoothStep(-0.015f, 0f, ssh.GetPercentage());
			transform.localPosition = pos;

			// When the fade-in ends, the alert moves to the hold phase and starts a 2 second timer
			// before fading out.
			if (ssh.IsDone())
			{
				fadingIn = false;
				needToFadeOut = true;
				enabled = true;
				sshFadeOut = SmoothStepHelperRealTime.CreateWithDuration(2f);
			}
		}
		else
		{
			if (needToFadeOut)
			{
				// Once the hold ends, FadeOut starts the fade-out timer. Calling Update directly
				// applies the first fade-out frame in the same frame, so no frame is skipped.
				if (sshFadeOut.IsDone())
				{
					needToFadeOut = false;
					FadeOut();
					Update();
				}
			}
			else
			{
				i = 0;
				while (i < textures.Count)
				{
					GUITexture bg = textures[i];

					Color bgColor = bg.color;
					// Reverse of the fade-in: at progress 0 the alpha is 0.5, and it eases down to
					// 0.
					bgColor.a = Mathf.SmoothStep(0.5f, 0f, ssh.GetPercentage());
					bg.color = bgColor;

					i++;
				}

				switch (color)
				{
					case AlertColor.Green:
					{
						Color backgroundColor = background.color;
						backgroundColor.a = Mathf.SmoothStep(backgroundColorGreen.a, 0f, ssh.GetPercentage());
						background.color = backgroundColor;

						Color glowColor = glow.color;
						glowColor.a = Mathf.SmoothStep(glowColorGreen.a, 0f, ssh.GetPercentage());
						glow.color = glowColor;

						Color fadeTopColor = fadeTop.color;
						fadeTopColor.a = Mathf.SmoothStep(fadeColorGreen.a, 0f, ssh.GetPercentage());
						fadeTop.color = fadeTopColor;

						Color fadeBottomColor = fadeBottom.color;
						fadeBottomColor.a = Mathf.SmoothStep(fadeColorGreen.a, 0f, ssh.GetPercentage());
						fadeBottom.color = fadeBottomColor;
					}
					break;

					case AlertColor.Red:
					{
						Color backgroundColor = background.color;
						backgroundColor.a = Mathf.SmoothStep(backgroundColorRed.a, 0f, ssh.GetPercentage());
						background.color = backgroundColor;

						Color glowColor = glow.color;
						glowColor.a = Mathf.SmoothStep(glowColorRed.a, 0f, ssh.GetPercentage());
						glow.color = glowColor;

						Color fadeTopColor = fadeTop.color;
						fadeTopColor.a = Mathf.SmoothStep(fadeColorRed.a, 0f, ssh.GetPercentage());
						fadeTop.color = fadeTopColor;

						Color fadeBottomColor = fadeBottom.color;
						fadeBottomColor.a = Mathf.SmoothStep(fadeColorRed.a, 0f, ssh.GetPercentage());
						fadeBottom.color = fadeBottomColor;
					}
					break;
				}

				Color textColor = text.color;
				textColor.a = Mathf.SmoothStep(1f, 0f, ssh.GetPercentage());
				text.color = textColor;

				Color textShadowColor = textShadow.color;
				textShadowColor.a = Mathf.SmoothStep(1f, 0f, ssh.GetPercentage());
				textShadow.color = textShadowColor;

				Vector3 pos = transform.localPosition;
				// Slides back down to -0.015 as it fades.
				pos.y = Mathf.SmoothStep(0f, -0.015f, ssh.GetPercentage());
				transform.localPosition = pos;

				// At the end of the fade-out the script is disabled and the object hidden. The
				// next ShowAlert turns both back on.
				if (ssh.IsDone())
				{
					GetComponent<MassiveGuiAlert>().enabled = false;
					gameObject.SetActive(false);
				}
			}
		}
	}
}
