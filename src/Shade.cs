using UnityEngine;
using System.Collections.Generic;

#if DUPLICATE_OF_GAMEENUMS // the fuller copy stands in GameEnums.cs
public enum ShadeState {
    Idle,
    Patrolling,
    Exclaiming,
    MovingTowardsHero,
    Suiciding
}
#endif

public class Shade : MonoBehaviour {
    [Header("Shade")]
    public Rigidbody2D thisRigidbody;
    public Vector2 startSlidePosition;
    public Vector2 endSlidePosition;
    public Monster monster;
    public ShadeState state;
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
    public SpriteRenderer spriteRenderer;
    public static string fontColor = "#b11cd1";
    public bool allVisibilityPointsAreVisible;
    public float attackSpeed;
    public MonsterIsPatrolling monsterIsPatrolling;
    public SmoothStepHelper sshState;

    public float airDuration;

    [Header("Neck")]
    public GameObject neck;
    public float neckZMin;
    public float neckZMax;
    public SmoothStepHelper sshNeck;
    public Quaternion neckQStart;
    public Quaternion neckQEnd;

    [Header("Arms")]
    public float armZ;
    public Quaternion armQA;
    public Quaternion armQB;
    public int armState;    // whether we will go up or down next
    public SmoothStepHelper sshArms;

    [Header("Dagger")]
    public GameObject dagger;
    public Vector3 suicideDaggerOrigLocalPosition;
    public Vector3 suicideDaggerOrigLocalEulers;
    public Vector3 suicideDaggerLocalPosition;
    public Vector3 suicideDaggerLocalEulers;

    public List<Vector2> animationKeyframes;
    public int currentKeyframe;
    public Quaternion daggerArmQA;
    public Quaternion daggerArmQB;

    public SmoothStepHelper sshSuicide;

    [Header("Audio Sources")]
    public AudioSource tapSound;
    public AudioSource fastClickingSound;
    public AudioSource jumpSound;

    [Header("Neck offset")]
    public Vector3 origNeckPosition;

    public void Init(Hero newHero)
    {
        hero = newHero;
        name = LanguageManager.GetString("Character_Bloat");
        timeLastExclaimed = -2f;
        canSeeHero = false;
        timeLastSawHero = 0f;
        MonsterStats stats = hero.levelCreator.bloatStats;
        monster.baseDamage = stats.damage;
        monster.maxHealth = stats.health * hero.ui.gameInfo.heroes.Count;
        monster.health = monster.maxHealth;
        attackSpeed = hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast() ? 0.5f : 1f;
        SetNewNeckTargets();
        SetNewArmTargets();
        state = ShadeState.Patrolling;
        origNeckPosition = neck.transform.localPosition;
    }// end Init()

    public void ResetDaggerTransform()
    {
        dagger.transform.localPosition = suicideDaggerOrigLocalPosition;
        dagger.transform.localEulerAngles = suicideDaggerOrigLocalEulers;
    }
	
