/*
 * Runs a lit bomb: Start sets a 3.1 second fuse that ends in Explode, while Update slides the fuse
 * down and, after 1.3 seconds, pulses the sprite between its normal color and red ever faster.
 * Explode acts by layer on every masked collider within 1.5 units, damaging, pushing or
 * chain-detonating it, then leaves a scorch mark and destroys the bomb. isExploding and the
 * cancelled invokes keep a chained bomb from exploding twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bomb : MonoBehaviour
{
    public GameObject explosionPrefab;
    public AudioClip bounceSound;
    public Color normalColor;
    public Color redColor;
    /// <summary>
    /// Objects pushed once by the first layer-8 collider caught in a blast, then cleared.
    /// </summary>
    public List<GameObject> gibsToHit = new List<GameObject>();
    public float colorPercentagePerFrame;
    public SpriteRenderer spriteRenderer;
    public float startTime;
    public float endTime;
    public float t;
    public bool turningRed;
    /// <summary>
    /// Per-frame step of the red pulse; it grows by 0.03 per second, so the pulse quickens toward
    /// the explosion.
    /// </summary>
    public float colorChangeAmount;
    public GameObject fuse;
    public Vector3 fuseEndLocalPosition;
    public Vector3 fuseStartLocalPosition;
    public float duration;
    public bool isExploding;

    public void Start()
    {
        isExploding = false;
        duration = 3.1f;
        fuseEndLocalPosition = fuse.transform.localPosition;
        // The fuse starts 0.3 units above its rest position and slides down to it.
        fuseStartLocalPosition = fuseEndLocalPosition + new Vector3(0f, 0.3f, 0f);
        spriteRenderer.color = normalColor;
        turningRed = true;
        startTime = Time.time;
        endTime = startTime + duration;
        t = 0f;
        turningRed = true;
        colorChangeAmount = 0f;
        Invoke("Explode", duration);
    }

    public void Explode()
    {
        // Set first so that bombs reached by this blast do not schedule this bomb again.
        isExploding = true;
        // Cancelling both pending invokes keeps a scheduled Explode from running after a chain has
        // already set this bomb off.
        CancelInvoke("Explode");
        CancelInvoke("ExplodeInAMoment");
        Object.Instantiate(explosionPrefab, transform.position, Quaternion.identity);
        Collider2D[] array = Physics2D.OverlapCircleAll(transform.position, 1.5f, 4336384);
        if (array.Length != 0)
        {
            Collider2D[] array2 = array;
            foreach (Collider2D collider2D in array2)
            {
                float num = 0f;
                switch (collider2D.gameObject.layer)
                {
                    // Layer 8 colliders are handled as monsters: they take 10 explosion damage and
                    // a knock of 350 away from the bomb and 450 upward.
                    case 8:
                        collider2D.gameObject.GetComponent<Monster>().DealDamage(10, DamageImpactType.Explosion, gameObject);
                        collider2D.GetComponent<Rigidbody2D>().AddForce(new Vector2((collider2D.transform.position.x > transform.position.x) ? 350 : (-350), 450f));
                        if (gibsToHit.Count > 0)
                        {
                            foreach (GameObject item in gibsToHit)
                            {
                                num = Random.Range(0f, 60f);
                                item.GetComponent<Rigidbody2D>().AddForce(new Vector2((item.transform.position.x > transform.position.x) ? num : (0f - num), Random.Range(50f, 80f)));
                                item.GetComponent<Rigidbody2D>().AddTorque(num * 5f);
                            }
                            gibsToHit.Clear();
                        }
                        break;
                    case 9:
                        num = Random.Range(0f, 175f);
                        collider2D.GetComponent<Rigidbody2D>().AddForce(new Vector2((collider2D.transform.position.x > transform.position.x) ? num : (0f - num), Random.Range(175f, 215f)));
                        break;
                    // Layer 13 colliders are heroes: a blocked blast only shakes the screen,
                    // otherwise the hero takes 10 fire damage and bleeds. The knockback applies
                    // either way.
                    case 13:
                        Hero component2 = collider2D.gameObject.GetComponent<Hero>();
                        if (component2.CanBlockExplosion(transform.position))
                        {
                            component2.ShakeScreen();
                        }
                        else
                        {
                            component2.DealDamage(10, ElementType.Fire);
                            Object.Instantiate(component2.bloodSplashPrefab, component2.transform.position, Quaternion.identity);
                        }
                        component2.GetComponent<Rigidbody2D>().AddForce(new Vector2((collider2D.transform.position.x > transform.position.x) ? 350 : (-350), 450f));
                        break;
                    // Other unexploded bombs follow 0.1 s later instead of exploding inside this
                    // call.
                    case 17:
                        Bomb component = collider2D.gameObject.GetComponent<Bomb>();
                        if ((bool)component && !component.isExploding)
                        {
                            component.ExplodeInAMoment();
                        }
                        break;
                    // Layers 9 and 22 only get a random push away from the bomb, and layer 22 also
                    // gets spin.
                    case 22:
                        {
                            num = Random.Range(0f, 60f);
                            collider2D.GetComponent<Rigidbody2D>().AddForce(new Vector2((collider2D.transform.position.x > transform.position.x) ? num : (0f - num), Random.Range(30f, 60f)));
                            collider2D.GetComponent<Rigidbody2D>().AddTorque(num * 5f);
                            break;
                        }
                }
            }
        }
        PrefabMaster.GetPrefabMaster().CreateScorchMark(transform.position);
        Object.Destroy(gameObject);
    }

    public void ExplodeInAMoment()
    {
        Invoke("Explode", 0.1f);
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        // The bounce sound plays only on contacts with layer 0.
        if (collision.gameObject.layer == 0)
        {
            AudioSource.PlayClipAtPoint(bounceSound, transform.position);
        }
    }

    public void Update()
    {
        // The pulse starts 1.3 s after lighting; t bounces between 0 and 1 and is clamped and
        // reversed at each end.
        if (Time.time > startTime + 1.3f)
        {
            if (turningRed)
            {
                t += colorChangeAmount;
            }
            else
            {
                t -= colorChangeAmount;
            }
            spriteRenderer.color = Color.Lerp(normalColor, redColor, t);
            if (t >= 1f)
            {
                turningRed = false;
                t = 1f;
            }
            else if (t <= 0f)
            {
                turningRed = true;
                t = 0f;
            }
            colorChangeAmount += 0.03f * Time.deltaTime;
        }
        // Fuse progress is elapsed time divided by duration, so at 1.55 s of 3.1 it is halfway
        // down; Lerp clamps it at the rest position afterward.
        fuse.transform.localPosition = Vector3.Lerp(fuseStartLocalPosition, fuseEndLocalPosition, (Time.time - startTime) / duration);
    }
}
