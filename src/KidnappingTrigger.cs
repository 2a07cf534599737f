/*
 * Starts the cutscene when a hero-tagged object enters the trigger while no cutscene is running.
 */
using UnityEngine;





public class KidnappingTrigger : MonoBehaviour
{
	public CutsceneController cutsceneController;
	
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		if ((coll.gameObject.tag == "Hero") && (cutsceneController.isRunning == false))
		{
			cutsceneController.StartScene(coll.gameObject.GetComponent<Hero>());
			// Disabling the circle collider stops the trigger from starting the scene again.
			GetComponent<CircleCollider2D>().enabled = false;
		}
	}
}
