/*
 * Once launched, a rocket homes on its carrot object until it hits something other than a hero,
 * another rocket or a shield. On impact it spawns an explosion, hides itself, applies area pushes
 * and damage, adds direct damage on a boss hit and switches off its effect visuals. It then
 * destroys itself and the explosion 1.2 seconds later. An unexploded rocket that leaves view is
 * destroyed if it is still unseen half a second later, unless the current room has hidden archers.
 */
using System;
using UnityEngine;

public class RocketLauncherRocket : MonoBehaviour
{
    public GameObject carrot;
    public ParticleSystem flame;
    public GameObject explosionPrefab;
    public GameObject explosion;
    public bool hasExploded;

    public RocketLauncher rocketLauncher;

    [Header("Double Damage and Cold and Fire")]
    public GameObject doubleDamageEffect;
    public GameObject coldEffect;

    [Header("Fire Effect")]
    public GameObject fireEffect;
    public ParticleSystem fireEffectParticles1;
    public ParticleSystem fireEffectParticles2;

    public void Awake()
    {
        hasExploded = false;
    }
    public void Update()
    {
        if (!hasExploded)
        {
            // MoveTowards caps each step at 16 × deltaTime and never overshoots. At 60 fps that is
            // about 0.27 units per frame.
            transform.position = Vector3.MoveTowards(transform.position, carrot.transform.position, 16f * Time.deltaTime);
        }
    }

    public void OnBecameInvisible()
    {
        if (LevelCreator.Global && LevelCreator.Global.CurrentRoom)
        {
            // In rooms with hidden archers, off-screen rockets are kept alive rather than
            // scheduled for removal.
            bool currentRoomHasArchers = LevelCreator.Global.CurrentRoom.hiddenArchers.Count > 0;

            if (!hasExploded && !currentRoomHasArchers)
            {
                Invoke("DestroyIfStillNotVisible", 0.5f);
            }
        }
    }

    /// <summary>
    /// Explode disables this component, which fires this handler. Because hasExploded is already
    /// true by then, that path destroys nothing.
    /// </summary>
    private void OnDisable()
    {
        DestroyIfStillNotVisible();
    }

    public void DestroyIfStillNotVisible()
    {
        // Only a rocket that has not exploded and is still off-screen is destroyed here. An
        // exploded one waits for DestroyRocketAndExplosion.
        if (!hasExploded && !GetComponent<SpriteRenderer>().isVisible)
        {
            Destroy (gameObject);
        }
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        if (!coll.gameObject.CompareTag("Hero") && !coll.gameObject.CompareTag("RocketLauncherRocket") && !coll.gameObject.CompareTag("Shield"))
        {
            Explode(coll);
        }
    }


