/*
 * Drives an enemy that holds a bottle and throws it at the closest hero it can see. Init takes
 * damage and health from the level's stats, scales health by the number of heroes, sets
 * attackSpeed and spawns the first bottle. While not stunned and on screen, Update picks a target,
 * switches between the patrolling and hero-facing components, and starts a throw by enabling the
 * throwing component. The ogre disables itself during the wind-up and while off screen, and
 * EnableOgre or OnBecameVisible turn it back on. The bottle fields and timeLastBottleThrown are
 * shared with the holding, throwing and bottle components.
 */
using System;
using UnityEngine;

public class Ogre : MonoBehaviour
{
	public Monster monster;
	public GameObject bottlePrefab;
	public OgreBottle bottle;
	public GameObject bottleSpawnPoint;
	public GameObject rightShoulder;
	public GameObject leftShoulder;
	public GameObject leftArm;
	public GameObject rightArm;
	public Vector3 rightShoulderDefaultLocalEulerAngles;
	public Vector3 leftShoulderDefaultLocalEulerAngles;
	public float leftArmDefaultLocalYScale;
	/// <summary>
	/// Seconds between throws before attackSpeed scaling; with attackSpeed 0.5 the wait is 3 * 0.5
	/// = 1.5 s.
	/// </summary>
	public static float throwDelay = 3f;
	public static string fontColor = "#a061da";
	public Hero hero;
	public float timeLastExclaimed;
	public bool canSeeHero;
	public float timeLastSawHero;
	public SpriteRenderer spriteRenderer;
	public OgreBottle lastBottleThrown;
	public float timeLastBottleThrown;
	public AudioSource bottleThrowSound;
	/// <summary>
	/// Multiplier on every wait and animation length: 1 is normal, and 0.5 halves each duration so
	/// the ogre acts twice as fast.
	/// </summary>
	public float attackSpeed;

	public void Init(Hero newHero)
	{
		gameObject.name = LanguageManager.GetString("Character_Ogre");
		hero = newHero;
		leftArmDefaultLocalYScale = 0.85f;
		Vector3 scale = leftArm.transform.localScale;
		scale.y = leftArmDefaultLocalYScale;
		leftArm.transform.localScale = scale;
		// Setting this to minus the delay lets the first throw happen at once: with attackSpeed 1,
		// -3 + 3 = 0 and Time.time >= 0 holds immediately.
		timeLastBottleThrown = -Ogre.throwDelay;
		MonsterStats stats = hero.levelCreator.ogreStats;
		monster.baseDamage = stats.damage;
		// Health grows with the number of players, so 40 base health with 2 heroes gives 80.
		monster.maxHealth = stats.health * hero.ui.gameInfo.heroes.Count;
		monster.health = monster.maxHealth;
		attackSpeed = hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast() ? 0.5f : 1f;
		SpawnBottle();
	}

	public void SpawnBottle()
	{
		// Acts only when no bottle is held; LetGo clears the field, so the call after a throw
		// makes a new one. The bottle is parented to the right arm so it follows the arm's
		// rotation.
		if(bottle == null)
		{
			bottle = PoolManager.Global.GetOgreBottle();
			bottle.Init(hero);
			bottle.ogre = this;
			bottle.damage = monster.baseDamage;
			bottle.transform.parent = rightArm.transform;
			bottle.transform.rotation = Quaternion.identity;
			bottle.transform.position = bottleSpawnPoint.transform.position;
		}
	}

