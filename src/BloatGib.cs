/*
 * Gives a Bloat gib a short active life: after 2.75 to 3.25 seconds it stops its particles,
 * disables its collider and then itself. While active, hitting a hero's shield bounces the gib's
 * parent body away with block effects, and hitting an unstunned monster stuns it.
 */
using UnityEngine;

public class BloatGib : MonoBehaviour
{
    public BloatGib thisGib;
    public float endTime;
    public ParticleSystem thisParticleSystem;
    public PolygonCollider2D otherCollider;
    public AudioSource stunnedHeroSound;

    private void Start()
    {
        endTime = Time.time + Random.Range(2.75f, 3.25f);
    }

    private void Update()
    {
        if (Time.time >= endTime)
        {
            TurnOffParticlesAndCollider();
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll == null || !coll.gameObject)
        {
            return;
        }
        string tag = coll.gameObject.tag;
        if (tag == "Shield")
        {
            ShieldCollider component = coll.gameObject.GetComponent<ShieldCollider>();
            Rigidbody2D component2 = transform.parent.GetComponent<Rigidbody2D>();
            Vector2 velocity = component2.velocity;
            float num = 3f;
            // Bounce speed uses num = 3: x is at least 4.5, grows with the incoming x speed and
            // takes its sign from the hero's facing. A velocity of (2, -1) becomes (9 ×
            // localScale.x, 4.8).
            velocity.x = Mathf.Max(num * 1.5f, Mathf.Abs(velocity.x) * (num * 1.5f)) * component.shield.hero.transform.localScale.x;
            velocity.y = num + Mathf.Abs(component2.velocity.y) * num * 0.6f;
            component2.velocity = velocity;
            PerformShieldBlock(component.shield.hero);
            return;
        }
        Monster component3 = coll.gameObject.GetComponent<Monster>();
        // Monsters with no stun component, or ones already stunned, are left alone.
        if ((bool)component3 && (bool)component3.monsterIsStunned && !component3.monsterIsStunned.isStunned)
        {
            component3.monsterIsStunned.Stun();
        }
    }

    private void PerformShieldBlock(Hero hero)
    {
        hero.shield.blockAudioSource.enabled = true;
        hero.ui.vm.PlaySoundEffect(hero.shield.blockAudioSource);
        Object.Instantiate(hero.shieldBlockSparkPrefab, otherCollider.bounds.center, Quaternion.identity);
        hero.ShakeScreen();
        hero.shield.Vibrate();
    }

    private void TurnOffParticlesAndCollider()
    {
        thisParticleSystem.enableEmission = false;
        if ((bool)otherCollider)
        {
            otherCollider.enabled = false;
        }
        else
        {
            Debug.LogWarning("BloatGib otherCollider is null!");
        }
        // Disabling the component stops Update, so this shutdown runs only once.
        thisGib.enabled = false;
    }
}
