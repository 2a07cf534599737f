/*
 * Launches a soul on an arc toward a target point, then turns off its physics and this component
 * once the flight time has passed.
 */
using UnityEngine;

public class LevelUpVialSoul : MonoBehaviour {

	public Vector3 targetPosition;
	public SmoothStepHelper ssh;

	public void JumpToPosition (Vector3 newTargetPosition) {
		this.targetPosition = newTargetPosition;
		// The flight time is random between 0.75 and 1.25 seconds. The same value sets both the
		// launch velocity and the timer, so physics stops when the arc should have arrived.
		float duration = Random.Range(0.75f, 1.25f);
		GetComponent<Rigidbody2D>().velocity = BaseballGrenade.GetDesiredVelocity(transform.position, this.targetPosition, duration);
		this.ssh = SmoothStepHelper.CreateWithDuration(duration);
	}

	public void FixedUpdate () {
		if (this.ssh.IsDone()) {
			GetComponent<Rigidbody2D>().simulated = false;
			GetComponent<LevelUpVialSoul>().enabled = false;
		}
	}
}
