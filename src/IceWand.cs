/*
 * Drives an auto-aiming ranged wand held in the hero's right arm. Each LateUpdate, while the hero
 * stands still and is free to act, it looks for the closest visible enemy in front of the hero
 * within 11 units. It checks monsters first and boss bodies second, and shows this player's red
 * arrow over the chosen one. With a target, the arm tracks it and an attack press spawns a bolt
 * carrying the computed damage and that target. Without a target, the arm returns to its rest
 * pose. Init must run before LateUpdate, because it supplies hero, redArrow and the wand's parent.
 */
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class IceWand : WeaponWithAutoaim
{
	public GameObject boltPrefab;

	public GameObject boltSpawnPoint;

	public ParticleSystem readyToFireShine;

	public SpriteRenderer circleGradient;

	public AudioSource boltSpawnSound;

	public AudioSource readyToFireSound;

	public ParticleSystem floatySparkles;

	public AudioSource noTargetSound;

	public ParticleSystem launchParticles;

	public bool armIsActive;

	public static string fontColor = "#80dbf2";

	/// <summary>
	/// Hides this player's red arrow and stops sparkle emission when the component is disabled, so
	/// no aim marker stays on screen while the wand is off.
	/// </summary>
	public void OnDisable()
	{
		if (redArrow != null)
		{
			redArrow.gameObject.SetActive(false);
		}
		if (floatySparkles)
		{
			floatySparkles.enableEmission = false;
		}
	}

	public void OnEnable()
	{
		if (floatySparkles)
		{
			floatySparkles.enableEmission = true;
		}
	}

	/// <summary>
	/// Names the object with the localized weapon name. The arm pose is reset only when the wand
	/// already sits under an object named RightArm, because ResetHeroArmPositions writes to the
	/// hero's arms.
	/// </summary>
	public override void Awake()
	{
		gameObject.name = LanguageManager.GetString("Weapon_IceWand_10");
		if (transform.parent.gameObject.name == "RightArm")
		{
			ResetHeroArmPositions();
		}
	}

	/// <summary>
	/// Returns the nearest collider that passes every filter: it must be non-null, must have a
	/// Monster component if it is on layer 8, must lie on the side the hero faces, and must have a
	/// clear line of sight. It returns null for an empty array or when nothing qualifies.
	/// </summary>
	public Collider2D GetClosestEnemyCollider(Collider2D[] colliders)
	{
		Collider2D result = null;
		float closestDistance = 0f;
		if (colliders.Length != 0)
		{
			for (int i = 0; i < colliders.Length; i++)
			{
				Collider2D candidate = colliders[i];
				if (!candidate)
				{
					continue;
				}
				if (candidate.gameObject.layer == 8 && candidate.GetComponent(typeof(Monster)) == null)
				{
					continue;
				}
				// Facing filter. With localScale.x >= 0, only candidates at or right of the hero
				// pass; with a negative scale, only those at or left of it pass. A candidate level
				// with the hero in x passes either way.
				if ((!(hero.transform.localScale.x >= 0f) || !(candidate.transform.position.x >= hero.transform.position.x)) && (!(hero.transform.localScale.x < 0f) || !(candidate.transform.position.x <= hero.transform.position.x)))
				{
					continue;
				}
				float distance = Vector3.Distance(hero.transform.position, candidate.transform.position);
				// Line of sight is tested only when nothing has been accepted yet or the candidate
				// is strictly closer, so ties keep the earlier candidate. A blocked candidate
				// leaves result null, so a blocked enemy at 5 followed by a clear one at 7 yields
				// the one at 7.
				if (!(result == null) && !(distance < closestDistance))
				{
					continue;
				}
				// Trigger colliders are left out of the line-of-sight linecast. Afterwards the
				// global setting is set back to true so other physics queries include triggers
				// again.
				Physics2D.queriesHitTriggers = false;
				RaycastHit2D hit = Physics2D.Linecast(hero.transform.position, candidate.transform.position, 1);
				Physics2D.queriesHitTriggers = true;
				// Any hit on the linecast mask between the hero and the candidate counts as a
				// blocked view.
				if (!hit)
				{
					result = candidate;
					closestDistance = distance;
				}
			}
		}
		return result;
	}

	public void LateUpdate()
	{
		// Nothing updates while the game is paused at time scale zero.
		if (Time.timeScale <= 0f)
		{
			return;
		}
		if (!hero.isAlive && redArrow.gameObject.activeSelf)
		{
			redArrow.gameObject.SetActive(false);
		}
		Collider2D monsterCollider = null;
		Collider2D bossBodyCollider = null;
		HeroIsWalking heroIsWalking = (HeroIsWalking)hero.GetComponent(typeof(HeroIsWalking));
		HeroIsSpinning heroIsSpinning = (HeroIsSpinning)hero.GetComponent(typeof(HeroIsSpinning));
		// Targets are searched only while the hero is stationary and not walking, jumping,
		// blocking, spinning or using the weapon wheel. Otherwise both colliders stay null and the
		// arrow is hidden below.
		if (hero.GetComponent<Rigidbody2D>().velocity == Vector2.zero && !heroIsWalking.enabled && !HeroInput.GetActionDown(MimAction.Jump, hero) && hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive() && !HeroInput.GetAction(MimAction.ShieldBlock, hero) && !heroIsSpinning.enabled)
		{
			// Fresh 20-slot buffers are filled each frame. Unused slots stay null and are skipped
			// by GetClosestEnemyCollider, and overlaps beyond 20 are not considered.
			monsterColliders = new Collider2D[20];
			Physics2D.OverlapCircleNonAlloc(hero.transform.position, 11f, monsterColliders, 256);
			monsterCollider = GetClosestEnemyCollider(monsterColliders);
			// Boss bodies are searched only when no monster qualifies, so monsters take priority.
			if (monsterCollider == null)
			{
				bossBodyColliders = new Collider2D[20];
				Physics2D.OverlapCircleNonAlloc(hero.transform.position, 11f, bossBodyColliders, 1073741824);
				bossBodyCollider = GetClosestEnemyCollider(bossBodyColliders);
			}
		}
		Monster monster = null;
		BossBody bossBody = null;
		if (monsterCollider != null && hero.isAlive)
		{
			monster = monsterCollider.gameObject.GetComponent<Monster>();
			redArrow.transform.position = monster.redArrowPosition.transform.position + new Vector3(0f, 0.2f, 0f);
			// The ready sound and the enlarged circle (2.3, against the 1.1 rest scale) happen
			// only on the frame the arrow first appears, not on every frame a target stays locked.
			if (!redArrow.gameObject.activeSelf)
			{
				redArrow.gameObject.SetActive(true);
				hero.ui.vm.PlaySoundEffect(readyToFireSound);
				circleGradient.transform.localScale = new Vector3(2.3f, 2.3f, 1f);
			}
		}
		else if (bossBodyCollider != null && hero.isAlive)
		{
			bossBody = bossBodyCollider.gameObject.GetComponent<BossBody>();
			redArrow.transform.position = bossBody.boss.healthBar.transform.position + new Vector3(0f, 0.2f, 0f);
			if (!redArrow.gameObject.activeSelf)
			{
				redArrow.gameObject.SetActive(true);
				hero.ui.vm.PlaySoundEffect(readyToFireSound);
				circleGradient.transform.localScale = new Vector3(2.3f, 2.3f, 1f);
			}
		}
		else if (redArrow.gameObject.activeSelf)
		{
			redArrow.gameObject.SetActive(false);
			circleGradient.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		}
		if (monster != null || bossBody != null)
		{
			Vector3 targetPosition = ((!(monster == null)) ? monster.transform.position : bossBody.transform.position);
			// LookAt points the arm's forward axis at the target. The resulting x angle becomes a
			// 2D z rotation of 90 minus that angle, and the x and y angles are cleared.
			hero.rightArm.transform.LookAt(targetPosition);
			hero.rightArm.transform.localEulerAngles = new Vector3(0f, 0f, 90f - hero.rightArm.transform.localEulerAngles.x);
			base.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
			base.transform.localPosition = new Vector3(0f, -1.05f, 0f);
			if (readyToFireShine.isStopped)
			{
				readyToFireShine.Play();
			}
			// Without an attack press this frame the method ends here and the arm stays aimed.
			// floatySparkles is then not repositioned this frame.
			if (!HeroInput.GetActionDown(MimAction.Attack, hero))
			{
				return;
			}
			armIsActive = true;
			hero.stats.attacksPerformed++;
			IceWandBolt bolt = UnityEngine.Object.Instantiate(boltPrefab, boltSpawnPoint.transform.position, Quaternion.identity).GetComponent<IceWandBolt>();
			bolt.hero = hero;
			// Damage is the sum of hero, wand and gear bonuses, passed through GetAdjustedDamage.
			// The crit flag is set when the result is exactly double the raw sum, e.g. raw 6
			// adjusted to 12. The shrine doubling comes after this check, so it never sets the
			// flag by itself.
			int rawDamage = hero.baseDamage + baseDamage + hero.passives.gear_iceWandDamage + hero.passives.gear_baseDamage;
			bolt.damage = hero.GetAdjustedDamage(rawDamage);
			bolt.damageIsCrit = bolt.damage == rawDamage * 2;
			if (ShrineEffectsManager.Global.doubleDamageEffectIsActive)
			{
				bolt.doubleDamageEffect.SetActive(true);
				bolt.damage *= 2;
			}
			if (fireEffect.activeSelf)
			{
				bolt.fireEffect.SetActive(true);
			}
			hero.levelCreator.AddToCurrentLevel(bolt.gameObject);
			// Only the target that was aimed at is handed to the bolt.
			if (monster != null)
			{
				bolt.targetCreature = monster;
			}
			else if (bossBody != null)
			{
				bolt.targetBossBody = bossBody;
			}
			// Pitch is randomized between 0.9 and 1.1 so repeated shots vary.
			boltSpawnSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
			hero.ui.vm.PlaySoundEffect(boltSpawnSound);
			launchParticles.transform.position = boltSpawnPoint.transform.position;
			launchParticles.transform.LookAt(targetPosition);
			launchParticles.Emit(30);
		}
		else if ((monster == null && bossBody == null) || (armIsActive && !HeroInput.GetAction(MimAction.Attack, hero)))
		{
			// With no target, holding attack raises the arm to 45 degrees, and the press frame
			// plays the no-target sound. Once attack is released, armIsActive is cleared and the
			// rest pose is restored.
			if (HeroInput.GetAction(MimAction.Attack, hero) && hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive())
			{
				Vector3 localEulerAngles = hero.rightArm.transform.localEulerAngles;
				localEulerAngles.z = 45f;
				hero.rightArm.transform.localEulerAngles = localEulerAngles;
				if (HeroInput.GetActionDown(MimAction.Attack, hero))
				{
					hero.ui.vm.PlaySoundEffect(noTargetSound);
				}
			}
			else
			{
				armIsActive = false;
				ResetHeroArmPositions();
			}
			if (readyToFireShine.isPlaying)
			{
				readyToFireShine.Stop();
			}
		}
		// Init parents the sparkles to the hero, so they are moved to the bolt spawn point every
		// frame to follow the wand.
		floatySparkles.transform.position = boltSpawnPoint.transform.position;
	}

	/// <summary>
	/// Rest pose: fixed arm angles, wand rotated -90, left arm y scale 1, the inherited
	/// localPosition and a 0.15 scale.
	/// </summary>
	public override void ResetHeroArmPositions()
	{
		Vector3 localEulerAngles = hero.rightArm.transform.localEulerAngles;
		localEulerAngles.z = 60f;
		hero.rightArm.transform.localEulerAngles = localEulerAngles;
		Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
		leftArmAngles.z = 7.146149f;
		hero.leftArm.transform.localEulerAngles = leftArmAngles;
		base.transform.localEulerAngles = new Vector3(0f, 0f, -90f);
		Vector3 localScale = hero.leftArm.transform.localScale;
		localScale.y = 1f;
		hero.leftArm.transform.localScale = localScale;
		base.transform.localPosition = localPosition;
		base.transform.localScale = new Vector3(0.15f, 0.15f, 1f);
	}

	public override void Init(Hero newHero)
	{
		hero = newHero;
		// Red arrows are indexed from zero by player number, so player 1 uses redArrows[0].
		redArrow = hero.ui.redArrows[hero.player.number - 1];
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		// The wand is parented to the right arm before posing, because ResetHeroArmPositions sets
		// local transforms relative to that parent.
		base.transform.parent = hero.rightArm.transform;
		ResetHeroArmPositions();
		// The particle objects move under the hero so they do not inherit the arm's rotation;
		// LateUpdate positions the sparkles explicitly, and the hero keeps a reference to them.
		floatySparkles.transform.parent = hero.transform;
		hero.iceWandFloatySparkles = floatySparkles;
		launchParticles.transform.parent = hero.transform;
		base.enabled = true;
	}
}
