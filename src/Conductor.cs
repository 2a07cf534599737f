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
		bool flag = false;
		if (spriteRenderer.isVisible)
		{
			flag = true;
			foreach (GameObject visibilityPoint in visibilityPoints)
			{
				Vector2 vector = Camera.main.WorldToScreenPoint(visibilityPoint.transform.position);
				if (!(vector.x >= 0f) || !(vector.x <= (float)Screen.width) || !(vector.y >= 0f) || !(vector.y <= (float)Screen.height))
				{
					flag = false;
					canSeeHero = false;
					break;
				}
			}
			if (flag && !allVisibilityPointsAreVisible)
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
			if (hero.ui.gameInfo.heroes.Count > 1)
			{
				Hero closestHero = null;
				float num = 0f;
				foreach (Hero hero2 in hero.ui.gameInfo.heroes)
				{
					if (hero2.isAlive && hero2.IsInViewFromPosition(base.transform.position))
					{
						float num2 = Vector2.Distance(hero2.transform.position, base.transform.position);
						if (num == 0f || num2 < num)
						{
							closestHero = hero2;
							num = num2;
						}
					}
				}
				if (closestHero != null && hero != closestHero)
				{
					hero = closestHero;
					monster.hero = hero;
				}
			}
			bool flag2 = hero.IsInViewFromPosition(base.transform.position);
			if (flag2)
			{
				timeLastSawHero = Time.time;
				if (monsterIsPatrolling.enabled)
				{
					monsterIsPatrolling.enabled = false;
				}
			}
			else
			{
				canSeeHero = false;
				GetComponent<MonsterAlwaysFacesHero>().enabled = false;
				earSparks.enableEmission = false;
				CancelInvoke();
			}
			if (flag2 && !canSeeHero)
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
			else if (!flag2 && canSeeHero)
			{
				canSeeHero = false;
				GetComponent<MonsterAlwaysFacesHero>().enabled = false;
			}
			else if (!monsterIsPatrolling.enabled && !flag2 && !canSeeHero && timeLastSawHero > 0f && Time.time >= timeLastSawHero + 2f && !monsterIsPatrolling.isTurning)
			{
				CancelInvoke();
				GetComponent<ConductorIsLoweringArms>().BeginLowering();
				monsterIsPatrolling.enabled = true;
			}
		}
		if (!this.spriteRenderer.isVisible)
		{
			thisConductor.enabled = false;
		}
	}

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

	public void PrepareToShoot(float minSecs, float maxSecs)
	{
		if (base.gameObject.activeSelf)
		{
			float num = UnityEngine.Random.Range(minSecs, maxSecs) * attackSpeed;
			Invoke("BeginLightingUp", num - conductorGradient.duration);
			Invoke("IsSafeToShoot", num);
		}
	}

	public void IsSafeToShoot()
	{
		thisConductor.earSparks.enableEmission = false;
		if (base.gameObject.activeSelf && base.GetComponent<SpriteRenderer>().isVisible)
		{
			RaycastHit2D raycastHit2D = Physics2D.Raycast(lightningSpawnPoint.transform.position, (hero.transform.position - lightningSpawnPoint.transform.position).normalized, float.PositiveInfinity, 8449);
			if ((bool)raycastHit2D)
			{
				if (raycastHit2D.transform.gameObject.layer == 13)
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

	public void OnBecameInvisible()
	{
		CancelInvoke();
		LowerArmsInAMoment();
		earSparks.enableEmission = false;
	}

	public void ShootLightning()
	{
		conductorGradient.justShotLightning = true;
		rightShoulder.transform.LookAt(hero.transform.position);
		leftShoulder.transform.LookAt(hero.transform.position);
		Vector3 localEulerAngles = rightShoulder.transform.localEulerAngles;
		localEulerAngles.y = 90f;
		rightShoulder.transform.localEulerAngles = localEulerAngles;
		Vector3 localEulerAngles2 = leftShoulder.transform.localEulerAngles;
		localEulerAngles2.y = 90f;
		leftShoulder.transform.localEulerAngles = localEulerAngles2;
		LightningBoltGroup component = Object.Instantiate(lightningBoltGroupPrefab, lightningSpawnPoint.transform.position, Quaternion.identity).GetComponent<LightningBoltGroup>();
		component.Init(hero);
		component.damage = monster.baseDamage;
		component.conductor = thisConductor;
		component.carrot.transform.position = hero.transform.position;
		component.LookAtCarrot();
		component.carrot.transform.position = hero.transform.position;
		component.startPosition = lightningSpawnPoint.transform.position;
		component.CreateBolts();
		PrepareToShoot(3f, 4f);
	}
}
