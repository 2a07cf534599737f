/*
 * Keeps the hero on permitted ground while the hero can act. Each frame it looks for layer-11
 * colliders within 0.15 units using the shared non-allocating buffer. A position with no such
 * collider, or with one tagged ProhibitedArea, is rejected and the hero is moved back to the last
 * accepted position; otherwise the position is stored as the new accepted one.
 */
using UnityEngine;

public class HeroColliderChecker : MonoBehaviour {

	public Hero hero;
	public Vector3 lastGoodPosition;

	public void Update () {
		if (this.hero.CanDoStuff() == false) {
			return;
		}
		float range = 0.15f;
		// Bit mask that selects layer 11 only.
		int layer = 1 << 11;

		bool isPositionOk = true;

		// Results go into a shared buffer, so only the first numFound entries belong to this
		// query.
		int numFound = Physics2D.OverlapCircleNonAlloc(this.hero.transform.position, range, Game.Global.nonAllocColliders, layer);

		if (numFound == 0) {
			// There are no colliders on the checked layer near the Hero.
			isPositionOk = false;
		} else {
			for (int i=0; i<numFound; i++) {
				Collider2D col = Game.Global.nonAllocColliders[i];

				if (col && col.gameObject.CompareTag("ProhibitedArea")) {
					isPositionOk = false;
					break;
				}
			}
		}

		if (isPositionOk == true) {
			this.lastGoodPosition = this.hero.transform.position;
		} else {
			this.hero.transform.position = this.lastGoodPosition;
		}
	}

}
