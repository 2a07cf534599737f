/*
 * Once the ball leaves the screen it is destroyed 3 s later, and this helper does not cancel that
 * if the ball reappears.
 */
using UnityEngine;
using InControl;

public class FireMageFlameBallVisibilityHelper : MonoBehaviour
{
	public FireMageFlameBall ball;
	
	public void OnBecameInvisible()
	{
		ball.Invoke("DestroyGameObject", 3.0f);
	}
}
