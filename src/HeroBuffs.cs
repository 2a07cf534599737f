/*
 * Ends the anti-stun potion effect once Time.time reaches the stored end time. It clears the flag
 * and stops emission on both anti-stun particle systems.
 */
using UnityEngine;

public class HeroBuffs : MonoBehaviour {

	public Hero hero;

	public bool antiStunPotionEnabled;
	public float antiStunPotionEndTime;

	public void Update () {
		if (Time.time >= this.antiStunPotionEndTime && this.antiStunPotionEnabled == true) {
			this.antiStunPotionEnabled = false;
			this.hero.antiStunRings.enableEmission = false;
			this.hero.antiStunRingFlakes.enableEmission = false;
		}
	}

}
