/*
 * Bobs this object's local y between yDown and yUp on an eased curve, and reverses direction each
 * time the SmoothStepHelper timer finishes a leg. The animation pauses while the sprite is off
 * screen. When the sprite becomes visible again, the animation resumes only if the boss is absent
 * or alive. That visibility event can also spawn the laxative-delivery conversation for mrBigguns.
 */
using UnityEngine;

public class RhinoCatHead : MonoBehaviour
{
    public float duration;
    public float yUp;
    public float yDown;
    public SmoothStepHelper ssh;
    public bool isMovingUp;
    public RhinoCat mrBigguns;
    public Hero hero;

    public void Awake()
    {
        hero = Hero.GetHero();
        // isMovingUp starts false, so this first flip makes the opening leg run from yDown up to
        // yUp.
        ChangeDirection();
        if (!GetComponent<SpriteRenderer>().isVisible)
        {
            GetComponent<RhinoCatHead>().enabled = false;
        }
    }

    public void ChangeDirection()
    {
        // Flips the direction and starts a fresh timer of length duration; Update calls this
        // whenever a leg completes.
        isMovingUp = !isMovingUp;
        ssh = SmoothStepHelper.CreateWithDuration(duration);
    }

    public void Update()
    {
        if (isMovingUp)
        {
            Vector3 localPosition = base.transform.localPosition;
            // Mathf.SmoothStep clamps its t to 0..1, so y eases out of yDown and settles exactly
            // on yUp; the else branch mirrors this for the downward leg.
            localPosition.y = Mathf.SmoothStep(yDown, yUp, ssh.GetPercentage());
            base.transform.localPosition = localPosition;
        }
        else
        {
            Vector3 localPosition2 = base.transform.localPosition;
            localPosition2.y = Mathf.SmoothStep(yUp, yDown, ssh.GetPercentage());
            base.transform.localPosition = localPosition2;
        }
        // A finished leg starts a new timer in the opposite direction, so the head keeps
        // oscillating for as long as the component stays enabled.
        if (ssh.IsDone())
        {
            ChangeDirection();
        }
    }

    public void OnBecameInvisible()
    {
        GetComponent<RhinoCatHead>().enabled = false;
    }

    public void OnBecameVisible()
    {
        // The hero reference is fetched again if it is still null, because the laxative check
        // below dereferences it.
        if (hero == null)
        {
            hero = Hero.GetHero();
        }
        RhinoCatBoss component = mrBigguns.GetComponent<RhinoCatBoss>();
        // A missing RhinoCatBoss component counts the same as a living boss, so the bobbing
        // resumes; a dead boss leaves the head still.
        if (component == null || component.isAlive)
        {
            GetComponent<RhinoCatHead>().enabled = true;
        }
        // The null check on giveLaxativeToBiggunsCC keeps repeated visibility events from spawning
        // a second conversation.
        if (hero.ui.homeTownManager.biggunsNeedsLaxative && hero.ui.homeTownManager.heroHasLaxativeForBigguns && mrBigguns.GetComponent<RhinoCatBoss>() == null && mrBigguns.giveLaxativeToBiggunsCC == null)
        {
            mrBigguns.giveLaxativeToBiggunsCC = Object.Instantiate(hero.ui.prefabMaster.giveLaxativeToBiggunsCC.gameObject).GetComponent<GiveLaxativeToBiggunsCC>();
            GameObject gameObject = GameObject.FindGameObjectWithTag("GoGetLaxativeFromTownCC");
            if (gameObject != null)
            {
                // The new conversation takes its ladyT and humanCage references from the tagged
                // town conversation object, then joins the current level.
                GoGetLaxativeFromTownCC component2 = gameObject.GetComponent<GoGetLaxativeFromTownCC>();
                mrBigguns.giveLaxativeToBiggunsCC.ladyT = component2.ladyT;
                mrBigguns.giveLaxativeToBiggunsCC.humanCage = component2.humanCage;
                mrBigguns.giveLaxativeToBiggunsCC.mrBigguns = mrBigguns;
                hero.levelCreator.AddToCurrentLevel(mrBigguns.giveLaxativeToBiggunsCC.gameObject);
                mrBigguns.conversation.GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
}