    public void Explode(Collision2D coll)
    {
        // The flag makes a second collision in the same frame do nothing, so damage and the
        // explosion happen only once.
        if (!hasExploded)
        {
            Hero h = rocketLauncher.hero;

            hasExploded = true;
            explosion = UnityEngine.Object.Instantiate(explosionPrefab, transform.position, Quaternion.identity);

            RocketLauncherExplosion explosionScript = explosion.GetComponent<RocketLauncherExplosion>();
            explosionScript.Init(h);

            Destroy (flame.gameObject);

            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            // Disabling the script stops the homing movement in Update.
            GetComponent<RocketLauncherRocket>().enabled = false;
			
            h.ui.prefabMaster.CreateScorchMark(transform.position);

            for (int i = 0; i < h.ui.gameInfo.heroes.Count; i++)
            {
                h.ui.gameInfo.heroes[i].vibrator.AddVibration(0.2f, 0.1f);
            }

            // All damage sources are summed before the hero's adjustment. The double-damage effect
            // then doubles the adjusted result.
            int baseDamage = h.GetAdjustedDamage(h.baseDamage + rocketLauncher.baseDamage + h.passives.gear_rocketLauncherDamage + h.passives.gear_baseDamage + h.passives.gear_explosionDamage);
            int adjustedBaseDamage = baseDamage;
            if (doubleDamageEffect.activeSelf)
            {
                adjustedBaseDamage *= 2;
            }

            // Collects every collider within 2 units on the layers in the mask, then pushes and
            // damages them with the current effect flags.
            Collider2D[] objectsToPush = Physics2D.OverlapCircleAll(transform.position, 2f, 4334336);
            // Doubling is detected by comparing values. For example, a base of 10 doubled to 20
            // gives true.
            bool doubleDamageEffectActive = adjustedBaseDamage == baseDamage * 2;
            PrefabMaster.PushRigidbodiesFromExplosion(objectsToPush, gameObject, adjustedBaseDamage, h, doubleDamageEffectActive, coldEffect.activeSelf, fireEffect.activeSelf, -1);

           
            Vector3 doesPartEffectSpawnPos = Vector3.zero;

            // A direct boss-body hit adds damage on top of the area push. The part effect spawns
            // halfway between rocket and body; for example, a rocket at (0,0) and a body at (4,2)
            // give (2,1).
            if (coll != null && coll.gameObject.CompareTag("BossBody"))
            {
                doesPartEffectSpawnPos = (transform.position + coll.gameObject.transform.position) / 2f;

                BossBody bossBody = coll.gameObject.GetComponent<BossBody>();

                h.stats.damageDealt += adjustedBaseDamage;
                bossBody.DealDamageAndStuff(adjustedBaseDamage, doesPartEffectSpawnPos, true, doubleDamageEffectActive);
                h.passives.GiveHealthOnHit();

                var combatLogText = new System.Text.StringBuilder();
                combatLogText.Append(LanguageManager.GetString("RocketLauncher_PummeledBossForXDamage"));
                combatLogText.Replace("%BOSS_NAME%", bossBody.boss.LocalisedNameForCombatLog);
                combatLogText.Replace("%NUMBER%", adjustedBaseDamage.ToString());
                h.ui.combatLog.AddEntry(combatLogText.ToString());
            }
            else if (coll != null && coll.gameObject.CompareTag("Boss") && coll.gameObject.GetComponent<RhinoCatBoss>() != null)
            {
                doesPartEffectSpawnPos = (transform.position + coll.gameObject.transform.position) / 2f;

                RhinoCatBoss bossBody = coll.gameObject.GetComponent<RhinoCatBoss>();

                h.stats.damageDealt += adjustedBaseDamage;
                bossBody.body.GetComponent<RhinoCatBossBody>().DealDamageAndStuff(adjustedBaseDamage, doesPartEffectSpawnPos, true, doubleDamageEffectActive);
                h.passives.GiveHealthOnHit();
                
                var combatLogText = new System.Text.StringBuilder();
                combatLogText.Append(LanguageManager.GetString("RocketLauncher_PummeledBossForXDamage"));
                combatLogText.Replace("%BOSS_NAME%", LanguageManager.GetString("Character_MrBigguns"));
                combatLogText.Replace("%NUMBER%", adjustedBaseDamage.ToString());
                h.ui.combatLog.AddEntry(combatLogText.ToString());
            }

            // Effect visuals are switched off so they do not linger during the delay before
            // destruction.
            if (doubleDamageEffect.activeSelf)
            {
                doubleDamageEffect.SetActive(false);
            }
            if (coldEffect.activeSelf)
            {
                h.ui.icicleShattering.transform.position = transform.position;
                h.ui.icicleShattering.Emit(20);
				
                RocketColdEffect coldEffectScript = coldEffect.GetComponent<RocketColdEffect>();
                coldEffectScript.particles.enableEmission = false;
                coldEffectScript.circleGradient.SetActive(false);
            }
            if (fireEffect.activeSelf)
            {
                fireEffectParticles1.enableEmission = false;
                fireEffectParticles2.enableEmission = false;
                fireEffectParticles2.Clear();
            }

            // The 1.2 second delay outlasts the explosion's 1.1 second fade.
            Invoke("DestroyRocketAndExplosion", 1.2f);
        }
    }
    public void DestroyRocketAndExplosion()
    {
        Destroy(explosion.gameObject);
        Destroy(gameObject);
    }

}
