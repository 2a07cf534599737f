/*
 * Drives a monster that patrols until it is hurt, flagged by a grenade or senses a non-stealthed
 * hero, then leaps at the nearest hero on repeating Invoke timers. Init sets stats and
 * attackSpeed, a multiplier on the leap delays and the angry arm swing. Update retargets and
 * triggers anger, and LeapTowardsHero reschedules itself after each jump. Leaving the screen
 * resets health and the idle state unless the leaper belongs to a cutscene or finale.
 */
using System.Text;
using InControl;
using UnityEngine;

public class Leaper : MonoBehaviour
{
    /// <summary>
    /// Rich text colour for this monster's name in combat log entries.
    /// </summary>
    public static string fontColor = "#cddde5";

    public Monster monster;
    public Hero hero;
    public bool isAngry;
    public AudioSource jumpSound;
    public ParticleSystem jumpSparks;
    public AudioSource catchingBreathSound;
    public LeaperArm leftArm;
    public LeaperArm rightArm;
    public LeaperBlade leftBlade;
    public LeaperBlade rightBlade;
    public CircleCollider2D heroCheckPoint;
    public MonsterIsWalkingToTarget monsterIsWalkingToTarget;
    public CutsceneController cutsceneController;
    /// <summary>
    /// Multiplier on timings: 1 is normal and 0.5 halves the delays; Start treats an unset 0 as 1.
    /// </summary>
    public float attackSpeed;

    public bool justGotHitByGrenade;

    public void Start()
    {
        if (attackSpeed == 0f)
        {
            attackSpeed = 1f;
        }
    }

    public void Init(Hero newHero)
    {
        gameObject.name = LanguageManager.GetString("Character_Leaper");
        hero = newHero;
        // Stats come from the level creator when monster levels are off, with health scaled by
        // party size, e.g. 40 health and 2 heroes gives 80.
        if (!Game.Global.useMonsterLevels)
        {
            MonsterStats leaperStats = hero.levelCreator.leaperStats;
            monster.baseDamage = leaperStats.damage;
            monster.maxHealth = leaperStats.health * hero.ui.gameInfo.heroes.Count;
            monster.health = monster.maxHealth;
        }

        attackSpeed = hero.ui.punisher.finalPunishments.EnemiesAttackTwiceAsFast() ? 0.5f : 1f;
    }

    public void BecomeAngry()
    {
        isAngry = true;
        leftArm.BecomeAngry();
        rightArm.BecomeAngry();
        leftBlade.enabled = true;
        rightBlade.enabled = true;
        GetComponent<MonsterAlwaysFacesHero>().enabled = true;
        // Cancels any pending leap so only this first one, 0.25 to 0.5 seconds scaled, stays
        // queued.
        CancelInvoke();
        Invoke("LeapTowardsHero", Random.Range(0.25f, 0.5f) * attackSpeed);
    }

