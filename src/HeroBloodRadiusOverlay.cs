/*
 * Darkens the screen with a sprite while any hero's low-health warning is running. Each frame,
 * Update calls UpdateColor, which looks at all heroes in the game info and sets the sprite's alpha
 * from the one whose HeroHealthWarning component is enabled and whose health is lowest. When no
 * hero qualifies, the overlay deactivates itself until the warning turns it on again. With more
 * than one hero, Update also resets the sprite to its Awake scale and regrows it until it covers
 * the camera view.
 */
using UnityEngine;

/// <summary>
/// Gets enabled when HeroHealthWarning.cs is enabled.
/// </summary>
public class HeroBloodRadiusOverlay : MonoBehaviour {

	public SpriteRenderer spriteRenderer;
	public Hero hero;

	private Vector3 originalScale;

	[Header("TapTap")]
	public Color taptapColor;

	void Awake () {
		// The scale is captured once here so that Update can reset to it before regrowing every
		// frame.
		this.originalScale = this.transform.localScale;
	}

	public void UpdateColor () {
		Hero selectedHero = null;
		float currentHealthPercentage = 0f;
		// Keeps the hero with the lowest health fraction. The zero check lets the first warned
		// hero start the search.
		for (int i=0; i<this.hero.ui.gameInfo.heroes.Count; i++) {
			Hero newHero = this.hero.ui.gameInfo.heroes[i];
			if (newHero.GetComponent<HeroHealthWarning>().enabled) {
				float newHeroCurrentHealthPercentage = newHero.health*1f/newHero.maxHealth;
				if (currentHealthPercentage == 0 || newHeroCurrentHealthPercentage < currentHealthPercentage) {
					selectedHero = newHero;
					currentHealthPercentage = newHeroCurrentHealthPercentage;
				}
			}
		}
		if (selectedHero != null) {
			float currentHealthSelectedHero = selectedHero.maxHealth*selectedHero.healthWarningThreshold;
			Color newColor = this.spriteRenderer.color;
			// Alpha rises as health falls below the warning level. With maxHealth 100 and
			// threshold 0.3 the level is 30, so health 12 gives 1 - 12/30 = 0.6 and health 30
			// gives 0.
			newColor.a = 1f - (selectedHero.health*1f/currentHealthSelectedHero);
			this.spriteRenderer.color = newColor;
		} else {
			this.gameObject.SetActive(false);
		}
	}

	public void Update () {
		this.UpdateColor();

		if (this.hero.ui.gameInfo.heroes.Count > 1) {
			if (this.transform.localScale != this.originalScale) {
				this.transform.localScale = this.originalScale;
			}
			bool topBorderReached = false;
			Vector3 bottomLeftScreenPoint = Camera.main.ScreenToWorldPoint(new Vector2(0,0));
			Vector3 topRightScreenPoint = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height));
			int repeat = 0;
			// Grows the scale by 10% per step until the sprite bounds enclose both screen corners
			// in world space. It stops after at most 50 steps, a factor of about 117 over the
			// original scale.
			while (topBorderReached == false) {
				if (bottomLeftScreenPoint.x > this.spriteRenderer.bounds.min.x && bottomLeftScreenPoint.y > this.spriteRenderer.bounds.min.y && topRightScreenPoint.x < this.spriteRenderer.bounds.max.x && topRightScreenPoint.y < this.spriteRenderer.bounds.max.y) {
					topBorderReached = true;
				} else {
					Vector3 newVector = this.transform.localScale;
					newVector.x *= 1.1f;
					newVector.y *= 1.1f;
					this.transform.localScale = newVector;
				}
				repeat++;
				if (repeat >= 50) {
					break;
				}
			}
		}
	}

}
