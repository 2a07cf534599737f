/*
 * Fades a full-screen black sprite and a matching UI image in or out. ShowOverlay and HideOverlay
 * pick the duration, set the state and activate the object. Update then eases the sprite's alpha
 * and copies it to the image. Showing also fades out the high-score panel and can fade the volume,
 * and it ends fully black with the object still active. Hiding can restore the volume and
 * deactivates the object when done.
 */
using UnityEngine;
using UnityEngine.UI;

public class BigBlackScreenOverlay : MonoBehaviour
{
	/// <summary>
	/// The image starts opaque, so the screen stays black until HideOverlay runs.
	/// </summary>
	public void Awake()
	{
		Color color = this.canvasOverlay.color;
		color.a = 1f;
		this.canvasOverlay.color = color;
	}

	public void HideOverlay(Hero newHero)
	{
		// During a quick restart the screen is left black.
		if (GameObject.FindWithTag("QUICK_RESTART") != null)
		{
			Debug.Log("Not hiding black overlay because we just initiated a quick restart");
			return;
		}
		this.ssh = SmoothStepHelper.CreateWithDuration((!this.useCutsceneDuration) ? BigBlackScreenOverlay.duration : BigBlackScreenOverlay.quickCutsceneDuration);
		this.state = BigBlackScreenOverlayState.HidingOverlay;
		this.hero = newHero;
		// Before the reveal, each hero's ice wand sparkles are cleared and its soul groups are
		// snapped to their anchor point.
		foreach (Hero hero in this.hero.ui.gameInfo.heroes)
		{
			if (hero.iceWandFloatySparkles != null)
			{
				hero.iceWandFloatySparkles.Clear();
			}
			foreach (SoulGroup soulGroup in hero.soulGroups)
			{
				soulGroup.transform.position = hero.soulGroupPoint.transform.position;
			}
		}
		base.gameObject.SetActive(true);
	}

	public void Update()
	{
		float percentage = this.ssh.GetPercentage();
		BigBlackScreenOverlayState bigBlackScreenOverlayState = this.state;
		if (bigBlackScreenOverlayState != BigBlackScreenOverlayState.HidingOverlay)
		{
			if (bigBlackScreenOverlayState == BigBlackScreenOverlayState.ShowingOverlay)
			{
				Color color = this.spriteRenderer.color;
				color.a = Mathf.SmoothStep(0f, 1f, percentage);
				this.spriteRenderer.color = color;
				Color color2 = this.canvasOverlay.color;
				color2.a = this.spriteRenderer.color.a;
				this.canvasOverlay.color = color2;
				if (this.hero)
				{
					this.hero.ui.highScoresGUI.canvasGroup.alpha = Mathf.SmoothStep(1f, 0f, percentage);
				}
				// Audio is faded only with the normal duration: 0.7 > 0.528 fades it, but the
				// cutscene duration 0.528 is not greater, so the volume is left alone. The same
				// test decides whether hiding resets the volume.
				if (this.ssh.duration > BigBlackScreenOverlay.quickCutsceneDuration)
				{
					AudioListener.volume = Mathf.SmoothStep(1f, 0f, percentage);
				}
			}
		}
		else
		{
			Color color3 = this.spriteRenderer.color;
			color3.a = Mathf.SmoothStep(1f, 0f, percentage);
			this.spriteRenderer.color = color3;
			Color color4 = this.canvasOverlay.color;
			color4.a = this.spriteRenderer.color.a;
			this.canvasOverlay.color = color4;
			if (this.ssh.duration > BigBlackScreenOverlay.quickCutsceneDuration)
			{
				AudioListener.volume = 1f;
			}
			if (this.ssh.IsDone())
			{
				base.gameObject.SetActive(false);
			}
		}
	}

	public void ShowOverlay()
	{
		this.ssh = SmoothStepHelper.CreateWithDuration((!this.useCutsceneDuration) ? BigBlackScreenOverlay.duration : BigBlackScreenOverlay.quickCutsceneDuration);
		this.state = BigBlackScreenOverlayState.ShowingOverlay;
		base.gameObject.SetActive(true);
	}

	public static float duration = 0.7f;

	public static float quickCutsceneDuration = 0.528f;

	public SmoothStepHelper ssh;

	public BigBlackScreenOverlayState state;

	public SpriteRenderer spriteRenderer;

	public Image canvasOverlay;

	public bool useCutsceneDuration;

	public Hero hero;
}
