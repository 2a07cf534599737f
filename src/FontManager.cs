/*
 * Picks the button-icon material for a GUIText prompt and draws it as one inline image. Callers
 * pass a material from the ps3 set. When the given hero uses Xbox input, AssignMaterialToGuiText
 * swaps that material for the matching Xbox one before drawing. A null material clears the prompt
 * and restores the default font.
 */
using UnityEngine;
using InControl;

public class FontManager : MonoBehaviour {

	public Font defaultFont;

	/// <summary>
	/// The ps3 materials are the lookup keys: AssignMaterialToGuiText compares references against
	/// them, so a material outside this set is drawn unchanged even for Xbox players.
	/// </summary>
	public Material ps3UpMaterial;
	public Material ps3DownMaterial;
	public Material ps3LeftMaterial;
	public Material ps3RightMaterial;
	public Material ps3SelectMaterial;
	public Material ps3StartMaterial;
	public Material ps3TriangleMaterial;
	public Material ps3CircleMaterial;
	public Material ps3CrossMaterial;
	public Material ps3SquareMaterial;
	public Material ps3L1Material;
	public Material ps3L2Material;
	public Material ps3L3Material;
	public Material ps3R1Material;
	public Material ps3R2Material;
	public Material ps3R3Material;

	public Material xboxUpMaterial;
	public Material xboxDownMaterial;
	public Material xboxLeftMaterial;
	public Material xboxRightMaterial;
	public Material xboxBackMaterial;
	public Material xboxStartMaterial;
	public Material xboxYMaterial;
	public Material xboxBMaterial;
	public Material xboxAMaterial;
	public Material xboxXMaterial;
	public Material xboxLBMaterial;
	public Material xboxLTMaterial;
	public Material xboxL3Material;
	public Material xboxRBMaterial;
	public Material xboxRTMaterial;
	public Material xboxR3Material;

	public Hero hero;

	[Header("MFi Materials")]
	public Material mfiAMaterial;
	public Material mfiBMaterial;
	public Material mfiXMaterial;
	public Material mfiYMaterial;

	[Header("WiiU Materials")]
	public Material wiiuGamePadXMaterial;
	public Material wiiuGamePadYMaterial;

	void Awake () {
	}

	public void Start () {
		hero = Hero.GetHero();
	}

	/// <summary>
	/// Only LocalCoopSetupInputType.Xbox triggers a remap; every other input type keeps the ps3
	/// icon it was given. For example, ps3CrossMaterial with an Xbox hero becomes xboxAMaterial. h
	/// must be non-null whenever mat is non-null, because its input type is read.
	/// </summary>
	public void AssignMaterialToGuiText (Material mat, GUIText gText, Hero h) {
		if (mat != null) {
			if (h.GetPlayerInputType() == LocalCoopSetupInputType.Xbox) {
				if (mat == ps3UpMaterial) {
					mat = xboxUpMaterial;
				} else if (mat == ps3DownMaterial) {
					mat = xboxDownMaterial;
                } else if (mat == ps3LeftMaterial) {
					mat = xboxLeftMaterial;
				} else if (mat == ps3RightMaterial) {
					mat = xboxRightMaterial;
				} else if (mat == ps3SelectMaterial) {
					mat = xboxBackMaterial;
				} else if (mat == ps3StartMaterial) {
					mat = xboxStartMaterial;
				} else if (mat == ps3TriangleMaterial) {
					mat = xboxYMaterial;
				} else if (mat == ps3CircleMaterial) {
					mat = xboxBMaterial;
				} else if (mat == ps3CrossMaterial) {
					mat = xboxAMaterial;
				} else if (mat == ps3SquareMaterial) {
					mat = xboxXMaterial;
				} else if (mat == ps3L1Material) {
					mat = xboxLBMaterial;
				} else if (mat == ps3L2Material) {
					mat = xboxLTMaterial;
				} else if (mat == ps3L3Material) {
					mat = xboxL3Material;
				} else if (mat == ps3R1Material) {
					mat = xboxRBMaterial;
				} else if (mat == ps3R2Material) {
					mat = xboxRTMaterial;
				} else if (mat == ps3R3Material) {
					mat = xboxR3Material;
				}

			}

			// The font is cleared and the material set before the quad tag is written, so the
			// prompt shows one 24-unit image instead of glyphs.
			gText.font = null;
			gText.material = mat;
			gText.text = "<quad material=1 size=24 x=0.0 y=0.0 width=1 height=1 />";
			
		} else {
			// Null means no button: the default font comes back and the text is emptied, so no
			// icon from an earlier call stays on screen.
			gText.font = defaultFont;
			gText.material = null;
			gText.text = "";
		}
	}

}
