/*
 * Each LateUpdate, positions a screen-space GUITexture bar under the collider centre of the hero
 * being revived. It fills the gradient in proportion to the revive timer.
 */
using UnityEngine;

public class ReviveBar : MonoBehaviour
{
	public RevivingAHero revivingAHero;
	public GUITexture background;
	public GUITexture gradient;
	
	public void LateUpdate()
	{
		// Pins the transform at the origin so the pixelInset values act as plain screen pixels.
		transform.position = Vector3.zero;
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(revivingAHero.heroBeingRevived.transform.TransformPoint((Vector3)revivingAHero.heroBeingRevived.GetComponent<BoxCollider2D>().offset));
		
		Rect backgroundInset = background.pixelInset;
		backgroundInset.x = screenPoint.x - (background.pixelInset.width * 0.5f);
		backgroundInset.y = screenPoint.y - 30;
		background.pixelInset = backgroundInset;
		
		Rect gradientInset = gradient.pixelInset;
		// The gradient sits 1 px inside the background's corner.
		gradientInset.x = background.pixelInset.x + 1;
		gradientInset.y = background.pixelInset.y + 1;
		gradient.pixelInset = gradientInset;
		
		
		float maxWidth = 82;
		Rect rect2 = gradient.pixelInset;
    	// At 50% progress the width is 41 px; at 100% it is 82 px.
    	rect2.width = Mathf.Lerp(0f, maxWidth, revivingAHero.ssh.GetPercentage());
    	gradient.pixelInset = rect2;
	}
}
