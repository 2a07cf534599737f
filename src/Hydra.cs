/*
 * Runs one hydra boss: it retargets the furthest-forward living hero, swaps body and head sprites
 * by health band, and carries out the whole death sequence. HydraBody subtracts damage, calls
 * UpdateSpritesForBlood, and calls Slay once health reaches zero. Slay grants loot, logs the kill
 * and shuts down every child behaviour. It then turns the body into gibs or smoke and asks
 * HydraManager whether any hydra is still alive. Only when none are does it open the chests, hand
 * out souls and report the achievement.
 */
using UnityEngine;
using System;
using System.Text;

[Serializable]
public class Hydra : Boss
{
	/// <summary>
	/// Rich-text colour placed around the marked part of the kill message in Slay.
	/// </summary>
	public static string fontColor = "#849862";
	
	/// <summary>
	/// Head whose sounds and sprite give hit and death feedback, and whose position is where loot
	/// spawns.
	/// </summary>
	public HydraHead head;
	public ParticleSystem bloodSplash;
	public ParticleSystem vomitExplosion;
	/// <summary>
	/// Every renderer here gets the same body sprite, chosen in UpdateSpritesForBlood.
	/// </summary>
	public SpriteRenderer[] bodySpriteRenderers;
	/// <summary>
	/// bodySprites and headSprites are indexed 0 to 3 by health band, so each needs at least four
	/// entries.
	/// </summary>
	public Sprite[] bodySprites;
	public Sprite[] headSprites;
	/// <summary>
	/// Multiplier on HydraHead's vomit delays and jaw durations, set in Start: 0.5 halves every
	/// wait, so attacks come twice as often.
	/// </summary>
	public float attackSpeed;
	/// <summary>
	/// Position among the hydras; HydraBody reads 1 to 3 to check whether the earlier entries of
	/// HydraManager.hydras are dead.
	/// </summary>
	public int number;

	/// <summary>
	/// Read and written by HydraBody.DealDamage so the head flinches at most once per 2 seconds
	/// while an earlier hydra still counts as alive.
	/// </summary>
	public float timeLastFlinched;

	public void Start()
	{
		this.gameObject.name = LanguageManager.GetString("Character_Hydra");

		// 2x speed punish?
		attackSpeed = hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast() ? .5f : 1f;
	}

	public void Update()
	{
		// With one hero the target never changes. With several, the living hero with the largest x
		// becomes the target, and if none are alive the current target is kept.
		if (hero.ui.gameInfo.heroes.Count > 1)
		{
			Hero furthestForwardHero = null;

			foreach (Hero hero in hero.ui.gameInfo.heroes)
			{
				if (hero.isAlive)
				{
					if (furthestForwardHero == null
						|| hero.transform.position.x > furthestForwardHero.transform.position.x)
					{
						furthestForwardHero = hero;
					}
				}
			}

			// Switch target to the furthest forward living hero if she is different than the current target
			if (furthestForwardHero != null) this.hero = furthestForwardHero;
		}
	}

