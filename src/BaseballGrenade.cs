/*
 * Lets a hero throw grenades, and runs each thrown grenade until it is destroyed. The held grenade
 * is the object on the hero. On an Attack press, Throw clones the whole object, marks the clone
 * isThrown and launches it, then hides the held sprite until Reload, and the pending Reload also
 * blocks the next throw. LateUpdate, ResetHeroArmPositions, OnCollisionEnter2D and Explode all
 * check isThrown, so the clone ignores input and arm poses and only a clone can explode. Explode
 * runs once per clone, from the fuse, a collision or an outside call. It hurts and pushes whatever
 * lies within explosionRadius, then freezes and hides the clone until the clone and its explosion
 * are destroyed 1.2 seconds later.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Grenades. Pressing Attack throws a copy of the held grenade in an arc that lands on the
/// closest monster or boss ahead of the hero, or on the hero's empty grenade target when there is
/// none. The thrown grenade bounces about and explodes when it touches a monster or a boss body,
/// when its fuse runs out, or when lightning reaches it (PrefabMaster calls Explode). The
/// explosion hurts everything in explosionRadius the way the rocket's does, the thrower included.
/// </summary>
[System.Serializable]
public class BaseballGrenade : WeaponWithAutoaim
{
    public static string fontColor = "#a9c46c";

    public GameObject throwPoint;
    public GameObject explosionPrefab;
    public AudioSource throwSound;
    public float airDuration = 0.75f;
    public float fuseDuration = 1.5f;
    public float reloadDelay = 0.5f;
    public float explosionRadius = 2.5f;
    public bool isThrown;
    public bool hasExploded;
    public GameObject explosion;

    /// <summary>
    /// The velocity that carries a body from "from" to "to" in duration seconds under gravity
    /// (0, -9.81) times gravityScale: v = (to - from) / t - g * t / 2. The many callers that pass
    /// no scale get the arc of a body with scale 1; Jazza gives some glowballs another scale after
    /// this so that they miss.
    /// </summary>
    public static Vector3 GetDesiredVelocity(Vector3 from, Vector3 to, float duration, float gravityScale = 1f)
    {
        // With scale 1, going from (0,0) to (5,0) in 1 second gives a velocity of (5, 4.905). The
        // height after 1 second is 4.905 - 9.81/2 = 0, so the grenade lands on the target.
        Vector3 gravity = new Vector3(0f, -9.81f * gravityScale, 0f);
        return (to - from) / duration - gravity * (0.5f * duration);
    }

    public override void Awake()
    {
        gameObject.name = LanguageManager.GetString("Weapon_Grenades_10");
    }

    public override void Init(Hero newHero)
    {
        hero = newHero;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        ResetHeroArmPositions();
    }

    public override void ResetHeroArmPositions()
    {
        // The isThrown check stops a thrown clone from posing its thrower's arms.
        if (hero == null || isThrown || transform.parent == null || transform.parent.gameObject.CompareTag("TreasureChestContents"))
        {
            return;
        }
        Vector3 rightArmAngles = hero.rightArm.transform.localEulerAngles;
        rightArmAngles.z = 60f;
        hero.rightArm.transform.localEulerAngles = rightArmAngles;
        Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
        leftArmAngles.z = 10f;
        hero.leftArm.transform.localEulerAngles = leftArmAngles;
        transform.localPosition = localPosition;
    }

    public void LateUpdate()
    {
        if (isThrown || Time.timeScale <= 0f || transform.parent == null || transform.parent.gameObject.CompareTag("TreasureChestContents") || !hero.isAlive)
        {
            return;
        }
        bool attackDown = HeroInput.GetActionDown(MimAction.Attack, hero);
        bool blockHeld = HeroInput.GetAction(MimAction.ShieldBlock, hero);
        // While the Reload call is pending the hand is empty, so throws are limited to one per
        // reloadDelay, 0.5 seconds by default.
        if (attackDown && !blockHeld && hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive() && !IsInvoking("Reload"))
        {
            Throw();
        }
    }

    public void Throw()
    {
        hero.stats.attacksPerformed++;
        // Without a throwPoint, the grenade leaves from the held grenade's own position.
        Vector3 from = (throwPoint != null) ? throwPoint.transform.position : transform.position;
        // The clone copies this component's field values, so it starts with isThrown false and the
        // same fuse, radius and prefab. The lines below set what the thrown copy needs.
        GameObject thrownObject = Instantiate(gameObject, from, Quaternion.identity);
        BaseballGrenade grenade = thrownObject.GetComponent<BaseballGrenade>();
        grenade.isThrown = true;
        grenade.hero = hero;
        hero.levelCreator.AddToCurrentLevel(thrownObject);
        thrownObject.layer = 10;
        Collider2D grenadeCollider = thrownObject.GetComponent<Collider2D>();
        if (grenadeCollider != null)
        {
            grenadeCollider.enabled = true;
        }
        Rigidbody2D body = thrownObject.GetComponent<Rigidbody2D>();
        if (body == null)
        {
            body = thrownObject.AddComponent<Rigidbody2D>();
        }
        // The body is made dynamic so that gravity acts on it. The arc is computed with the body's
        // own gravityScale, so it still reaches the target when that scale is not 1.
        body.isKinematic = false;
        body.velocity = GetDesiredVelocity(from, GetTargetPosition(from), airDuration, body.gravityScale);
        // The spin follows the hero's facing: torque is -30 when localScale.x is zero or positive,
        // and 30 otherwise.
        body.AddTorque((hero.transform.localScale.x >= 0f) ? -30f : 30f);
        // The fuse is invoked on the clone, so Explode runs there after fuseDuration unless a
        // collision or another caller sets it off first.
        grenade.Invoke("Explode", fuseDuration);
        if (throwSound != null)
        {
            throwSound.pitch = Random.Range(0.9f, 1.1f);
            hero.ui.vm.PlaySoundEffect(throwSound);
        }
        // The hand is empty until the next grenade is ready.
        GetComponent<SpriteRenderer>().enabled = false;
        // The sprite is hidden only after Instantiate, so the thrown copy keeps a visible sprite.
        Invoke("Reload", reloadDelay);
    }

    public void Reload()
    {
        GetComponent<SpriteRenderer>().enabled = true;
    }

    public Vector3 GetTargetPosition(Vector3 from)
    {
        // Targets are tried in order: the closest monster, then the closest boss body, then the
        // hero's empty target object. If none exists, the grenade aims 5 units ahead of the hero
        // in the facing direction, at the hero's height.
        Monster monster = GetClosestMonster(from, false);
        if (monster != null)
        {
            return monster.transform.position;
        }
        BossBody bossBody = GetClosestBossBody(from, false);
        if (bossBody != null)
        {
            return bossBody.transform.position;
        }
        if (hero.baseballGrenadeEmptyTarget != null)
        {
            return hero.baseballGrenadeEmptyTarget.transform.position;
        }
        // Facing is read from the sign of localScale.x. A hero at (2,1) facing left aims at
        // (-3,1).
        return hero.transform.position + new Vector3((hero.transform.localScale.x >= 0f) ? 5f : -5f, 0f, 0f);
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        // A held grenade ignores collisions. A thrown one bursts on touching a monster or a boss
        // body, and other contacts only bounce it.
        if (isThrown && (coll.gameObject.CompareTag("Monster") || coll.gameObject.CompareTag("BossBody")))
        {
            Explode();
        }
    }

    public void Explode()
    {
        // hasExploded prevents a second explosion when the fuse, a collision and an outside call
        // all reach the same clone. CancelInvoke then drops the pending fuse.
        if (!isThrown || hasExploded)
        {
            return;
        }
        hasExploded = true;
        CancelInvoke("Explode");
        int rawDamage = hero.baseDamage + baseDamage + hero.passives.gear_grenadeDamage + hero.passives.gear_baseDamage + hero.passives.gear_explosionDamage;
        int damage = hero.GetAdjustedDamage(rawDamage);
        if (ShrineEffectsManager.Global.doubleDamageEffectIsActive)
        {
            damage *= 2;
        }
        // This is the same critical test as the axe uses: the final damage must be exactly twice
        // the raw sum, checked after the shrine doubling.
        bool isCrit = damage == rawDamage * 2;

        // The explosion object is optional. The scorch mark, screen shake and vibration happen
        // either way.
        if (explosionPrefab != null)
        {
            explosion = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
            hero.levelCreator.AddToCurrentLevel(explosion);
            AudioSource explosionSound = explosion.GetComponent<AudioSource>();
            if (explosionSound != null)
            {
                explosionSound.pitch = Random.Range(0.8f, 1f);
                hero.ui.vm.PlaySoundEffect(explosionSound);
            }
        }
        hero.ui.prefabMaster.CreateScorchMark(transform.position);
        hero.ShakeScreen();
        // Every hero in the game feels the vibration, not just the thrower.
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
        {
            hero.ui.gameInfo.heroes[i].vibrator.AddVibration(0.2f, 0.1f);
        }

        Collider2D[] objectsToPush = Physics2D.OverlapCircleAll(transform.position, explosionRadius, 4334336);
        for (int i = 0; i < objectsToPush.Length; i++)
        {
            Leaper leaper = objectsToPush[i].GetComponent<Leaper>();
            if (leaper != null)
            {
                // Leapers are flagged before the push call handles the same colliders.
                leaper.justGotHitByGrenade = true;
            }
        }
        // One call damages and pushes everything the overlap found, passing along the shrine's
        // cold and fire states.
        PrefabMaster.PushRigidbodiesFromExplosion(objectsToPush, gameObject, damage, hero, isCrit, ShrineEffectsManager.Global.coldEffectIsActive, ShrineEffectsManager.Global.fireEffectIsActive, -1);

        // Each boss in reach is hit once, however many of its body parts the blast covers.
        Collider2D[] bossBodyColliders = Physics2D.OverlapCircleAll(transform.position, explosionRadius, 1073741824);
        List<Boss> bossesHit = new List<Boss>();
        for (int i = 0; i < bossBodyColliders.Length; i++)
        {
            BossBody bossBody = bossBodyColliders[i].GetComponent<BossBody>();
            if (bossBody == null || bossesHit.Contains(bossBody.boss))
            {
                continue;
            }
            bossesHit.Add(bossBody.boss);
            hero.stats.damageDealt += damage;
            hero.passives.GiveHealthOnHit();
            StringBuilder message = new StringBuilder();
            message.Append(LanguageManager.GetString("Combat_YourGrenadeExplosionShreddedMonsterForXDamage"));
            message.Replace("%COLOR_ON%", "<color=" + fontColor + ">");
            message.Replace("%COLOR_OFF%", "</color>");
            message.Replace("%MONSTER_NAME%", CombatLog.FormatStringWithColorTag(bossBody.boss.LocalisedNameForCombatLog, EntityType.Null));
            message.Replace("%NUMBER%", damage.ToString());
            hero.ui.combatLog.AddEntryWithTextures(message.ToString(), hero.ui.combatLog.grenadeTexture, null, null);
            // The hit point is halfway between the grenade and the body part: a grenade at (0,0)
            // and a body at (2,2) give (1,1).
            bossBody.DealDamageAndStuff(damage, (transform.position + bossBody.transform.position) * 0.5f, true, isCrit);
        }

        // The spent clone is hidden, loses its collider and stops moving, so it cannot bounce or
        // set off anything while the explosion plays. The Rigidbody2D is sure to exist because
        // Throw added one if it was missing.
        GetComponent<SpriteRenderer>().enabled = false;
        Collider2D grenadeCollider = GetComponent<Collider2D>();
        if (grenadeCollider != null)
        {
            grenadeCollider.enabled = false;
        }
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        body.velocity = Vector2.zero;
        body.isKinematic = true;
        // After 1.2 seconds, DestroyGrenadeAndExplosion removes both the clone and its explosion
        // object.
        Invoke("DestroyGrenadeAndExplosion", 1.2f);
    }

    public void DestroyGrenadeAndExplosion()
    {
        if (explosion != null)
        {
            Destroy(explosion);
        }
        Destroy(gameObject);
    }
}
