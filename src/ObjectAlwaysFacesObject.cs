/*
 * Turns an object along the x axis toward targetObject through its ObjectIsFlipping component,
 * while its sprite is visible, optionally gated by a line-of-sight check. The component removes
 * itself once the target is gone. FaceObject and FaceAwayFromObject flip at once, without checking
 * visibility or line of sight.
 */
using UnityEngine;

public class ObjectAlwaysFacesObject : MonoBehaviour {
	public SpriteRenderer spriteRenderer;
    public bool requireLineOfSight = false;
    public GameObject targetObject;

	public void Update(){

        // Unity's null comparison is also true for a destroyed target. Destroy(this) removes only
        // this component, not the GameObject.
        if (targetObject == null)
        {
            Destroy(this);
            return;
        }

		if(spriteRenderer.isVisible && targetObject){
			ObjectIsFlipping oif = GetComponent<ObjectIsFlipping>();


			if (targetObject.transform.position.x >= transform.position.x){
				// Flips only when ObjectIsFlipping is disabled or is heading the other way; an
				// equal x counts as the positive side.
				if(!oif.enabled || oif.flippingToPositive != true){
					if(CanFlip()){
						oif.FlipToPositive();
					}
				}
			} else {
                if (!oif.enabled || oif.flippingToPositive)
                {
                    if(CanFlip()){
                        oif.FlipToNegative();
                    }
                }
			}
		}
	}

	public bool CanFlip() {
		if(requireLineOfSight){
			// Linecasts against layer 0 colliders only, ignoring triggers, and then sets the
			// global trigger setting back to true. Any hit blocks the flip.
			Physics2D.queriesHitTriggers = false;
			RaycastHit2D hit = Physics2D.Linecast(transform.position,targetObject.transform.position, 1);
			Physics2D.queriesHitTriggers = true;
			if(hit){
				return false;
			} else {
				return true;
			}
		} else {
			return true;
		}
	}

	public void FaceObject(){
		ObjectIsFlipping oif = GetComponent<ObjectIsFlipping>();

		if (targetObject.transform.position.x >= transform.position.x){
			if(!oif.enabled || oif.flippingToPositive != true){
				oif.FlipToPositive();
			}
		} else {
            if (!oif.enabled || oif.flippingToPositive)
            {
				oif.FlipToNegative();
			}
		}
	}

	public void FaceAwayFromObject(){
		ObjectIsFlipping oif = GetComponent<ObjectIsFlipping>();

		// The comparison is reversed, so a target at or to the left of this object produces a
		// positive flip.
		if (targetObject.transform.position.x <= transform.position.x){
			if(!oif.enabled || oif.flippingToPositive != true){
				oif.FlipToPositive();
			}
		} else {
            if (!oif.enabled || oif.flippingToPositive) {
				oif.FlipToNegative();
			}
		}
	}
}
