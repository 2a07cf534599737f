/*
 * A foot trigger: when it touches a "Block" tagged collider, it plays the landing sound at a
 * random pitch, shakes the screen and adds vibration to every hero.
 */
using UnityEngine;

public class RhinoCatFeetLanding : MonoBehaviour
{
	public AudioSource landingSound;
	public RhinoCatBoss rhinoCatBoss;
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Block"))
		{
			landingSound.pitch = Random.Range(0.9f, 1.1f);
			rhinoCatBoss.hero.ui.vm.PlaySoundEffect(landingSound);
			rhinoCatBoss.hero.ShakeScreen();
			for (int i = 0; i < GameInfo.global.heroes.Count; i++)
			{
				GameInfo.global.heroes[i].vibrator.AddVibration(0.3f, 0.1f);
			}
		}
	}
}
