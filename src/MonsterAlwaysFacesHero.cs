/*
 * Each frame, turns the monster toward the hero through ObjectIsFlipping: to the negative side
 * when the hero is left of it, otherwise to the positive side, equal x included. Monsters that are
 * stunned, flinching or off-screen, and a Zaerie whose hero is stealthed, are left as they are.
 */
using UnityEngine;

public class MonsterAlwaysFacesHero : MonoBehaviour
{
    public void Update()
    {
        if (zaerie != null && monster.hero != null && monster.hero.isStealthed)
            return;

        if (monster.monsterIsStunned.isStunned)
            return;

        if (monster.hero != null && monster.spriteRenderer.isVisible && !monster.isFlinching)
        {
            ObjectIsFlipping objectIsFlipping = GetComponent<ObjectIsFlipping>();

            if (monster.hero.transform.position.x < transform.position.x)
            {
                // A flip is requested only if none is running or the running one heads the other
                // way, so a flip already in progress is not restarted every frame.
                if (!objectIsFlipping.enabled || objectIsFlipping.flippingToPositive)
                {
                    objectIsFlipping.FlipToNegative();
                }
            }
            else
            {
                if (!objectIsFlipping.enabled || !objectIsFlipping.flippingToPositive)
                {
                    objectIsFlipping.FlipToPositive();
                }
            }
        }
    }

    public Monster monster = null;
    public Zaerie zaerie = null;
}
