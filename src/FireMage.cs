/*
 * Drives a fire mage's attack loop against the nearest visible hero. Init scales health by hero
 * count and sets attackSpeed, a multiplier on every delay, which is 0.5 when enemies attack twice
 * as fast. While the mage is not stunned and is on screen, Update retargets the closest hero in
 * view and switches between patrolling and attacking. The attack is a chain of timed calls across
 * components: RaiseArmsInAMoment, BeginRaisingArms, FireMageIsRaisingArms, CastInAMoment,
 * CastFlameBall, BeginLoweringArms, FireMageIsLoweringArms, then RaiseArmsInAMoment again.
 */
using UnityEngine;
using InControl;

public class FireMage : MonoBehaviour
{
	public Monster monster;
	public FireMageFlameBall flameBallPrefab;
	public FireMageIsRaisingArms isRaisingArms;
	public FireMageIsLoweringArms isLoweringArms;
	public GameObject leftShoulder;
	public GameObject rightShoulder;
	public Vector3 rightShoulderDefaultLocalEulers;
	public Vector3 leftShoulderDefaultLocalEulers;
	public Vector3 rightShoulderRaisedLocalEulers;
	public Vector3 leftShoulderRaisedLocalEulers;
	public float timeLastExclaimed;
	public bool canSeeHero;
	public float timeLastSawHero;
	public SpriteRenderer spriteRenderer;
	public Hero hero;
	public float attackSpeed;
	public static string fontColor = "#f77e35";
	
	[Header("Monster Is Patrolling")]
	public MonsterIsPatrolling monsterIsPatrolling;
	
	public void Init(Hero newHero)
	{
		hero = newHero;
		
		name = LanguageManager.GetString("Character_FireMage");
		
		MonsterStats monsterStats = hero.levelCreator.fireMageStats;
		monster.baseDamage = monsterStats.damage * 1;
		monster.maxHealth = monsterStats.health * hero.ui.gameInfo.heroes.Count;
		monster.health = monster.maxHealth;

		// Every wait in the chain is multiplied by this, so the raise delay of 0.35–0.8 s becomes
		// 0.175–0.4 s at 0.5.
		attackSpeed = hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast() ? 0.5f : 1f;
	}
	