    public void Update()
    {
        if (monster.monsterIsStunned.isStunned)
        {
            return;
        }

        if (monster.spriteRenderer.isVisible)
        {
            // With several heroes, retarget to the nearest living one each frame; if none is alive
            // the current target is kept.
            if (hero.ui.gameInfo.heroes.Count > 1)
            {
                //switch to closest hero
                Hero closestHero = null;
                float closestDistance = 0f;
                for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
                {
                    Hero heroToCheck = hero.ui.gameInfo.heroes[i];
                    if (heroToCheck.isAlive)
                    {
                        float distance = Vector2.Distance(heroToCheck.transform.position, transform.position);
                        if (closestHero == null || distance < closestDistance)
                        {
                            closestHero = heroToCheck;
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

            // Lost health persists, so once wounded a visible leaper runs this block every frame,
            // not just once.
            if (justGotHitByGrenade || monster.health < monster.maxHealth || (!hero.isStealthed && Physics2D.OverlapCircle(heroCheckPoint.transform.position, heroCheckPoint.radius, 8192) != null))
            {
                justGotHitByGrenade = false;
                if (!isAngry)
                {
                    BecomeAngry();
                }

                monster.Exclaim();
                if (!GetComponent<MonsterAlwaysFacesHero>().enabled)
                {
                    GetComponent<MonsterAlwaysFacesHero>().enabled = true;
                }

                if (GetComponent<MonsterIsPatrolling>().enabled)
                {
                    GetComponent<MonsterIsPatrolling>().enabled = false;
                }

                // Only stops the patrol component's own scheduled calls.
                GetComponent<MonsterIsPatrolling>().CancelInvoke();

                //the player's attack is released (cancel their attack)
                var playerCancelledLastSecondAttackWithoutShield = HeroInput.GetActionUp(MimAction.Attack, hero) && !HeroInput.GetAction(MimAction.ShieldBlock, hero);

                //the player raises the shield as it is facing them
                var playerUsedShieldAsItWasFacingTheirDirection = HeroInput.GetActionDown(MimAction.ShieldBlock, hero);

                //jumping out of the way
                var playerTriedToDodgeButWasTooSlow = HeroInput.GetActionDown(MimAction.Jump, hero);

                // Hero input pulls the next leap forward to 0 to 0.25 seconds scaled; a jump only
                // counts half the time, since Random.Range(0, 2) returns 0 or 1.
                if ((playerCancelledLastSecondAttackWithoutShield || playerUsedShieldAsItWasFacingTheirDirection || (playerTriedToDodgeButWasTooSlow && Random.Range(0, 2) == 0)) && hero.CanDoStuff()) //give the player a chance to jump out of the way
                {
                    CancelInvoke();
                    Invoke("LeapTowardsHero", Random.Range(0f, 0.25f) * attackSpeed);
                }
            }
        }
    }

    public void OnBecameInvisible()
    {
        // Cutscene and finale leapers keep their health and anger while off screen.
        if (cutsceneController == null && !monster.isForFinale)
        {
            monster.health = monster.maxHealth;
            monster.UpdateSpriteForBlood();
            GetComponent<MonsterIsPatrolling>().enabled = true;
            GetComponent<MonsterAlwaysFacesHero>().enabled = false;
            CancelInvoke();
            isAngry = false;
            leftArm.InitIdle();
            rightArm.InitIdle();
        }
    }

    public void LeapTowardsHero()
    {
        // Re-armed every leap because each blade disables itself after a contact.
        leftBlade.enabled = true;
        rightBlade.enabled = true;
        float travelTime = Random.Range(0.55f, 0.8f) * attackSpeed;

        // Icicles make it aim at the midpoint between itself and the hero, halving the jump.
        Vector3 targetPosition = monster.iciclesAreActive ? (transform.position + hero.transform.position) * 0.5f : hero.transform.position;

        Vector3 vel = BaseballGrenade.GetDesiredVelocity(transform.position, targetPosition, travelTime);
        CancelInvoke();

        GetComponent<Rigidbody2D>().velocity = vel;

        //play a jump sound
        jumpSound.pitch = Random.Range(.9f, 1.1f);
        hero.ui.vm.PlaySoundEffect(jumpSound);

        //emit some sparks
        jumpSparks.Emit(35);

        // attackSpeed applies twice to the travel part: at 0.5, a 0.6 roll gives travel 0.3, and
        // with a 0.6 pause the delay is (0.3 + 0.6) * 0.5 = 0.45 seconds.
        Invoke("LeapTowardsHero", (travelTime + Random.Range(0.5f, 0.75f)) * attackSpeed);
    }

    public void PlayCatchingBreathSound()
    {
        catchingBreathSound.pitch = Random.Range(.9f, 1.1f);
        catchingBreathSound.enabled = true;
        hero.ui.vm.PlaySoundEffect(catchingBreathSound);
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        // Any collision while angry plays the panting sound.
        if (isAngry)
        {
            PlayCatchingBreathSound();
        }
    }
}
