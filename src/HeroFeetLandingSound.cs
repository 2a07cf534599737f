/*
 * Plays a landing sound when the hero's vertical velocity becomes exactly zero after a frame in
 * which the hero fell at 2 units per second or faster. No sound plays while HeroIsWalking is
 * enabled or the big black screen overlay is showing.
 */
using UnityEngine;

public class HeroFeetLandingSound : MonoBehaviour {

	public Hero hero;
	public Vector2 previousVelocity;

	public AudioSource landingSound;

	public void Update () {
		if (this.hero.GetComponent<Rigidbody2D>().velocity.y == 0 && this.previousVelocity.y <= -2) {
			if (this.hero.GetComponent<HeroIsWalking>().enabled == false && this.hero.ui.bigBlackScreenOverlay.gameObject.activeSelf == false) {
				this.hero.ui.vm.PlaySoundEffect(this.landingSound);
			}
		}
		// Stored after the check so that the next frame compares against this frame.
		this.previousVelocity = this.hero.GetComponent<Rigidbody2D>().velocity;
	}

}
