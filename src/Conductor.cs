/*
 * Drives a ranged enemy that fires lightning at the hero once it is on screen and has the hero in
 * view. Update runs the sight logic and schedules shots through PrepareToShoot. Each shot is a
 * pair of delayed Invokes: BeginLightingUp starts the glow, and IsSafeToShoot checks line of sight
 * and calls ShootLightning, which schedules the next shot. CancelInvoke clears pending shots when
 * sight is lost or the sprite leaves view. ConductorGradient animates the glow and
 * ConductorIsLoweringArms animates the arms.
 */
using System.Collections.Generic;
using UnityEngine;

public class Conductor : MonoBehaviour
{
	public static string fontColor = "#7c97b1";

	public Monster monster;

	public GameObject rightArm;

	public GameObject rightShoulder;

	public GameObject leftArm;

	public GameObject leftShoulder;

	public GameObject lightningSpawnPoint;

	public GameObject lightningBoltGroupPrefab;

	public Hero hero;

	/// <summary>
	/// Rest pose of the shoulders, set in Init; ConductorIsLoweringArms uses it as the target for
	/// lowering.
	/// </summary>
	public Vector3 rightShoulderDefaultLocalEulers;

	public Vector3 leftShoulderDefaultLocalEulers;

	public ParticleSystem sparksHit;

	public float timeLastExclaimed;

	public bool canSeeHero;

	public float timeLastSawHero;

	public SpriteRenderer spriteRenderer;

	public AudioSource chargingSound;

	public List<GameObject> visibilityPoints = new List<GameObject>();

	public ParticleSystem earSparks;

	public bool allVisibilityPointsAreVisible;

	/// <summary>
	/// Multiplier on shot and arm-lowering delays: 1, or 0.5 when enemies attack twice as fast.
	/// </summary>
	public float attackSpeed;

	public Conductor thisConductor;

	public MonsterIsPatrolling monsterIsPatrolling;

	public ConductorGradient conductorGradient;

	public void Init(Hero newHero)
	{
		hero = newHero;
		base.gameObject.name = LanguageManager.GetString("Character_Conductor");
		timeLastExclaimed = -2f;
		canSeeHero = false;
		timeLastSawHero = 0f;
		rightShoulderDefaultLocalEulers = new Vector3(84.91f, 270f, 180f);
		leftShoulderDefaultLocalEulers = new Vector3(85.82f, 90f, 0f);
		rightShoulder.transform.localEulerAngles = rightShoulderDefaultLocalEulers;
		leftShoulder.transform.localEulerAngles = leftShoulderDefaultLocalEulers;
		MonsterStats conductorStats = hero.levelCreator.conductorStats;
		monster.baseDamage = conductorStats.damage;
		// Health scales with the number of heroes, e.g. a base of 40 with 2 heroes gives 80.
		monster.maxHealth = conductorStats.health * hero.ui.gameInfo.heroes.Count;
		monster.health = monster.maxHealth;
		attackSpeed = ((!hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast()) ? 1f : 0.5f);
	}

	public void BeginLightingUp()
	{
		if (base.gameObject.activeInHierarchy && spriteRenderer.isVisible)
		{
			chargingSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			hero.ui.vm.PlaySoundEffect(chargingSound);
			conductorGradient.BeginLightingUp();
		}
	}

