/*
 * An interaction prompt drawn with legacy GUIText and GUITexture. Awake lowers the text 2 pixels
 * when there is no global GameInfo or only one hero, and sets the button label to an inline quad.
 * UpdateBackgroundWidth sizes the background to the text's screen width plus 20 px.
 * UpdateButtonMaterial picks the quad's material from the hero's interact button.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractionText : MonoBehaviour
{
	private void Awake()
	{
		if (!GameInfo.global || GameInfo.global.heroes.Count == 1)
		{
			this.thisGuiText.pixelOffset = new Vector2(this.thisGuiText.pixelOffset.x, this.thisGuiText.pixelOffset.y - 2f);
		}
		// The quad tag draws material 0 as a 20-pixel square inline, which UpdateButtonMaterial
		// later swaps for the button icon.
		this.controllerButton.text = "<quad material=0 size=20 x=0.0 y=0.0 width=1 height=1 />";
	}

	public void UpdateBackgroundWidth()
	{
		Rect pixelInset = this.background.pixelInset;
		// Adds 20 px to the text width: a 180 px wide text gives a 200 px background.
		pixelInset.width = this.thisGuiText.GetScreenRect().width + 20f;
		this.background.pixelInset = pixelInset;
	}

	public void UpdateButtonMaterial(Hero hero)
	{
		this.controllerButton.material = HeroInput.GetButtonMaterialFromButtonName(hero.input.interact.gamepadButtonString, hero);
	}

	[Header("Interaction Text")]
	public GUIText thisGuiText;

	public GUITexture background;

	public GUIText controllerButton;

	public GUITexture borderTop;

	public GUITexture borderBottom;

	public GUITexture borderLeft;

	public GUITexture borderRight;

	public Text canvasText;
}
