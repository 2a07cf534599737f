/*
 * Shows the hero's health, max health and attack power on the HUD and sizes the panel around them.
 * LateUpdate recomputes the layout only when one of the three values changes, comparing against
 * cached last values. The cached values start at -1 so that the first frame always refreshes. The
 * background colour blends from red toward the normal colour as health rises.
 */
using UnityEngine;

public class HeroHealthText : MonoBehaviour {
	
	public Hero hero;
	public GUITexture background;
	public Color normalBackgroundColor;
	public Color redBackgroundColor;
	public GUITexture attackPowerIcon;
	public GUIText attackPowerText;

	public int lastHeroHealth;
	public int lastHeroMaxHealth;
	public int lastAttackPower;

	public GUIText thisGuiText;

	[Header("TapTap")]
	public Color taptapColor;
	
	public void Awake () {
		this.lastHeroHealth = -1;
		this.lastHeroMaxHealth = -1;
		this.lastAttackPower = -1;
		this.attackPowerText.pixelOffset = new Vector2(this.attackPowerText.pixelOffset.x, this.attackPowerText.pixelOffset.y - 2);
		this.thisGuiText.pixelOffset = new Vector2(this.thisGuiText.pixelOffset.x, this.thisGuiText.pixelOffset.y - 2);
	}

	public void LateUpdate () {
		if (this.hero == null) {
			// Fetched when first needed if it was not assigned.
			this.hero = Hero.GetHero();
		}
		int attackPower = this.hero.GetCurrentBaseDamageWithWeapon();
		// Attack power shows as 0 while a consumable or MrBigguns is equipped.
		if (hero.inventory.equippedItem.inventoryItemType == InventoryItemType.Consumable || hero.inventory.equippedItem.inventoryItemType == InventoryItemType.MrBigguns) {
			attackPower = 0;
		}
		if (this.hero.health != this.lastHeroHealth || this.hero.maxHealth != this.lastHeroMaxHealth || attackPower != this.lastAttackPower) {
			string underline = "      ";
			this.thisGuiText.text = underline + NumberHelper.NumberFormat(this.hero.health) + " / " + NumberHelper.NumberFormat(this.hero.maxHealth);
			this.attackPowerText.text = NumberHelper.NumberFormat(attackPower);
			Rect newAttackPowerIconPixelInset = this.attackPowerIcon.pixelInset;
			// The attack icon sits 14 pixels right of the health text's right edge, and its number
			// sits 22 pixels further right. The background width covers both texts plus 57.
			newAttackPowerIconPixelInset.x = this.thisGuiText.GetScreenRect().xMax + 14;
			this.attackPowerIcon.pixelInset = newAttackPowerIconPixelInset;
			Vector2 newAttackPowerTextPixelOffset = this.attackPowerText.pixelOffset;
			newAttackPowerTextPixelOffset.x = this.attackPowerIcon.pixelInset.x + 22;
			this.attackPowerText.pixelOffset = newAttackPowerTextPixelOffset;
			Rect newBackgroundPixelInset = this.background.pixelInset;
			newBackgroundPixelInset.width = this.thisGuiText.GetScreenRect().width + this.attackPowerText.GetScreenRect().width + 20 + 37;
			this.background.pixelInset = newBackgroundPixelInset;
			float healthPercentage = this.hero.health*1f/this.hero.maxHealth;
			// Blends by health fraction: 25 of 100 health lands a quarter of the way from red to
			// normal, and full health gives the normal colour.
			this.background.color = Color.Lerp(this.redBackgroundColor, this.normalBackgroundColor, healthPercentage);
			this.lastHeroHealth = this.hero.health;
			this.lastHeroMaxHealth = this.hero.maxHealth;
			this.lastAttackPower = attackPower;
		}
	}

}
