/*
 * Collectible key dropped into a level. Init registers it with the level creator and resets its
 * state. OnCollisionEnter2D plays a bump sound at most once per 0.1 s, and only when the body
 * moves fast enough on either axis. OnTriggerEnter2D lets the first living Hero that touches the
 * key take it: the hero's key count rises, feedback plays, the pickup is logged and the key is
 * destroyed.
 */
using System;
using System.Text;
using UnityEngine;

public class SmallKey : MonoBehaviour 
{
    #region PUBLIC_VARS
    /// <summary>
    /// Inserted as a rich-text color tag into the pickup log line.
    /// </summary>
    public static string fontColor = "#f0e34e";
    public AudioSource hitSound;
    /// <summary>
    /// Time.time of the last bump sound. Init sets it to 0 so the first collision can play.
    /// </summary>
    public float timeLastPlayed;
    public bool hasBeenPickedUp;
    public GameObject pickupSparklesPrefab;
    public Hero hero;
    #endregion
	
	#region METHODS  
    public void Init(Hero newHero)
    {
        hero = newHero;
        hero.levelCreator.AddToCurrentLevel(gameObject);

        hasBeenPickedUp = false;
        timeLastPlayed = 0f;

        // Init fixes the scale, overriding the prefab's own scale.
        transform.localScale = new Vector3(0.15f, 0.2f, 1f);
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        if (Time.time >= timeLastPlayed + 0.1f)
        {
            // Either axis is enough. For example, velocity (0.2, -0.7) passes on y because -0.7 <=
            // -0.5.
            if (VelocityIsWithinThreshold(GetComponent<Rigidbody2D>().velocity.x) || VelocityIsWithinThreshold(GetComponent<Rigidbody2D>().velocity.y))
            {
                hero.ui.vm.PlaySoundEffect(hitSound);
                timeLastPlayed = Time.time;
            }
        }
    }

    /// <summary>
    /// True when the absolute value is at least 0.5. For example, 0.5 and -0.6 pass, 0.49 does not.
    /// </summary>
    public bool VelocityIsWithinThreshold(float number)
    {
        float f = 0.5f;
        return (number >= f || number <= -f);
    }
    #region TRIGGERS
    public void OnTriggerEnter2D(Collider2D coll)
    {
        ProcessTrigger(coll);
    }

    void ProcessTrigger(Collider2D coll)
    {
        if (!hasBeenPickedUp)
        {
            if (coll.gameObject.CompareTag("Hero"))
            {
                Hero coll_hero = coll.gameObject.GetComponent<Hero>();
                if (coll_hero.isAlive)
                {
                    // Set before anything else, so a second trigger in the same frame, before
                    // Destroy takes effect, cannot count the key twice.
                    hasBeenPickedUp = true;
                    coll_hero.smallKeys++;
                    coll_hero.UpdateCollectablesText();
                    coll_hero.ui.vm.PlaySoundEffect(coll_hero.keyPickupSound);

                    GameObject sparkles = Instantiate(pickupSparklesPrefab, transform.position, Quaternion.identity) as GameObject;
                    sparkles.GetComponent<SmallKeyPickupSparkles>().Init(coll_hero);

                    StringBuilder sb = new StringBuilder();
                    sb.Append("+1 ");
                    sb.Append(LanguageManager.GetString("Combat_Key"));
                    FloatingText.CreateFloatingText(transform.position, sb.ToString(), FloatingText.KeyColor, FloatingText.SmallKeyFontSize, coll_hero);

                    coll_hero.ui.keyIconGlow.Execute();

                    CombatLog combatLog = coll_hero.ui.combatLog;
                    combatLog.smallKeysObtained++;

                    sb = new StringBuilder();
                    sb.Append(LanguageManager.GetString("Combat_YouPickedUpAKey"));
                    // The localized string marks the highlighted span with %COLOR_ON% and
                    // %COLOR_OFF%, which are replaced here with the key color tags.
                    sb.Replace("%COLOR_ON%", "<color=" + fontColor + ">");
                    sb.Replace("%COLOR_OFF%", "</color>");
                    combatLog.AddEntryWithTextures(sb.ToString(), combatLog.smallKeyTexture);

                    Destroy(gameObject);
                }
            }
        }
    }
    #endregion
    #endregion
}