	public void Update()
	{
		if (monster.monsterIsStunned.isStunned)
		{
			return;
		}
		// allVisibilityPointsAreVisible turns true the first time the sprite renders with every
		// visibility point inside the screen rectangle. It is cleared only when the sprite stops
		// rendering; a single point off screen just clears canSeeHero.
		bool allPointsOnScreen = false;
		if (spriteRenderer.isVisible)
		{
			allPointsOnScreen = true;
			foreach (GameObject visibilityPoint in visibilityPoints)
			{
				Vector2 screenPoint = Camera.main.WorldToScreenPoint(visibilityPoint.transform.position);
				if (!(screenPoint.x >= 0f) || !(screenPoint.x <= (float)Screen.width) || !(screenPoint.y >= 0f) || !(screenPoint.y <= (float)Screen.height))
				{
					allPointsOnScreen = false;
					canSeeHero = false;
					break;
				}
			}
			if (allPointsOnScreen && !allVisibilityPointsAreVisible)
			{
				allVisibilityPointsAreVisible = true;
			}
		}
		else if (allVisibilityPointsAreVisible)
		{
			allVisibilityPointsAreVisible = false;
			canSeeHero = false;
		}
		if (allVisibilityPointsAreVisible)
		{
			// With several heroes, the conductor retargets to the nearest living hero in view and
			// updates the monster's hero to match; a closestDistance of 0 means no candidate yet.
			if (hero.ui.gameInfo.heroes.Count > 1)
			{
				Hero closestHero = null;
				float closestDistance = 0f;
				foreach (Hero candidateHero in hero.ui.gameInfo.heroes)
				{
					if (candidateHero.isAlive && candidateHero.IsInViewFromPosition(base.transform.position))
					{
						float distance = Vector2.Distance(candidateHero.transform.position, base.transform.position);
						if (closestDistance == 0f || distance < closestDistance)
						{
							closestHero = candidateHero;
							closestDistance = distance;
						}
					}
				}
				if (closestHero != null && hero != closestHero)
				{
					hero = closestHero;
					monster.hero = hero;
				}
			}
			bool heroInView = hero.IsInViewFromPosition(base.transform.position);
			if (heroInView)
			{
				timeLastSawHero = Time.time;
				if (monsterIsPatrolling.enabled)
				{
					monsterIsPatrolling.enabled = false;
				}
			}
			else
			{
				// Losing sight cancels any pending glow or shot and stops the conductor facing the
				// hero.
				canSeeHero = false;
				GetComponent<MonsterAlwaysFacesHero>().enabled = false;
				earSparks.enableEmission = false;
				CancelInvoke();
			}
			// On the first frame of sight it exclaims, schedules a shot 1.05–1.75 s out (scaled by
			// attackSpeed), stops patrolling and faces the hero. The CancelInvoke first keeps two
			// shot schedules from stacking.
			if (heroInView && !canSeeHero)
			{
				canSeeHero = true;
				CancelInvoke();
				monster.Exclaim();
				PrepareToShoot(1.05f, 1.75f);
				monsterIsPatrolling.enabled = false;
				monsterIsPatrolling.isTurning = false;
				monsterIsPatrolling.CancelInvoke();
				GetComponent<MonsterAlwaysFacesHero>().enabled = true;
			}
			else if (!heroInView && canSeeHero)
			{
				canSeeHero = false;
				GetComponent<MonsterAlwaysFacesHero>().enabled = false;
			}
			else if (!monsterIsPatrolling.enabled && !heroInView && !canSeeHero && timeLastSawHero > 0f && Time.time >= timeLastSawHero + 2f && !monsterIsPatrolling.isTurning)
			{
				// Two seconds after last sight, with no turn in progress, the arms lower and
				// patrolling resumes; e.g. last seen at t 10 s, this runs from 12 s.
				CancelInvoke();
				GetComponent<ConductorIsLoweringArms>().BeginLowering();
				monsterIsPatrolling.enabled = true;
			}
		}
		// Disabling stops Update while unseen; OnBecameVisible enables it again.
		if (!this.spriteRenderer.isVisible)
		{
			thisConductor.enabled = false;
		}
	}

	/// <summary>
	/// Clears sight, so the first visible frame after re-enabling counts as a fresh sighting.
	/// </summary>
	public void OnDisable()
	{
		canSeeHero = false;
	}

	public void LowerArmsInAMoment()
	{
		GetComponent<ConductorIsLoweringArms>().LowerArmsInAMoment();
	}

	public void EnableLoweringArms()
	{
		GetComponent<ConductorIsLoweringArms>().BeginLowering();
	}

