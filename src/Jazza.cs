/*
 * Runs a boss that glides between randomly chosen waypoints while three attack loops keep
 * rescheduling themselves: single glowball lobs, five-ball volleys and weapon-swapping orbs. Init
 * flattens the position, sets the attack speed and enables the component. OnEnable then schedules
 * the loops with Invoke and starts movement, and OnDisable cancels every pending invoke. Update
 * only interpolates from origPosition to targetPosition with the timer that SetNewTargetPosition
 * replaces on each hop. Hits arrive through JazzaBossBody, which lowers health, adds bruises and
 * finally calls Slay, which drops loot and detaches the body parts.
 */
using UnityEngine;
#pragma warning disable 0108
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


[Serializable()]
public class Jazza : Boss
{
   
	
	/// <summary>
	/// Bruise emitters are switched on in list order as health drops; EnableBruiseEmissions gives
	/// each one an equal slice of the missing-health range.
	/// </summary>
	public List<ParticleSystem> bruiseParticles = new List<ParticleSystem>();
	/// <summary>
	/// Candidate hover points; SetNewTargetPosition picks one at random by index, so the list must
	/// hold at least one entry before movement starts.
	/// </summary>
	public List<GameObject> waypoints = new List<GameObject>();
	
	public GameObject arrowPrefab;
	public GameObject glowballPrefab;
	
	public JazzaBossBody head;
	public JazzaBossBody frontBall;
	public JazzaBossBody backBall;
	
	public AudioSource launchGlowballSound;
	public ParticleSystem launchParticles;
	
	public GameObject swapperOrbPrefab;
	public GameObject swapperOrbSpawnPoint;
	public AudioSource swapperOrbInitSound;
	public ParticleSystem swapperOrbExplosion;
	
	/// <summary>
	/// Start and end of the current hop, both kept at z = 0; Update lerps between them.
	/// </summary>
	public Vector3 origPosition;
	public Vector3 targetPosition;
	/// <summary>
	/// Timer for the current hop; Update reads its fraction every frame and SetNewTargetPosition
	/// replaces it on each hop.
	/// </summary>
	public SmoothStepHelper ssh;
	public JazzaBody body;
	
	public AudioSource yelpSound;
	public AudioSource bruiseEnabledSound;
	
	public ParticleSystem bodyHitParticles;
	public JazzaShaker shaker;

	public AudioSource fanfare;
	
	/// <summary>
	/// Hex colour put into the combat log markup by the glowball and swapper orb messages.
	/// </summary>
	public  static string fontColor = "#ffa0ec";
    public GameObject heroKatanaPosition;
    public PrefabMaster prefabMaster;
    /// <summary>
    /// Multiplier on every attack delay: 1.0 normally, 0.5 under the twice-as-fast punishment, so a
    /// 2–3 s delay becomes 1–1.5 s.
    /// </summary>
    public float attackSpeed;

    public void CreateWaypointAtPosition(Vector3 v3)
	{
        // Falls back to the UI's prefab master when none was assigned; Slay also reads
        // prefabMaster for the key prefab.
        if (prefabMaster == null)
        {
            prefabMaster = hero.ui.prefabMaster;
        }

		GameObject go = (GameObject) Instantiate(prefabMaster.jazzaWaypoint, v3, Quaternion.identity);
		waypoints.Add(go);
		hero.levelCreator.AddToCurrentLevel(go);
	}
	
	/// <summary>
	/// Lights one more bruise for each slice of missing health and never turns any off. With four
	/// bruises and 60 of 100 health, missing is 0.4 and each slice is 0.25, so the loop passes 0.0
	/// and 0.25, lights bruises 0 and 1, then stops at 0.5.
	/// </summary>
	public void EnableBruiseEmissions()
	{
		float percentHealthMissing = 1.0f - (health * 1.0f / (maxHealth * 1.0f));
		float percentPerBruise = 1.0f / ((float) bruiseParticles.Count);
		
		float tempPercent = 0.0f;
		
		// Without this guard the loop's first pass (0 <= 0) would light bruise 0 at full health.
		if (health < maxHealth)
		{
			int tempCount = 0;
			while (tempPercent <= percentHealthMissing)
			{
				// The index check keeps access in range when the summed fractions run past the
				// count, as at zero health, and skipping lit bruises means the sound plays only
				// for newly lit ones.
				if ((tempCount < bruiseParticles.Count) && ((ParticleSystem) bruiseParticles[tempCount]).enableEmission == false)
				{
					((ParticleSystem) bruiseParticles[tempCount]).enableEmission = true;
					// Pitch is varied between 0.9 and 1.1 so several bruises in a row do not sound
					// identical.
					bruiseEnabledSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
					hero.ui.vm.PlaySoundEffect(bruiseEnabledSound);
				}
				
				@tempPercent = @tempPercent + percentPerBruise;
				tempCount++;
			}
		}
	}

