/*
 * Drives one Bloat enemy as a per-frame state machine: it patrols until it sees a hero, exclaims,
 * hops toward the hero in timed jumps, and within 2 units plays a keyframed dagger sequence that
 * ends with it slaying itself. Update dispatches on state and moves to the next phase when that
 * phase's SmoothStepHelper timer finishes; every duration is doubled while
 * monster.iciclesAreActive, including the idle neck and arm sway. CanSeeHero retargets to the
 * nearest visible living hero in co-op and clears canSeeHero when sight is lost, which lets
 * Exclaim act again on the next sighting. Visibility callbacks and Reset return the creature to
 * patrolling, except during the dagger sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Bloat : MonoBehaviour
{
    public Monster monster;
    public BloatState state;
    public GameObject rightArm;
    public GameObject rightShoulder;
    public GameObject leftArm;
    public GameObject leftShoulder;
    public Hero hero;
    public Vector3 rightShoulderDefaultLocalEulers;
    public Vector3 leftShoulderDefaultLocalEulers;
    public float timeLastExclaimed;
    public bool canSeeHero;
    public float timeLastSawHero;
    public static string fontColor = "#b11cd1";
    public SpriteRenderer spriteRenderer;
    public bool allVisibilityPointsAreVisible;
    public float attackSpeed;
    /// <summary>
    /// Reference to this component, used by OnBecameVisible to re-enable the script.
    /// </summary>
    public Bloat thisBloat;
    public MonsterIsPatrolling monsterIsPatrolling;
    /// <summary>
    /// Timer for the current phase: the exclaim pause, the gap between jumps, or the pause before
    /// resetting.
    /// </summary>
    public SmoothStepHelper sshState;
    /// <summary>
    /// Seconds a jump takes to reach its landing point; plus 0.2 s it also sets the wait between
    /// jumps.
    /// </summary>
    public float airDuration;

    [Header("Neck")]
    public GameObject neck;
    /// <summary>
    /// Range in degrees from which each new neck z angle is drawn.
    /// </summary>
    public float neckZMin;
    public float neckZMax;
    public SmoothStepHelper sshNeck;
    /// <summary>
    /// The neck slerps from neckQStart to neckQEnd over sshNeck.
    /// </summary>
    public Quaternion neckQStart;
    public Quaternion neckQEnd;

    [Header("Arms")]
    public float armZ;
    public Quaternion armQA;
    public Quaternion armQB;
    /// <summary>
    /// Either 0 or 1; it picks the direction of the next swing and flips on every SetNewArmTargets
    /// call.
    /// </summary>
    public int armState;
    public SmoothStepHelper sshArms;

    [Header("Dagger")]
    public GameObject dagger;
    public Vector3 suicideDaggerOrigLocalPosition;
    public Vector3 suicideDaggerOrigLocalEulers;
    /// <summary>
    /// Pose the dagger takes for the dagger sequence; the Orig pair holds the rest pose captured in
    /// Init.
    /// </summary>
    public Vector3 suicideDaggerLocalPosition;
    public Vector3 suicideDaggerLocalEulers;
    /// <summary>
    /// Each entry is one step of the dagger sequence: x is the right arm's target local z angle in
    /// degrees, y the step's duration in seconds.
    /// </summary>
    public List<Vector2> animationKeyframes;
    /// <summary>
    /// Index into animationKeyframes; it is -1 just before the sequence starts.
    /// </summary>
    public int currentKeyframe;
    /// <summary>
    /// Right arm rotation at the start and the end of the current keyframe step.
    /// </summary>
    public Quaternion daggerArmQA;
    public Quaternion daggerArmQB;
    public SmoothStepHelper sshSuicide;

    [Header("Audio Sources")]
    public AudioSource tapSound;
    public AudioSource fastClickingSound;
    public AudioSource jumpSound;

    [Header("Neck offset")]
    public Vector3 origNeckPosition;


    /// <summary>
    /// Must run before the first Update, because it fills hero, the stats and the animation start
    /// values that Update reads.
    /// </summary>
    public void Init(Hero newHero)
    {
        hero = newHero;
        name = LanguageManager.GetString("Character_Bloat");
        timeLastExclaimed = -2f;
        canSeeHero = false;
        timeLastSawHero = 0f;
        MonsterStats bloatStats = hero.levelCreator.bloatStats;
        monster.baseDamage = bloatStats.damage;
        // Health scales with hero count; for example, 40 health in the stats with 2 heroes gives a
        // maxHealth of 80.
        monster.maxHealth = bloatStats.health * hero.ui.gameInfo.heroes.Count;
        monster.health = monster.maxHealth;
        // attackSpeed is 0.5 under the punishment that makes enemies attack twice as fast, and 1
        // otherwise.
        attackSpeed = ((!hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast()) ? 1f : 0.5f);
        // Captured before anything moves the dagger, so ResetDaggerTransform and keyframe 0 can
        // start from the rest pose.
        suicideDaggerOrigLocalPosition = dagger.transform.localPosition;
        suicideDaggerOrigLocalEulers = dagger.transform.localEulerAngles;
        SetNewNeckTargets();
        SetNewArmTargets();
        state = BloatState.Patrolling;
        // SetNewNeckTargets only changes rotation, so the position read here is still the rest
        // position.
        origNeckPosition = neck.transform.localPosition;
    }

    public void ResetDaggerTransform()
    {
        dagger.transform.localPosition = suicideDaggerOrigLocalPosition;
        dagger.transform.localEulerAngles = suicideDaggerOrigLocalEulers;
    }

    public void Update()
    {
        // A stunned Bloat does nothing this frame: no state changes and no sway.
        if (monster.monsterIsStunned.isStunned)
        {
            return;
        }
        // Cleared only during the dagger sequence, so that the idle arm swing does not overwrite
        // the right arm's keyframed rotation.
        bool shouldUpdateArms = true;
        BloatState bloatState = state;
        // These nested checks act as a switch on state, and each branch handles one BloatState.
        if (bloatState != BloatState.Idle)
        {
            if (bloatState != BloatState.Patrolling)
            {
                if (bloatState != BloatState.Exclaiming)
                {
                    if (bloatState != BloatState.JumpingTowardsHero)
                    {
                        if (bloatState != BloatState.Suiciding)
                        {
                            // Waits out the 2 s timer that JumpTowardsHero set for a stealthed
                            // hero, then returns to patrolling.
                            if (bloatState == BloatState.PauseBeforeResetting)
                            {
                                if (sshState.IsDone())
                                {
                                    Reset();
                                }
                            }
                        }
                        else
                        {
                            shouldUpdateArms = false;
                            // When a step finishes, the sequence moves to the next keyframe;
                            // starting from -1, the first advance lands on 0.
                            if (sshSuicide.IsDone())
                            {
                                currentKeyframe++;
                                if (currentKeyframe < animationKeyframes.Count)
                                {
                                    // Steps 1 and 3 play a tap sound with a small random pitch.
                                    if (currentKeyframe == 1 || currentKeyframe == 3)
                                    {
                                        tapSound.pitch = Random.Range(0.9f, 1.1f);
                                        hero.ui.vm.PlaySoundEffect(tapSound);
                                    }
                                    // The arm's current rotation becomes the slerp start. Writing
                                    // the keyframe angle into euler z only builds the target
                                    // quaternion, because UpdateSuicideAnimation overwrites the
                                    // arm in the same frame.
                                    daggerArmQA = rightArm.transform.localRotation;
                                    Vector3 localEulerAngles = rightArm.transform.localEulerAngles;
                                    localEulerAngles.z = animationKeyframes[currentKeyframe].x;
                                    rightArm.transform.localEulerAngles = localEulerAngles;
                                    daggerArmQB = rightArm.transform.localRotation;
                                    // Step duration is the keyframe's y, doubled with icicles; for
                                    // example, y = 0.4 gives 0.8 s.
                                    sshSuicide = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? (animationKeyframes[currentKeyframe].y * 2f) : animationKeyframes[currentKeyframe].y);
                                }
                                else if (monster.isAlive)
                                {
                                    // After the last keyframe the Bloat kills itself, and the
                                    // isAlive check stops Slay from repeating on later frames.
                                    monster.Slay(DamageImpactType.Melee);
                                }
                            }
                            UpdateSuicideAnimation();
                        }
                    }
                    else
                    {
                        // Called for its side effects: retargeting to the nearest visible hero and
                        // updating canSeeHero.
                        CanSeeHero();
                        if (Vector2.Distance(transform.position, hero.transform.position) <= 2f)
                        {
                            state = BloatState.Suiciding;
                            dagger.transform.localPosition = suicideDaggerLocalPosition;
                            dagger.transform.localEulerAngles = suicideDaggerLocalEulers;
                            // Starting at -1 with an already-ended timer lets the recursive Update
                            // below advance to keyframe 0 in this same frame.
                            currentKeyframe = -1;
                            sshSuicide = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? 1f : 2f);
                            sshSuicide.endTime = 0f;
                            // Turning toward the hero stops, so facing stays fixed for the whole
                            // sequence.
                            GetComponent<MonsterAlwaysFacesHero>().enabled = false;
                            Update();
                        }
                        else if (sshState.IsDone())
                        {
                            JumpTowardsHero();
                            // Waits airDuration plus 0.2 s before the next jump; for example, an
                            // airDuration of 0.8 gives 1.0 s, or 2.0 s with icicles.
                            sshState = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? ((airDuration + 0.2f) * 2f) : (airDuration + 0.2f));
                        }
                    }
                }
                else if (sshState.IsDone())
                {
                    // Exclaiming ends when the pause set on sighting runs out.
                    state = BloatState.JumpingTowardsHero;
                }
            }
            else if (IsVisible() && CanSeeHero() && !canSeeHero)
            {
                // Reached from Patrolling only while on screen, with the hero in view and no
                // sighting recorded yet. CanSeeHero runs before the flag check, so a lost sighting
                // is cleared first. The pause lasts 0.5 s, or 1 s with icicles.
                Exclaim();
                sshState = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? 1f : 0.5f);
                state = BloatState.Exclaiming;
            }
        }
        else if (IsVisible() && CanSeeHero())
        {
            // Idle Bloats only exclaim and turn to face the hero; this branch never changes state.
            Exclaim();
        }
        // Neck and arm sway run only while the sprite is rendered.
        if (spriteRenderer.isVisible)
        {
            UpdateNeckRotation();
            if (shouldUpdateArms)
            {
                UpdateArmRotations();
            }
        }
    }

    /// <summary>
    /// Stuns any hero for a random 2 to 3 seconds, shows floating text and lowers their shield;
    /// heroes that cannot take damage or have the anti-stun potion are skipped.
    /// </summary>
    public static void StunHero(Hero heroToStun)
    {
        if (!heroToStun.CanTakeDamage() || heroToStun.buffs.antiStunPotionEnabled)
        {
            return;
        }
        heroToStun.GetComponent<HeroIsStunned>().Stun(Random.Range(2f, 3f));
        FloatingText.CreateFloatingText(heroToStun.transform.position, LanguageManager.GetString("Combat_Stunned"), FloatingText.OgreBottleColor, FloatingText.StunnedFontSize, heroToStun);
        heroToStun.shield.LowerShield(true);
    }

    /// <summary>
    /// Applies the current step each frame by slerping the right arm between daggerArmQA and
    /// daggerArmQB with smoothstepped progress.
    /// </summary>
    public void UpdateSuicideAnimation()
    {
        float progress = Mathf.SmoothStep(0f, 1f, sshSuicide.GetPercentage());
        rightArm.transform.localRotation = Quaternion.Slerp(daggerArmQA, daggerArmQB, progress);
        // During step 0 the dagger also slides and turns from its rest pose into the sequence
        // pose.
        if (currentKeyframe == 0)
        {
            dagger.transform.localPosition = Vector3.Lerp(suicideDaggerOrigLocalPosition, suicideDaggerLocalPosition, progress);
            dagger.transform.localEulerAngles = Vector3.Lerp(suicideDaggerOrigLocalEulers, suicideDaggerLocalEulers, progress);
        }
        // Step 4 starts the clicking sound once it is a quarter done, and isPlaying keeps the
        // sound from restarting every frame.
        if (currentKeyframe == 4 && !fastClickingSound.isPlaying && sshSuicide.GetPercentage() >= 0.25f)
        {
            fastClickingSound.pitch = Random.Range(0.9f, 1.1f);
            hero.ui.vm.PlaySoundEffect(fastClickingSound);
        }
        // While clicking plays, the neck jitters each frame by up to ±0.05 on both axes around its
        // rest position, biased 0.02 up; rolls of 0.03 and -0.01 put it at rest + (0.03, 0.01).
        if (currentKeyframe >= 4 && fastClickingSound.isPlaying)
        {
            Vector3 position = origNeckPosition;
            float shakeAmount = 0.05f;
            position.x += Random.Range(0f - shakeAmount, shakeAmount);
            position.y += 0.02f + Random.Range(0f - shakeAmount, shakeAmount);
            neck.transform.localPosition = position;
        }
    }

    public void JumpTowardsHero()
    {
        // A stealthed hero is not chased: the Bloat pauses 2 s, after which Update calls Reset.
        if (hero.isStealthed)
        {
            state = BloatState.PauseBeforeResetting;
            sshState = SmoothStepHelper.CreateWithDuration(2f);
            return;
        }
        StopPatrolling();
        // Hop length is 2 units, or 1 with icicles; it becomes 4 (or 2) when the hero stands at
        // least 1 unit higher.
        float jumpDistance = (monster.iciclesAreActive ? 1f : 2f);
        if (hero.transform.position.y - transform.position.y >= 1f)
        {
            jumpDistance = ((!monster.iciclesAreActive) ? 4f : 2f);
        }
        // The body is raised 0.1 before the launch velocity is computed, so the raised point is
        // the start used.
        transform.position += new Vector3(0f, 0.1f, 0f);
        // MoveTowards caps the landing point at jumpDistance along the line to the hero, so a
        // nearer hero's own position becomes the target. The velocity is then set from start,
        // target and airDuration.
        Vector2 desiredVelocity = BaseballGrenade.GetDesiredVelocity(transform.position, Vector2.MoveTowards(transform.position, hero.transform.position, jumpDistance), airDuration);
        GetComponent<Rigidbody2D>().velocity = desiredVelocity;
        if (spriteRenderer.isVisible)
        {
            jumpSound.pitch = Random.Range(0.9f, 1.1f);
            hero.ui.vm.PlaySoundEffect(jumpSound);
        }
    }

    public float GetRandomNeckDuration()
    {
        return Random.Range(0.3f, 1f);
    }

    /// <summary>
    /// Picks a random neck angle and restarts the neck timer; the euler write only builds neckQEnd,
    /// and UpdateNeckRotation then puts the neck back at the slerp's start.
    /// </summary>
    public void SetNewNeckTargets()
    {
        // The duration is 0.3 to 1 s, doubled with icicles.
        sshNeck = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? (GetRandomNeckDuration() * 2f) : GetRandomNeckDuration());
        neckQStart = neck.transform.localRotation;
        Vector3 localEulerAngles = neck.transform.localEulerAngles;
        localEulerAngles.z = Random.Range(neckZMin, neckZMax);
        neck.transform.localEulerAngles = localEulerAngles;
        neckQEnd = neck.transform.localRotation;
        UpdateNeckRotation();
    }

    /// <summary>
    /// When the timer ends, a new target is picked, and that call runs this method once more with
    /// the fresh timer.
    /// </summary>
    public void UpdateNeckRotation()
    {
        neck.transform.localRotation = Quaternion.Slerp(neckQStart, neckQEnd, Mathf.SmoothStep(0f, 1f, sshNeck.GetPercentage()));
        if (sshNeck.IsDone())
        {
            SetNewNeckTargets();
        }
    }

    /// <summary>
    /// Builds the next swing by writing ±armZ into the right arm's euler z to get two quaternions.
    /// armState flips the direction, so swings alternate. The closing UpdateArmRotations call sets
    /// the arm to the swing's start.
    /// </summary>
    public void SetNewArmTargets()
    {
        if (armState == 0)
        {
            Vector3 localEulerAngles = rightArm.transform.localEulerAngles;
            localEulerAngles.z = armZ;
            rightArm.transform.localEulerAngles = localEulerAngles;
            armQA = rightArm.transform.localRotation;
            localEulerAngles.z = 0f - armZ;
            rightArm.transform.localEulerAngles = localEulerAngles;
            armQB = rightArm.transform.localRotation;
            armState = 1;
        }
        else
        {
            Vector3 localEulerAngles = rightArm.transform.localEulerAngles;
            localEulerAngles.z = 0f - armZ;
            rightArm.transform.localEulerAngles = localEulerAngles;
            armQA = rightArm.transform.localRotation;
            localEulerAngles.z = armZ;
            rightArm.transform.localEulerAngles = localEulerAngles;
            armQB = rightArm.transform.localRotation;
            armState = 0;
        }
        // Each swing takes 0.7 s, or 1.4 s with icicles.
        sshArms = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? 1.4f : 0.7f);
        UpdateArmRotations();
    }

    public void UpdateArmRotations()
    {
        rightArm.transform.localRotation = Quaternion.Slerp(armQA, armQB, Mathf.SmoothStep(0f, 1f, sshArms.GetPercentage()));
        // The left arm runs the same slerp in reverse, so the two arms mirror each other.
        leftArm.transform.localRotation = Quaternion.Slerp(armQB, armQA, Mathf.SmoothStep(0f, 1f, sshArms.GetPercentage()));
        if (sshArms.IsDone())
        {
            SetNewArmTargets();
        }
    }

    public void Exclaim()
    {
        // Only the first call per sighting acts; canSeeHero stays true until CanSeeHero,
        // OnDisable, OnBecameVisible or Reset clears it.
        if (!canSeeHero)
        {
            monster.Exclaim();
            canSeeHero = true;
            StopPatrolling();
            GetComponent<MonsterAlwaysFacesHero>().enabled = true;
        }
    }

    public void StopPatrolling()
    {
        // Disabling the patrol component, clearing isTurning and cancelling its pending invokes
        // leaves it with no scheduled turn.
        monsterIsPatrolling.enabled = false;
        monsterIsPatrolling.isTurning = false;
        monsterIsPatrolling.CancelInvoke();
    }

    public bool CanSeeHero()
    {
        // In co-op the Bloat retargets to the nearest living hero in view, and a closestDistance
        // of 0 means none has been found yet. For example, visible heroes at 3 and 5 units make
        // the 3-unit one the target for both this script and monster.
        if (hero.ui.gameInfo.heroes.Count > 1)
        {
            Hero closestHero = null;
            float closestDistance = 0f;
            for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
            {
                Hero otherHero = hero.ui.gameInfo.heroes[i];
                if (otherHero.isAlive && otherHero.IsInViewFromPosition(transform.position))
                {
                    float distance = Vector2.Distance(otherHero.transform.position, transform.position);
                    if (closestDistance == 0f || distance < closestDistance)
                    {
                        closestHero = otherHero;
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
        // Visibility is then tested against the current hero, which may just have changed.
        bool heroIsVisible = hero.IsInViewFromPosition(transform.position);
        if (heroIsVisible)
        {
            timeLastSawHero = Time.time;
        }
        else
        {
            // Losing sight clears canSeeHero, so the next sighting exclaims again.
            canSeeHero = false;
        }
        return heroIsVisible;
    }

    public bool IsVisible()
    {
        return spriteRenderer.isVisible;
    }

    public void OnDisable()
    {
        CancelInvoke();
        canSeeHero = false;
    }

    public void OnBecameVisible()
    {
        // Coming on screen re-enables this script, forgets any earlier sighting and stops facing
        // the hero; patrolling resumes only when the state is Patrolling.
        if (!thisBloat.enabled)
        {
            thisBloat.enabled = true;
        }
        canSeeHero = false;
        GetComponent<MonsterAlwaysFacesHero>().enabled = false;
        if (!monsterIsPatrolling.enabled && state == BloatState.Patrolling)
        {
            monsterIsPatrolling.enabled = true;
        }
    }

    public void OnBecameInvisible()
    {
        // Going off screen resets to patrolling, except during the dagger sequence, which keeps
        // running until Slay.
        if (state != BloatState.Suiciding)
        {
            Reset();
        }
    }

    /// <summary>
    /// Returns to patrolling from any state, stopping the clicking sound and turning off facing the
    /// hero.
    /// </summary>
    public void Reset()
    {
        state = BloatState.Patrolling;
        fastClickingSound.Stop();
        canSeeHero = false;
        GetComponent<MonsterAlwaysFacesHero>().enabled = false;
        GetComponent<MonsterIsPatrolling>().enabled = true;
    }

    /// <summary>
    /// Kills with an explosion impact, unlike the melee impact used when the dagger sequence ends.
    /// </summary>
    public void Slay()
    {
        monster.Slay(DamageImpactType.Explosion);
    }
}
