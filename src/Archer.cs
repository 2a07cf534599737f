/*
 * Drives a ranged enemy that patrols until a hero is in view, then faces and aims at that hero and
 * fires arrows on a timed Invoke loop. Update compares this frame's visibility (a local) with last
 * frame's (the canSeeHero field) and switches between patrol, aiming and a delayed return to
 * patrol. LaunchArrow reschedules both itself and PullBackArrow, and every delay is scaled by
 * attackSpeed; CancelInvoke on first sighting and in OnDisable clears the queue. Before any shot
 * or pull-back, KnockBackHeroIfNeeded pushes away a touching hero and postpones the action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Text;

public class Archer : MonoBehaviour
{
	public GameObject bow;
	public Hero hero;
	public GameObject leftShoulder;
	public GameObject arrowPrefab;
	public GameObject fakeArrow;
	public GameObject rightShoulder;
	public GameObject rightArm;
	public GameObject rightArmCarrot;
	public AudioSource takingDamageAudioSource;
	public GameObject arrowTip;
	public bool canSeeHero;
	public float timeLastSawHero;
	public CircleCollider2D heroBodyCheck;
	public AudioSource smackSound;
	public float attackSpeed;
	public static string fontColor = "#c6dea2";

	public Monster monster;
	public MonsterAlwaysFacesHero monsterAlwaysFacesHero;
	[Header("Other Components")]
	public MonsterIsPatrolling monsterIsPatrolling;

	public void RemoveFromCurrentRoomHiddenArchersList() {
		LevelCreator.Global.CurrentRoom.hiddenArchers.Remove(this);
	}
	
	/// <summary>
	/// Unity calls this when a renderer on the object becomes visible to a camera. Clearing
	/// canSeeHero lets the next Update detect a fresh sighting.
	/// </summary>
	public void OnBecameVisible()
	{
		RemoveFromCurrentRoomHiddenArchersList();
		
		ResetArmPositions();
		
		if (enabled == false)
		{
			enabled = true;
		}
		
		canSeeHero = false;
		
		GetComponent<MonsterAlwaysFacesHero>().enabled = false;
		
		if (monsterIsPatrolling.enabled == false)
		{
			monsterIsPatrolling.enabled = true;
		}
	}
	
	/// <summary>
	/// Clearing the flag and cancelling all pending Invokes means a re-enabled archer starts
	/// unseen, with no stale shots queued.
	/// </summary>
	public void OnDisable()
	{
		canSeeHero = false;
		
		ResetArmPositions();
		
		CancelInvoke();
	}

	public void Start() 
	{
		// A serialized 0 would make every Invoke delay zero, so 0 falls back to 1.
		if (attackSpeed == 0)
		{
			attackSpeed = 1.0f;
		}
	}
	
	public void Init(Hero newHero)
	{
		hero = newHero;
		canSeeHero = false;

		ResetArmPositions();

		gameObject.name = LanguageManager.GetString("Character_Archer");

		MonsterStats stats = hero.levelCreator.archerStats;
		monster.baseDamage = stats.damage;
		// Health scales with the hero count: a base of 40 with 2 heroes gives 80.
		monster.maxHealth = stats.health * hero.ui.gameInfo.heroes.Count;
		monster.health = monster.maxHealth;

		// This resets to 1 before halving, so repeated Init calls don't compound. With the
		// punishment active, the pull-back comes at 0.5s and the first shot at 0.625–0.875s.
		attackSpeed = 1.0f;
		Punisher punisher = hero.ui.punisher;
		if (punisher.finalPunishments.EnemiesAttackTwiceAsFast())
		{
			attackSpeed *= 0.5f;
		}
	}
	
	public void ResetArmPositions()
	{
		Vector3 shoulderRot = leftShoulder.transform.localEulerAngles;
		shoulderRot.z = -45;
		leftShoulder.transform.localEulerAngles = shoulderRot;

		Vector3 rightRot = rightShoulder.transform.localEulerAngles;
		rightRot.z = 0;
		rightShoulder.transform.localEulerAngles = rightRot;
	}
	
	public void Update()
	{
		if (monster.monsterIsStunned.isStunned)
		{
			return;
		}

		// multiplayer
		if (hero.ui.gameInfo.heroes.Count > 1)
		{
			Hero nearestHero = null;
			// Here 0 means none found yet, so the first visible living hero always wins the first
			// comparison.
			float shortestDistance = 0f;
			for (int i = 0; i < hero.ui.gameInfo.heroes.Count; ++i)
			{
				Hero heroInGame = hero.ui.gameInfo.heroes[i];
				if (heroInGame.isAlive && heroInGame.IsInViewFromPosition(transform.position))
				{
					float dist = Vector2.Distance(heroInGame.transform.position, transform.position);

					if (shortestDistance == 0	||
						dist < shortestDistance	)
					{
						nearestHero = heroInGame;
						shortestDistance = dist;
					}
				}
			}

			// Retargets only if some hero is visible and keeps the current target otherwise;
			// monster.hero is updated too so both components agree.
			if (nearestHero != null && hero != nearestHero)
			{
				hero = nearestHero;
				monster.hero = hero;
			}
		}
		
		// This local shadows the field: the local holds this frame's visibility and the field
		// holds last frame's, and the two are compared below to detect transitions.
		bool canSeeHero = hero.IsInViewFromPosition(transform.position);

		if (canSeeHero)
		{
			timeLastSawHero = Time.time;

			if (monsterIsPatrolling.enabled)
			{
				monsterIsPatrolling.enabled = false;
			}
		}

		if (canSeeHero && !this.canSeeHero)
		{
			this.canSeeHero = true;

			//We just found the hero, start shooting at him.
			CancelInvoke();
			monster.Exclaim();

			fakeArrow.GetComponent<ArcherArrowFake>().BeginReloading();
			
			// On sighting, the pull-back comes at 1.0×attackSpeed and the launch at 1.25–1.75×, so
			// the pull-back always precedes the first shot.
			Invoke("PullBackArrow", 1.0f * attackSpeed);
			Invoke("LaunchArrow", Random.Range(1.25f, 1.75f) * attackSpeed);
			
			monsterIsPatrolling.enabled = false;
			monsterIsPatrolling.isTurning = false;
			monsterIsPatrolling.CancelInvoke();
			
			GetComponent<MonsterAlwaysFacesHero>().enabled = true;
			GetComponent<ArcherIsAimingAtHero>().enabled = true;
			
			return;
		} else if (!canSeeHero && this.canSeeHero)
		{
			//We were looking at the hero, but we no longer see him.
			this.canSeeHero = false;
			
			GetComponent<MonsterAlwaysFacesHero>().enabled = false;
			GetComponent<ArcherIsAimingAtHero>().enabled = false;
			
			return;
		}
		
		// Patrol resumes only after the hero has been out of sight for 2 seconds and not while a
		// patrol turn is in progress; for example, last seen at t=10 means patrol resumes at
		// t>=12. The timeLastSawHero > 0 test keeps an archer that never saw a hero out of this
		// branch.
		if (monsterIsPatrolling.enabled == false	&&
		    canSeeHero == false						&&
		    this.canSeeHero == false				&&
		    timeLastSawHero > 0						&&
		    Time.time >= timeLastSawHero + 2.0f 	&&
		    GetComponent<MonsterAlwaysFacesHero>().enabled == false	&&
		    monsterIsPatrolling.isTurning == false	)
		{
			monsterIsPatrolling.enabled = true;
			//He still hasn't been found.
			ResetArmPositions();
			
			return;
		}
	}
	
	public void LateUpdate()
	{
		if (monster.monsterIsStunned.isStunned)
		{
			return;
		}

		// After animation, this points the right shoulder at the target object and then overrides
		// the arm's local y rotation with 270 degrees. While patrolling, the reset below overrides
		// the aim each frame.
		rightShoulder.transform.LookAt(rightArmCarrot.transform);
		Vector3 fixedChildRotation = rightArm.transform.localEulerAngles;
		fixedChildRotation.y = 270.0f;
		rightArm.transform.localEulerAngles = fixedChildRotation;

		if (monsterIsPatrolling.enabled)
		{
			ResetArmPositions();
		}
	}
	
	public void ReloadFakeArrow()
	{
		KnockBackHeroIfNeeded();
		
		fakeArrow.GetComponent<ArcherArrowFake>().BeginReloading();
	}
	
	public void LaunchArrow()
	{
		// A hero in contact is knocked back instead of shot, and the launch is retried after
		// 0.4–0.6×attackSpeed.
		if (KnockBackHeroIfNeeded())
		{
			Invoke("LaunchArrow", Random.Range(0.4f, 0.6f) * attackSpeed);
			return;
		}
		
		if (enabled && gameObject.activeSelf)
		{
			if (canSeeHero)
			{
				Vector2 tipPos = new Vector2(arrowTip.transform.position.x, arrowTip.transform.position.y);
				Vector2 heroPos = new Vector2(hero.transform.position.x, hero.transform.position.y);
				
				// A blocking collider on layer 0 or 8 between the tip and the hero skips this shot
				// but keeps the cycle going.
				if (Physics2D.Linecast(tipPos, heroPos, ((1 << 0) | (1 << 8))))
				{
					//The archer must have moved behind a barrier.
					Invoke("PullBackArrow", 1.0f * attackSpeed);
					Invoke("LaunchArrow", Random.Range(1.75f, 2.25f) * attackSpeed);
					
					return;
				}
				
				// The static arrow is hidden while the fired one is in flight, and ReloadFakeArrow
				// restores it one attackSpeed later.
				fakeArrow.SetActive(false);
				Invoke("ReloadFakeArrow", 1.0f * attackSpeed);
				
				//The archer can see the hero!
				GameObject arrow = (GameObject)Instantiate(arrowPrefab, new Vector3(bow.transform.position.x, bow.transform.position.y, bow.transform.position.z), fakeArrow.transform.rotation);
				ArcherArrow archerArrow = arrow.GetComponent<ArcherArrow>();
				// The spawned arrow copies the placeholder's world scale and rotation, so it
				// leaves along the current aim.
				archerArrow.transform.localScale = fakeArrow.transform.lossyScale;
				archerArrow.transform.rotation = fakeArrow.transform.rotation;
				archerArrow.damage = monster.baseDamage;
				archerArrow.Init(hero, this);
								
				Invoke("PullBackArrow", 1.0f * attackSpeed);
				Invoke("LaunchArrow", Random.Range(1.75f, 2.25f) * attackSpeed);
			} else
			{
				// Even without sight the loop keeps cycling while the component is enabled and
				// active.
				Invoke("PullBackArrow", 1.0f * attackSpeed);
				Invoke("LaunchArrow", Random.Range(1.75f, 2.25f) * attackSpeed);
			}
		}
	}
	
	public void PullBackArrow()
	{
		if (KnockBackHeroIfNeeded())
		{
			Invoke("PullBackArrow", Random.Range(0.4f, 0.6f) * attackSpeed);
			return;
		}
		
		// The pull-back only starts while the aiming component is enabled.
		if (GetComponent<ArcherIsAimingAtHero>().enabled && gameObject.activeSelf)
		{
			GetComponent<ArcherIsPullingBack>().enabled = true;
		}
	}
	
	public bool KnockBackHeroIfNeeded()
	{
		// Only colliders on layer 13 inside the body-check circle count as touching.
		Collider2D heroTouch = Physics2D.OverlapCircle(heroBodyCheck.transform.position, heroBodyCheck.radius, 1 << 13);
		if (heroTouch != null)
		{
			//The archer is too close for comfort!
			Hero hero = heroTouch.gameObject.GetComponent<Hero>();
			
			float forceX = Random.Range(300.0f, 350.0f);
			
			// The push direction follows the archer's facing: a negative x scale flips it.
			if (transform.localScale.x < 0)
			{
				forceX *= -1;
			}
			
			hero.ui.archerKnockbackSparks.transform.position = (hero.transform.position + transform.position) / 2;
			hero.ui.archerKnockbackSparks.Emit(60);
			
			hero.GetComponent<Rigidbody2D>().AddForce(new Vector2(forceX, Random.Range(225.0f, 275.0f)));
			
			hero.ui.vm.PlaySoundEffect (smackSound);
			
			CombatLog combatLog = this.hero.ui.combatLog;
			
			hero.ShakeScreen();
			hero.vibrator.AddVibration(0.5f, 0.15f);
			
			StringBuilder trimmedString = new StringBuilder();
			trimmedString.Append(LanguageManager.GetString("Combat_MonsterNameKnockedYouAway"));
			trimmedString.Replace("%MONSTER_NAME%", "<color=" + fontColor + ">" + gameObject.name + "</color>");

			string trimmedString_String = trimmedString.ToString();
			// Skips the entry when it matches the last log line, so repeated knockbacks don't
			// flood the combat log.
			if (combatLog.GetLastEntry() != trimmedString_String)
			{
				combatLog.AddEntryWithTextures(trimmedString_String, combatLog.archerTexture, combatLog.rightArrowTexture, combatLog.heroTextureLeft);
			}
			
			return true;
		} else
		{
			return false;
		}
	}
}
