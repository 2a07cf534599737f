/*
 * Deals the leaper's contact damage by linecasting between two blade points on every unstunned
 * frame. A shield hit, or a hit on a hero whose shield faces the leaper, counts as a block;
 * otherwise a damageable hero takes the monster's base damage with text, blood and a log entry.
 * Any hit knocks leaper and hero apart and disables the blade until Leaper re-enables it.
 */
using System.Text;
using UnityEngine;

public class LeaperBlade : MonoBehaviour
{
    public Leaper leaper;
    public GameObject pointA;
    public GameObject pointB;

    /// <summary>
    /// Fills the localized block message's colour placeholders with rich text tags in the shield
    /// and leaper colours.
    /// </summary>
    private string GetShieldBlockString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(LanguageManager.GetString("Combat_YourShieldBlockedLeaperBlades"));
        sb.Replace("%SHIELD_COLOR%", "<color=" + Shield.fontColor + ">");
        sb.Replace("%LEAPER_COLOR%", "<color=" + Leaper.fontColor + ">");
        sb.Replace("%COLOR_OFF%", "</color>");
        return sb.ToString();
    }

    public void Update()
    {
        if (leaper.monster.monsterIsStunned.isStunned)
        {
            return;
        }

        Vector3 pointATemp = Vector3.zero;
        Vector3 pointBTemp = Vector3.zero;
        // With the leaper's scale x at 0 or above, the cast always runs from the lower-x point to
        // the higher-x point; when mirrored it runs from pointA to pointB. Linecast returns the
        // first collider from the start, so this order decides which of two overlapping colliders
        // is hit.
        if ((pointA.transform.position.x >= pointB.transform.position.x) && (leaper.transform.localScale.x >= 0f))
        {
            pointATemp = pointB.transform.position;
            pointBTemp = pointA.transform.position;
        }
        else
        {
            pointATemp = pointA.transform.position;
            pointBTemp = pointB.transform.position;
        }

        // Only the Hero and Shield tags have effects, but a hit on anything in the mask still
        // triggers the knockback below.
        RaycastHit2D hit = Physics2D.Linecast(pointATemp, pointBTemp, 1056768);
        if (hit)
        {
            Vector3 textPosition = Vector3.zero;
            Hero hero = leaper.hero;
            CombatLog combatLog = hero.ui.combatLog;
            switch (hit.collider.gameObject.tag)
            {
                case "Hero":
                    if (hero.CanTakeDamage())
                    {
                        //hitting the shield works to block the attack
                        if (hero.CanBlockExplosion(leaper.transform.position))
                        {
                            hero.stats.shieldBlocks++;
                            hero.shield.Vibrate();
                            FloatingText.CreateFloatingText(hit.point, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
                            hero.shield.HitShield(hit.point);
                            combatLog.AddEntryWithTextures(GetShieldBlockString(), combatLog.shieldTexture, combatLog.shieldTexture, combatLog.leaperTexture);
                        }
                        else
                        {
                            // Damage text spawns at the hero's marker if one is set, else at the
                            // contact point.
                            if (hero.floatingTextSpawnPoint != null)
                            {
                                textPosition = hero.floatingTextSpawnPoint.transform.position;
                            }
                            else
                            {
                                textPosition = hit.point;
                            }

                            int damageDealt = hero.DealDamage(leaper.monster.baseDamage, ElementType.Physical);
                            FloatingText.CreateFloatingText(textPosition, FloatingText.FormatDamageForText(damageDealt), Color.white, FloatingText.HeroTookDamageFontSize, hero);
                            hero.ui.prefabMaster.CreateBloodSplat(hit.point);
                            hero.ui.EmitBloodSplashAtPosition(hit.point);

                            StringBuilder sb = new StringBuilder();
                            sb.Append(LanguageManager.GetString("Combat_LeaperBladesLashedYouForXDamage"));
                            sb.Replace("%COLOR_ON%", "<color=" + Leaper.fontColor + ">");
                            sb.Replace("%COLOR_OFF%", "</color>");
                            sb.Replace("%NUMBER%", damageDealt.ToString());
                            // The placeholders get the leaper colour and the damage DealDamage
                            // actually returned, not baseDamage.
                            hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(sb.ToString()), hero.ui.combatLog.leaperTexture, null, null);
                        }
                    }

                    break;

                case "Shield":
                    hero.stats.shieldBlocks++;
                    hero.shield.Vibrate();
                    FloatingText.CreateFloatingText(hit.point, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
                    hero.shield.HitShield(hit.point);
                    combatLog.AddEntryWithTextures(GetShieldBlockString(), combatLog.shieldTexture, combatLog.shieldTexture, combatLog.leaperTexture);
                    break;
            }

            // Pushes the leaper away from the hero, e.g. a leaper right of the hero rolling 300
            // gets +300 and the hero gets -75, a quarter as much the other way, each with an
            // upward kick.
            float horizForce = leaper.transform.position.x >= hero.transform.position.x ? Random.Range(250f, 350f) : Random.Range(-250f, -350f);
            leaper.GetComponent<Rigidbody2D>().AddForce(new Vector2(horizForce, Random.Range(200f, 300f)));
            horizForce *= -0.25f;
            hero.GetComponent<Rigidbody2D>().AddForce(new Vector2(horizForce, Random.Range(100f, 200f)));
            GetComponent<LeaperBlade>().enabled = false;
        }
    }
}
