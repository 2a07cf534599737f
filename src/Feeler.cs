/*
 * A Unity enemy that drifts around until it sees a hero, then shoots its tongue at that hero,
 * either damaging the hero or being blocked by a raised shield, and retracts it. A body hit drags
 * the hero back with the tongue. Update runs the whole state cycle Wandering → ExtendingTongue →
 * TongueIsLatched → RetractingTongue → Wandering, with a shortcut from extending straight to
 * retracting when the hero can't be hurt. Wing flapping and gravity bobbing run as separate
 * SmoothStepHelper loops. The hero's feelers list and feelerPullingHero are shared with the Hero
 * class and are cleared on detach, disable and destroy. Active icicles double most durations and
 * halve movement speed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Feeler : MonoBehaviour
{
	public GameObject tongue;

	/// <summary>
	/// World distance is multiplied by this to get the tongue's localScale.x. GetTongueScalePerUnit
	/// cuts it for elites.
	/// </summary>
	public float tongueScalePerUnit;

	public SpriteRenderer tongueSpriteRenderer;

	public FeelerState state;

	public FeelerWingState wingState;

	public SmoothStepHelper sshWings;

	public float wingDuration;

	/// <summary>
	/// Multiplies wingDuration while canSeeHero, so values below 1 make the flapping faster.
	/// </summary>
	public float wingDurationFastAdjuster;

	/// <summary>
	/// Captured in Start from rightWingInitialZRotation. Each wing stroke lerps between identity
	/// and this rotation.
	/// </summary>
	public Quaternion rightWingQ;

	public Quaternion leftWingQ;

	public float rightWingInitialZRotation;

	public float leftWingInitialZRotation;

	public GameObject rightShoulder;

	public GameObject leftShoulder;

	/// <summary>
	/// Only gates the down-to-up switch. When false, the wings finish one down stroke and stay
	/// there.
	/// </summary>
	public bool flap;

	public Hero hero;

	public Monster monster;

	public bool canSeeHero;

	/// <summary>
	/// Stays 0 until the first sighting. Update waits 1.5 s after it before the feeler wanders
	/// again.
	/// </summary>
	public float timeLastSawHero;

	/// <summary>
	/// Candidate points. Each one is tested as a world position to aim casts at, and the chosen
	/// entry is then stored as movementDirection itself.
	/// </summary>
	public List<Vector2> checks;

	/// <summary>
	/// Zero means no direction. Update zeroes single components when that axis is blocked.
	/// </summary>
	public Vector2 movementDirection;

	public float movementDistanceCheckDistance;

	public float movementCheckRadius;

	public SmoothStepHelper sshTongue;

	public float tongueDuration;

	/// <summary>
	/// Fixed when retraction starts. The tongue shrinks from its distance to this point.
	/// </summary>
	public Vector2 tongueTargetPosition;

	public Rigidbody2D thisRigidbody;

	public FeelerGravityState gravityState;

	public SmoothStepHelper sshGravity;

	public float gravityDuration;

	public float gravityMin;

	public float gravityMax;

	/// <summary>
	/// Seconds after an exclaim before the tongue may fire. Start adds a random extra so feelers
	/// don't fire in unison.
	/// </summary>
	public float tongueExtendExclaimDelay;

	public AudioSource tongueExtendSound;

	public AudioSource tongueLatchSound;

	public AudioSource tongueRetractSound;

	/// <summary>
	/// Set when extending starts and consumed by the first StretchTongueToPosition call, so the
	/// spit particles emit once per attack.
	/// </summary>
	public bool needToEmitTongueSpit;

	/// <summary>
	/// Start of the attack cooldown. OnEnable also sets it, so a newly enabled feeler waits a full
	/// cooldown.
	/// </summary>
	public float timeTongueReturned;

	public float cooldownDuration;

	public GameObject tongueTip;

	public GameObject shieldTipPoint;

	public bool tongueIsLatchedToShield;

	/// <summary>
	/// Reparented to the hero at the shield contact point so a shield latch follows the hero.
	/// OnDestroy destroys it explicitly.
	/// </summary>
	public GameObject tongueTargetPoint;

	public float pullingHeroDurationMultiplier;

	public float neckOrigYLocalPosition;

	public float neckHeightOffset;

	public float maxExtraDuration;

	public AudioSource constrictSound;

	/// <summary>
	/// Throttles ProcessCollision to one run per 0.25 s, because OnCollisionStay2D fires every
	/// physics step.
	/// </summary>
	public float timeLastCollisionEntered;

	public void Start()
	{
		// Runs once per instance. With maxExtraDuration 0.5 the delay grows by anything from 0 to
		// 0.5 s.
		this.tongueExtendExclaimDelay += UnityEngine.Random.Range(0f, this.maxExtraDuration);
		this.neckOrigYLocalPosition = this.monster.neck.transform.localPosition.y;
		this.state = FeelerState.Wandering;
		this.wingState = FeelerWingState.GoingUp;
		// Writing Euler angles and then reading localRotation back turns the configured z angle
		// into the quaternion the wing lerps use.
		this.rightShoulder.transform.localEulerAngles = new Vector3(0f, 0f, this.rightWingInitialZRotation);
		this.rightWingQ = this.rightShoulder.transform.localRotation;
		this.leftShoulder.transform.localEulerAngles = new Vector3(0f, 0f, this.leftWingInitialZRotation);
		this.leftWingQ = this.leftShoulder.transform.localRotation;
		this.sshWings = SmoothStepHelper.CreateWithDuration(this.wingDuration);
		this.gravityState = FeelerGravityState.GoingUp;
		this.sshGravity = SmoothStepHelper.CreateWithDuration(this.gravityDuration);
	}

	public void Init(Hero newHero)
	{
		// Init expects the hero's levelCreator and UI to be set up already, since every line below
		// dereferences them.
		base.gameObject.name = LanguageManager.GetString("Character_Feeler");
		this.hero = newHero;
		MonsterStats feelerStats = this.hero.levelCreator.feelerStats;
		this.monster.baseDamage = feelerStats.damage;
		// Health scales with the party size, e.g. 40 base health with 3 heroes gives 120.
		this.monster.maxHealth = feelerStats.health * this.hero.ui.gameInfo.heroes.Count;
		this.monster.health = this.monster.maxHealth;
		this.hero.levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom>().feelerCount++;
	}

	private void OnBecameVisible()
	{
		// Each time the renderer comes on screen, sight is reset, so the first-sighting exclaim in
		// Update can run again.
		this.canSeeHero = false;
		base.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
	}

	public void OnEnable()
	{
		this.timeTongueReturned = Time.time;
		if (this.hero == null)
		{
			// Fallback for feelers enabled without Init. Both this script and the Monster need the
			// hero reference.
			this.hero = Hero.GetHero();
			this.monster.hero = this.hero;
		}
		this.ScaleTongueAsIdle();
	}

	/// <summary>
	/// Returns true only when a direction was assigned. It requires the Wandering state, no hero in
	/// sight, and no flip in progress.
	/// </summary>
	public bool AssignNewMovementDirection()
	{
		if (this.state == FeelerState.Wandering && !this.canSeeHero)
		{
			if (!base.GetComponent<ObjectIsFlipping>().enabled)
			{
				List<Vector2> list = new List<Vector2>();
				for (int i = 0; i < this.checks.Count; i++)
				{
					Vector2 vector = this.checks[i];
					bool flag = true;
					// A circle cast on layer mask 1 toward the candidate. Any hit whose object
					// isn't this feeler rejects the point.
					int num = Physics2D.CircleCastNonAlloc(base.transform.position, this.movementCheckRadius, (vector - (Vector2)base.transform.position).normalized, this.movementHits, this.movementDistanceCheckDistance, 1);
					for (int j = 0; j < num; j++)
					{
						RaycastHit2D raycastHit2D = this.movementHits[j];
						if (raycastHit2D && raycastHit2D.collider.gameObject != base.gameObject)
						{
							flag = false;
							break;
						}
					}
					if (flag)
					{
						// A thin ray follows the circle cast so that a narrow blocker missed by
						// the circle also rejects the point. Both casts ignore this feeler's own
						// collider.
						int num2 = Physics2D.RaycastNonAlloc(base.transform.position, (vector - (Vector2)base.transform.position).normalized, this.movementHitsFromLinecast, this.movementDistanceCheckDistance, 1);
						for (int k = 0; k < num2; k++)
						{
							RaycastHit2D raycastHit2D2 = this.movementHitsFromLinecast[k];
							if (raycastHit2D2 && raycastHit2D2.collider.gameObject != base.gameObject)
							{
								flag = false;
								break;
							}
						}
						if (flag)
						{
							list.Add(vector);
						}
					}
				}
				// Velocity is cleared whenever the checks ran, even if the method then returns
				// false.
				this.thisRigidbody.velocity = Vector2.zero;
				bool flag2 = this.movementDirection == Vector2.zero;
				// With no clear candidate, an existing direction is kept and false is returned.
				// Only a zero direction gets the random fallback.
				if (list.Count > 0 || flag2)
				{
					if (list.Count > 0)
					{
						this.movementDirection = list[UnityEngine.Random.Range(0, list.Count)];
					}
					else if (flag2)
					{
						// The fallback is a random diagonal of (±2, ±2), e.g. (2, -2) moves right
						// and down.
						float x = -2f;
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							x = 2f;
						}
						float y = -2f;
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							y = 2f;
						}
						this.movementDirection = new Vector2(x, y);
					}
					// Faces the sprite toward the horizontal side the feeler is about to move to.
					base.GetComponent<ObjectIsFlipping>().FlipTowardsX(base.transform.position.x + this.movementDirection.x);
					return true;
				}
				return false;
			}
		}
		return false;
	}

	public void OnCollisionEnter2D(Collision2D coll)
	{
		this.ProcessCollision(coll);
	}

	public void OnCollisionStay2D(Collision2D coll)
	{
		this.ProcessCollision(coll);
	}

	private void ProcessCollision(Collision2D coll)
	{
		if (this.state == FeelerState.Wandering)
		{
			if (Time.time >= this.timeLastCollisionEntered + 0.25f)
			{
				this.timeLastCollisionEntered = Time.time;
				// A collision during the attack cooldown still resets the throttle timer, but it
				// doesn't re-pick a direction.
				if (Time.time >= this.timeTongueReturned + this.cooldownDuration)
				{
					this.AssignNewMovementDirection();
				}
			}
		}
		else if (this.state == FeelerState.RetractingTongue)
		{
			// While retracting, touching the hero being pulled ends the drag early instead of
			// waiting for the timer.
			Hero component = coll.gameObject.GetComponent<Hero>();
			if (component != null && component.feelerPullingHero != null && component.feelerPullingHero == this)
			{
				this.DetachHero();
			}
		}
	}

	/// <summary>
	/// Idle pose: nearly zero length, angled at -54° locally. Disable, enable and the end of
	/// retraction all call it.
	/// </summary>
	public void ScaleTongueAsIdle()
	{
		Vector3 localScale = this.tongue.transform.localScale;
		localScale.x = 0.02f;
		this.tongue.transform.localScale = localScale;
		Vector3 localEulerAngles = this.tongue.transform.localEulerAngles;
		localEulerAngles.z = -54f;
		this.tongue.transform.localEulerAngles = localEulerAngles;
	}

	/// <summary>
	/// Facing comes from the sign of localScale.x. x is truncated by the caller, and equal x counts
	/// as the right side. Example: a feeler at 3.5 with positive scale and x=3 returns false.
	/// </summary>
	public bool IsFacingX(int x)
	{
		return (x >= base.transform.position.x && base.transform.localScale.x >= 0f) || (x < base.transform.position.x && base.transform.localScale.x < 0f);
	}

	public void Update()
	{
		// A stun freezes everything, including the tongue timers' visuals, the wings and the
		// gravity bobbing.
		if (this.monster.monsterIsStunned.isStunned)
		{
			return;
		}
		// Sight and retargeting are checked only while the tongue sprite is rendered.
		if (this.tongueSpriteRenderer.isVisible)
		{
			Vector2 vector = Camera.main.WorldToScreenPoint(base.transform.position);
			bool flag = false;
			// An 11% screen margin. On a 1920-wide screen the feeler must sit between x 211.2 and
			// 1708.8 to count as seeing.
			float num = 0.11f;
			if (vector.x >= (float)Screen.width * num && vector.x <= (float)Screen.width * (1f - num) && vector.y >= (float)Screen.height * num && vector.y <= (float)Screen.height * (1f - num))
			{
				flag = true;
			}
			if (this.thisRigidbody.velocity != Vector2.zero)
			{
				// Decays leftover velocity. At 60 fps about a sixth of the remaining speed goes
				// each frame.
				this.thisRigidbody.velocity = Vector2.Lerp(this.thisRigidbody.velocity, Vector2.zero, 10f * Time.deltaTime);
			}
			// With several heroes, a wandering feeler retargets the nearest living hero visible
			// from the tongue. num2 = 0 marks "none found yet".
			if (this.hero.ui.gameInfo.heroes.Count > 1 && (this.state == FeelerState.Wandering || this.hero == null))
			{
				Hero hero = null;
				float num2 = 0f;
				for (int i = 0; i < this.hero.ui.gameInfo.heroes.Count; i++)
				{
					Hero hero2 = this.hero.ui.gameInfo.heroes[i];
					if (hero2.isAlive && hero2.IsInViewFromPosition(this.tongue.transform.position))
					{
						float num3 = Vector2.Distance(hero2.bellyButtonPoint.transform.position, this.tongue.transform.position);
						if (num2 == 0f || num3 < num2)
						{
							hero = hero2;
							num2 = num3;
						}
					}
				}
				if (hero != null && this.hero != hero)
				{
					this.hero = hero;
					this.monster.hero = this.hero;
				}
			}
			bool flag2 = flag && this.hero.IsInViewFromPosition(this.tongue.transform.position);
			if (flag2)
			{
				this.timeLastSawHero = Time.time;
			}
			// First sighting: exclaim, raise the neck by neckHeightOffset, and turn to face the
			// hero. timeLastExclaimed starts the tongue delay.
			if (flag2 && !this.canSeeHero)
			{
				this.canSeeHero = true;
				this.monster.Exclaim();
				this.monster.timeLastExclaimed = Time.time;
				Vector3 localPosition = this.monster.neck.transform.localPosition;
				localPosition.y = this.neckOrigYLocalPosition + this.neckHeightOffset;
				this.monster.neck.transform.localPosition = localPosition;
				base.GetComponent<MonsterAlwaysFacesHero>().enabled = true;
			}
			else if (!flag2 && this.canSeeHero)
			{
				this.canSeeHero = false;
				base.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
			}
			else if (!flag2 && !this.canSeeHero && this.timeLastSawHero > 0f && Time.time >= this.timeLastSawHero + 1.5f && this.movementDirection == Vector2.zero && this.state == FeelerState.Wandering)
			{
				Vector3 localPosition2 = this.monster.neck.transform.localPosition;
				localPosition2.y = this.neckOrigYLocalPosition;
				this.monster.neck.transform.localPosition = localPosition2;
				this.AssignNewMovementDirection();
			}
		}
		float num4 = 0f;
		if (this.state == FeelerState.Wandering)
		{
			// The cooldown doubles with icicles, e.g. 2 s becomes 4 s.
			if (Time.time >= this.timeTongueReturned + (this.monster.iciclesAreActive ? (this.cooldownDuration * 2f) : this.cooldownDuration))
			{
				if (this.tongueSpriteRenderer.isVisible && this.canSeeHero && this.hero.isAlive)
				{
					if (this.IsFacingX((int)this.hero.bellyButtonPoint.transform.position.x) && !this.hero.ui.cutsceneBlackBars.activeSelf && Time.time >= this.monster.timeLastExclaimed + this.tongueExtendExclaimDelay)
					{
						// Mask 257 covers layers 0 and 8. Any hit other than this feeler blocks
						// the shot.
						RaycastHit2D[] array = Physics2D.LinecastAll(this.tongue.transform.position, this.hero.bellyButtonPoint.transform.position, 257);
						bool flag3 = true;
						foreach (RaycastHit2D raycastHit2D in array)
						{
							if (raycastHit2D.collider.gameObject != base.gameObject)
							{
								flag3 = false;
								break;
							}
						}
						if (flag3)
						{
							this.sshTongue = SmoothStepHelper.CreateWithDuration(this.monster.iciclesAreActive ? (this.tongueDuration * 2f) : this.tongueDuration);
							this.state = FeelerState.ExtendingTongue;
							this.hero.ui.vm.PlaySoundEffect(this.tongueExtendSound);
							this.needToEmitTongueSpit = true;
						}
						else
						{
							// A blocked line resets the exclaim time, so the full delay is waited
							// again before the next try.
							this.monster.timeLastExclaimed = Time.time;
						}
					}
				}
				else if (Time.time >= this.timeLastSawHero + 1.5f)
				{
					if (this.movementDirection == Vector2.zero)
					{
						this.AssignNewMovementDirection();
					}
					// The start and end points cancel to (0, y*0.5), so this probes straight up or
					// down. A zero y normalizes to a zero vector.
					Vector3 normalized = (this.transform.position + (Vector3)new Vector2(0f, this.movementDirection.y * 0.5f) - this.transform.position).normalized;
					int num5 = Physics2D.CircleCastNonAlloc(this.transform.position, this.movementCheckRadius, normalized, this.hits, this.movementDistanceCheckDistance, 257);
					for (int j = 0; j < num5; j++)
					{
						RaycastHit2D raycastHit2D2 = this.hits[j];
						if (raycastHit2D2.collider.gameObject != base.gameObject)
						{
							this.movementDirection.y = 0f;
							break;
						}
					}
					// Same probe on the horizontal axis. A blocked axis has its component zeroed,
					// so the feeler slides along walls.
					num5 = Physics2D.CircleCastNonAlloc(this.transform.position, this.movementCheckRadius, (this.transform.position + (Vector3)new Vector2(this.movementDirection.x * 0.5f, 0f) - this.transform.position).normalized, this.hits, this.movementDistanceCheckDistance, 257);
					for (int k = 0; k < num5; k++)
					{
						RaycastHit2D raycastHit2D3 = this.hits[k];
						if (raycastHit2D3.collider.gameObject != base.gameObject)
						{
							this.movementDirection.x = 0f;
							break;
						}
					}
					// Both axes blocked leaves a zero vector, which triggers a fresh pick.
					if (this.movementDirection == Vector2.zero)
					{
						this.AssignNewMovementDirection();
					}
					// Moves toward position + movementDirection at baseMoveSpeed, halved with
					// icicles. MoveTowards keeps a single step from overshooting that target.
					this.transform.position = Vector2.MoveTowards(this.transform.position, this.transform.position + (Vector3)this.movementDirection, (this.monster.iciclesAreActive ? (this.monster.baseMoveSpeed * 0.5f) : this.monster.baseMoveSpeed) * Time.deltaTime);
				}
			}
		}
		else if (this.state == FeelerState.ExtendingTongue)
		{
			this.StretchTongueToPosition(this.hero.bellyButtonPoint.transform.position);
			if (this.hero.shield.IsRaised())
			{
				this.hero.shield.shieldCollider.UpdatePosition();
				bool flag4 = false;
				// Opposite scale signs mean the hero faces the feeler, which a shield block
				// requires.
				if ((this.hero.transform.localScale.x >= 0f && this.transform.localScale.x < 0f) || (this.hero.transform.localScale.x < 0f && this.transform.localScale.x >= 0f))
				{
					flag4 = true;
				}
				// The shield counts only when the tip point overlaps a collider on layer 20 (mask
				// 1048576).
				if (flag4 && Physics2D.OverlapPoint(this.shieldTipPoint.transform.position, 1048576) != null)
				{
					// Pinning the target point to the hero keeps the latched tongue stuck to the
					// shield as the hero moves.
					this.tongueTargetPoint.transform.parent = this.hero.transform;
					this.tongueTargetPoint.transform.position = this.tongueTip.transform.position;
					this.tongueIsLatchedToShield = true;
					this.hero.shield.HitShield(this.tongueTip.transform.position);
					this.hero.stats.shieldBlocks++;
					this.hero.shield.Vibrate();
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(LanguageManager.GetString("Combat_YourShieldBlockedFeelerTongue"));
					stringBuilder.Replace("%SHIELD_COLOR%", "<color=" + Shield.fontColor + ">");
					stringBuilder.Replace("%FEELER_COLOR%", "<color=" + Feeler.fontColor + ">");
					stringBuilder.Replace("%COLOR_OFF%", "</color>");
					FloatingText.CreateFloatingText(this.tongueTip.transform.position, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, this.hero);
					this.hero.ui.combatLog.AddEntryWithTextures(stringBuilder.ToString(), this.hero.ui.combatLog.shieldTexture, null, null);
				}
			}
			// The attack resolves when the extend timer ends or the shield caught the tongue,
			// whichever comes first.
			if (this.sshTongue.IsDone() || this.tongueIsLatchedToShield)
			{
				// A shield latch also enters TongueIsLatched if the hero is alive and damageable.
				// Otherwise the tongue retracts at once.
				if (this.hero.isAlive && this.hero.CanTakeDamage())
				{
					this.hero.feelers.Add(this);
					this.state = FeelerState.TongueIsLatched;
				}
				else
				{
					this.state = FeelerState.RetractingTongue;
					this.sshTongue = SmoothStepHelper.CreateWithDuration(this.monster.iciclesAreActive ? (this.tongueDuration * 2f) : this.tongueDuration);
					this.hero.ui.vm.PlaySoundEffect(this.tongueRetractSound);
				}
				// The latch sound plays in both branches, including the immediate retraction.
				this.hero.ui.vm.PlaySoundEffect(this.tongueLatchSound);
				// Damage, blood and the log entry happen only on a body hit.
				if (!this.tongueIsLatchedToShield)
				{
					this.hero.ui.EmitBloodSplashAtPosition(this.hero.transform.position);
					if (this.hero.CanTakeDamage())
					{
						int num6 = this.hero.DealDamage(this.monster.baseDamage, ElementType.Physical);
						FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(num6), Color.white, FloatingText.HeroTookDamageFontSize, this.hero);
						this.hero.ui.prefabMaster.CreateBloodSplat(this.hero.bellyButtonPoint.transform.position);
						StringBuilder stringBuilder2 = new StringBuilder();
						stringBuilder2.Append(LanguageManager.GetString("Combat_FeelerTongueLickedYouForXDamage"));
						stringBuilder2.Replace("%COLOR_ON%", "<color=" + Feeler.fontColor + ">");
						stringBuilder2.Replace("%COLOR_OFF%", "</color>");
						stringBuilder2.Replace("%NUMBER%", num6.ToString());
						this.hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(stringBuilder2.ToString()), this.hero.ui.combatLog.feelerTexture, null, null);
					}
				}
			}
		}
		else if (this.state == FeelerState.TongueIsLatched)
		{
			if (this.tongueIsLatchedToShield)
			{
				this.StretchTongueToPosition(this.tongueTargetPoint.transform.position);
			}
			else
			{
				this.StretchTongueToPosition(this.hero.bellyButtonPoint.transform.position);
				// Marking the hero here makes the retraction check below true in the same frame. A
				// body latch therefore starts retracting (and dragging) at once, and only a shield
				// latch can persist.
				this.hero.feelerPullingHero = this;
			}
			// True when the target point sits at or behind the mouth along the facing direction,
			// with a 0.3 margin. Example: facing right with the tongue at x=5, a target at 5.2
			// gives true.
			bool flag5 = (base.transform.localScale.x >= 0f && this.tongueTargetPoint.transform.position.x <= this.tongue.transform.position.x + 0.3f) || (base.transform.localScale.x < 0f && this.tongueTargetPoint.transform.position.x >= this.tongue.transform.position.x - 0.3f);
			bool flag6 = false;
			// A tagged Pinwheel on mask 1 between mouth and target cuts the tongue. Only the first
			// one is logged.
			RaycastHit2D[] array2 = Physics2D.LinecastAll(this.tongue.transform.position, this.tongueTargetPoint.transform.position, 1);
			if (array2.Length > 0)
			{
				for (int l = 0; l < array2.Length; l++)
				{
					RaycastHit2D raycastHit2D4 = array2[l];
					if (raycastHit2D4.collider != null && raycastHit2D4.collider.gameObject != null && raycastHit2D4.collider.gameObject.CompareTag("Pinwheel"))
					{
						Pinwheel component = raycastHit2D4.collider.GetComponent<Pinwheel>();
						string coloredString = CombatLog.FormatStringWithColorTag(base.gameObject.name, EntityType.Feeler);
						StringBuilder stringBuilder3 = new StringBuilder();
						stringBuilder3.Append(LanguageManager.GetString("Combat_PinwheelStruckMonsterNameTongue"));
						stringBuilder3.Replace("%COLOR_ON%", "<color=" + Pinwheel.fontColor + ">");
						stringBuilder3.Replace("%COLOR_OFF%", "</color>");
						stringBuilder3.Replace("%MONSTER_NAME%", coloredString);
						this.hero.ui.combatLog.AddEntryWithTextures(stringBuilder3.ToString(), this.hero.ui.combatLog.pinwheelTexture, null, null);
						component.PlayHitSound();
						Vector3 worldPos = raycastHit2D4.point;
						component.EmitSparks(worldPos);
						this.hero.ui.EmitBloodSplashAtPosition(worldPos);
						this.hero.ui.prefabMaster.CreateBloodSplat(worldPos);
						flag6 = true;
						break;
					}
				}
			}
			if (!this.canSeeHero || (this.tongueIsLatchedToShield && !this.hero.shield.IsRaised()) || this.hero.feelerPullingHero == this || flag5 || flag6)
			{
				this.state = FeelerState.RetractingTongue;
				if (this.tongueIsLatchedToShield)
				{
					this.tongueTargetPoint.transform.parent = null;
					// Freezes the shield contact point as a world position before the tongue
					// retracts toward it.
					this.tongueTargetPosition = this.tongueTargetPoint.transform.position;
				}
				else
				{
					this.tongueTargetPosition = this.hero.bellyButtonPoint.transform.position;
				}
				this.tongueIsLatchedToShield = false;
				// Dragging a hero makes retraction slower by pullingHeroDurationMultiplier, and
				// icicles double the result.
				float num7 = (this.hero.feelerPullingHero != null && this.hero.feelerPullingHero == this) ? (this.tongueDuration * this.pullingHeroDurationMultiplier) : this.tongueDuration;
				this.sshTongue = SmoothStepHelper.CreateWithDuration(this.monster.iciclesAreActive ? (num7 * 2f) : num7);
				this.hero.ui.vm.PlaySoundEffect(this.tongueRetractSound);
			}
		}
		else if (this.state == FeelerState.RetractingTongue)
		{
			bool flag7 = this.hero.feelerPullingHero != null && this.hero.feelerPullingHero == this;
			// Distance is measured to the fixed target each frame, so the shrink follows a steady
			// curve from full length to 0.
			num4 = Vector2.Distance(this.tongue.transform.position, this.tongueTargetPosition);
			Vector3 localScale2 = this.tongue.transform.localScale;
			localScale2.x = Mathf.SmoothStep(num4 * this.GetTongueScalePerUnit(), 0f, this.sshTongue.GetPercentage());
			this.tongue.transform.localScale = localScale2;
			if (flag7)
			{
				// The dragged hero is snapped to the tongue tip every frame, so it rides the
				// tongue back.
				this.hero.transform.position = this.tongueTip.transform.position;
			}
			else
			{
				// A feeler that isn't pulling drops out of the hero's list as soon as retraction
				// starts.
				this.hero.feelers.Remove(this);
			}
			if (this.sshTongue.IsDone())
			{
				if (flag7)
				{
					// Detach happens before the cooldown starts, so the hero is released when the
					// tongue is fully home.
					this.DetachHero();
				}
				this.ScaleTongueAsIdle();
				this.timeTongueReturned = Time.time;
				this.state = FeelerState.Wandering;
			}
		}
		// Wing and gravity animation advance only while the body sprite is visible. Off-screen
		// they pause mid-stroke.
		if (this.monster.spriteRenderer.isVisible)
		{
			float num8 = 0f;
			FeelerWingState feelerWingState = this.wingState;
			// Up stroke: identity to wingQ. Down stroke: wingQ back to identity. Each stroke
			// restarts the timer with the seeing or icicle adjustments.
			if (feelerWingState != FeelerWingState.GoingUp)
			{
				if (feelerWingState == FeelerWingState.GoingDown)
				{
					num8 = Mathf.SmoothStep(0f, 1f, this.sshWings.GetPercentage());
					this.rightShoulder.transform.localRotation = Quaternion.Lerp(this.rightWingQ, Quaternion.identity, num8);
					this.leftShoulder.transform.localRotation = Quaternion.Lerp(this.leftWingQ, Quaternion.identity, num8);
					if (this.sshWings.IsDone() && this.flap)
					{
						this.wingState = FeelerWingState.GoingUp;
						float num9 = this.canSeeHero ? (this.wingDuration * this.wingDurationFastAdjuster) : this.wingDuration;
						this.sshWings = SmoothStepHelper.CreateWithDuration(this.monster.iciclesAreActive ? (num9 * 2f) : num9);
					}
				}
			}
			else
			{
				num8 = Mathf.SmoothStep(0f, 1f, this.sshWings.GetPercentage());
				this.rightShoulder.transform.localRotation = Quaternion.Lerp(Quaternion.identity, this.rightWingQ, num8);
				this.leftShoulder.transform.localRotation = Quaternion.Lerp(Quaternion.identity, this.leftWingQ, num8);
				if (this.sshWings.IsDone())
				{
					this.wingState = FeelerWingState.GoingDown;
					float num10 = this.canSeeHero ? (this.wingDuration * this.wingDurationFastAdjuster) : this.wingDuration;
					this.sshWings = SmoothStepHelper.CreateWithDuration(this.monster.iciclesAreActive ? (num10 * 2f) : num10);
				}
			}
			FeelerGravityState feelerGravityState = this.gravityState;
			// Gravity scale swings between gravityMin and gravityMax and back, which makes the
			// rigidbody bob.
			if (feelerGravityState != FeelerGravityState.GoingUp)
			{
				if (feelerGravityState == FeelerGravityState.GoingDown)
				{
					this.thisRigidbody.gravityScale = Mathf.SmoothStep(this.gravityMax, this.gravityMin, this.sshGravity.GetPercentage());
					if (this.sshGravity.IsDone())
					{
						this.gravityState = FeelerGravityState.GoingUp;
						this.sshGravity = SmoothStepHelper.CreateWithDuration(this.monster.iciclesAreActive ? (this.gravityDuration * 2f) : this.gravityDuration);
					}
				}
			}
			else
			{
				this.thisRigidbody.gravityScale = Mathf.SmoothStep(this.gravityMin, this.gravityMax, this.sshGravity.GetPercentage());
				if (this.sshGravity.IsDone())
				{
					this.gravityState = FeelerGravityState.GoingDown;
					this.sshGravity = SmoothStepHelper.CreateWithDuration(this.monster.iciclesAreActive ? (this.gravityDuration * 2f) : this.gravityDuration);
				}
			}
		}
	}

	public float GetTongueScalePerUnit()
	{
		// Elites use two thirds of the scale, e.g. 0.9 becomes 0.5994 per unit.
		if (this.monster.isElite)
		{
			return this.tongueScalePerUnit * 0.666f;
		}
		return this.tongueScalePerUnit;
	}

	/// <summary>
	/// Clears the pull on the current hero only. RemoveThisFeelerFromHeroes clears it on every
	/// hero.
	/// </summary>
	public void DetachHero()
	{
		this.hero.feelerPullingHero = null;
		this.hero.feelers.Remove(this);
		this.hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
	}

	public void StretchTongueToPosition(Vector2 pos)
	{
		float num = Vector2.Distance(this.tongue.transform.position, pos);
		Vector3 localScale = this.tongue.transform.localScale;
		// Length grows with the extend timer's progress. With distance 4, scale 0.5 and 50%
		// progress it's 1.0. A finished timer gives full length, which keeps a latched tongue
		// taut.
		localScale.x = Mathf.Lerp(0f, num * this.GetTongueScalePerUnit(), this.sshTongue.GetPercentage());
		this.tongue.transform.localScale = localScale;
		this.MakeTongueLookAtPosition(pos);
		if (this.needToEmitTongueSpit)
		{
			this.needToEmitTongueSpit = false;
			// The shared mouth-particle rig is moved to this feeler's mouth once per attack.
			this.hero.ui.feelerMouthParticles.transform.parent.position = this.tongue.transform.position;
			this.hero.ui.feelerMouthParticles.transform.parent.rotation = this.tongue.transform.rotation;
			// When facing left, the emitter is turned 180° on y and its z angle negated to match
			// the flipped sprite.
			if (base.transform.localScale.x < 0f)
			{
				Vector3 localEulerAngles = this.hero.ui.feelerMouthParticles.transform.parent.localEulerAngles;
				localEulerAngles.y = 180f;
				localEulerAngles.z *= -1f;
				this.hero.ui.feelerMouthParticles.transform.parent.localEulerAngles = localEulerAngles;
			}
			this.hero.ui.feelerMouthParticles.Emit(10);
		}
	}

	public void MakeTongueLookAtPosition(Vector2 pos)
	{
		// LookAt aims the z axis at the target, so the angle lands in euler x. It's rewritten as a
		// z rotation, with the sign matched to the facing.
		this.tongue.transform.LookAt(pos);
		if (base.transform.localScale.x >= 0f)
		{
			this.tongue.transform.rotation = Quaternion.Euler(0f, 0f, -this.tongue.transform.eulerAngles.x);
			return;
		}
		this.tongue.transform.rotation = Quaternion.Euler(0f, 0f, this.tongue.transform.eulerAngles.x);
	}

	public void OnDestroy()
	{
		// The target point may have been reparented to the hero, so it isn't guaranteed to go with
		// this object.
		UnityEngine.Object.Destroy(this.tongueTargetPoint);
		this.RemoveThisFeelerFromHeroes();
	}

	public void OnDisable()
	{
		// Resetting here means a re-enabled feeler starts out wandering with an idle tongue.
		this.state = FeelerState.Wandering;
		this.ScaleTongueAsIdle();
		this.RemoveThisFeelerFromHeroes();
	}

	public void RemoveThisFeelerFromHeroes()
	{
		if (this.hero != null)
		{
			// Scans every hero, not just the current target, since another hero may still
			// reference this feeler.
			for (int i = 0; i < this.hero.ui.gameInfo.heroes.Count; i++)
			{
				Hero hero = this.hero.ui.gameInfo.heroes[i];
				if (hero.feelerPullingHero != null && hero.feelerPullingHero == this)
				{
					hero.feelerPullingHero = null;
				}
				hero.feelers.Remove(this);
			}
		}
	}

	/// <summary>
	/// Reused hit buffers for the non-alloc casts. Hits beyond the buffer size are dropped.
	/// </summary>
	public RaycastHit2D[] movementHits = new RaycastHit2D[20];

	public RaycastHit2D[] movementHitsFromLinecast = new RaycastHit2D[20];

	private RaycastHit2D[] hits = new RaycastHit2D[40];

	/// <summary>
	/// Hex colour for this monster's name in combat log colour tags.
	/// </summary>
	public static string fontColor = "#6f0050";
}