	// Update is called once per frame
	public void Update()
	{
		if (monster.monsterIsStunned.isStunned)
		{
			return;
		}
		
		if (spriteRenderer.isVisible)
		{
			// With several heroes, the target becomes the closest living hero in view; a distance
			// of 0 marks that none has been found yet, and if no hero is in view the current
			// target is kept.
			if (hero.ui.gameInfo.heroes.Count > 1)
			{
				Hero closestHero = null;
				float distance = 0;
				for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
				{
					Hero inventoryHero = hero.ui.gameInfo.heroes[i];
					if (inventoryHero.isAlive && inventoryHero.IsInViewFromPosition(transform.position))
					{
						float distanceBetween = Vector2.Distance(inventoryHero.transform.position, transform.position);
				
						if (distance == 0 || distanceBetween < distance)
						{
							closestHero = inventoryHero;
							distance = distanceBetween;
						}
					}
				}
		
				if (closestHero != null)
				{
					if (hero != closestHero)
					{
						hero = closestHero;
						monster.hero = hero;
					}
				}
			}
			
			
			bool canSeeThisHero = hero.IsInViewFromPosition(transform.position);
			
			if (canSeeThisHero)
			{
				timeLastSawHero = Time.time;
				
				if (monsterIsPatrolling.enabled)
				{
					monsterIsPatrolling.enabled = false;
				}
			}
			
			// Only the moment the hero comes into sight starts an attack: pending calls are
			// cancelled so the chain restarts from the beginning, patrolling and turning stop, and
			// the mage turns to face the hero.
			if (canSeeThisHero && canSeeHero == false)
			{
				canSeeHero = true;
				
				CancelInvoke();
				
				monster.Exclaim();
				
				RaiseArmsInAMoment();
				
				monsterIsPatrolling.enabled = false;
				
				monsterIsPatrolling.isTurning = false;
				
				monsterIsPatrolling.CancelInvoke();
				
				GetComponent<MonsterAlwaysFacesHero>().enabled = true;
			}
			
			else if (canSeeThisHero == false && canSeeHero)
			{
				canSeeHero = false;
				
				GetComponent<MonsterAlwaysFacesHero>().enabled = false;
			}
			
			else if (monsterIsPatrolling.enabled == false && canSeeThisHero == false && canSeeHero == false && timeLastSawHero > 0f && Time.time >= timeLastSawHero + 2f * attackSpeed && monsterIsPatrolling.isTurning == false)
			{
				// Reached when the hero has been out of sight for 2 × attackSpeed seconds (2 s
				// normally, 1 s when faster), has been seen at least once, and the patrol is not
				// mid-turn: the chain stops, the arms come down and patrolling resumes.
				CancelInvoke();
				
				BeginLoweringArms();
				
				monsterIsPatrolling.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Casts a ray toward the target on layers 0 and 13; the raise animation starts only when the
	/// first thing hit is an unstealthed hero, and otherwise it retries after another random delay.
	/// </summary>
	public void BeginRaisingArms()
	{
		if (gameObject.activeSelf && spriteRenderer.isVisible)
		{
			RaycastHit2D hit = Physics2D.Raycast(transform.position, (hero.transform.position - transform.position).normalized, Mathf.Infinity, (1 << 0) | (1 << 13));

			if (hit && hit.transform.gameObject.CompareTag("Hero") && hero.isStealthed == false)
			{
				if (isRaisingArms.enabled == false)
				{
					isRaisingArms.RaiseArms();
					isRaisingArms.enabled = true;
					
					enabled = false;
				}
			}

			else
			{
				RaiseArmsInAMoment();
			}
		}
	}
	
	public void BeginLoweringArms()
	{
		if (gameObject.activeSelf)
		{
			isLoweringArms.LowerArms();
			isLoweringArms.enabled = true;
			
			enabled = true;
		}
	}
	
	/// <summary>
	/// Patrol timers are cancelled here, and lowering is scheduled whether or not a ball was
	/// actually cast.
	/// </summary>
	public void CastFlameBall()
	{
		monsterIsPatrolling.CancelInvoke();
		
		if (gameObject.activeSelf && gameObject.activeInHierarchy)
		{
			leftShoulder.transform.LookAt(hero.transform.position);
			rightShoulder.transform.LookAt(hero.transform.position);
			
			if (transform.localScale.x < 0)
			{
				Vector3 newLeftShoulderLocalEulers = leftShoulder.transform.localEulerAngles;
				newLeftShoulderLocalEulers.y = 90;
				leftShoulder.transform.localEulerAngles = newLeftShoulderLocalEulers;
				
				Vector3 newRightShoulderLocalEulers = rightShoulder.transform.localEulerAngles;
				newRightShoulderLocalEulers.y = 90;
				rightShoulder.transform.localEulerAngles = newRightShoulderLocalEulers;
			}
			
			GameObject newFlameBallGO = Instantiate<GameObject>(flameBallPrefab.gameObject, transform.position, Quaternion.identity);
			FireMageFlameBall newFlameBall = newFlameBallGO.GetComponent<FireMageFlameBall>();
			
			newFlameBall.damage = monster.baseDamage;
			// The carrot is placed once, so the ball flies to where the hero stood at cast time
			// rather than following the hero.
			newFlameBall.carrot.transform.position = hero.transform.position;
			newFlameBall.Init(hero);
		}
		
		Invoke("BeginLoweringArms", 0.35f * attackSpeed);
	}
	
	public void CastInAMoment()
	{
		Invoke("CastFlameBall", 0.2f * attackSpeed);
	}
	
	public void RaiseArmsInAMoment()
	{
		Invoke("BeginRaisingArms", Random.Range(0.35f, 0.8f) * attackSpeed);
	}
	
	/// <summary>
	/// Drops any pending raise, cast or lower call on this component and snaps the shoulders back
	/// to their default pose.
	/// </summary>
	public void OnDisable()
	{
		CancelInvoke();
		SetArmsAsLowered();
		enabled = true;
	}
	
	public void SetArmsAsLowered()
	{
		rightShoulder.transform.localEulerAngles = rightShoulderDefaultLocalEulers;
		leftShoulder.transform.localEulerAngles = leftShoulderDefaultLocalEulers;
	}
}
