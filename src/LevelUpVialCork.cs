/*
 * Plays the cork's own AudioSource through the hero's ui.vm on every 2D collision, using the hero
 * supplied by Init.
 */
using UnityEngine;

public class LevelUpVialCork : MonoBehaviour {
	public Hero hero;

	public void Init (Hero newHero) {
		this.hero = newHero;
	}

	public void OnCollisionEnter2D (Collision2D coll) {
		this.hero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
	}
}
