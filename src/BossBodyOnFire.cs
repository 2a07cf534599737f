/*
 * Burns a boss body: FlameOn ramps particle emission up to 150 over 0.25 s, and every frame with
 * emission above zero damages the body if the boss can take fire damage. Once fully lit it
 * schedules FlameOff 1.5 s later, which ramps emission down over 0.5 s and then turns off emission
 * and the component.
 */
using UnityEngine;

public class BossBodyOnFire : MonoBehaviour
{
    public SmoothStepHelper ssh;
    public ParticleSystem ps;
    public bool flamesOn;
    public BossBody bossBody;
    public int damage;
    public Hero hero;

    public void FlameOn(Hero newHero)
    {
        hero = newHero;
        // Cancelling a pending FlameOff lets re-ignition extend the burn.
        CancelInvoke();
        ssh = SmoothStepHelper.CreateWithDuration(0.25f);
        flamesOn = true;
        ps.emissionRate = 0f;
        ps.enableEmission = true;
        GetComponent<BossBodyOnFire>().enabled = true;
    }

    public void FlameOff()
    {
        ssh = SmoothStepHelper.CreateWithDuration(0.5f);
        flamesOn = false;
        GetComponent<BossBodyOnFire>().enabled = true;
    }

    public void Update()
    {
        if (flamesOn)
        {
            ps.emissionRate = Mathf.RoundToInt(Mathf.SmoothStep(0f, 150f, ssh.GetPercentage()));
        }
        else
        {
            ps.emissionRate = Mathf.RoundToInt(Mathf.SmoothStep(150f, 0f, ssh.GetPercentage()));
        }
        if (ps.emissionRate > 0f && bossBody != null && bossBody.boss != null && bossBody.boss.CanTakeFireDamage())
        {
            // Damage lands once per frame while emitting; it is credited to the hero's stats and
            // stamps the boss's last fire hit time.
            hero.stats.damageDealt += damage;
            bossBody.DealDamageAndStuff(damage, base.transform.position, false, false);
            bossBody.boss.timeLastHitByFire = Time.time;
        }
        if (Time.time >= ssh.endTime)
        {
            if (flamesOn)
            {
                // IsInvoking keeps only one FlameOff scheduled at a time.
                if (!IsInvoking("FlameOff"))
                {
                    InvokeFlameOff();
                }
            }
            else
            {
                GetComponent<BossBodyOnFire>().enabled = false;
                ps.enableEmission = false;
            }
        }
    }

    public void InvokeFlameOff()
    {
        Invoke("FlameOff", 1.5f);
    }
}
