/*
 * Turns the collider on when the renderer becomes visible and off when it becomes invisible, so
 * off-screen objects stop colliding.
 */
using UnityEngine;

public class RendererTriggerToggler : MonoBehaviour
{
	public Renderer thisRenderer;
	public Collider2D thisCollider2D;
	
	private void ToggleAsRequired()
	{
		if (thisRenderer && thisRenderer.isVisible)
		{
			if (!thisCollider2D.enabled)
			{
				thisCollider2D.enabled = true;
			}
		}
		else
		{
			// Reached also when thisRenderer is missing, which disables the collider.
			if (thisCollider2D && thisCollider2D.enabled)
			{
				thisCollider2D.enabled = false;
			}
		}
	}
		
	private void OnBecameVisible()
	{
		ToggleAsRequired();
	}
	
	private void OnBecameInvisible()
	{
		ToggleAsRequired();
	}
}
