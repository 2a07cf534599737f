/*
 * Fills an equipment info pop-up with a title, star rating, description and icon, then sizes the
 * background to fit. SetText builds the star line; only when the object also has a
 * TreasureChestPopUp component does it append a green up arrow or red down arrow, computed with
 * GetBetterOrWorseIndicatorValue, comparing the candidate item with what the hero owns. The layout
 * is computed after all text is set, because widths are measured from the rendered screen rects.
 * OnEnable restores the alphas that HeroEquipmentTextFadeOut fades out.
 */
using UnityEngine;
using System.Text;

public class HeroEquipmentText : MonoBehaviour {
	
	public GUITexture background;
	public GUIText title;
	public GUIText stars;
	public GUIText description;
	public GUITexture icon;
	public Color starsColor;
	
	void Awake () {
		// Moves the three texts 2 pixels up, once.
		this.description.pixelOffset = new Vector2(this.description.pixelOffset.x, this.description.pixelOffset.y + 2);
		this.stars.pixelOffset = new Vector2(this.stars.pixelOffset.x, this.stars.pixelOffset.y + 2);
		this.title.pixelOffset = new Vector2(this.title.pixelOffset.x, this.title.pixelOffset.y + 2);
	}
	
	public void OnEnable () {
		// Resets the alphas to the values HeroEquipmentTextFadeOut fades from: text 1, background
		// 0.3922, icon 0.5.
		GUIText guiText = this.GetComponent<GUIText>();
		Color newGuiTextColor = guiText.color;
		newGuiTextColor.a = 1;
		guiText.color = newGuiTextColor;
		Color newGuiTextureColor = this.background.color;
		newGuiTextureColor.a = 0.3922f;
		this.background.color = newGuiTextureColor;
		Color newIconColor = this.icon.color;
		newIconColor.a = 0.5f;
		this.icon.color = newIconColor;
	}
	
	/// <summary>
	/// Tracks the highest owned value across calls through highestPossessedInt and compares the
	/// candidate with that running maximum. A higher candidate gives 1, a lower one gives -1, and
	/// an equal one keeps the value passed in. Example: with owned values 5 then 8 and a candidate
	/// of 7, the first call returns 1 and the second returns -1.
	/// </summary>
	public static int GetBetterOrWorseIndicatorValue (int currentBetterOrWorseIndicatorValue, EquipmentAttributes possessedEA, EquipmentAttributes correspondingEA, ref int highestPossessedInt) {
		int correspondingInt = correspondingEA.GetValueOfChosenItemComparisonEquipmentAttributeType();
		int possessedInt = possessedEA.GetValueOfChosenItemComparisonEquipmentAttributeType();
		if (possessedInt > highestPossessedInt) {
			highestPossessedInt = possessedInt;
		}
		if (correspondingInt > highestPossessedInt) {
			currentBetterOrWorseIndicatorValue = 1;
		} else if (correspondingInt < highestPossessedInt) {
			currentBetterOrWorseIndicatorValue = -1;
		}
		return currentBetterOrWorseIndicatorValue;
	}