	public override void Slay()
	{
		base.Slay();

		StringBuilder sb = new StringBuilder();
		sb.Append(LanguageManager.GetString("Hydra_YouDestroyedHydraHead"));
		// The localized message contains %COLOR_ON% and %COLOR_OFF% markers, which become Unity
		// rich-text colour tags.
		sb.Replace("%COLOR_ON%", "<color=" + fontColor + ">");
		sb.Replace("%COLOR_OFF%", "</color>");

		hero.ui.combatLog.AddEntryWithTextures(sb.ToString(), hero.ui.combatLog.skullTexture);
		hero.stats.enemiesSlain++;

		// isAlive must be false before the HydrasAreAlive check below; otherwise this hydra would
		// count itself as alive and the final rewards would not run.
		isAlive = false;
		Destroy(healthBar.gameObject);
		head.deathSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		hero.ui.vm.PlaySoundEffect(head.deathSound);

		if (!hero.ui.punisher.finalPunishments.NoCoinsFromSlainEnemies())
		{
			// Integer Random.Range excludes its maximum, so the base is 12 to 22 before the
			// passive bonuses are added.
			int coinAmount = UnityEngine.Random.Range(12, 23) + Coin.GetExtraCoinsFromAllHeroPassives(hero);
			
			int total10Coins = 0;
			// While at least 15 remain, 10 singles are swapped for one 10-coin, which leaves 5 to
			// 14 singles. Example: 34 gives two 10-coins and 14 singles, still worth 34.
			while (coinAmount >= 15)
			{
				total10Coins++;
				coinAmount -= 10;
			}
			
			for (var i = 0; i < coinAmount; i++)
			{
				Monster.MakeLootFly(hero.ui.poolManager.PutCoinAtPosition(head.transform.position).gameObject);
			}
			
			for (var k = 0; k < total10Coins; k++)
			{
				Monster.MakeLootFly(hero.ui.poolManager.PutCoinAtPosition(head.transform.position, 10).gameObject);
			}
		}
		
		if (!hero.ui.punisher.finalPunishments.NoHeartsFromSlainEnemies() && ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge)
		{
			Monster.MakeLootFly(hero.ui.poolManager.PutHeartAtPosition(head.transform.position).gameObject);
		}

		hero.ui.gameInfo.ExecuteHealthOnKillForAllHeroes();

		// Remove all the joints
		foreach (HingeJoint2D midHinge in transform.GetComponentsInChildren<HingeJoint2D>())
		{
			((HingeJoint2D)midHinge.GetComponent(typeof(HingeJoint2D))).enabled = false;
		}

		// Disable all the head spawners
		foreach (HydraHead head in transform.GetComponentsInChildren<HydraHead>())
		{
			HydraHead hydraHead = (HydraHead)head.GetComponent(typeof(HydraHead));
			// Cancelling and disabling stops the head's scheduled vomit phases, its look-at in
			// Update, and each mover's oscillation.
			hydraHead.CancelInvoke();
			hydraHead.enabled = false;

			foreach (HydraHeadMover headPart in hydraHead.headMovers)
			{
				headPart.CancelInvoke();
				headPart.enabled = false;
			}
			
			// Allow jaw to sink with the head after death
			hydraHead.jaw.sr.transform.parent = transform;
		}
		
		foreach (HydraHeadFlinch head in transform.GetComponentsInChildren<HydraHeadFlinch>())
		{
			// This stops any flinch in progress, including a pending BeginRecovering, so Unflinch
			// cannot later re-enable the head and restart vomiting.
			HydraHeadFlinch hydraHeadFlinch = (HydraHeadFlinch)head.GetComponent(typeof(HydraHeadFlinch));
			hydraHeadFlinch.CancelInvoke();
			hydraHeadFlinch.enabled = false;
		}
		
		// Disable all nostril spray particle systems 
		foreach (HydraNostril nostrill in transform.GetComponentsInChildren<HydraNostril>())
		{
			HydraNostril hydraNostril = (HydraNostril)nostrill.GetComponent(typeof(HydraNostril));
			hydraNostril.CancelInvoke();
			hydraNostril.enabled = false;
			// Turning emission off stops new spray while letting particles already emitted finish.
			hydraNostril.GetComponent<ParticleSystem>().enableEmission = false;
		}
		
		// Disable slimes
		foreach (HydraBodyBase child in transform.GetComponentsInChildren<HydraBodyBase>() )
		{
			HydraBodyBase body = child.GetComponent<HydraBodyBase>();
			body.CancelInvoke();
			body.enabled = false;
		}
		
		// MAKE CHIP CHOPS!! BEEP BEEP!!
		foreach (Rigidbody2D rb in transform.GetComponentsInChildren<Rigidbody2D>())
		{
			// if regular blood
			if (SettingsManager.Global.savedSettings.allowBlood)
			{
				// Each piece is retagged and moved to another layer as a gib, then flung upward
				// with force 300 to 500 and sideways up to 500 in either direction.
				rb.gameObject.tag = "Gib";
				rb.gameObject.layer = 22;

				float xComp = UnityEngine.Random.Range(-500f, 500f);
				float yComp = UnityEngine.Random.Range(300f, 500f);

				Rigidbody2D rigidbody = rb.GetComponent<Rigidbody2D>();
				rigidbody.isKinematic = false;
				rigidbody.mass = 2f;
				rigidbody.angularDrag = .15f;
				
				// Chip, chop!! BEEP BEEP!!!
				rigidbody.AddForce(new Vector2(xComp, yComp));
				rigidbody.AddTorque(UnityEngine.Random.Range(-90f, 90f));
			}
			// else it's old skool, family friendly
			else
			{
				// With blood off, each piece is replaced by smoke and sparks at its position and
				// then hidden.
				ParticleManager.Global.smokePuffs.transform.position = rb.transform.position;
				ParticleManager.Global.smokePuffs.Emit(30);
				
				ParticleManager.Global.familyFriendlyHitSparks.transform.position = rb.transform.position;
				ParticleManager.Global.familyFriendlyHitSparks.Emit(45);
				
				rb.gameObject.SetActive(false);
			}
		}

		foreach (ParticleSystem ps in transform.GetComponentsInChildren<ParticleSystem>())
		{
			ParticleSystem particle = ps.GetComponent<ParticleSystem>();

			// Only the two blood spout systems burst on death; every other child particle system
			// stops emitting.
			if (ps.gameObject.name == "BloodSpoutA" || ps.gameObject.name == "BloodSpoutB")
			{
				particle.Play();
				particle.Emit(UnityEngine.Random.Range(30, 51));
				vomitExplosion.transform.position = ps.transform.position;
				vomitExplosion.Emit(UnityEngine.Random.Range(55, 76));

				GameObject bleed;
				bleed = hero.ui.prefabMaster.CreateBloodSplat(ps.transform.position);
				// The tint is applied only when a splat object was returned.
				if (bleed)
				{
					bleed.GetComponent<SpriteRenderer>().color = bloodColor;
				}
			}
			else
			{
				particle.enableEmission = false;
			}
		}

		// HydraManager is found by tag; this branch runs only for the hydra whose death leaves
		// none alive.
		if (!GameObject.FindGameObjectWithTag("HydraManager").GetComponent<HydraManager>().HydrasAreAlive())
		{
			OpenTreasureChests();

			hero.ui.combatLog.AddEntry(LanguageManager.GetString("Hydra_TheHydraHasBeenSlain"));
			hero.eventsCompleted++;

			foreach (Hero h in hero.ui.gameInfo.heroes)
			{
				// Each hero gets 6 souls plus both extra-soul passives. Example: extraSouls 1 and
				// gear 0 give 7, with the first at the centre and six scattered up to 1 unit away.
				for (var i = 0; i < 6 + h.passives.extraSouls + h.passives.gear_extraSouls; i++)
				{
					if (i == 0)
					{
						hero.ui.poolManager.PutSoulAtPosition(this.transform.position, h);
					}
					else
					{
						hero.ui.poolManager.PutSoulAtPosition(
							this.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)), h);
					}
				}
			}

