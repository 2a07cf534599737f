/*
 * Builds the breadcrumb line by starting from the current category's breadcrumb name and walking
 * up the parent chain, putting each parent's name in front with " → ". For example, Weapons under
 * Items under Shop becomes "Shop → Items → Weapons". When there is more than one hero, the owning
 * player's name goes in front at the root.
 */
using UnityEngine;

public class MassiveGuiBreadcrumbTrail : MonoBehaviour
{
	public MassiveGui massiveGui;
	public GUIText text;
	public GUIText textShadow;

	//------------------------------------------------------------------------------

	public void UpdateText()
	{
		text.text = massiveGui.currentCategory.breadcrumbName;
		MassiveGuiCategory catJustDone = massiveGui.currentCategory;
		PrependParentName(catJustDone);
		// The shadow copies the text only after the whole path has been built.
		textShadow.text = text.text;
	}

	//---------------

	public void PrependParentName(MassiveGuiCategory catJustDone)
	{
		if (catJustDone.parentCategory != null)
		{
			text.text = catJustDone.parentCategory.breadcrumbName + " → " + text.text;
			PrependParentName(catJustDone.parentCategory); // Call this recursive function again until the current menu category is done >_>
		}
		else if (massiveGui.hero.ui.gameInfo.heroes.Count > 1)
		{
			// Reached only at the root category. It indexes playerNames with number - 1, so player
			// 1 maps to index 0.
			text.text = massiveGui.hero.ui.gameInfo.playerNames[massiveGui.hero.player.number - 1] + " → " + text.text;
		}
	}
}
