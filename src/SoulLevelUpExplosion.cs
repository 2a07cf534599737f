/*
 * Plays a 1.6-second level-up burst. Init activates the object, starts the timer and plays its
 * audio. Each Update grows two circles while fading them to transparent, then destroys the object
 * when the timer finishes. Update needs Init to have set ssh first.
 */
using UnityEngine;

public class SoulLevelUpExplosion : MonoBehaviour {

	public SpriteRenderer circleA;
	public SpriteRenderer circleB;
	public SmoothStepHelper ssh;
	public GUITexture levelUpText;

	public void Init (Hero newHero) {
		gameObject.SetActive (true);

		ssh = SmoothStepHelper.CreateWithDuration (1.6F);

		newHero.ui.vm.PlaySoundEffect (GetComponent<AudioSource> ());
	}

	public void Update () {
		float percentage = ssh.GetPercentage ();

		// Example: halfway through, percentage 0.5 gives scale 0.4 + 0.7 * 0.5 = 0.75.
		float scaleVal = Mathf.SmoothStep (0.4F, 1.1F, percentage);
		circleA.transform.localScale = new Vector3 (scaleVal, scaleVal, 1);
		Color circleAColor = circleA.color;
		circleAColor.a = Mathf.SmoothStep (0.345F, 0, percentage);
		circleA.color = circleAColor;

		scaleVal = Mathf.SmoothStep (0.1F, 0.3F, percentage);
		circleB.transform.localScale = new Vector3 (scaleVal, scaleVal, 1);
		Color circleBColor = circleB.color;
		circleBColor.a = Mathf.SmoothStep (0.671F, 0, percentage);
		circleB.color = circleBColor;

		if (ssh.IsDone ()) {
			Destroy (gameObject);
		}
	}
}
