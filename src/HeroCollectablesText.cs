/*
 * Lays out the collectables row on the HUD and sets its counters. Update calls UpdateSizes every
 * frame, which places elements from right to left using negative pixel offsets: the optional
 * kitten and punishment counters, then the small key, soul and coin, and finally stretches the
 * background to the coin. Each element's x comes from the measured screen width of the element to
 * its right, so the steps must run in this order. The static helpers write the soul and coin
 * totals, and SetInstructionText sizes the instruction box differently for one hero than for
 * several.
 */
using UnityEngine;

public class HeroCollectablesText : MonoBehaviour {

	public GUIText kittenText;
	public GUITexture kittenTexture;
	public GUIText punishmentsText;
	public GUITexture punishmentsTexture;
	public GUIText smallKeyText;
	public GUITexture smallKeyBackground;
	public GUITexture smallKeyTexture;
	public GUIText soulText;
	public GameObject soul;
	public GUIText coinText;
	public GUITexture coin;
	public Camera aboveTheUiCamera;
	public GUIText instructionsText;
	public GUITexture instructionsBackground;

	public Hero hero;

	public void Awake () {
		// Fetched here so that UpdateSizes can read the kitten and punishment counts; UpdateSizes
		// checks it for null.
		this.hero = Hero.GetHero();

		// Moves every counter text 2 pixels down, once.
		float adjustment = 2;
		this.smallKeyText.pixelOffset = new Vector2(this.smallKeyText.pixelOffset.x, this.smallKeyText.pixelOffset.y - adjustment);
		this.soulText.pixelOffset = new Vector2(this.soulText.pixelOffset.x, this.soulText.pixelOffset.y - adjustment);
		this.coinText.pixelOffset = new Vector2(this.coinText.pixelOffset.x, this.coinText.pixelOffset.y - adjustment);
		this.punishmentsText.pixelOffset = new Vector2(this.punishmentsText.pixelOffset.x, this.punishmentsText.pixelOffset.y - adjustment);
		this.kittenText.pixelOffset = new Vector2(this.kittenText.pixelOffset.x, this.kittenText.pixelOffset.y - adjustment);
	}

	public void UpdateSizes () {
		Rect kittenTextScreenRect = new Rect();
		Rect smallKeyTextScreenRect = new Rect();
		Rect soulTextScreenRect;

		// The small key starts at x -20, the rightmost slot, and is pushed further left by each
		// active counter below.
		Vector2 newSmallKeyPixelOffset = this.smallKeyText.pixelOffset;
		newSmallKeyPixelOffset.x = -20;
		this.smallKeyText.pixelOffset = newSmallKeyPixelOffset;

		if (this.hero != null && this.hero.kittensSacrificed > 0) {
			// The text is set before GetScreenRect so that the measured width matches the new
			// number. The kitten icon sits 19 pixels left of the text's left edge.
			this.kittenText.text = this.hero.kittensSacrificed.ToString();
			kittenTextScreenRect = this.kittenText.GetScreenRect();
			Rect newKittenTexturePixelInset = this.kittenTexture.pixelInset;
			newKittenTexturePixelInset.x = this.kittenText.pixelOffset.x - kittenTextScreenRect.width - 19;
			this.kittenTexture.pixelInset = newKittenTexturePixelInset;
			if (this.kittenText.gameObject.activeSelf == false) {
				this.kittenText.gameObject.SetActive(true);
			}
			Vector2 newSmallKeyPixelOffsetB = this.smallKeyText.pixelOffset;
			newSmallKeyPixelOffsetB.x = this.kittenTexture.pixelInset.x - 17;
			this.smallKeyText.pixelOffset = newSmallKeyPixelOffsetB;
		}
		if (this.hero != null && this.hero.ui != null && this.hero.ui.punisher != null) {
			// Punishments go left of the kitten icon when the kitten text is active, and otherwise
			// take the rightmost slot at -20. The small key then moves 14 pixels left of the
			// punishment icon, replacing the position set by the kitten block.
			if (this.hero.ui.punisher.finalPunishments.activeCount > 0) {
				this.punishmentsText.text = this.hero.ui.punisher.finalPunishments.activeCount.ToString();
				if (this.kittenText.gameObject.activeSelf == true) {
					Vector2 newPunishmentsTextPixelOffset = this.punishmentsText.pixelOffset;
					newPunishmentsTextPixelOffset.x = this.kittenTexture.pixelInset.x - 16;
					this.punishmentsText.pixelOffset = newPunishmentsTextPixelOffset;
				} else {
					Vector2 newPunishmentsTextPixelOffset = this.punishmentsText.pixelOffset;
					newPunishmentsTextPixelOffset.x = -20;
					this.punishmentsText.pixelOffset = newPunishmentsTextPixelOffset;
				}
				if (this.punishmentsText.gameObject.activeSelf == false) {
					this.punishmentsText.gameObject.SetActive(true);
				}
				Rect punishmentsTextScreenRectB = this.punishmentsText.GetScreenRect();
				Rect newPunishmentsTexturePixelInset = this.punishmentsTexture.pixelInset;
				newPunishmentsTexturePixelInset.x = this.punishmentsText.pixelOffset.x - punishmentsTextScreenRectB.width - 21;
				this.punishmentsTexture.pixelInset = newPunishmentsTexturePixelInset;
				Vector2 newSmallKeyPixelOffsetB = this.smallKeyText.pixelOffset;
				newSmallKeyPixelOffsetB.x = this.punishmentsTexture.pixelInset.x - 14;
				this.smallKeyText.pixelOffset = newSmallKeyPixelOffsetB;
			} else {
				// Hides punishments when none are active; the small key keeps the position from
				// the kitten block or the default.
				if (this.punishmentsText.gameObject.activeSelf == true) {
					this.punishmentsText.gameObject.SetActive(false);
				}
			}
		}
		smallKeyTextScreenRect = this.smallKeyText.GetScreenRect();
		Rect newSmallKeyTexturePixelInset = this.smallKeyTexture.pixelInset;
		// Example: a small key offset x of -20 and a text width of 30 put its icon at -20 - 30 -
		// 13 = -63, and the soul text at -63 - 17 = -80.
		newSmallKeyTexturePixelInset.x = this.smallKeyText.pixelOffset.x - smallKeyTextScreenRect.width - 13;
		this.smallKeyTexture.pixelInset = newSmallKeyTexturePixelInset;
		Vector2 newSoulTextPixelOffset = this.soulText.pixelOffset;
		newSoulTextPixelOffset.x = this.smallKeyTexture.pixelInset.x - 17;
		this.soulText.pixelOffset = newSoulTextPixelOffset;
		soulTextScreenRect = this.soulText.GetScreenRect();
		// The soul object is placed through the camera drawn above the UI, 9 pixels right of the
		// soul text's left edge and 1 pixel above its vertical centre. Its local z is then forced
		// to -2300 instead of the depth from the conversion.
		Vector3 newSoulPosition = this.aboveTheUiCamera.ScreenToWorldPoint(new Vector3(soulTextScreenRect.x + 9, soulTextScreenRect.center.y + 1, 0));
		this.soul.transform.position = newSoulPosition;
		Vector3 soulPosition = this.soul.transform.localPosition;
		soulPosition.z = -2300;
		this.soul.transform.localPosition = soulPosition;
		Vector2 newCoinTextPixelOffset = this.coinText.pixelOffset;
		// The coin is measured from the soul text's left edge, so the soul text's leading spaces
		// count toward its width.
		newCoinTextPixelOffset.x = this.soulText.pixelOffset.x - soulTextScreenRect.width - 11;
		this.coinText.pixelOffset = newCoinTextPixelOffset;
		Rect coinTextScreenRect = this.coinText.GetScreenRect();
		Rect newCoinPixelInset = this.coin.pixelInset;
		newCoinPixelInset.x = this.coinText.pixelOffset.x - coinTextScreenRect.width - 7;
		this.coin.pixelInset = newCoinPixelInset;
		Rect newSmallKeyBackgroundPixelInset = this.smallKeyBackground.pixelInset;
		// Built from the coin icon's negative x, so the width is negative: an x of -150 gives
		// -161, and the rect extends leftwards from its own x past the coin.
		newSmallKeyBackgroundPixelInset.width = this.coin.pixelInset.x - 11;
		this.smallKeyBackground.pixelInset = newSmallKeyBackgroundPixelInset;
	}