			if (hero.CanSubmitAchievements())
			{
				hero.ui.achievementHelper.SendMessage("HydraSlain");
			}
		}
	}

	public void UpdateSpritesForBlood()
	{
		if (SettingsManager.Global.savedSettings.allowBlood)
		{
			// Multiplying by 1f avoids integer division. Example: 70 of 100 gives 0.7, which picks
			// stage 1; stage 0 applies only at exactly full health.
			float perc = health * 1f / maxHealth;
			
			Sprite bodySprite = null;
			
			// 4 stages of blood appearance: full health/66% and up/33% and up/below 33%
			if (health == maxHealth)
			{
				bodySprite = bodySprites[0];
				head.GetComponent<SpriteRenderer>().sprite = headSprites[0];
			}
			else if (perc >= .66f)
			{
				bodySprite = bodySprites[1];
				head.GetComponent<SpriteRenderer>().sprite = headSprites[1];
			}
			else if (perc >= .33f)
			{
				bodySprite = bodySprites[2];
				head.GetComponent<SpriteRenderer>().sprite = headSprites[2];
			}
			else
			{
				bodySprite = bodySprites[3];
				head.GetComponent<SpriteRenderer>().sprite = headSprites[3];
			}
			
			foreach (SpriteRenderer sr in bodySpriteRenderers)
			{
				sr.sprite = bodySprite;
			}
		}
	}
}
