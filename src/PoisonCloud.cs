/*
 * An acid cloud drifts toward its end point, damages a hero it touches, then dissipates. Start
 * schedules dissipation after 4 to 5 seconds, and touching a hero, block or spikes triggers it
 * sooner. DisableEmission acts only once: it stops physics, shrinks the collider and fades the
 * sound, then destroys the object 2.5 seconds later.
 */
using System.Text;
using UnityEngine;

public class PoisonCloud : MonoBehaviour
{
    public GameObject carrot;

    public ParticleSystem childParticleSystem;

    public int damage;

    public Vector3 endLineToMoveTo;

    public Rigidbody2D thisRigidbody2D;

    public void Start()
    {
        Invoke("DisableEmission", Random.Range(4f, 5f));
    }

    public void Update()
    {
        // The cloud moves at 2 units per second and the particle child turns 20 degrees per
        // second.
        base.transform.position = Vector3.MoveTowards(base.transform.position, endLineToMoveTo, 2f * Time.deltaTime);
        Vector3 localEulerAngles = childParticleSystem.transform.localEulerAngles;
        localEulerAngles.z -= 20f * Time.deltaTime;
        childParticleSystem.transform.localEulerAngles = localEulerAngles;
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        ProcessCollision(coll);
    }

    private void ProcessCollision(Collision2D coll)
    {
        switch (coll.gameObject.tag)
        {
            case "Hero":
                {
                    Hero component = coll.gameObject.GetComponent<Hero>();
                    if (component.CanTakeDamage())
                    {
                        // A hero able to block takes half, rounded up, so 7 damage becomes 4.
                        int damage = ((!component.CanBlockExplosion(base.transform.position)) ? this.damage : Mathf.CeilToInt((float)this.damage * 0.5f));
                        // The number shown and logged is the value DealDamage returns, not the
                        // amount requested.
                        int num = component.DealDamage(damage, ElementType.Acid);
                        FloatingText.CreateFloatingText(base.transform.position, FloatingText.FormatDamageForText(num), Color.white, FloatingText.HeroTookDamageFontSize, component);
                        StringBuilder stringBuilder = new StringBuilder();
                        stringBuilder.Append(LanguageManager.GetString("Combat_AcidCloudCorrodedYouForXDamage"));
                        stringBuilder.Replace("%COLOR_ON%", "<color=#9fcc00>");
                        stringBuilder.Replace("%COLOR_OFF%", "</color>");
                        stringBuilder.Replace("%NUMBER%", num.ToString());
                        component.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(stringBuilder.ToString()), component.ui.combatLog.acidCloudTexture);
                    }

                    // Touching a hero ends the cloud even when no damage could be dealt.
                    DisableEmission();
                    break;
                }
            default:
                if (coll.gameObject.tag == "Block")
                {
                    DisableEmission();
                    break;
                }

                if (coll.gameObject.tag == "Spikes")
                {
                    DisableEmission();
                    break;
                }

                // Any other tag leaves the cloud drifting.
                return;
        }
    }

    public void DisableEmission()
    {
        // The emission check makes repeat calls do nothing, so the timer and later collisions
        // cannot start the fade a second time.
        if (childParticleSystem.enableEmission)
        {
            CancelInvoke();
            GetComponent<CircleCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().simulated = false;
            childParticleSystem.enableEmission = false;
            GetComponent<PoisonCloudColliderResizer>().Shrink();
            GetComponent<PoisonCloudVolumeAdjuster>().FadeOut();
            Invoke("DestroyThis", 2.5f);
        }
    }

    public void DestroyThis()
    {
        Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Deactivating the cloud destroys it at once and skips the fade.
    /// </summary>
    public void OnDisable()
    {
        DestroyThis();
    }
}