	// Update is called once per frame
	public void Update () {
        if (monster.monsterIsStunned.isStunned) {
            return;
        }

        bool updateArms = true;

        if (state == ShadeState.Idle)
        {
            if (IsVisible() && CanSeeHero())
            {
                Exclaim();
            }
        }
        else if (state == ShadeState.Patrolling)
        {
            if (IsVisible() && CanSeeHero() && !canSeeHero)
            {
                Exclaim();
                sshState = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? 1f : 0.5f);
                state = ShadeState.Exclaiming;
            }
        }
        else if (state == ShadeState.Exclaiming)
        {
            if (sshState.IsDone())
            {
                state = ShadeState.MovingTowardsHero;
            }
        }
        else if (state == ShadeState.MovingTowardsHero)
        {
            CanSeeHero();
            Vector2 dest = hero.transform.position;
            if (transform.position.y > dest.y)
            {
                dest.y += -3;
            } else if (transform.position.y < dest.y) {
                dest.y += 3;
            }
            Vector2 nextPos = Vector2.Lerp(transform.position, dest, 1f * Time.deltaTime);
            thisRigidbody.MovePosition(nextPos);
            if (slideTimer.IsDone)
            {
                SlideTowardsHero();
            }
        }
        else if (state == ShadeState.Suiciding)
        {
            updateArms = false;
            if (sshSuicide.IsDone())
            {
                currentKeyframe++;
                if (currentKeyframe < animationKeyframes.Count)
                {
                    // play snickety finger sound effect when you're starting to push the dagger into yourself
                    if (currentKeyframe == 1 || currentKeyframe == 3)
                    {
                        tapSound.pitch = Random.Range(0.9f, 1.1f);
                        hero.ui.vm.PlaySoundEffect(tapSound);
                    }

                    daggerArmQA = rightArm.transform.localRotation;
                    Vector3 lEulers = rightArm.transform.localEulerAngles;
                    lEulers.z = animationKeyframes[currentKeyframe].x;
                    rightArm.transform.localEulerAngles = lEulers;
                    daggerArmQB = rightArm.transform.localRotation;
                    sshSuicide = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? animationKeyframes[currentKeyframe].y * 2f : animationKeyframes[currentKeyframe].y);
                } else {
                    if (monster.isAlive)
                        monster.Slay(DamageImpactType.Melee);
                }
            }
            UpdateSuicideAnimation();
        }

        // seems we still want to call this
        if (spriteRenderer.isVisible)
        {
            UpdateNeckRotation();

            if (updateArms)
            {
                UpdateArmRotations();
            }
        }
    }
    public static void StunHero(Hero heroToStun)
    {
        if (heroToStun.CanTakeDamage() && !heroToStun.buffs.antiStunPotionEnabled)
        {
            heroToStun.GetComponent<HeroIsStunned>().Stun(Random.Range(2f, 3f));
            FloatingText.CreateFloatingText(heroToStun.transform.position, LanguageManager.GetString("Combat_Stunned"), FloatingText.OgreBottleColor, FloatingText.StunnedFontSize, heroToStun);
            heroToStun.shield.LowerShield(true);
        }
    }

    public void UpdateSuicideAnimation()
    {
        // choose t
        float t = Mathf.SmoothStep(0f, 1f, sshSuicide.GetPercentage());

        // slerp arm
        rightArm.transform.localRotation = Quaternion.Slerp(daggerArmQA, daggerArmQB, t);
        if (currentKeyframe == 0)
        {
            dagger.transform.localPosition = Vector3.Lerp(suicideDaggerOrigLocalPosition, suicideDaggerLocalPosition, t);
            dagger.transform.localEulerAngles = Vector3.Lerp(suicideDaggerOrigLocalEulers, suicideDaggerLocalEulers, t);
        }
        // make noise and shake when startin to jam the dagger home
        if (currentKeyframe == 4 && !fastClickingSound.isPlaying && sshSuicide.GetPercentage() >= 0.25f)
        {
            fastClickingSound.pitch = Random.Range(0.9f, 1.1f);
            hero.ui.vm.PlaySoundEffect(fastClickingSound);
        }
        if (currentKeyframe >= 4 && fastClickingSound.isPlaying)
        {
            Vector3 lPos = origNeckPosition;
            float magnitude = 0.05f;
            lPos.x        += Random.Range(-magnitude, magnitude);
            lPos.y        += 0.02f + Random.Range(-magnitude, magnitude);
            neck.transform.localPosition = lPos;
        }
    }

    public void SlideTowardsHero()
    {
        StopPatrolling();
        startSlidePosition = transform.position;
        endSlidePosition = Vector2.MoveTowards(startSlidePosition, hero.transform.position, 5f);
        slideTimer.SetNewDuration(monster.iciclesAreActive ? 4 : 2);
    }

    public float GetRandomNeckDuration()
    {
        return Random.Range(0.3f, 1f);
    }

    public void SetNewNeckTargets()
    {
        sshNeck = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? GetRandomNeckDuration() * 2f : GetRandomNeckDuration());
        neckQStart = neck.transform.localRotation;
        Vector3 lEulers = neck.transform.localEulerAngles;
        lEulers.z = Random.Range(neckZMin, neckZMax);
        neck.transform.localEulerAngles = lEulers;
        neckQEnd = neck.transform.localRotation;

        UpdateNeckRotation();
    }// end SetNewNeckTargets()

    public void UpdateNeckRotation()
    {
        neck.transform.localRotation = Quaternion.Slerp(neckQStart, neckQEnd, Mathf.SmoothStep(0f, 1f, sshNeck.GetPercentage()));
        if (sshNeck.IsDone())
        {
            SetNewNeckTargets();
        }
    }// end UpdateNeckRotation();

    public void SetNewArmTargets()
    {
        if (armState == 0)
        {
            Vector3 lEulers = rightArm.transform.localEulerAngles;
            lEulers.z = armZ;
            rightArm.transform.localEulerAngles = lEulers;
            armQA = rightArm.transform.localRotation;
            lEulers.z = -armZ;
            rightArm.transform.localEulerAngles = lEulers;
            armQB = rightArm.transform.localRotation;
            armState = 1;
        } else {
            Vector3 lEulers = rightArm.transform.localEulerAngles;
            lEulers.z = -armZ;
            rightArm.transform.localEulerAngles = lEulers;
            armQA = rightArm.transform.localRotation;
            lEulers.z = armZ;
            rightArm.transform.localEulerAngles = lEulers;
            armQB = rightArm.transform.localRotation;
            armState = 0;
        }
        sshArms = SmoothStepHelper.CreateWithDuration(monster.iciclesAreActive ? 1.4f : 0.7f);
        UpdateArmRotations();
    }// end SetNewArmTargets()

    public void UpdateArmRotations()
    {
        rightArm.transform.localRotation = Quaternion.Slerp(armQA, armQB, Mathf.SmoothStep(0f, 1f, sshArms.GetPercentage()));
        leftArm.transform.localRotation = Quaternion.Slerp(armQB, armQA, Mathf.SmoothStep(0f, 1f, sshArms.GetPercentage()));
        if (sshArms.IsDone())
        {
            SetNewArmTargets();
        }
    }

    public void Exclaim()
    {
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
        monsterIsPatrolling.enabled = false;
        monsterIsPatrolling.isTurning = false;
        monsterIsPatrolling.CancelInvoke();
    }

    public bool CanSeeHero()
    {
        // look for heroes who are closer to us if there are multiple heroes
        if (hero.ui.gameInfo.heroes.Count > 1)
        {
            Hero bestHero = null;
            float bestDistance = 0f;
            foreach (Hero otherHero in hero.ui.gameInfo.heroes)
            {
                if (otherHero.isAlive && otherHero.IsInViewFromPosition(transform.position))
                {
                    float distance = Vector2.Distance(otherHero.transform.position, transform.position);
                    if (bestDistance == 0 || distance < bestDistance)
                    {
                        bestHero = otherHero;
                        bestDistance = distance;
                    }
                }
            }

            if (bestHero != null && hero != bestHero)
            {
                hero = bestHero;
                monster.hero = hero;
            }
        }

        // might have changed at this point needs recalc

        bool canSee = hero.IsInViewFromPosition(transform.position);
        if (canSee)
        {
            timeLastSawHero = Time.time;
            return canSee;
        }
        else
        {
            canSeeHero = false;
            return canSee;
        }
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
        if (!enabled) {
            enabled = true;
        }
        canSeeHero = false;
        GetComponent<MonsterAlwaysFacesHero>().enabled = false;
        if (!monsterIsPatrolling.enabled && state == ShadeState.Patrolling) {
            monsterIsPatrolling.enabled = true;
        }
    }

    public Timer slideTimer = new Timer();

    public void OnBecameInvisible()
    {
        if (state != ShadeState.Suiciding) {
            Reset();
        }
    }

    public void Reset()
    {
        state = ShadeState.Patrolling;
        fastClickingSound.Stop();
        canSeeHero = false;
        GetComponent<MonsterAlwaysFacesHero>().enabled = false;
        GetComponent<MonsterIsPatrolling>().enabled = true;
    }

    public void Slay()
    {
        monster.Slay(DamageImpactType.Explosion);
    }
}// end Shade class
