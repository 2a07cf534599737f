/*
 * Each frame, turns the talking character to face its look-at target through an ObjectIsFlipping
 * found on the parent, or on the grandparent if the parent has none.
 */
using UnityEngine;

public class TalkingPointCharacterIsLookingAtTarget : MonoBehaviour
{
    public TalkingPoint talkingPoint;

	public void Update ()
    {
        if (talkingPoint.character != null && talkingPoint.lookAtTarget != null)
        {
            ObjectIsFlipping flipper = transform.parent.GetComponent<ObjectIsFlipping>();

            if (flipper == null)
            {
                flipper = transform.parent.parent.GetComponent<ObjectIsFlipping>();
            }

            // A target at exactly the same x as the character counts as the positive side.
            if (talkingPoint.lookAtTarget.transform.position.x >= talkingPoint.character.transform.position.x)
            {
                // Flips only when the flipper is idle or heading the other way, so the flip is not
                // restarted every frame while it is already under way.
                if (!flipper.enabled || !flipper.flippingToPositive)
                {
                    flipper.FlipToPositive();
                }
            }
            else
            {
                if (!flipper.enabled || flipper.flippingToPositive)
                {
                    flipper.FlipToNegative();
                }
            }
        }
	}
}
