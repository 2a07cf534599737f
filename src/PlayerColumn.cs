/*
 * Represents one player's column in the setup overlay and links the choice texts on its
 * PlayerColumnOption rows to the player's hero. Init registers the column with the UI's
 * PlayerColumnManager and gives players 1 to 4 a starting color. The setters store a choice and
 * update the option's text; the color setter and the string skin-tone setter also recolor the hero
 * and the UI elements that belong to that player. Player numbers are 1-based, so the number minus
 * 1 indexes the per-player indicator and HUD arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerColumn : MonoBehaviour {
	
	public PlayerColumnOption currentOption;
	public Hero hero;
	public int playerNumber;
	public GUITexture borderTop;
	public GUITexture borderBottom;
	public GUITexture borderLeft;
	public GUITexture borderRight;
	public GUITexture fadeToBlackTop;
	public GUITexture fadeToBlackBottom;
	public GUITexture fadeToBlackLeft;
	public GUITexture fadeToBlackRight;
	public GUITexture selectionTop;
	public GUITexture selectionBottom;
	public GUITexture selectionLeft;
	public GUITexture selectionRight;
	public GUITexture background;
	public GUITexture avatar;
	/// <summary>
	/// ShowColumns treats the last entry as the ready option.
	/// </summary>
	public List<PlayerColumnOption> options = new List<PlayerColumnOption>();
	/// <summary>
	/// Every texture in this list is tinted with the border color whenever the player color
	/// changes.
	/// </summary>
	public List<GUITexture> borders = new List<GUITexture>();
	public PlayerColor playerColor;
	public PlayerGender playerGender;
	public int skinTone;
	public bool isReady;
	public SmoothStepHelperRealTime sshArrow;
	public bool sshArrowFadeIn;
	public Color greenColorBorder;
	public Color greenColorBackground;
	public Color redColorBorder;
	public Color redColorBackground;
	public Color blueColorBorder;
	public Color blueColorBackground;
	public Color pinkColorBorder;
	public Color pinkColorBackground;
	public Color purpleColorBorder;
	public Color purpleColorBackground;
	public Color turquoiseColorBorder;
	public Color turqouiseColorBackground;
	public Color orangeColorBorder;
	public Color orangeColorBackground;
	public Color yellowColorBorder;
	public Color yellowColorBackground;
	/// <summary>
	/// The nine skin tones that the string overload of SetSkinTone chooses from, by digit.
	/// </summary>
	public Color skinTone1;
	public Color skinTone2;
	public Color skinTone3;
	public Color skinTone4;
	public Color skinTone5;
	public Color skinTone6;
	public Color skinTone7;
	public Color skinTone8;
	public Color skinTone9;
	
	public void Init(Hero newHero) {
		hero = newHero;
		
		// Adding the column to the manager's list is how the manager counts and finds it. The list
		// follows Init order, and ShowColumns indexes it by player number minus 1.
		hero.ui.playerColumnManager.columns.Add(GetComponent<PlayerColumn>());
		transform.parent = hero.ui.playerColumnManager.container.transform;
		
		playerNumber = hero.player.number;
		gameObject.name = "PlayerColumn"+playerNumber;
		
		// Only players 1 to 4 get a default color; any other number leaves the color unset until
		// SetPlayerColor is called. Passing null means no choice text is updated yet.
		switch (playerNumber) {
			case 1:
				SetPlayerColor(PlayerColor.Green, null);
			break;
			case 2:
				SetPlayerColor(PlayerColor.Blue, null);
			break;
			case 3:
				SetPlayerColor(PlayerColor.Yellow, null);
			break;
			case 4:
				SetPlayerColor(PlayerColor.Purple, null);
			break;
		}
		
	}
	
	public void SetReadyState(bool r, PlayerColumnOption columnOption) {
		isReady = r;
		columnOption.SetChoiceText(isReady ? "Ready!" : "Not ready");
	}

	/// <summary>
	/// Only stores and displays the number; the hero is not recolored here.
	/// </summary>
	public void SetSkinTone(int newTone, PlayerColumnOption columnOption) {
		skinTone = newTone;
		columnOption.SetChoiceText(skinTone.ToString());
	}
	
	/// <summary>
	/// Applies a tone by its digit string. An unrecognized string keeps the body's current color,
	/// but that color is still copied to the head and arms.
	/// </summary>
	public void SetSkinTone(string number, PlayerColumnOption option) {
		SpriteRenderer bodySprite = hero.GetComponent<SpriteRenderer>();
		Color c = bodySprite.color;
		
		switch (number) {
			case "1":
				c = skinTone1;
			break;
			case "2":
				c = skinTone2;
			break;
			case "3":
				c = skinTone3;
			break;
			case "4":
				c = skinTone4;
			break;
			case "5":
				c = skinTone5;
			break;
			case "6":
				c = skinTone6;
			break;
			case "7":
				c = skinTone7;
			break;
			case "8":
				c = skinTone8;
			break;
			case "9":
				c = skinTone9;
			break;
		}
		
		bodySprite.color = c;
		hero.head.color = c;
		hero.leftArm.GetComponent<SpriteRenderer>().color = c;
		hero.rightArm.GetComponent<SpriteRenderer>().color = c;
		// Runs after every skin renderer has been recolored, so it sees the new colors.
		hero.skinSpriteFlasher.SetOrigColors();
	}
	
	public void SetGender(PlayerGender g, PlayerColumnOption option) {
		playerGender = g;
		if (playerGender == PlayerGender.Male) {
			option.SetChoiceText("Male");
		}
		else {
			option.SetChoiceText("Female");
		}
	}
	
	/// <summary>
	/// Sends one color choice out to the column's borders and background, the player's indicator,
	/// the HUD background, the item pop-up border and the hero's glow. For a value outside the
	/// switch, the column falls back to yellow while the indicator and HUD keep their old colors.
	/// </summary>
	public void SetPlayerColor(PlayerColor c, PlayerColumnOption option) {
		playerColor = c;
		Color border = Color.yellow;
		Color backgroundColor = Color.yellow;
		string colorName = "";
		
		// hero.player.number is 1-based, so player 2 uses element 1.
		PlayerIndicator indicator = hero.ui.playerIndicators[hero.player.number-1];
		PlayerHud playerHud = hero.ui.playerHudManager.huds[hero.player.number-1];
		switch (playerColor) {
			case PlayerColor.Green:
			border = greenColorBorder;
			backgroundColor = greenColorBackground;
			colorName = "Green";
			indicator.texture.color = indicator.green;
			indicator.text.color = indicator.textGreen;
			playerHud.background.color = playerHud.backgroundGreen;
			playerHud.itemPopUp.SetBorderColor(playerHud.backgroundGreen);
			break;
			case PlayerColor.Red:
			border = redColorBorder;
			backgroundColor = redColorBackground;
			colorName = "Red";
			indicator.texture.color = indicator.red;
			indicator.text.color = indicator.textRed;
			playerHud.background.color = playerHud.backgroundRed;
			playerHud.itemPopUp.SetBorderColor(playerHud.backgroundRed);
			break;
			case PlayerColor.Blue:
			border = blueColorBorder;
			backgroundColor = blueColorBackground;
			colorName = "Blue";
			indicator.texture.color = indicator.blue;
			indicator.text.color = indicator.textBlue;
			playerHud.background.color = playerHud.backgroundBlue;
			playerHud.itemPopUp.SetBorderColor(playerHud.backgroundBlue);
			break;
			case PlayerColor.Pink:
			border = pinkColorBorder;
			backgroundColor = pinkColorBackground;
			colorName = "Pink";
			indicator.texture.color = indicator.pink;
			indicator.text.color = indicator.textPink;
			playerHud.background.color = playerHud.backgroundPink;
			playerHud.itemPopUp.SetBorderColor(playerHud.backgroundPink);
			break;
			case PlayerColor.Purple:
			border = purpleColorBorder;
			backgroundColor = purpleColorBackground;
			colorName = "Purple";
			indicator.texture.color = indicator.purple;
			indicator.text.color = indicator.textPurple;
			playerHud.background.color = playerHud.backgroundPurple;
			playerHud.itemPopUp.SetBorderColor(playerHud.backgroundPurple);
			break;
			case PlayerColor.Turquoise:
			border = turquoiseColorBorder;
			backgroundColor = turqouiseColorBackground;
			colorName = "Turquoise";
			indicator.texture.color = indicator.turquoise;
			indicator.text.color = indicator.textTurquoise;
			playerHud.background.color = playerHud.backgroundTurquoise;
			playerHud.itemPopUp.SetBorderColor(playerHud.backgroundTurquoise);
			break;
			case PlayerColor.Orange:
			border = orangeColorBorder;
			backgroundColor = orangeColorBackground;
			colorName = "Orange";
			indicator.texture.color = indicator.orange;
			indicator.text.color = indicator.textOrange;
			playerHud.background.color = playerHud.backgroundOrange;
			playerHud.itemPopUp.SetBorderColor(playerHud.backgroundOrange);
			break;
			case PlayerColor.Yellow:
			border = yellowColorBorder;
			backgroundColor = yellowColorBackground;
			colorName = "Yellow";
			indicator.texture.color = indicator.yellow;
			indicator.text.color = indicator.textYellow;
			playerHud.background.color = playerHud.backgroundYellow;
			playerHud.itemPopUp.SetBorderColor(playerHud.backgroundYellow);
			break;
		}
		
		playerHud.hero.multiplayerGlow.SetColor(playerColor);
		
		// Init passes null, so the choice text is set only when a menu option triggered the
		// change.
		if (option) {
			option.SetChoiceText(colorName);
		}
		
		foreach (GUITexture theBorder in borders) {
			theBorder.color = border;
		}
		
		// background is optional; when it is not assigned, only the borders are tinted.
		if (background) {
			background.color = backgroundColor;
		}
	}
}
