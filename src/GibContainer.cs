/*
 * Caches the x scale in Awake and restores it in Start, finds the hero if it is unset, and plays
 * its AudioSource through the hero's UI.
 */
using UnityEngine;

public class GibContainer : MonoBehaviour {
	public Hero hero;
	public float origXScale;
	public GameObject head;

	public void Awake() {
		origXScale = transform.localScale.x;
	}

	public void Start () {
		if (hero == null) {
			Debug.Log("Getting hero");
			hero = Hero.GetHero();
		}
		
		Vector3 scale = transform.localScale;
		scale.x = origXScale;
		transform.localScale = scale;
		
		hero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
	}
}