	public virtual bool SetText (string newTitleText, Color newTitleColor, int newStars, string newDescription, GameObject correspondingGameObject, Hero hero) {
		// True only when the up arrow is added.
		bool betterItem = false;

		this.title.text = newTitleText;
		this.title.color = newTitleColor;

		this.stars.text = "";
		// One star character per rating point; a rating of zero or less hides the star line.
		if (newStars > 0) {
			for (int i=0; i<newStars; i++) {
				this.stars.text += "★";
			}

			int betterOrWorseIndicatorValue = 0;
			EquipmentAttributes correspondingEA = correspondingGameObject.GetComponent<EquipmentAttributes>();
			if (this.GetComponent<TreasureChestPopUp>() != null) {
				// Comparison indicator is only shown in treasure chest pop-ups.
				int highestPossessedInt = 0;
				// Weapons are compared against every inventory item with the same tag. If none
				// matches, noWeaponsPossessed stays false and the candidate counts as better.
				// Shields and outfits are compared with the equipped piece, and a hat counts as
				// better when none is worn.
				if (correspondingGameObject.GetComponent<Weapon2>() != null) {
					bool noWeaponsPossessed = false;
					int weaponsPossessedCount = 0;
					for (int i=0; i<hero.inventory.items.Count; i++) {
						InventoryItem item = hero.inventory.items[i];
						if (item.gameObject.CompareTag(correspondingGameObject.tag)) {
							weaponsPossessedCount++;
							noWeaponsPossessed = true;
							betterOrWorseIndicatorValue = HeroEquipmentText.GetBetterOrWorseIndicatorValue(betterOrWorseIndicatorValue, item.GetComponent<EquipmentAttributes>(), correspondingEA, ref highestPossessedInt);
						}
					}
					if (noWeaponsPossessed == false) {
						betterOrWorseIndicatorValue = 1;
					}
				} else if (correspondingGameObject.GetComponent<Shield>() != null) {
					// correspondingGameObject is a shield
					betterOrWorseIndicatorValue = HeroEquipmentText.GetBetterOrWorseIndicatorValue(betterOrWorseIndicatorValue, hero.shield.GetComponent<EquipmentAttributes>(), correspondingEA, ref highestPossessedInt);
				} else if (correspondingGameObject.GetComponent<Hat>() != null) {
					// correspondingGameObject is a hat
					if (hero.hat == null) {
						// Player doesn't currently have a hat.
						betterOrWorseIndicatorValue = 1;
					} else {
						betterOrWorseIndicatorValue = HeroEquipmentText.GetBetterOrWorseIndicatorValue(betterOrWorseIndicatorValue, hero.hat.GetComponent<EquipmentAttributes>(), correspondingEA, ref highestPossessedInt);
					}
				} else if (correspondingGameObject.GetComponent<Outfit>() != null) {
					// correspondingGameObject is an outfit
					betterOrWorseIndicatorValue = HeroEquipmentText.GetBetterOrWorseIndicatorValue(betterOrWorseIndicatorValue, hero.outfit.GetComponent<EquipmentAttributes>(), correspondingEA, ref highestPossessedInt);
				}

				string fontSize = "";
				// The arrow font size is 16 on Windows and macOS players and editors, and 14
				// everywhere else.
				if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor) {
					fontSize = "16";
				} else {
					fontSize = "14";
				}
				if (betterOrWorseIndicatorValue == 1) {
					this.stars.text += " <size=" + fontSize + "><color=#00af08>▲</color></size>";
					betterItem = true;
				} else if (betterOrWorseIndicatorValue == -1) {
					this.stars.text += " <size=" + fontSize + "><color=#b60000>▼</color></size>";
				}
			}
			this.stars.text += "<size=1></size>";
			this.stars.color = this.starsColor;
			this.stars.gameObject.SetActive(true);
		} else {
			this.stars.gameObject.SetActive(false);
		}
		// The icon is cleared first so that only a shrine or MassiveGuiPanelItemVars below can set
		// one; MassiveGuiPanelItemVars is checked last and wins.
		this.icon.texture = null;
		if (newDescription != null && newDescription.Length > 0) {
			if (correspondingGameObject) {
				Consumable consumable = correspondingGameObject.GetComponent<Consumable>();
				Shrine shrine = correspondingGameObject.GetComponent<Shrine>();
				// For consumables, the star line is replaced by the description, and the
				// description line shows the quantity, which is fixed at 1 inside a treasure chest
				// pop-up.
				if (consumable != null) {
					this.stars.text = "<size=14>• " + newDescription + "</size>";
					this.stars.color = Color.white;
					if (this.GetComponent<TreasureChestPopUp>() != null) {
						this.description.text = "• " + LanguageManager.GetString("Potion_Quantity_Colon") + " 1";
					} else {
						this.description.text = "• " + LanguageManager.GetString("Potion_Quantity_Colon") + " " + consumable.quantity;
					}
					this.stars.gameObject.SetActive(true);
				} else if (correspondingGameObject.GetComponent<MrBiggunsWeapon>() != null) {
					this.description.text = "+" + LanguageManager.GetString("MrBigguns_99Keys");
				} else if (shrine) {
					this.description.text = newDescription;
					// Shrine descriptions are moved to y -45, and the current stone's icon is
					// shown.
					Vector2 newDesctiptionPixelOffset = this.description.pixelOffset;
					newDesctiptionPixelOffset.y = -45;
					this.description.pixelOffset = newDesctiptionPixelOffset;
					this.icon.texture = shrine.currentStone.popUpIconTexture;
				} else {
					this.description.text = newDescription;
				}
				this.description.gameObject.SetActive(true);
			}
		} else {
			this.description.text = "";
			this.description.gameObject.SetActive(false);
		}

