/*
 * Positions the four strips of the selection frame 2 px outside the selected item's background
 * inset in the current category. For an inset at x 10, y 20, 100×30, top is at x 8, y 52, width
 * 104; right is at x 112, y 18, height 35; bottom is at x 8, y 18; left is at x 8, y 18, height
 * 35. When nothing is selected the frame stays where it was.
 */
using UnityEngine;

public class MassiveGuiPanelItemSelector : MonoBehaviour
{
	public MassiveGuiPanelLeft panel;
	public GUITexture top;
	public GUITexture right;
	public GUITexture bottom;
	public GUITexture left;

	//------------------------------------------------------------------------------

	public void UpdatePosition()
	{
		int offset = 2;

		MassiveGuiPanelItem selectedItem = panel.massiveGui.currentCategory.selectedItem;

		if (selectedItem != null)
		{
			Rect topPixelInset = top.pixelInset;
			topPixelInset.x = selectedItem.background.pixelInset.x - offset;
			topPixelInset.y = selectedItem.background.pixelInset.y + selectedItem.background.pixelInset.height + offset;
			topPixelInset.width = selectedItem.background.pixelInset.width + offset * 2;
			top.pixelInset = topPixelInset;

			Rect rightPixelInset = right.pixelInset;
			rightPixelInset.x = selectedItem.background.pixelInset.x + selectedItem.background.pixelInset.width + offset;
			rightPixelInset.y = selectedItem.background.pixelInset.y - offset;
			rightPixelInset.height = selectedItem.background.pixelInset.height + offset * 2 + 1;
			right.pixelInset = rightPixelInset;

			Rect bottomPixelInset = bottom.pixelInset;
			// Bottom and left copy the values just written to top and right, so those two must be
			// set first.
			bottomPixelInset.x = top.pixelInset.x;
			bottomPixelInset.y = selectedItem.background.pixelInset.y - offset;
			bottomPixelInset.width = top.pixelInset.width;
			bottom.pixelInset = bottomPixelInset;

			Rect leftPixelInset = left.pixelInset;
			leftPixelInset.x = selectedItem.background.pixelInset.x - offset;
			leftPixelInset.y = right.pixelInset.y;
			leftPixelInset.height = right.pixelInset.height;
			left.pixelInset = leftPixelInset;
		}
	}
}
