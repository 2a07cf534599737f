/*
 * Each physics step sets x scale to 1 or -1, matching the sign of the hero's x scale.
 */
using UnityEngine;

public class HasteParticles : MonoBehaviour {
	public Hero hero;

	private void FixedUpdate () {
		if (hero.transform.localScale.x >= 0) {
			transform.localScale = new Vector3(1, 1, 1);
		} else {
			transform.localScale = new Vector3(-1, 1, 1);
		}
	}
}
