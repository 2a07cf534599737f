/*
 * Drives a boss fight through a chain of Invoke calls. Init sets stats and schedules
 * PerformRandomAttack. Each attack either leaps at a hero and then back to startingPosition, or
 * turns away and fires a projectile from every spike before facing the hero again. Each path
 * schedules the next attack. Any hero's attack release or block press forces an immediate attack.
 * isDoingShootingSequence blocks new attacks and leaps until the shooting sequence ends. Damage
 * arrives through RhinoCatBossBody, which calls UpdateSpritesForBlood and, at zero health, Slay.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RhinoCatBoss : Boss
{
	public Vector3 startingPosition;
	public RhinoCat rhinoCat;
	public GameObject spikeProjectilePrefab;
	/// <summary>
	/// Each spike renderer is both a visual and a firing point: ShootSpikes spawns one projectile
	/// at each renderer's position and rotation.
	/// </summary>
	public List<SpriteRenderer> spikes = new List<SpriteRenderer>();
	public AudioSource shootSpikesSound;
	public AudioSource feetLandingSound;
	public List<GameObject> feetFloorCheckers = new List<GameObject>();
	public ParticleSystem jumpParticles;
	public ParticleSystem landingParticles;
	public bool isDoingShootingSequence;
	public ParticleSystem bloodSplash;
	public SpriteRenderer body;
	public SpriteRenderer head;
	public List<Sprite> bodySprites = new List<Sprite>();
	public List<Sprite> headSprites = new List<Sprite>();
	public AudioSource squealSound;
	public RhinoCatTail tail;
	public AudioSource deathSound;
	public ParticleSystem bodyBloodSplash1;
	public ParticleSystem bodyBloodSplash2;
	public ParticleSystem bodyBloodSplash3;
	public ParticleSystem headBloodSplash1;
	public ParticleSystem headBloodSplash2;
	public ParticleSystem headBloodSplash3;

	public QuestGiver ladyT;
	/// <summary>
	/// Goes from 0 at full health to 3 below a third of health; each rise advances ladyT's
	/// conversation.
	/// </summary>
	public int healthTier;
	/// <summary>
	/// A multiplier on attack delays: 0.5 halves them under the attack-twice-as-fast punishment.
	/// </summary>
	public float attackSpeed;

	public static string fontColor = "#e49600";
	public bool hasBeenInitialised;
	
	public void Start()
	{
		hero = Hero.GetHero();
		attackSpeed = hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast() ? 0.5f : 1;
		Init();
	}
	
	public void Init()
	{
		gameObject.name = LanguageManager.GetString("Character_MrBigguns");
		hasBeenInitialised = true;
		startingPosition = transform.position;
		LevelCreator levelCreator = hero.levelCreator;
		baseDamage = levelCreator.biggunsStats.damage;
		// Health scales with party size: a stat of 300 with two heroes gives 600.
		maxHealth = levelCreator.biggunsStats.health * hero.ui.gameInfo.heroes.Count;
		health = maxHealth;
		gameObject.tag = "Boss";
		GetComponent<RhinoCatBoss>().enabled = true;
		healthTier = 0;
		if (ladyT != null)
		{
			ladyT.conversation.Advance();
		}
		// Starts the attack chain 1–2 s after Init, scaled by attackSpeed.
		Invoke("PerformRandomAttack", Random.Range(1f, 2f) * attackSpeed);
	}
	
	public void OnDisable()
	{
		// Stops the pending attack chain and clears the shooting flag, so a later re-enable can
		// attack again.
		CancelInvoke();
		isDoingShootingSequence = false;
	}
	
	public void OnEnable()
	{
		// Only restarts the chain after Init, which schedules the first attack itself.
		if (hasBeenInitialised)
		{
			Invoke("PerformRandomAttack", Random.Range(1.75f, 2f) * attackSpeed);
		}
	}
	
	public void UpdateSpritesForBlood()
	{
		bool bloodEnabled = SettingsManager.Global.savedSettings.allowBlood;
		// Multiplying by 1f makes the division floating point: 300 of 600 gives 0.5, which is tier
		// 2.
		float percentageOfHealth = health / (maxHealth * 1f);
		int index = 0;
	
		// Tiers: full health 0, at least 66.6% tier 1, at least 33.3% tier 2, otherwise 3. Blood
		// emitters are only switched on, never off, here.
		if (health == maxHealth)
		{
			index = 0;
			SetHealthTier(0);
		}
		else
		if (percentageOfHealth >= 0.666f)
		{
			if (bloodEnabled)
			{
				index = 1; //bleeding a little
				// Skipped at zero health, so the killing blow does not restart emitters that Slay
				// just stopped.
				if (health > 0)
				{
					bodyBloodSplash1.enableEmission = true;
					headBloodSplash1.enableEmission = true;
				}
			}
			
			SetHealthTier(1);
		}
		else
		if (percentageOfHealth >= 0.333f)
		{
			if (bloodEnabled)
			{
				index = 2; //bleeding a little more
				if (health > 0)
				{
					bodyBloodSplash2.enableEmission = true;
					headBloodSplash2.enableEmission = true;
				}
			}
			SetHealthTier(2);
		}
		else
		{
			if (bloodEnabled)
			{
				index = 3; //bleeding a lot
				if (health > 0)
				{
					bodyBloodSplash3.enableEmission = true;
					headBloodSplash3.enableEmission = true;
				}
			}
			SetHealthTier(3);
		}
			
		// With blood disabled, the sprites are left as they are.
		if (bloodEnabled)
		{
			body.sprite = bodySprites[index];
			head.sprite = headSprites[index];
		}
	}
	
	public void SetHealthTier(int newTier)
	{
		// Advances only when the tier rises, and only once even if one hit jumps from tier 1 to 3.
		if (newTier > healthTier && ladyT != null)
		{
			ladyT.conversation.Advance();
		}
		healthTier = newTier;
	}
	
	public override void Slay()
	{
		base.Slay();
		
		hero.ui.combatLog.AddEntry("Mr Bigguns has been slain!");
		hero.stats.enemiesSlain++;
		isAlive = false;
		OpenTreasureChests();
		hero.ui.homeTownManager.biggunsIsDead = true;
		// Moves the boss, its children and its tail to layer 22 and draws them on
		// "GroundObjects3".
		gameObject.layer = 22;
		foreach(Transform child in transform)
		{
			child.gameObject.layer = 22;
		}
		tail.gameObject.layer = 22;
		
		List<SpriteRenderer> renderers = new List<SpriteRenderer>(GetComponentsInChildren<SpriteRenderer>());
		foreach(SpriteRenderer rendy in renderers)
		{
			rendy.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "GroundObjects3";
		}
		
		// Disabling also runs OnDisable, which clears the shooting flag.
		GetComponent<RhinoCatBoss>().enabled = false;
		CancelInvoke();
		GetComponent<ObjectAlwaysFacesHero>().enabled = false;
		
		hero.ui.vm.PlaySoundEffect(deathSound);
		bodyBloodSplash1.enableEmission = false;
		bodyBloodSplash2.enableEmission = false;
		bodyBloodSplash3.enableEmission = false;
		headBloodSplash1.enableEmission = false;
		headBloodSplash2.enableEmission = false;
		headBloodSplash3.enableEmission = false;
		foreach(Hero currentHero in hero.ui.gameInfo.heroes)
		{
			// Each hero gets 6 souls plus their extra-soul passives. The first appears exactly at
			// the boss; the rest are scattered within ±1 unit.
			for (int i = 0; i < 6 + currentHero.passives.extraSouls + currentHero.passives.gear_extraSouls; i++)
			{
				if (i == 0)
				{
					hero.ui.poolManager.PutSoulAtPosition(transform.position, currentHero);
				}
				else
				{
					hero.ui.poolManager.PutSoulAtPosition(transform.position + (Vector3)new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f)), currentHero);
				}
			}
		}
		
		if (!hero.ui.punisher.finalPunishments.NoCoinsFromSlainEnemies())
		{
			int totalCoinsToCreate = Random.Range(12, 23) + Coin.GetExtraCoinsFromAllHeroPassives(hero);
			
			int goldCoinsToCreate = 0;
			// Trades ten silver for one gold while 15 or more remain, keeping the total value. For
			// example, 22 gives 1 gold and 12 silver.
			while(totalCoinsToCreate >= 15)
			{
				goldCoinsToCreate++;
				totalCoinsToCreate -= 10;
			}
			
			for (int i = 0; i < totalCoinsToCreate; i++)
			{
				Monster.MakeLootFly(hero.ui.poolManager.PutCoinAtPosition(transform.position, 1).gameObject); //silver
			}
			
			for (int i = 0; i < goldCoinsToCreate; i++)
			{
				Monster.MakeLootFly(hero.ui.poolManager.PutCoinAtPosition(transform.position, 10).gameObject); //gold
			}
		}
		
		if (!hero.ui.punisher.finalPunishments.NoHeartsFromSlainEnemies() && ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge)
		{
			for (int i = 0; i < 3; i++)
			{
				Monster.MakeLootFly(hero.ui.poolManager.PutHeartAtPosition(transform.position).gameObject);
			}
		}

		hero.ui.gameInfo.ExecuteHealthOnKillForAllHeroes();

		GameObject newSmallKey = GameObject.Instantiate(hero.ui.prefabMaster.smallKey, transform.position, Quaternion.identity);
		newSmallKey.GetComponent<SmallKey>().Init(hero);
		Monster.MakeLootFly(newSmallKey);

		GameObject anotherSmallKey = GameObject.Instantiate(hero.ui.prefabMaster.smallKey, transform.position, Quaternion.identity);
		anotherSmallKey.GetComponent<SmallKey>().Init(hero);
		Monster.MakeLootFly(anotherSmallKey);



		tail.GetComponent<PolygonCollider2D>().enabled = false;
		Vector3 scale = transform.localScale;
		// Flipping y turns the body upside down.
		scale.y *= -1;
		transform.localScale = scale;
		head.GetComponent<RhinoCatHead>().enabled = false;
		tail.enabled = false;
		
		GameObject.Destroy(healthBar.gameObject);
		
		if (ladyT != null)
		{
			// Jumps to the conversation's last sentence before advancing it.
			ladyT.conversation.nextSentence = ladyT.conversation.sentences.Count - 1;
			ladyT.conversation.Advance();
			ladyT.cageUnlockTrigger.SetActive(true);
		}
	}
	
	
	public void Update()
	{		
		bool heroWantsToAttack = false;
		bool heroWantsToBlock = false;
		// Stops at the first able hero who released attack or pressed block.
		foreach(Hero currentHero in hero.ui.gameInfo.heroes)
		{
			if (currentHero.CanDoStuff())
			{
				heroWantsToAttack = HeroInput.GetActionUp(MimAction.Attack, currentHero);
				heroWantsToBlock = HeroInput.GetActionDown(MimAction.ShieldBlock, currentHero);
				if (heroWantsToAttack || heroWantsToBlock)
				{
					break;
				}
			}
		}
		
		if (heroWantsToAttack || heroWantsToBlock)
		{
			PerformRandomAttack();
		}
	}
	
	public void PerformRandomAttack()
	{
		if (!isDoingShootingSequence)
		{
			// Cancels scheduled calls so that an attack forced by input does not run alongside the
			// timed chain.
			CancelInvoke();
			
			if (hero.ui.gameInfo.heroes.Count > 1)
			{
				// With several heroes, each attack picks a random target and points the facing
				// component at it.
				hero = hero.ui.gameInfo.heroes[Random.Range(0, hero.ui.gameInfo.heroes.Count)];
				GetComponent<ObjectAlwaysFacesHero>().hero = hero;
			}
			
			// A stealthed target always gets the spike attack; otherwise it is 0 or 1 with equal
			// odds.
			int randomNumber = hero.isStealthed ? 1 : Random.Range(0, 2);
			
			switch(randomNumber)
			{
				case 0: //jump onto hero
					LeapTowardsHero();
				break;
				case 1: //shoot spikes at hero
					isDoingShootingSequence = true;
					TurnAwayFromHero();
					// These delays are tied to the flip duration and are not scaled by
					// attackSpeed.
					Invoke("ShootSpikes", ObjectIsFlipping.monsterDuration * 2);
					Invoke("AlwaysFaceHero", ObjectIsFlipping.monsterDuration * 3);
				break;
			}
		}
	}
	
	public void LeapTowardsHero()
	{
		ObjectIsFlipping oif = GetComponent<ObjectIsFlipping>();
		float timeRequired = 0;
		// If a flip, a shooting sequence or stealth blocks the leap, timeRequired stays 0 and the
		// return is scheduled after a short delay.
		if (!oif.enabled && !isDoingShootingSequence && !hero.isStealthed)
		{
			timeRequired = Random.Range(1f, 2f) * attackSpeed;
			GetComponent<Rigidbody2D>().velocity = (Vector2)BaseballGrenade.GetDesiredVelocity(transform.position, hero.transform.position, timeRequired);
			DoJumpEffects();
		}		
		
		// With attackSpeed 1 and timeRequired 1.5, the return leap comes 3.3–3.5 s later.
		Invoke("LeapTowardsStartingPosition", ((timeRequired * 2) + Random.Range(0.3f, 0.5f)) * attackSpeed);
	}
	
	public void LeapTowardsStartingPosition()
	{
		if (!GetComponent<ObjectIsFlipping>().enabled && !isDoingShootingSequence)
		{
			GetComponent<Rigidbody2D>().velocity = (Vector2)BaseballGrenade.GetDesiredVelocity(transform.position, startingPosition, Random.Range(1f, 2f));
			DoJumpEffects();
		}
		// The next attack is scheduled even when the leap was skipped, so the chain keeps going.
		Invoke("PerformRandomAttack", Random.Range(0.75f, 1f) * attackSpeed);		
	}
	
	public void ShootSpikes()
	{
		foreach(SpriteRenderer sr in spikes)
		{
			RhinoCatSpikeProjectile projectile = GameObject.Instantiate(spikeProjectilePrefab, sr.transform.position, sr.transform.rotation).GetComponent<RhinoCatSpikeProjectile>();
			hero.levelCreator.AddToCurrentLevel(projectile.gameObject);
			projectile.Init(baseDamage, hero);
		}
		shootSpikesSound.pitch = Random.Range(0.9f, 1.1f);
		hero.ui.vm.PlaySoundEffect(shootSpikesSound);
	}
	
	public void OnCollisionEnter2D(Collision2D coll)
	{
		if (!GetComponent<ObjectIsFlipping>().enabled)
		{
			// Landing effects play at most once per contact, as soon as any foot checker point
			// overlaps a collider.
			foreach(GameObject floorCheck in feetFloorCheckers)
			{
				if (Physics2D.OverlapPoint(floorCheck.transform.position) != null)
				{
					feetLandingSound.pitch = Random.Range(0.9f, 1.1f);
					if (hero == null)
					{
						hero = Hero.GetHero();
					}
					hero.ui.vm.PlaySoundEffect(feetLandingSound);
					hero.ShakeScreen();
					landingParticles.Emit(45);
					return;
				}
			}
		}
	}
	
	public void DoJumpEffects()
	{
		rhinoCat.jumpSound.pitch = Random.Range(0.9f, 1.1f);
		hero.ui.vm.PlaySoundEffect(rhinoCat.jumpSound);
		// The emitter is detached so that it emits with identity rotation and unit scale whatever
		// flip the boss has. It is then reattached.
		jumpParticles.transform.parent = null;
		jumpParticles.transform.rotation = Quaternion.identity;
		jumpParticles.transform.localScale = new Vector3(1, 1, 1);
		jumpParticles.Emit(35);
		jumpParticles.transform.parent = transform;
	}
	
	public void TurnAwayFromHero()
	{
		GetComponent<ObjectAlwaysFacesHero>().enabled = false;
		// Flips toward a point 10 units on the side away from the hero. The always-face component
		// is disabled so it doesn't turn straight back.
		if (hero.transform.position.x >= transform.position.x)
		{
			GetComponent<ObjectIsFlipping>().FlipTowardsX(transform.position.x - 10);		
		}
		else
		{
			GetComponent<ObjectIsFlipping>().FlipTowardsX(transform.position.x + 10);
		}
	}
	
	public void AlwaysFaceHero()
	{
		GetComponent<ObjectAlwaysFacesHero>().enabled = true;
		isDoingShootingSequence = false;
		Invoke("PerformRandomAttack", Random.Range(0.75f, 1f) * attackSpeed);
	}
}
