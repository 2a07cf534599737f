/*
 * Pins this point each frame at its starting offset from the hero, using a positive x offset
 * whenever the hero's x scale is negative. It also holds the sound that SoulGroup plays.
 */
using UnityEngine;

public class SoulGroupPoint : MonoBehaviour {

	public Hero hero;
	public Vector3 origLocalPos;
	public AudioSource goingToDoorSound;

	public void Start () {
		origLocalPos = transform.localPosition;
	}

	public void Update () {
		if (hero.transform.localScale.x >= 0) {
			transform.position = hero.transform.position + origLocalPos;
		} else {
			transform.position = hero.transform.position + new Vector3 (Mathf.Abs (origLocalPos.x), origLocalPos.y, origLocalPos.z);
		}
	}
}
