/*
 * Execute starts a fade that LateUpdate drives. Each frame sets alpha along a smooth curve,
 * repositions the coin, key and soul glows over their HUD icons, and turns off both sprite and
 * component when the fade ends.
 */
using UnityEngine;

public class GuiIconGlow : MonoBehaviour {
    public SpriteRenderer sprite;
    public float duration;
    public SmoothStepHelper ssh;
    public Hero hero;

	/// <summary>
	/// Must run before LateUpdate, which reads ssh; the sprite starts fully transparent.
	/// </summary>
	public void Execute () {
		ssh = SmoothStepHelper.CreateWithDuration(duration);
		Color spriteColor = sprite.color;
		spriteColor.a = 0;
		sprite.color = spriteColor;
		sprite.enabled = true;
        enabled = true;
	}

	public void LateUpdate () {
		Color spriteColor = sprite.color;
		// Alpha falls from 0.5 to 0: at 0% it is 0.5, at 50% it is 0.25, at 100% it is 0.
		spriteColor.a = Mathf.SmoothStep(0.5f, 0.0f, ssh.GetPercentage());
		sprite.color = spriteColor;
		// Repositions all three glows, not only this component's sprite.
		UpdateCoinIconGlowPosition();
        if (ssh.IsDone()) {
            sprite.enabled = false;
            enabled = false;
        }
	}
	
	public void UpdateCoinIconGlowPosition() {
		if (hero == null) {
			hero = Hero.GetHero();
		}

		float width;
		// On a curved iPhone the width is scaled by the collectables text's local x; otherwise the
		// full screen width is used.
		if (ThisPlatform.IsCurvedIphone) {
			width = Screen.width*(hero.ui.collectablesText.transform.localPosition.x);
		} else {
			width = Screen.width;
		}

		//coin
		if (hero.ui.coinIconGlow.enabled) {
			GUITexture coinTexture = hero.ui.collectablesText.coin;
			// Example: width 1000, inset x -80 and inset width 32 give 1000 - 80 - 16 = 904, the
			// icon's centre; the key adds 8 more pixels.
			float targetX = width - Mathf.Abs(coinTexture.pixelInset.x) - (Mathf.Abs(coinTexture.pixelInset.width) * 0.5f);
			float targetY = coinTexture.pixelInset.y + (coinTexture.pixelInset.height * 0.5f);

			hero.ui.coinIconGlow.transform.position = hero.ui.aboveTheGuiCamera.ScreenToWorldPoint(new Vector2(targetX, targetY));
			
			Vector3 icgLocalPos = hero.ui.coinIconGlow.transform.localPosition;
			icgLocalPos.z = -1f;
			hero.ui.coinIconGlow.transform.localPosition = icgLocalPos;

		}

		//smallKeyTexture
		if (hero.ui.keyIconGlow.enabled) {
			GUITexture keyTexture = hero.ui.collectablesText.smallKeyTexture;
			float targetX = width - Mathf.Abs(keyTexture.pixelInset.x) - (Mathf.Abs(keyTexture.pixelInset.width) * 0.5f) + 8;
			float targetY = keyTexture.pixelInset.y + (keyTexture.pixelInset.height * 0.5f);

			hero.ui.keyIconGlow.transform.position = hero.ui.aboveTheGuiCamera.ScreenToWorldPoint(new Vector2(targetX, targetY));

			Vector3 ikgLocalPos = hero.ui.keyIconGlow.transform.localPosition;
			ikgLocalPos.z = -1f;
			hero.ui.keyIconGlow.transform.localPosition = ikgLocalPos;
		}
		
		//soulicon thing
		if (hero.ui.soulIconGlow.enabled) {
			// The soul glow copies the soul icon's world position directly and needs no screen
			// conversion.
			hero.ui.soulIconGlow.transform.position = hero.ui.collectablesText.soul.transform.position;
			
			Vector3 ikgLocalPos = hero.ui.soulIconGlow.transform.localPosition;
			ikgLocalPos.z = -1f;
			hero.ui.soulIconGlow.transform.localPosition = ikgLocalPos;
		}
	}
}
