/*
 * Regenerates hero health on a fixed tick from FixedUpdate. At each interval it adds the passive
 * and gear regeneration, plus a bonus while the shrine regeneration effect is active, and shows
 * floating text, particles, a combat log entry and a sound. It disables itself during the
 * one-hundred-health challenge, and does nothing while final punishments null health regeneration.
 */
using UnityEngine;
using System;
using System.Text;

public class HeroHealthRegen : MonoBehaviour {

	public Hero hero;

	public float lastTick;

	public ChallengeManager challengeManager;

	public void Start () {
		// Looked up in Start, because FixedUpdate reads it on every call.
		this.challengeManager = ChallengeManager.Get();
	}
	
	public void FixedUpdate () {
		if (this.challengeManager.currentChallenge.type == ChallengeType.OneHundredHealthChallenge) {
			this.GetComponent<HeroHealthRegen>().enabled = false;
			return;
		}
		if (this.hero.ui != null && this.hero.ui.punisher != null && this.hero.ui.punisher.finalPunishments.HealthRegenIsNulled() == false) {
			// The tick interval in seconds: 0.666 while the shrine effect is active, otherwise 1.
			float very = ShrineEffectsManager.Global.healthRegenEffectIsActive ? 0.666f : 1;
			if (this.hero.isAlive == true && Time.time >= this.lastTick + very) {
				int healthRegenAmount = this.hero.passives.healthRegen + this.hero.passives.gear_healthRegen;
				if (ShrineEffectsManager.Global.healthRegenEffectIsActive) {
					// The bonus is 5% of max health, rounded up: a maxHealth of 130 gives 7.
					healthRegenAmount += Mathf.CeilToInt(this.hero.maxHealth * 0.05f);
				}
				// Without the shrine effect, healing also waits until 3 seconds after the hero was
				// last hit.
				if (healthRegenAmount > 0 && this.hero.health < this.hero.maxHealth && (ShrineEffectsManager.Global.healthRegenEffectIsActive || Time.time >= this.hero.timeLastHit + 3)) {
					this.hero.stats.healthRecovered += healthRegenAmount;
					this.hero.health += healthRegenAmount;
					this.hero.heartSparkles.Emit(20);
					// Deactivating and then reactivating the gradient object makes its enable
					// logic run again.
					this.hero.heartGradient.gameObject.SetActive(false);
					this.hero.heartGradient.gameObject.SetActive(true);
					FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, "+" + healthRegenAmount + " " + LanguageManager.GetString("Passive_Health"), FloatingText.HeartColor, FloatingText.HealthReceivedFontSize - 2, this.hero);
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(LanguageManager.GetString("HealthRegen_YouRegeneratedXHealth"));
					stringBuilder.Replace("%COLOR_ON%", "<color=" + Heart.healingFontColor + ">");
					stringBuilder.Replace("%COLOR_OFF%", "</color>");
					stringBuilder.Replace("%NUMBER%", healthRegenAmount.ToString());
					this.hero.ui.combatLog.AddEntryWithTextures(stringBuilder.ToString(), this.hero.ui.combatLog.heartTexture, null, null);
					this.hero.ui.vm.PlaySoundEffect(this.hero.healthRegenSound);
				}
				// lastTick advances at every interval even when nothing was healed, which keeps
				// the tick rhythm steady.
				this.lastTick = Time.time;
			}
		}
	}

}
