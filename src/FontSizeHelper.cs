/*
 * Cycles a shared font scale through 1, 2 and 3, saves it to player prefs and resizes the room
 * name label, its background and the main menu texts. The scale is static, so every instance
 * shares it.
 */
using UnityEngine;

public class FontSizeHelper : MonoBehaviour {

	public static int defaultFontSize = 16;
	public static int fontScale = 1;

	public Hero hero;

	public void Start () {
		fontScale = 1;
	}

	/// <summary>
	/// 3 wraps back to 1, so repeated calls go 1, 2, 3, 1.
	/// </summary>
	public void IncrementFontSize () {
		fontScale++;
		if (fontScale > 3) {
			fontScale = 1;
		}
		PlayerPrefs.SetInt("FontScale", fontScale);
		PlayerPrefsManager.SavePlayerPrefs();
		UpdateFontSizes();
	}

	public void UpdateFontSizes () {
		int newFontSize = defaultFontSize * fontScale;

		hero.ui.roomName.GetComponent<GUIText>().fontSize = newFontSize;
		GUITexture background = hero.ui.roomName.GetComponent<RoomNumber>().GetBackground();
		Rect inset = background.pixelInset;
		// The background height is the font size plus 8 pixels on each side plus 1, so at scale 2
		// it is 32 + 16 + 1 = 49.
		inset.height = newFontSize + (8 * 2) + 1;
		background.pixelInset = inset;
		hero.levelCreator.UpdateRoomNameGUI();

		MassiveGui gui = hero.ui.massiveGui;
		gui.titleText.fontSize = 32 * fontScale;
		gui.titleTextShadow.fontSize = 32 * fontScale;
		gui.breadcrumbTrail.text.fontSize = 14 * fontScale;
		gui.breadcrumbTrail.textShadow.fontSize = 14 * fontScale;
		gui.actions.fontSize = 14 * fontScale;
		gui.actionsShadow.fontSize = 14 * fontScale;
	}
}