		if (correspondingGameObject != null) {
			MassiveGuiPanelItemVars massiveGuiPanelItemVars = correspondingGameObject.GetComponent<MassiveGuiPanelItemVars>();
			if (massiveGuiPanelItemVars != null) {
				this.icon.texture = massiveGuiPanelItemVars.iconTexture;
			}
		}

		// An icon shifts every text line to x 61 instead of 20, and below it widens the background
		// by 41 pixels.
		int adjustment = this.icon.texture != null ? 61 : 20;
		Vector2 newTitlePixelOffset = this.title.pixelOffset;
		newTitlePixelOffset.x = adjustment;
		this.title.pixelOffset = newTitlePixelOffset;
		Vector2 newStarsPixelOffset = this.stars.pixelOffset;
		newStarsPixelOffset.x = adjustment;
		this.stars.pixelOffset = newStarsPixelOffset;
		Vector2 newDescriptionPixelOffset = this.description.pixelOffset;
		newDescriptionPixelOffset.x = adjustment;
		this.description.pixelOffset = newDescriptionPixelOffset;

		Rect titleScreenRect = this.title.GetScreenRect();
		Rect starsScreenRect = this.stars.GetScreenRect();
		Rect descriptionScreenRect = this.description.GetScreenRect();
		// The background width is the widest of the three lines plus 21. Widths of 120, 80 and 150
		// give 171, or 212 with an icon.
		float width = titleScreenRect.width;
		if (starsScreenRect.width > width) {
			width = starsScreenRect.width;
		}
		if (descriptionScreenRect.width > width) {
			width = descriptionScreenRect.width;
		}
		Rect newGuiTexturePixelInset = this.background.pixelInset;
		newGuiTexturePixelInset.width = width + 21;
		this.background.pixelInset = newGuiTexturePixelInset;

		if (this.icon.texture != null) {
			Rect newGuiTexturePixelInsetB = this.background.pixelInset;
			newGuiTexturePixelInsetB.width += 41;
			this.background.pixelInset = newGuiTexturePixelInsetB;
			Color newIconColor = this.icon.color;
			newIconColor.a = 0.5f;
			this.icon.color = newIconColor;
		}
		if (newDescription != null && newDescription.Length > 0) {
			Rect newGuiTexturePixelInsetB = this.background.pixelInset;
			// The height is negative so that the background extends downwards. With a description
			// it spans from the title's top to the description's bottom plus 17 pixels; without
			// one it is the title height plus 18.
			newGuiTexturePixelInsetB.height = ((Mathf.Abs(titleScreenRect.yMax - descriptionScreenRect.yMin) + 13) + 4) * -1;
			this.background.pixelInset = newGuiTexturePixelInsetB;
		} else {
			Rect newGuiTexturePixelInsetB = this.background.pixelInset;
			newGuiTexturePixelInsetB.height = (titleScreenRect.height + 18) * -1;
			this.background.pixelInset = newGuiTexturePixelInsetB;
		}
		return betterItem;
	}
	
}
