/*
 * Repeats a low-health warning every second while the hero is alive and health is low. Each Warn
 * call plays the sound, keeps this component enabled, shows the blood radius overlay and schedules
 * itself again. Once the condition fails, the component is disabled and no further call is
 * scheduled. HeroBloodRadiusOverlay reads this component's enabled flag.
 */
using UnityEngine;

public class HeroHealthWarning : MonoBehaviour {

	public Hero hero;

	public void Awake () {
		this.hero = this.GetComponent<Hero>();
	}

	public void Warn () {
		if (this.hero.HealthIsLow() && this.hero.isAlive) {
			this.GetComponent<HeroHealthWarning>().enabled = true;
			this.hero.ui.vm.PlaySoundEffect(this.hero.healthWarningSound);
			this.Invoke("Warn",1);
			if (this.hero.ui.heroBloodRadiusOverlay.gameObject.activeSelf == false) {
				this.hero.ui.heroBloodRadiusOverlay.gameObject.SetActive(true);
			}
		} else {
			this.GetComponent<HeroHealthWarning>().enabled = false;
		}
	}

}
