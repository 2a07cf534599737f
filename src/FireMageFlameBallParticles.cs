/*
 * Removes the ball's particle object 0.6 s after the hit, which is 0.1 s after the ball itself is
 * gone.
 */
using UnityEngine;
using InControl;

public class FireMageFlameBallParticles : MonoBehaviour
{
	public void DestroyInAMoment()
	{
		Invoke("DestroyThis", 0.6f);
	}
	
	public void DestroyThis()
	{
		Destroy(gameObject);
	}
}
