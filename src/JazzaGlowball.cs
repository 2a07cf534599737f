/*
 * Drives a bouncing projectile that counts collisions, dies after a random 5–7 bounces and speeds
 * up slightly on each bounce it survives. Every collision passes through ProcessCollision: hitting
 * the hero damages or is shield-blocked once, hitting a shield counts as a block, and anything
 * else counts as a bounce. Hero and shield hits set bounces to maxBounces, so FinishUpFrame
 * destroys the ball with a burst on the owning Jazza's launch emitter. jazza must be set before
 * the first collision, since damage and destruction read it.
 */
using UnityEngine;
using System.Text;

public class JazzaGlowball : MonoBehaviour
{
    public ParticleSystem splashHit;
    public AudioSource splashHitSound;

    /// <summary>
    /// bounces counts collisions that were neither hero nor shield; maxBounces is rolled in Init.
    /// </summary>
    public int bounces = 0;
    public int maxBounces = 0;

    public Jazza jazza;

    public AudioSource destroySound;

    public Hero hero;

    [Header("Unity 5.2.3f1 Collision Fix")]
    public Rigidbody2D thisRigidbody2D;
    public Vector2 lastPosition;
    public Vector2 lastVelocity;
    public SmoothStepHelper sshOkayToCheck;

    public SpriteRenderer spriteRenderer;
    public CircleCollider2D thisCircleCollider2D;

    /// <summary>
    /// Ensures that one ball damages the hero, or is blocked by the hero, at most once.
    /// </summary>
    public bool heroHasBeenHit;

    public void Init(Hero newHero)
    {
        hero = newHero;

        // Integer Range excludes the upper bound, so the ball allows 5, 6 or 7 bounces.
        maxBounces = UnityEngine.Random.Range(5, 8);

        sshOkayToCheck = SmoothStepHelper.CreateWithDuration(0.2f);

        lastVelocity = Vector2.zero;

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Resolves a hero contact when the hero can take damage and this ball has not hit them yet: a
    /// successful shield-block check against the ball's position blocks it, otherwise lightning
    /// damage is dealt and logged. Either way the ball is spent.
    /// </summary>
    private void ProcessHero(Collision2D coll)
    {
        if (hero.CanTakeDamage())
        {
            if (!heroHasBeenHit)
            {
                // Without collision data the hit point is the midpoint between hero and ball.
                Vector2 positionHit = (coll != null) ? coll.contacts[0].point : Vector2.Lerp(hero.transform.position, transform.position, 0.5f);

                if (hero.CanBlockExplosion(transform.position))
                {
                    hero.stats.shieldBlocks++;
                    hero.shield.Vibrate();

                    FloatingText.CreateFloatingText(positionHit, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
                    hero.shield.HitShield(positionHit);

                    WriteCombatLogEntry_ShieldBlockedJazzaGlowball();
                }
                else
                {
                    Vector3 floatingTextSpawnPoint = (hero.floatingTextSpawnPoint != null) ? hero.floatingTextSpawnPoint.transform.position : hero.transform.position;
                    
                    // The number shown and logged is whatever DealDamage returns, not the raw
                    // baseDamage.
                    int damageDealt = hero.DealDamage(jazza.baseDamage, ElementType.Lightning);

                    FloatingText.CreateFloatingText(floatingTextSpawnPoint, FloatingText.FormatDamageForText(damageDealt), Color.white, FloatingText.HeroTookDamageFontSize, hero);
                    hero.ui.prefabMaster.CreateBloodSplat(positionHit);
                    hero.ui.EmitBloodSplashAtPosition(positionHit);

                    StringBuilder sb = new StringBuilder();

                    // The localized template's placeholders are replaced with colour tags and the
                    // damage number.
                    sb.Append(LanguageManager.GetString("Jazza_JazzaGlowballJazzedYouForXDamage"));
                    sb.Replace("%COLOR_ON%", "<color=" + Jazza.fontColor + ">");
                    sb.Replace("%COLOR_OFF%", "</color>");
                    sb.Replace("%NUMBER%", damageDealt.ToString());

                    hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(sb.ToString()), hero.ui.combatLog.jazzaTexture);
                }
                heroHasBeenHit = true;
            }
        }

        // Forcing bounces to the maximum makes FinishUpFrame destroy the ball even when the hero
        // could not be damaged.
        bounces = maxBounces;
        // Volume is a tenth of the sfx level.
        OneShotAudioPlayer.Global.PlayAudioClip(destroySound.clip, hero.ui.vm.sfxLevel * 0.1f, hero);

        FinishUpFrame();
    }

    private void WriteCombatLogEntry_ShieldBlockedJazzaGlowball()
    {
        StringBuilder sb = new StringBuilder();
        
        sb.Append(LanguageManager.GetString("Jazza_YourShieldBlockedJazzaGlowball"));
        sb.Replace("%COLOR_A%", "<color=" + Shield.fontColor + ">");
        sb.Replace("%COLOR_B%", "<color=" + Jazza.fontColor + ">");
        sb.Replace("%COLOR_OFF%", "</color>");
        
        hero.ui.combatLog.AddEntryWithTextures(sb.ToString(), hero.ui.combatLog.shieldTexture);
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        ProcessCollision(coll);
    }

    void ProcessCollision(Collision2D coll)
    {
        // spawn particles
        splashHit.Emit(60);
        
        // Hero contacts re-read the hero from the collider, so with several heroes the one
        // actually struck is affected.
        switch (coll.gameObject.tag)
        {
            case "Hero":
                hero = coll.gameObject.GetComponent<Hero>();
                ProcessHero(coll);
                return;
                
            // A shield contact counts as a block with no damage check.
            case "Shield":
                hero.stats.shieldBlocks++;
                hero.shield.Vibrate();

                FloatingText.CreateFloatingText(coll.contacts[0].point, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
                hero.shield.HitShield(coll.contacts[0].point);
                bounces = maxBounces;

                OneShotAudioPlayer.Global.PlayAudioClip(destroySound.clip, hero.ui.vm.sfxLevel * 0.1f, hero);
                
                WriteCombatLogEntry_ShieldBlockedJazzaGlowball();
                
                break;
                
            // Any other contact only counts as a bounce.
            default:
                bounces++;
                break;
        }

        FinishUpFrame();
    }


    /// <summary>
    /// Surviving bounces multiply velocity by 1.01–1.1; after four surviving bounces at the top
    /// rate the ball moves at 1.1^4 ≈ 1.46 times its launch speed.
    /// </summary>
    void FinishUpFrame()
    {
        if (bounces >= maxBounces)
        {
            // The burst uses the owning Jazza's emitter, moved to the ball just before the ball is
            // destroyed.
            jazza.launchParticles.transform.position = transform.position;
            jazza.launchParticles.Emit(60);

            Destroy(gameObject);
        }
        else
        {
            // ALTER VELOCITY
            thisRigidbody2D.velocity *= UnityEngine.Random.Range(1.01f, 1.1f);         // Unity 5.2.3f1
        }
    }

    /// <summary>
    /// Disabling the component or deactivating the ball destroys it outright.
    /// </summary>
    public void OnDisable()
    {
        Destroy(gameObject);
    }
}
