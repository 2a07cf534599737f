using UnityEngine;
using System;

[Serializable]
public class HydraBody : BossBody 
{
	public HydraBody bodyAbove;
	public HydraBodyPart part;

	public void Update()
	{
		transform.LookAt(bodyAbove.transform.position);
		transform.localRotation = Quaternion.Euler(0f, 0f, transform.localEulerAngles.x);
	}
	
	public void DealDamage(int amount, bool flinch)
	{
		this.boss.health -= amount;

		Hydra hydra = (Hydra)this.boss.GetComponent(typeof(Hydra));
		hydra.UpdateSpritesForBlood();
		this.boss.DropHalfwayHealthGlobeIfNeeded();

		

		if (this.boss.health <= 0)
		{
			this.boss.health = 0;
			this.boss.isAlive = false;
			this.boss.Slay();
		}
		else // they're still alive, so let's flinch and play sounds!
		{
			HydraHead head = hydra.head;

			switch (part)
			{
			case HydraBodyPart.Head:
				head.hitSound.pitch = UnityEngine.Random.Range(0.9f, 1.2f);
				this.boss.hero.ui.vm.PlaySoundEffect(head.hitSound);
				
				// If this hydra is the last hydra or if all the previous hydras are dead, then we should allow flinching
				// as usual. Otherwise, continual hits on the last remaining hydra head will cause it to flinch over
				// and over ... and over ... and over, because the previous hydras are already slain, but technically
				// they aren't finished scaling down so they're still considered to be alive, and as such this is an 
				// infinite loop. Gah, so annoying.
				
				HydraManager manager = GameObject.FindWithTag("HydraManager").GetComponent<HydraManager>();
				
				bool previousHydrasAreDead = false;
				
				switch (hydra.number)
				{
				case 1:
					previousHydrasAreDead = true;
					break;
				case 2:
					if (!manager.hydras[0].isAlive) previousHydrasAreDead = true;
					break;
				case 3:
					if (!manager.hydras[0].isAlive && !manager.hydras[1].isAlive) previousHydrasAreDead = true;
					break;
				}

				if (previousHydrasAreDead ||							// All previous hydras are dead, so flinch all you want!
					(Time.time >= head.hydra.timeLastFlinched + 2f))    // You can flinch every 2 seconds regardless of HYDRA. Good hitting!
				{
					if (!previousHydrasAreDead) head.hydra.timeLastFlinched = Time.time;

					head.GetComponent<HydraHeadFlinch>().Flinch();
				}
				break;
				
			case HydraBodyPart.Body:
				head.hitSound.pitch = UnityEngine.Random.Range(0.8f, 0.9f);
				this.boss.hero.ui.vm.PlaySoundEffect(head.hitSound);
				break;
			}

		}
	}

	public override void DealDamageAndStuff(int amount, Vector3 positionHit, bool flinch, bool isCrit)
	{
		if ( this.boss.isAlive ) {
			if (SettingsManager.Global.savedSettings.allowBlood)
			{
				GameObject bloodSpurt = this.boss.hero.ui.prefabMaster.CreateBloodSplat(positionHit);
				bloodSpurt.GetComponent<SpriteRenderer>().color = this.boss.bloodColor;

				Hydra hydra = (Hydra)this.boss.GetComponent(typeof(Hydra));

				hydra.bloodSplash.transform.position = positionHit;
				hydra.bloodSplash.Emit(isCrit ? 20 : 10);
			}
			else
			{
				ParticleManager.Global.familyFriendlyHitSparks.transform.position = positionHit;
				ParticleManager.Global.familyFriendlyHitSparks.Emit(30);
			}

			SpriteHitFlasher flasher = (SpriteHitFlasher)this.boss.GetComponent(typeof(SpriteHitFlasher));
			flasher.FlashSprites();
			this.DealDamage(amount, flinch);
			FloatingText.CreateFloatingText(positionHit, FloatingText.FormatDamageForText(amount), Color.white, FloatingText.DamageDealtFontSize, this.boss.hero);
		}
	}
}
