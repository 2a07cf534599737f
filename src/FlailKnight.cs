/*
 * Drives a flail-wielding monster that chases and faces the nearest hero it can see and starts its
 * spinner when that hero is in view. Init sets health from shared stats multiplied by the number
 * of heroes, and records two left-arm rotations, a lowered one and a raised one. Each Update picks
 * a target hero, then toggles the patrolling and facing components according to whether the hero
 * is in view. Patrolling resumes two seconds after the hero is lost, once the spinner is idle
 * again.
 */
using System.Text;
using UnityEngine;

public class FlailKnight : MonoBehaviour
{
	/// <summary>
	/// Collapses the ball and every chain link onto x = 0 so the flail starts folded in. The
	/// spinner later sets their x positions each frame.
	/// </summary>
	public void Awake()
	{
		Vector3 localPosition = this.spinner.ball.transform.localPosition;
		localPosition.x = 0f;
		this.spinner.ball.transform.localPosition = localPosition;
		foreach (GameObject link in this.spinner.links)
		{
			Vector3 linkPosition = link.transform.localPosition;
			linkPosition.x = 0f;
			link.transform.localPosition = linkPosition;
		}
	}

	public void Start()
	{
		// A zero attackSpeed falls back to 1, which is the normal speed.
		if (this.attackSpeed == 0f)
		{
			this.attackSpeed = 1f;
		}
	}

	public void Init(Hero newHero)
	{
		base.gameObject.name = LanguageManager.GetString("Character_FlailKnight");
		this.hero = newHero;
		MonsterStats monsterStats = this.hero.levelCreator.flailKnightStats;
		this.monster.baseDamage = monsterStats.damage;
		// Health scales with the number of heroes. For example, 40 base health with 2 heroes gives
		// 80.
		this.monster.maxHealth = monsterStats.health * this.hero.ui.gameInfo.heroes.Count;
		this.monster.health = this.monster.maxHealth;
		this.leftArmOrigQ = this.leftArm.transform.localRotation;
		// Sets the arm to 153.6 degrees only to capture the raised rotation, then puts back the
		// lowered one.
		Vector3 localEulerAngles = this.leftArm.transform.localEulerAngles;
		localEulerAngles.z = 153.6152f;
		this.leftArm.transform.localEulerAngles = localEulerAngles;
		this.leftArmUpQ = this.leftArm.transform.localRotation;
		this.leftArm.transform.localRotation = this.leftArmOrigQ;
		// The punishment that makes enemies attack twice as fast halves attackSpeed to 0.5.
		this.attackSpeed = ((!this.hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast()) ? 1f : 0.5f);
	}

	public void Update()
	{
		if (this.monster.monsterIsStunned.isStunned)
		{
			return;
		}
		if (!this.spriteRenderer.isVisible)
		{
			return;
		}
		// With more than one hero, the target becomes the nearest living hero that can be seen
		// from here. A closestDistance of 0 marks that no candidate has been found yet.
		if (this.hero.ui.gameInfo.heroes.Count > 1)
		{
			Hero closestHero = null;
			float closestDistance = 0f;
			for (int i = 0; i < this.hero.ui.gameInfo.heroes.Count; i++)
			{
				Hero candidate = this.hero.ui.gameInfo.heroes[i];
				if (candidate.isAlive && candidate.IsInViewFromPosition(base.transform.position))
				{
					float distance = Vector2.Distance(candidate.transform.position, base.transform.position);
					if (closestDistance == 0f || distance < closestDistance)
					{
						closestHero = candidate;
						closestDistance = distance;
					}
				}
			}
			if (closestHero != null && this.hero != closestHero)
			{
				this.hero = closestHero;
				this.monster.hero = this.hero;
			}
		}
		bool heroInView = this.hero.IsInViewFromPosition(base.transform.position);
		if (heroInView)
		{
			this.timeLastSawHero = Time.time;
			if (base.GetComponent<MonsterIsPatrolling>().enabled)
			{
				base.GetComponent<MonsterIsPatrolling>().enabled = false;
			}
			// StartSpinning does nothing unless the spinner is idle, so calling it every frame
			// while the hero is in view is harmless.
			this.spinner.StartSpinning();
			this.leftArm.transform.localRotation = this.leftArmUpQ;
		}
		else if (this.spinner.state == FlailKnightBallSpinnerState.IdleIn)
		{
			this.leftArm.transform.localRotation = this.leftArmOrigQ;
		}
		// These branches run only when visibility changes: the knight exclaims and starts facing
		// the hero on gaining sight, and stops facing on losing it.
		if (heroInView && !this.canSeeHero)
		{
			this.canSeeHero = true;
			this.monster.Exclaim();
			base.GetComponent<MonsterIsPatrolling>().enabled = false;
			base.GetComponent<MonsterIsPatrolling>().isTurning = false;
			base.GetComponent<MonsterIsPatrolling>().CancelInvoke();
			base.GetComponent<MonsterAlwaysFacesHero>().enabled = true;
		}
		else if (!heroInView && this.canSeeHero)
		{
			this.canSeeHero = false;
			base.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
		}
		else if (!base.GetComponent<MonsterIsPatrolling>().enabled && !heroInView && !this.canSeeHero && this.timeLastSawHero > 0f && Time.time >= this.timeLastSawHero + 2f && !base.GetComponent<MonsterIsPatrolling>().isTurning && this.spinner.state == FlailKnightBallSpinnerState.IdleIn)
		{
			base.GetComponent<MonsterIsPatrolling>().enabled = true;
		}
	}

	public static string fontColor = "#c47b55";

	public Monster monster;

	public Hero hero;

	public float timeLastExclaimed;

	public bool canSeeHero;

	public float timeLastSawHero;

	public SpriteRenderer spriteRenderer;

	public float attackSpeed;

	public FlailKnightBallSpinner spinner;

	public GameObject leftArm;

	public Quaternion leftArmOrigQ;

	public Quaternion leftArmUpQ;

	public GameObject stick;

	public float airDuration;

	public AudioSource jumpSound;
}
