/*
 * Flies a level-up soul toward its hero and applies its reward on arrival. Each physics step,
 * within 0.5 units of the hero it plays effects, grants by soulType (1: +1 max health, 2: +1 base
 * damage, 3: shows passive text) and destroys itself; otherwise it moves closer with growing
 * speed.
 */
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class LevelUpStatueSoul : Soul
{
	public override void FixedUpdate()
	{
		bool flag = false;
		// Arrival applies the shared effects for any soulType; values other than 1 to 3 get only
		// these before the soul is destroyed.
		if (Vector3.Distance(base.GetComponent<Rigidbody2D>().position, this.hero.GetComponent<Rigidbody2D>().position) <= 0.5f)
		{
			this.hero.soulDustSound.pitch = UnityEngine.Random.Range(0.8f, 1f);
			this.hero.ui.vm.PlaySoundEffect(this.hero.soulDustSound);
			// Toggled off and back on so the gradient object is re-enabled even when already
			// active.
			this.hero.soulGradient.gameObject.SetActive(false);
			this.hero.soulGradient.gameObject.SetActive(true);
			CombatLog combatLog = this.hero.ui.combatLog;
			switch (this.soulType)
			{
			case 1:
			{
				this.hero.vibrator.AddVibration(0.25f, 0.1f);
				this.hero.soulDustRed.Emit(20);
				this.hero.maxHealth++;
				this.hero.stats.healthRecovered++;
				// Max health always rises; the hero is healed to full only if alive.
				if (this.hero.isAlive)
				{
					this.hero.health = this.hero.maxHealth;
				}
				this.hero.ui.vm.PlaySoundEffect(this.hero.maxHealthIncreaseSound);
				this.hero.ui.EmitMaxHealthIncreasedSparkles();
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("+1 ");
				stringBuilder.Append(LanguageManager.GetString("MassiveGui_MaxHealth_Caps"));
				FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, stringBuilder.ToString(), Color.white, FloatingText.HealthReceivedFontSize, this.hero);
				this.hero.ui.combatLog.AddEntryWithTextures(LanguageManager.GetString("Soul_YouGainedPlus1MaxHealth"), combatLog.heartTexture, combatLog.plusTexture, combatLog.soulTexture);
				break;
			}
			case 2:
			{
				this.hero.vibrator.AddVibration(0.25f, 0.1f);
				this.hero.soulDustGreen.Emit(20);
				this.hero.baseDamage++;
				this.hero.ui.EmitAttackPowerIncreasedSparkles();
				this.hero.ui.vm.PlaySoundEffect(this.hero.maxHealthIncreaseSound);
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("+1 ");
				stringBuilder.Append(LanguageManager.GetString("Vial_AttackPower"));
				FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, stringBuilder.ToString(), Color.white, FloatingText.HealthReceivedFontSize, this.hero);
				this.hero.ui.combatLog.AddEntryWithTextures(LanguageManager.GetString("Soul_YouGainedPlus1BaseDamage"), combatLog.plusTexture, combatLog.plusTexture, combatLog.soulTexture);
				break;
			}
			case 3:
			{
				this.hero.vibrator.AddVibration(0.25f, 0.1f);
				this.hero.soulDustPurple.Emit(20);
				// passiveText is set by the statue when it spawns a purple soul.
				FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, this.passiveText, Color.white, FloatingText.HealthReceivedFontSize, this.hero);
				this.hero.ui.vm.PlaySoundEffect(this.hero.maxHealthIncreaseSound);
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(LanguageManager.GetString("Soul_YouGained_Colon"));
				stringBuilder.Append(" ");
				stringBuilder.Append(this.passiveText);
				// Japanese text gets no trailing period.
				if (LanguageManager.Global.currentLanguage != Language.Japanese)
				{
					stringBuilder.Append(".");
				}
				this.hero.ui.combatLog.AddEntryWithTextures(stringBuilder.ToString(), combatLog.plusTexture, combatLog.plusTexture, combatLog.soulTexture);
				break;
			}
			}
			flag = true;
		}
		if (flag)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		base.GetComponent<Rigidbody2D>().velocity *= 0.9f * Time.deltaTime;
		// Moves speed * fixedDeltaTime toward the hero, and speed grows by 5 per second of physics
		// time; e.g. starting at 2 it reaches 7 after one second.
		base.GetComponent<Rigidbody2D>().position = Vector3.MoveTowards(base.GetComponent<Rigidbody2D>().position, this.hero.GetComponent<Rigidbody2D>().position, this.speed * Time.fixedDeltaTime);
		this.speed += 5f * Time.fixedDeltaTime;
	}

	public int soulType;

	public string passiveText;
}