	/// <summary>
	/// The glow starts duration seconds before the check, so it reaches its peak as IsSafeToShoot
	/// runs. E.g. a draw of 1.4 with attackSpeed 1 and duration 0.5 lights up at 0.9 s and checks
	/// at 1.4 s; with attackSpeed 0.5 these become 0.2 s and 0.7 s.
	/// </summary>
	public void PrepareToShoot(float minSecs, float maxSecs)
	{
		if (base.gameObject.activeSelf)
		{
			float shootDelay = UnityEngine.Random.Range(minSecs, maxSecs) * attackSpeed;
			Invoke("BeginLightingUp", shootDelay - conductorGradient.duration);
			Invoke("IsSafeToShoot", shootDelay);
		}
	}

	/// <summary>
	/// Turns the ear sparks off, then fires only if a ray from the spawn point toward the hero,
	/// filtered by the layer mask, first hits something on layer 13. A blocked ray or a hidden
	/// conductor retries in 2–3 s.
	/// </summary>
	public void IsSafeToShoot()
	{
		thisConductor.earSparks.enableEmission = false;
		if (base.gameObject.activeSelf && base.GetComponent<SpriteRenderer>().isVisible)
		{
			RaycastHit2D lineOfSightHit = Physics2D.Raycast(lightningSpawnPoint.transform.position, (hero.transform.position - lightningSpawnPoint.transform.position).normalized, float.PositiveInfinity, 8449);
			if ((bool)lineOfSightHit)
			{
				if (lineOfSightHit.transform.gameObject.layer == 13)
				{
					ShootLightning();
				}
				else
				{
					PrepareToShoot(2f, 3f);
				}
			}
		}
		else
		{
			PrepareToShoot(2f, 3f);
		}
	}

	/// <summary>
	/// Resets sight and hides the glow each time the conductor enters view, so it must spot the
	/// hero anew; patrolling resumes.
	/// </summary>
	public void OnBecameVisible()
	{
		if (!thisConductor.enabled)
		{
			thisConductor.enabled = true;
		}
		canSeeHero = false;
		GetComponent<MonsterAlwaysFacesHero>().enabled = false;
		Color color = conductorGradient.circleGradient.color;
		color.a = 0f;
		conductorGradient.circleGradient.color = color;
		if (!monsterIsPatrolling.enabled)
		{
			monsterIsPatrolling.enabled = true;
		}
	}

	/// <summary>
	/// Drops pending shots and lowers the arms after a short delay.
	/// </summary>
	public void OnBecameInvisible()
	{
		CancelInvoke();
		LowerArmsInAMoment();
		earSparks.enableEmission = false;
	}

	public void ShootLightning()
	{
		// Marks the shot, so the glow's fade-out that follows starts from 0.4 instead of its usual
		// faint peak.
		conductorGradient.justShotLightning = true;
		// Aims both shoulders at the hero, then pins local y to 90.
		rightShoulder.transform.LookAt(hero.transform.position);
		leftShoulder.transform.LookAt(hero.transform.position);
		Vector3 rightShoulderAngles = rightShoulder.transform.localEulerAngles;
		rightShoulderAngles.y = 90f;
		rightShoulder.transform.localEulerAngles = rightShoulderAngles;
		Vector3 leftShoulderAngles = leftShoulder.transform.localEulerAngles;
		leftShoulderAngles.y = 90f;
		leftShoulder.transform.localEulerAngles = leftShoulderAngles;
		LightningBoltGroup boltGroup = Object.Instantiate(lightningBoltGroupPrefab, lightningSpawnPoint.transform.position, Quaternion.identity).GetComponent<LightningBoltGroup>();
		boltGroup.Init(hero);
		boltGroup.damage = monster.baseDamage;
		boltGroup.conductor = thisConductor;
		boltGroup.carrot.transform.position = hero.transform.position;
		boltGroup.LookAtCarrot();
		boltGroup.carrot.transform.position = hero.transform.position;
		boltGroup.startPosition = lightningSpawnPoint.transform.position;
		boltGroup.CreateBolts();
		// Queues the next shot 3–4 s out, so the chain keeps firing until a CancelInvoke clears
		// it.
		PrepareToShoot(3f, 4f);
	}
}
