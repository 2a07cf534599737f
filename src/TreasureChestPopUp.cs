/*
 * Places a loot popup above a chest and points a triangle at it. SetText lets the base class fill
 * in the text and report whether the loot is an upgrade. It then converts the chest and lid
 * positions to screen pixels, moves the popup there and shows it. Update hides the object again on
 * its next run, so the popup stays up only while SetText keeps being called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class TreasureChestPopUp : HeroEquipmentText
{
	public TreasureChest chest;
	public GUITexture triangle;
	public bool lootIsAnUpgrade;

	public override bool SetText( string newTitleText, Color newTitleColor, int newStars, string newDescription, GameObject correspondingGameObject, Hero hero )
	{
		lootIsAnUpgrade = base.SetText( newTitleText, newTitleColor, newStars, newDescription, correspondingGameObject, hero );

		//adjust the text box so that it's above the correct chest
		Camera camera = Camera.main;
		Vector2 chestPoint = camera.WorldToScreenPoint( chest.transform.position );
		Vector2 chestPointAboveLid = camera.WorldToScreenPoint(new Vector2(chest.transform.position.x, chest.lid.bounds.max.y));

		Vector3 myPos = transform.position;
		// Transform positions for GUI elements are fractions of the screen, so pixels are divided
		// by the screen size; for example, a chest at 500 px with a 200 px wide box on a 1000 px
		// screen gives (500 - 10 - 100) / 1000 = 0.39.
		myPos.x = (chestPoint.x - 10f - (background.pixelInset.width * 0.5f)) / (float)Screen.width;
		// Height goes through Mathf.Abs because a pixelInset height can be negative; the fixed 29
		// pixels lift the box clear of the lid top.
		myPos.y = ((chestPointAboveLid.y + 10 + 5 + 14 + Mathf.Abs(background.pixelInset.height))) / (float)Screen.height;
		
		transform.position = myPos;

		//Move the triangle
		Rect triangleRect = triangle.pixelInset;
		triangleRect.x = background.pixelInset.x + ( background.pixelInset.width * 0.5f ) - ( triangle.pixelInset.width * 0.5f );
		// Centres the triangle under the background and sets it just below the background's bottom
		// edge, so it points down at the chest.
		triangleRect.y = background.pixelInset.y - Mathf.Abs( background.pixelInset.height ) - triangle.pixelInset.height;
		triangle.pixelInset = triangleRect;

		gameObject.SetActive( true );

		return lootIsAnUpgrade;
	}

	public void Update()
	{
		gameObject.SetActive( false );
	}
}
