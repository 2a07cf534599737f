/*
 * Applies damage to the boss while it is alive. It shows blood or sparks depending on the blood
 * setting, flashes the sprites and subtracts health. It then shows floating text, checks for the
 * halfway health globe, updates the blood sprites and plays a squeal.
 */
using UnityEngine;

[System.Serializable]
public class RhinoCatBossBody: BossBody
{
	public void DealDamage(int amount, bool flinch)
	{
		boss.health -= amount;
		// Health is clamped at 0, and Slay runs once, because later hits fail the isAlive check.
		if (boss.health <= 0)
		{
			boss.health = 0;
			boss.isAlive = false;
			boss.Slay();			
		}
	}

	public override void DealDamageAndStuff(int amount, Vector3 positionHit, bool flinch, bool isCrit)
	{
		if (boss.isAlive)
		{			
			boss.hero.ui.prefabMaster.CreateBloodSplat(positionHit);
			RhinoCatBoss rhinoBoss = (RhinoCatBoss)boss.GetComponent(typeof(RhinoCatBoss));
			if (SettingsManager.Global.savedSettings.allowBlood)
			{
				rhinoBoss.bloodSplash.transform.position = positionHit;
				// A critical hit emits 14 particles instead of 7.
				rhinoBoss.bloodSplash.Emit(isCrit ? 14 : 7);
			}
			else
			{
				ParticleManager.Global.familyFriendlyHitSparks.transform.position = positionHit;
				ParticleManager.Global.familyFriendlyHitSparks.Emit(45);
			}
			boss.GetComponent<SpriteHitFlasher>().FlashSprites();
			
			DealDamage(amount, flinch);
			FloatingText.CreateFloatingText(boss.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(amount), Color.white, FloatingText.DamageDealtFontSize, boss.hero);
			boss.DropHalfwayHealthGlobeIfNeeded();
			
			// Runs after DealDamage, so a killing blow shows the tier 3 sprites while its emitters
			// stay off.
			rhinoBoss.UpdateSpritesForBlood();
			
			rhinoBoss.squealSound.pitch = Random.Range(0.9f, 1.1f);
			boss.hero.ui.vm.PlaySoundEffect(rhinoBoss.squealSound);
		}
	}
}