	public void Update()
	{
		if(!monster.monsterIsStunned.isStunned)
		{
			if(spriteRenderer.isVisible)
			{
				if(hero.ui.gameInfo.heroes.Count > 1)
				{
					Hero closestHero = null;
					// Zero doubles as the "no candidate yet" marker, so the first visible living
					// hero is always taken.
					float closestDistance = 0f;
					for(int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
					{
						Hero otherHero = hero.ui.gameInfo.heroes[i];
						if(otherHero.isAlive && otherHero.IsInViewFromPosition(transform.position))
						{
							float distance = Vector2.Distance(otherHero.transform.position, transform.position);
							if(closestDistance == 0f || distance < closestDistance)
							{
								closestHero = otherHero;
								closestDistance = distance;
							}
						}
					}
					// Keeps the current target when no hero is in view. Setting monster.hero too
					// keeps the shared Monster component on the same target.
					if(closestHero != null && hero != closestHero)
					{
						hero = closestHero;
						monster.hero = hero;
					}
				}
				bool heroIsVisible = hero.IsInViewFromPosition(transform.position);
				if(heroIsVisible)
				{
					timeLastSawHero = Time.time;
					if(GetComponent<MonsterIsPatrolling>().enabled)
					{
						GetComponent<MonsterIsPatrolling>().enabled = false;
					}
				}
				if(heroIsVisible && !canSeeHero)
				{
					// The hero is only counted as seen once the held bottle is also on screen;
					// until then canSeeHero stays false and this check repeats each frame.
					if(bottle != null && bottle.mainSpriteRenderer.isVisible)
					{
						canSeeHero = true;
						// Clears any pending BeginThrowing or EnableOgre from an earlier sighting
						// before new ones are scheduled.
						CancelInvoke();
						monster.Exclaim();
						GetComponent<MonsterIsPatrolling>().enabled = false;
						GetComponent<MonsterIsPatrolling>().isTurning = false;
						GetComponent<MonsterIsPatrolling>().CancelInvoke();
						GetComponent<MonsterAlwaysFacesHero>().enabled = true;
						// lastBottleThrown compares equal to null once the thrown bottle is
						// destroyed, so a new throw waits for the previous bottle to go and for
						// the scaled delay to pass.
						if(lastBottleThrown == null && Time.time >= timeLastBottleThrown + Ogre.throwDelay * attackSpeed)
						{
							CancelInvoke();
							Invoke("BeginThrowing", UnityEngine.Random.Range(0.5f, 0.7f) * attackSpeed);
							Invoke("EnableOgre", 0.6f * attackSpeed);
							// The ogre stays disabled until EnableOgre runs 0.6 s later (scaled),
							// so Update cannot start a second throw during the wind-up. If it is
							// off screen by then, OnBecameVisible re-enables it instead.
							GetComponent<Ogre>().enabled = false;
						}
					}
				}
				else if(!heroIsVisible && canSeeHero)
				{
					canSeeHero = false;
					GetComponent<MonsterAlwaysFacesHero>().enabled = false;
				}
				else if(!GetComponent<MonsterIsPatrolling>().enabled && !heroIsVisible && !canSeeHero && timeLastSawHero > 0f && Time.time >= timeLastSawHero + 2f && !GetComponent<MonsterIsPatrolling>().isTurning)
				{
					CancelInvoke();
					GetComponent<MonsterIsPatrolling>().enabled = true;
				}
				else if(heroIsVisible && canSeeHero && GetComponent<OgreIsHoldingBottle>().enabled && lastBottleThrown == null && Time.time >= timeLastBottleThrown + Ogre.throwDelay * attackSpeed)
				{
					BeginThrowing();
				}
			}
			else
			{
				// Off screen the ogre stops thinking; OnBecameVisible turns it back on.
				GetComponent<Ogre>().enabled = false;
			}
		}
	}

	public void BeginThrowing()
	{
		GetComponent<OgreIsHoldingBottle>().enabled = false;
		GetComponent<OgreIsThrowingBottle>().enabled = true;
	}

	/// <summary>
	/// Coming on screen resets to patrolling and holding and clears canSeeHero, so the next Update
	/// detects the hero afresh and exclaims.
	/// </summary>
	public void OnBecameVisible()
	{
		if(!enabled)
		{
			enabled = true;
		}
		canSeeHero = false;
		GetComponent<MonsterAlwaysFacesHero>().enabled = false;
		if(!GetComponent<MonsterIsPatrolling>().enabled)
		{
			GetComponent<MonsterIsPatrolling>().enabled = true;
		}
		if(!GetComponent<OgreIsHoldingBottle>().enabled)
		{
			GetComponent<OgreIsHoldingBottle>().enabled = true;
		}
	}

	public void EnableOgre()
	{
		if(spriteRenderer.isVisible)
		{
			enabled = true;
		}
	}
}