	public void Update () {
		this.UpdateSizes();
	}

	public void SetInstructionText (string newText) {
		// The text is set first so that the width measured below matches it.
		this.instructionsText.text = newText;
		// With a single hero, the width is the negative of the text width minus 20, so the box
		// grows leftwards from its inset x.
		if (this.hero.ui.gameInfo.heroes.Count == 1) {
			Rect newGuiTexturePixelInset = this.instructionsBackground.pixelInset;
			newGuiTexturePixelInset.width = -this.instructionsText.GetScreenRect().width - 20;
			this.instructionsBackground.pixelInset = newGuiTexturePixelInset;
		} else {
			// With several heroes, the text is anchored lower left, text and background are placed
			// at fixed offsets, and the box grows rightwards by the text width plus 20.
			this.instructionsText.anchor = TextAnchor.LowerLeft;
			this.instructionsText.alignment = TextAlignment.Left;
			Vector3 newInstructionsTextLocalPosition = this.instructionsText.transform.localPosition;
			newInstructionsTextLocalPosition.x = 0;
			newInstructionsTextLocalPosition.y = 1;
			this.instructionsText.transform.localPosition = newInstructionsTextLocalPosition;
			Vector2 newInstructionsTextPixelOffset = this.instructionsText.pixelOffset;
			newInstructionsTextPixelOffset.x = 20;
			newInstructionsTextPixelOffset.y = -35;
			this.instructionsText.pixelOffset = newInstructionsTextPixelOffset;
			Rect newGuiTexturePixelInset = this.instructionsBackground.pixelInset;
			newGuiTexturePixelInset.width = this.instructionsText.GetScreenRect().width + 20;
			this.instructionsBackground.pixelInset = newGuiTexturePixelInset;
			Vector3 newInstructionsBackgroundLocalPosition = this.instructionsBackground.transform.localPosition;
			newInstructionsBackgroundLocalPosition.x = 0;
			newInstructionsBackgroundLocalPosition.y = 0;
			this.instructionsBackground.transform.localPosition = newInstructionsBackgroundLocalPosition;
			Rect newInstructionsBackgroundPixelInset = this.instructionsBackground.pixelInset;
			newInstructionsBackgroundPixelInset.x = 10;
			newInstructionsBackgroundPixelInset.y = -43;
			this.instructionsBackground.pixelInset = newInstructionsBackgroundPixelInset;
		}
		this.instructionsText.gameObject.SetActive(true);
	}

	public static void UpdateSoulText (Hero newHero) {
		if (newHero != null && newHero.ui != null) {
			// Six leading spaces leave room for the soul object, which UpdateSizes places near the
			// text's left edge.
			string underline = "      ";
			newHero.ui.collectablesText.soulText.text = underline + NumberHelper.NumberFormat(newHero.souls) + " / " + NumberHelper.NumberFormat(newHero.maxSouls);
		}
	}
	
	public static void UpdateCoinText (Hero newHero) {
		newHero.ui.collectablesText.coinText.text = NumberHelper.NumberFormat(newHero.coins);
	}

}
