/*
 * Engage starts the cutscene for the given hero, then disables this object's BoxCollider2D.
 */
using UnityEngine;

public class GoGetLaxativeFromTownCCTrigger : MonoBehaviour {

	public CutsceneController cutsceneController;

	public void Engage (Hero commandingHero) {
		cutsceneController.StartScene(commandingHero);
		
		GetComponent<BoxCollider2D>().enabled = false;
	}
}
