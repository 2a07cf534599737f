/*
 * Moves a spinning spike thrown by the rhino-cat boss toward the hero. It steers at a lead point,
 * the carrot, which itself homes on the hero and speeds up over time, so the spike follows a
 * curved path. The first Hero or Shield trigger it touches either deals reduced boss damage or
 * counts as a shield block. That hit writes a combat-log line and destroys the spike, and
 * destruction plays the hit sound. Init must run before Update, since Update reads the hero and
 * speeds that Init sets.
 */
using System.Text;
using UnityEngine;

public class RhinoCatSpikeProjectile : MonoBehaviour
{
    public SpriteRenderer sprite;

    public Hero hero;

    public RhinoCatSpikeProjectileMode mode;

    public int damage;

    public GameObject carrot;

    public float carrotSpeed;

    public float carrotSpeedIncrease;

    public float spikeSpeed;

    public bool hasHitSomething;

    public float rotationSpeed;

    public AudioClip hitSoundClip;

    public void Init(int bossBaseDamage, Hero newHero)
    {
        // The carrot starts 1.5 units or less to either side and 2 to 4 units above the spike, so
        // the spike first swings upward toward it.
        carrot.transform.position = base.transform.position + new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(2f, 4f), 0f);
        // One fifth of the boss damage, rounded, with a floor of 1: a base of 12 gives 2.4, which
        // rounds to 2; a base of 2 gives 0.4, which rounds to 0 and is raised to 1.
        damage = Mathf.Max(1, Mathf.RoundToInt((float)bossBaseDamage * 0.2f));
        hero = newHero;
        spikeSpeed = Random.Range(6.5f, 7f);
        // Both start at the same speed, but only the carrot accelerates (by carrotSpeedIncrease
        // per second), so it gradually pulls ahead: with an increase of 0.5, after 2 seconds the
        // carrot moves 1 unit per second faster than the spike.
        carrotSpeed = spikeSpeed;
        carrotSpeedIncrease = Random.Range(0.25f, 0.75f);
        rotationSpeed = Random.Range(1000f, 1500f);
        switch (1)
        {
            case 1:
                mode = RhinoCatSpikeProjectileMode.DirectHoming;
                break;
            case 2:
                mode = RhinoCatSpikeProjectileMode.RotateHoming;
                break;
            case 3:
                mode = RhinoCatSpikeProjectileMode.HardAngle;
                break;
        }
    }

    public void Update()
    {
        RhinoCatSpikeProjectileMode rhinoCatSpikeProjectileMode = mode;
        // Only DirectHoming has movement code; any other mode leaves the spike standing still.
        if (rhinoCatSpikeProjectileMode == RhinoCatSpikeProjectileMode.DirectHoming)
        {
            carrot.transform.position = Vector3.MoveTowards(carrot.transform.position, hero.transform.position, carrotSpeed * Time.deltaTime);
            // The spike chases the carrot's position after this frame's carrot move, not the hero
            // directly.
            base.transform.position = Vector3.MoveTowards(base.transform.position, carrot.transform.position, spikeSpeed * Time.deltaTime);
            carrotSpeed += carrotSpeedIncrease * Time.deltaTime;
            sprite.transform.Rotate(0f, 0f, rotationSpeed * Time.deltaTime);
        }
    }

    public void OnTriggerEnter2D(Collider2D coll)
    {
        ProcessTrigger(coll);
    }

    private void ProcessTrigger(Collider2D coll)
    {
        // The flag makes only the first qualifying contact count, so touching both the shield and
        // the hero cannot apply two outcomes.
        if (!hasHitSomething)
        {
            string tag = coll.gameObject.tag;
            // Tags other than Hero and Shield return without setting the flag, so the spike passes
            // through them.
            if (!(tag == "Hero"))
            {
                if (!(tag == "Shield"))
                {
                    return;
                }
            }
            else
            {
                hasHitSomething = true;
                // A hero able to block at the spike's position is treated as a shield hit;
                // HitShield destroys the spike, so the method returns at once.
                if (hero.CanBlockExplosion(base.transform.position))
                {
                    HitShield();
                    return;
                }
                // When CanTakeDamage is false, no damage is dealt, but the spike is still
                // destroyed below.
                if (hero.CanTakeDamage())
                {
                    int num = hero.DealDamage(damage, ElementType.Physical);
                    hero.ui.prefabMaster.CreateBloodSplat(base.transform.position);
                    hero.ui.EmitBloodSplashAtPosition(base.transform.position);
                    // The displayed number is the value DealDamage returns, not the raw damage
                    // field; the text appears at the hero's spawn point if one is set, otherwise
                    // at the spike.
                    FloatingText.CreateFloatingText((!(hero.floatingTextSpawnPoint != null)) ? base.transform.position : hero.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(num), Color.white, FloatingText.HeroTookDamageFontSize, hero);
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append(LanguageManager.GetString("MrBigguns_PointySpikeThwackedYou"));
                    stringBuilder.Replace("%COLOR_ON%", "<color=" + RhinoCatBoss.fontColor + ">");
                    stringBuilder.Replace("%COLOR_OFF%", "</color>");
                    stringBuilder.Replace("%NUMBER%", num.ToString());
                    hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(stringBuilder.ToString()), hero.ui.combatLog.mrBiggunsTexture, null, null);
                }
                Object.Destroy(base.gameObject);
                return;
            }
            // Only the Shield tag reaches this point.
            hasHitSomething = true;
            HitShield();
        }
    }

    public void HitShield()
    {
        // Registers the block on the shield, counts it in the hero's stats, logs it, and destroys
        // the spike.
        hero.shield.HitShield(base.transform.position);
        hero.stats.shieldBlocks++;
        hero.shield.Vibrate();
        FloatingText.CreateFloatingText(base.transform.position, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(LanguageManager.GetString("MrBigguns_ShieldBlockedPointySpike"));
        stringBuilder.Replace("%COLOR_A%", "<color=" + Shield.fontColor + ">");
        stringBuilder.Replace("%COLOR_B%", "<color=" + RhinoCatBoss.fontColor + ">");
        stringBuilder.Replace("%COLOR_OFF%", "</color>");
        hero.ui.combatLog.AddEntryWithTextures(stringBuilder.ToString(), hero.ui.combatLog.shieldTexture, null, null);
        Object.Destroy(base.gameObject);
    }

    public void OnDestroy()
    {
        // Runs on every destruction of the spike, whatever the cause; the volume is a tenth of
        // sfxLevel, so a level of 7 plays at 0.7.
        OneShotAudioPlayer.Global.PlayAudioClip(hitSoundClip, hero.ui.vm.sfxLevel * 0.1f, hero);
    }
}