    public override void Slay()
    {
        base.Slay();

        SetHeroRigidbodyDetectionMode(CollisionDetectionMode2D.Continuous);

        OpenTreasureChests();

        isAlive = false;

        hero.eventsCompleted++;
		hero.stats.enemiesSlain ++;
			
        // Disabling this component also runs OnDisable, and once it is disabled Update no longer
        // moves the boss.
        Destroy(healthBar.gameObject);
        ((Jazza)GetComponent(typeof (Jazza))).enabled = false;
        CancelInvoke();
        ((ObjectAlwaysFacesHero)GetComponent(typeof(ObjectAlwaysFacesHero))).enabled = false;

        foreach (ParticleSystem p in bruiseParticles)
        {
            p.enableEmission = false;
        }

        launchParticles.gameObject.SetActive(false);

        // One shared emitter is moved to each body part in turn and bursts 100 particles there,
        // before the parts are detached.
        bodyHitParticles.transform.position = head.transform.position;
        bodyHitParticles.Emit(100);
        bodyHitParticles.transform.position = frontBall.transform.position;
        bodyHitParticles.Emit(100);
        bodyHitParticles.transform.position = backBall.transform.position;
        bodyHitParticles.Emit(100);

        head.Detach();
        frontBall.Detach();
        backBall.Detach();

        // Every hero gets 6 souls plus its own extra-soul passives; the first soul lands exactly
        // on the boss and the rest scatter up to one unit in x and y.
        foreach (Hero tempHero in this.hero.ui.gameInfo.heroes)
        {
            for (int i = 0; i < (6 + tempHero.passives.extraSouls + tempHero.passives.gear_extraSouls); i++)
            {
                if (i == 0)
                {
                    hero.ui.poolManager.PutSoulAtPosition(transform.position, tempHero);
                }
                else
                {
                    hero.ui.poolManager.PutSoulAtPosition(transform.position + new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), UnityEngine.Random.Range(-1.0f, 1.0f), 0.0f), tempHero);
                }
            }
        }

        if (!hero.ui.punisher.finalPunishments.NoCoinsFromSlainEnemies())
        {
            // Integer Range excludes the upper bound, so the base amount is 12–22 before the
            // passive bonus is added.
            int randomAmount = UnityEngine.Random.Range(12, 23) + Coin.GetExtraCoinsFromAllHeroPassives(this.hero);

            // Large totals are paid partly in ten-value coins while the sum stays the same: 22
            // becomes one ten-coin plus 12 singles, 35 becomes three ten-coins plus 5 singles, and
            // totals under 15 stay all singles.
            int clipsOfTen = 0;
            while (randomAmount >= 15)
            {
                randomAmount -= 10;
                clipsOfTen++;
            }

            for (int i = 0; i < randomAmount; i++)
            {

                Monster.MakeLootFly(hero.ui.poolManager.PutCoinAtPosition(head.transform.position).gameObject);
            }

            for (int j = 0; j < clipsOfTen; j++)
            {

                Monster.MakeLootFly(hero.ui.poolManager.PutCoinAtPosition(head.transform.position, 10).gameObject);

            }
        }

        // Three hearts drop unless a punishment forbids them or the 100-health challenge is
        // active.
        if (!hero.ui.punisher.finalPunishments.NoHeartsFromSlainEnemies() && ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge)
        {
            for (int i = 0; i < 3; i++)
            {

                Monster.MakeLootFly(hero.ui.poolManager.PutHeartAtPosition(head.transform.position).gameObject);
            }
        }

        hero.ui.gameInfo.ExecuteHealthOnKillForAllHeroes();

        // The key needs prefabMaster to be set, which CreateWaypointAtPosition ensures on first
        // use.
        GameObject tempKey = (GameObject)Instantiate(prefabMaster.smallKey, head.transform.position, Quaternion.identity);
        tempKey.GetComponent<SmallKey>().Init(this.hero);

        Monster.MakeLootFly(tempKey);

        // Stops the level's music source before the victory fanfare plays.
        hero.levelCreator.currentLevelContainer.GetComponent<AudioSource>().Stop();
        hero.ui.vm.PlaySoundEffect(fanfare);

        if (hero.CanSubmitAchievements())
        {
            hero.ui.achievementHelper.SendMessage("JazzaSlain");
        }
    }

    /// <summary>
    /// Init must run before the component is enabled, because OnEnable scales its first attack
    /// delays by the attackSpeed set here.
    /// </summary>
    public void Init(Hero newHero)
	{
        hero = newHero;
		name = LanguageManager.GetString("Character_Jazza");
		
		// Flattening z and setting origin and target to the same point makes Update hold the boss
		// still until SetNewTargetPosition picks a hop.
		Vector3 tempPosition = transform.position;
		tempPosition.z = 0.0f;
		transform.position = tempPosition;
		
		origPosition = transform.position;
		targetPosition = transform.position;
		
		attackSpeed = hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast() ? 0.5f : 1.0f;
		
		// This triggers OnEnable only if the component was disabled; if it was already enabled,
		// the running loops continue unchanged.
		this.enabled = true;
	}
	
	
	public void Update()
	{
		// SmoothStep eases the timer fraction in and out: 0.5 stays 0.5 but 0.25 maps to 0.15625,
		// so hops start and end slowly.
		transform.position = Vector3.Lerp(origPosition, targetPosition, Mathf.SmoothStep(0.0f, 1.0f, ssh.GetPercentage()));
	}
	
	
	public void OnBecameVisible()
	{
		// Re-running Init sets origin and target to the current spot, which halts any hop in
		// progress until the next scheduled SetNewTargetPosition.
		Init(hero);
	}
	
	
	/// <summary>
	/// Picks the next hop and re-invokes itself, forming the movement loop that OnEnable starts.
	/// </summary>
	public void SetNewTargetPosition()
	{
		// Without a hero this call only fetches one; with several heroes it may switch focus to a
		// random living hero and point the facing script at it.
		if (hero == null)
		{
			hero = Hero.GetHero();
		}
		else 
		{
			if (hero.ui.gameInfo.heroes.Count > 1)
			{
				Hero tempHero = (Hero) hero.ui.gameInfo.heroes[UnityEngine.Random.Range(0, hero.ui.gameInfo.heroes.Count)];
				
				if (tempHero.isAlive)
				{
					hero = tempHero;
					((ObjectAlwaysFacesHero)GetComponent(typeof(ObjectAlwaysFacesHero))).hero = hero;
				}
			}
		}
		
		// Integer Range excludes the upper bound, so every waypoint index can be chosen, including
		// the one the boss is already at.
		GameObject waypointGameObject = (GameObject) waypoints[UnityEngine.Random.Range(0, waypoints.Count)];
		
		targetPosition = waypointGameObject.transform.position;
		
		// Each hop starts from the boss's current position, so a hop cut short carries on from
		// wherever the boss stopped.
		origPosition = transform.position;
		
		origPosition.z = 0.0f;
		targetPosition.z = 0.0f;
		
		

		// The next call comes after the hop plus a 1.5–2.5 s rest, e.g. a 2.4 s hop and a 2.0 s
		// rest schedule it 4.4 s later; movement timing ignores attackSpeed.
		ssh = SmoothStepHelper.CreateWithDuration(UnityEngine.Random.Range(2.0f, 3.0f));
		Invoke("SetNewTargetPosition", ssh.duration + UnityEngine.Random.Range(1.5f, 2.5f));
	}
	
	
	/// <summary>
	/// Bursts at the hero's position at the moment of each call; swapper orbs invoke it several
	/// times on this component.
	/// </summary>
	public void EmitSwapperOrbExplosion()
	{
		swapperOrbExplosion.transform.position = hero.transform.position;
		swapperOrbExplosion.Emit(60);
	}


    private void SetHeroRigidbodyDetectionMode(CollisionDetectionMode2D newMode)
    {
    }

    /// <summary>
    /// Starts the three attack loops with random first delays scaled by attackSpeed; each attack
    /// method re-invokes itself afterwards.
    /// </summary>
    public void OnEnable()
    {
        Invoke("LaunchGlowball", UnityEngine.Random.Range(2.0f, 3.0f) * attackSpeed);
        Invoke("PerformMassAttack", UnityEngine.Random.Range(7.0f, 10.0f) * attackSpeed);
        Invoke("CastSwapperOrb", UnityEngine.Random.Range(2.0f, 7.0f) * attackSpeed);
        
        // Movement starts only when waypoints exist, since SetNewTargetPosition indexes the list.
        if (((Jazza)GetComponent(typeof (Jazza))).enabled && waypoints.Count > 0)
        {
            SetNewTargetPosition();
        }

        SetHeroRigidbodyDetectionMode(CollisionDetectionMode2D.Discrete);
    }

    public void PlayLaunchAudio()
    {
        launchGlowballSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        hero.ui.vm.PlaySoundEffect(launchGlowballSound);
    }

    /// <summary>
    /// Skips the orb while the head sprite is off-screen or the hero is stealthed, but always
    /// reschedules the next attempt 6–10 s later, scaled by attackSpeed.
    /// </summary>
    public void CastSwapperOrb()
    {
        if (((SpriteRenderer)head.GetComponent(typeof (SpriteRenderer))).isVisible)
        {
            if (!hero.isStealthed)
            {
                hero.ui.vm.PlaySoundEffect(swapperOrbInitSound);

                // Parenting the orb to the body makes it ride along with the boss during its
                // 1.5–2.0 s wind-up, until BeginMoving sends it toward the hero.
                JazzaSwapperOrb sO = ((GameObject)Instantiate(swapperOrbPrefab, swapperOrbSpawnPoint.transform.position, Quaternion.identity)).GetComponent<JazzaSwapperOrb>();
                sO.Init(hero);
                sO.transform.parent = body.transform;
                sO.jazza = this;
                sO.Invoke("BeginMoving", UnityEngine.Random.Range(1.5f, 2.0f) * attackSpeed);
            }
        }
        
        Invoke("CastSwapperOrb", UnityEngine.Random.Range(6.0f, 10.0f) * attackSpeed);
    }

    /// <summary>
    /// Fires one glowball at the hero every 2–3 s, scaled by attackSpeed, with no visibility check.
    /// </summary>
    public void LaunchGlowball()
    {
        JazzaGlowball jG = ((GameObject)Instantiate(glowballPrefab, head.transform.position, Quaternion.identity)).GetComponent<JazzaGlowball>();
        jG.jazza = this;
        jG.Init(hero);

        Vector3 desiredVelocity = BaseballGrenade.GetDesiredVelocity(jG.transform.position, hero.transform.position, UnityEngine.Random.Range(1f, 1.5f));
        
        // 50% full gravity, 50% random gravity
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            jG.thisRigidbody2D.gravityScale = 1.0f;
        }
        else
        {
            // desiredVelocity does not depend on gravityScale, so a random scale changes the arc
            // that the same launch speed follows.
            jG.thisRigidbody2D.gravityScale = UnityEngine.Random.Range(0.5f, 1.5f);
        }
        
        jG.thisRigidbody2D.velocity = desiredVelocity;
        // Registers the ball with the current level, as for every spawned projectile here.
        hero.levelCreator.AddToCurrentLevel(jG.gameObject);
        
        PlayLaunchAudio();

        Invoke("LaunchGlowball", UnityEngine.Random.Range(2.0f, 3.0f) * attackSpeed);
    }

    /// <summary>
    /// Cancelling every pending invoke stops the movement and attack loops; enabling the component
    /// again restarts them through OnEnable.
    /// </summary>
    public void OnDisable()
    {
        CancelInvoke();

        SetHeroRigidbodyDetectionMode(CollisionDetectionMode2D.Continuous);
    }

    /// <summary>
    /// Fires a volley of five glowballs every 7–10 s, scaled, only while the head is visible; each
    /// ball aims at a point up to 1.5 units off the hero in x and y and uses gravity 1 or a random
    /// 0–1.
    /// </summary>
    public void PerformMassAttack()
    {
        if (((SpriteRenderer)head.GetComponent(typeof (SpriteRenderer))).isVisible)
        {
            for (int i = 0; i < 5; i++)
            {
                JazzaGlowball jG = ((GameObject)Instantiate(glowballPrefab, head.transform.position, Quaternion.identity)).GetComponent<JazzaGlowball>();
                jG.jazza = this;
                jG.Init(hero);
                
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    jG.thisRigidbody2D.gravityScale = 1.0f;
                }
                else
                {
                    jG.thisRigidbody2D.gravityScale = UnityEngine.Random.Range(0.0f, 1.0f);
                }
                
                float randomX = UnityEngine.Random.Range(-1.5f, 1.5f);
                float randomY = UnityEngine.Random.Range(-1.5f, 1.5f);
                
                Vector3 desiredVelocity = BaseballGrenade.GetDesiredVelocity(jG.transform.position, hero.transform.position + new Vector3(randomX, randomY, 0.0f), UnityEngine.Random.Range(1f, 2f));
                
                jG.thisRigidbody2D.velocity = desiredVelocity;
                hero.levelCreator.AddToCurrentLevel(jG.gameObject);
            }
            
            // Five launch sounds 0.1 s apart, one per ball, instead of five sounds at once.
            PlayLaunchAudio();
            Invoke("PlayLaunchAudio", 0.1f);
            Invoke("PlayLaunchAudio", 0.2f);
            Invoke("PlayLaunchAudio", 0.3f);
            Invoke("PlayLaunchAudio", 0.4f);
        }
        
        // Rescheduled even when the volley was skipped, so the loop never stops while the
        // component is enabled.
        Invoke("PerformMassAttack", UnityEngine.Random.Range(7.0f, 10.0f) * attackSpeed);
    }
}
