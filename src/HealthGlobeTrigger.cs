/*
 * Handles the health globe pickup. On the first hero-tagged collider to enter, every living hero
 * in GameInfo.global.heroes is healed by their own roll of a quarter to a third of max health and
 * gets a log entry, sound, particles and floating text. After that the globe is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class HealthGlobeTrigger : MonoBehaviour
{
	public HealthGlobe globe;
	
	public void OnTriggerEnter2D (Collider2D coll)
	{
		ProcessTrigger (coll);
	}
	
	void ProcessTrigger (Collider2D coll)
	{
		if (globe.hasBeenPickedUp) {
			return;
		}
		if (coll.gameObject.CompareTag ("Hero")) {
			for (int i = 0; i < GameInfo.global.heroes.Count; i++) {
				Hero hero = GameInfo.global.heroes [i];
				if (hero.isAlive) {
					globe.hasBeenPickedUp = true;
					// Example: maxHealth 12 rolls from 3.0 to about 4.0, which rounds to 3 or 4.
					int healthRecovered = Mathf.RoundToInt ((float)hero.maxHealth * Random.Range (0.25f, 0.333f));
					StringBuilder sb = new StringBuilder ();
					sb.Append (LanguageManager.GetString ("Combat_YouPickedUpHealthGlobeAndRecoveredXHealth"));
					sb.Replace ("%COLOR_A%", "<color=" + HealthGlobe.fontColor + ">");
					sb.Replace ("%COLOR_B%", "<color=" + Heart.healingFontColor + ">");
					sb.Replace ("%COLOR_OFF%", "</color>");
					sb.Replace ("%NUMBER%", healthRecovered.ToString ());
					hero.ui.combatLog.AddEntryWithTextures (sb.ToString (), hero.ui.combatLog.healthGlobeTexture, null, null);
					// The stat adds the full roll before health is clamped to maxHealth.
					hero.health += healthRecovered;
					hero.stats.healthRecovered += healthRecovered;
					if (hero.health > hero.maxHealth) {
						hero.health = hero.maxHealth;
					}
					
					hero.ui.vm.PlaySoundEffect (hero.healthGlobePickupSound);
					hero.healthGlobeHealingParticles.Emit (50);
					hero.heartSparkles.Emit (20);
					// Turning the gradient off and on again re-runs its enable logic.
					hero.heartGradient.gameObject.SetActive (false);
					hero.heartGradient.gameObject.SetActive (true);
					
					sb = new StringBuilder ();
					sb.Append ("+");
					sb.Append (LanguageManager.GetString ("Combat_XHealth"));
					sb.Replace ("%NUMBER%", healthRecovered.ToString ());
					FloatingText.CreateFloatingText (hero.floatingTextSpawnPoint.transform.position, sb.ToString (), FloatingText.HeartColor, FloatingText.HealthReceivedFontSize, hero);
					// Destroy takes effect at the end of the frame, so the loop still reaches the
					// remaining heroes.
					Destroy (globe.gameObject);
				}
			}
		}
	}
}
