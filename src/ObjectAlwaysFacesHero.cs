/*
 * Keeps an object turned toward a hero along the x axis by calling FlipToPositive or
 * FlipToNegative on its ObjectIsFlipping component, and only while its sprite is visible. In
 * multiplayer it switches each frame to the nearest living hero in view. CanFlip blocks automatic
 * flips while the hero is stealthed, unless stealth is ignored, and can also require a clear line
 * of sight. FaceHero and FaceAwayFromHero flip at once, with no visibility or CanFlip check.
 */
using UnityEngine;

public class ObjectAlwaysFacesHero : MonoBehaviour {
	public SpriteRenderer spriteRenderer;
    public Hero hero;
    public bool requireLineOfSight = false;
    public bool ignoreStealth = false;

    public void Start () {
		hero = Hero.GetHero();
	}

	public void EnableComponent(){
		GetComponent<ObjectAlwaysFacesHero>().enabled = true;
	}

	/// <summary>
	/// Uses hero without a null check, so Start must have run first.
	/// </summary>
	public void Update(){
		if(spriteRenderer.isVisible){
			ObjectIsFlipping oif = GetComponent<ObjectIsFlipping>();

            //If this is a multiplayer game, the hero we're going to face
            //is the closest one to us that we can see.
            if (hero.ui.gameInfo.heroes.Count > 1)
            {
                Hero closestHero = null;
                // A distance of 0 means that no hero has been chosen yet.
                float closestDistance = 0;
                for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
                {
                    var heroI = hero.ui.gameInfo.heroes[i];
                    if (heroI.isAlive && heroI.IsInViewFromPosition(transform.position))
                    {
                        var dis = Vector2.Distance(heroI.transform.position, transform.position);
                        if (closestDistance == 0 || dis < closestDistance)
                        {
                            closestHero = heroI;
                            closestDistance = dis;
                        }
                    }
                }
                // If no living hero is in view, the previous target is kept.
                if (closestHero != null && hero != closestHero)
                {
                    hero = closestHero;
                }
            }

            // A hero at exactly the same x counts as being on the positive side.
            if (hero.transform.position.x >= transform.position.x){
                // Calls the flip only when ObjectIsFlipping is disabled or is heading the other
                // way, so an ongoing flip is not restarted every frame.
                if (!oif.enabled || !oif.flippingToPositive){
                    if(CanFlip()){
                        oif.FlipToPositive();
                    }
                }
			} else {
                if (!oif.enabled || oif.flippingToPositive) {
                    if(CanFlip()){
                        oif.FlipToNegative();
                    }
                }
			}
		}
	}

    public bool CanFlip()
    {
        if (hero.isStealthed && !ignoreStealth)
        {
            return false;
        }
        if (requireLineOfSight)
        {
            // Trigger colliders are ignored during the linecast, and afterwards the global setting
            // is set back to true. Mask 1 means only colliders on layer 0 block the line.
            Physics2D.queriesHitTriggers = false;
            RaycastHit2D hit = Physics2D.Linecast(transform.position, hero.transform.position, 1);
            Physics2D.queriesHitTriggers = true;
            if (hit)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }

	public void FaceHero(){
        if(hero == null) {
            hero = Hero.GetHero();
        }
        ObjectIsFlipping oif = GetComponent<ObjectIsFlipping>();
        if (hero.transform.position.x >= transform.position.x) {
            if(!oif.enabled || !oif.flippingToPositive) {
                oif.FlipToPositive();
            }
		} else {
            if(!oif.enabled || oif.flippingToPositive) {
                oif.FlipToNegative();
            }
		}
	}

    /// <summary>
    /// Mirrors FaceHero: a hero at or to the left of this object produces a positive flip.
    /// </summary>
    public void FaceAwayFromHero()
    {
        if (hero == null)
        {
            hero = Hero.GetHero();
        }
        ObjectIsFlipping oif = GetComponent<ObjectIsFlipping>();
        if (hero.transform.position.x <= transform.position.x)
        {
            if (!oif.enabled || !oif.flippingToPositive)
            {
                oif.FlipToPositive();
            }
        }
        else
        {
            if (!oif.enabled || oif.flippingToPositive)
            {
                oif.FlipToNegative();
            }
        }
    }
}
