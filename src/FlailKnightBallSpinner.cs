/*
 * Animates the flail as a state machine driven by one SmoothStepHelper: IdleIn, then GoingOut,
 * then SpinningMax, then GoingIn, then back to IdleIn. StartSpinning starts the cycle only from
 * IdleIn, enables the component and makes the knight lunge toward the hero. Update spins the
 * pivot, moves the ball's local x out or in, spreads the chain links along the ball's offset and
 * plays a woosh sound once per swing. The component disables itself when the ball is back in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlailKnightBallSpinner : MonoBehaviour
{
	public void StartSpinning()
	{
		if (this.state == FlailKnightBallSpinnerState.IdleIn)
		{
			this.ssh = SmoothStepHelper.CreateWithDuration(this.duration);
			this.state = FlailKnightBallSpinnerState.GoingOut;
			this.knight.hero.ui.vm.PlaySoundEffect(this.spinStartSound);
			base.enabled = true;
			// The lunge target is a quarter of the way to the hero, or an eighth when icicles are
			// active. The velocity is chosen so the knight reaches that point in airDuration.
			Vector3 desireTravelPosition = Vector3.Lerp(this.knight.transform.position, this.knight.hero.transform.position, (!this.knight.monster.iciclesAreActive) ? 0.25f : 0.125f);
			Vector3 desiredVelocity = BaseballGrenade.GetDesiredVelocity(this.knight.transform.position, desireTravelPosition, this.knight.airDuration);
			this.knight.gameObject.GetComponent<Rigidbody2D>().velocity = desiredVelocity;
		}
	}

	public void Update()
	{
		if (this.state != FlailKnightBallSpinnerState.IdleIn)
		{
			base.transform.Rotate(0f, 0f, this.rotationSpeed * Time.deltaTime);
		}
		FlailKnightBallSpinnerState state = this.state;
		if (state != FlailKnightBallSpinnerState.GoingOut)
		{
			if (state != FlailKnightBallSpinnerState.SpinningMax)
			{
				if (state == FlailKnightBallSpinnerState.GoingIn)
				{
					Vector3 inPosition = this.ball.transform.localPosition;
					// Retracts the ball from distance to 0 over 0.75 of the outward duration.
					inPosition.x = Mathf.SmoothStep(this.distance, 0f, this.ssh.GetPercentage());
					this.ball.transform.localPosition = inPosition;
					if (this.ssh.IsDone())
					{
						Vector3 restPosition = this.ball.transform.localPosition;
						restPosition.x = 0f;
						this.ball.transform.localPosition = restPosition;
						this.state = FlailKnightBallSpinnerState.IdleIn;
						base.enabled = false;
					}
				}
			}
			else if (this.ssh.IsDone())
			{
				this.state = FlailKnightBallSpinnerState.GoingIn;
				this.ssh = SmoothStepHelper.CreateWithDuration(this.duration * 0.75f);
			}
		}
		else
		{
			Vector3 outPosition = this.ball.transform.localPosition;
			outPosition.x = Mathf.SmoothStep(0f, this.distance, this.ssh.GetPercentage());
			this.ball.transform.localPosition = outPosition;
			if (this.ssh.IsDone())
			{
				this.state = FlailKnightBallSpinnerState.SpinningMax;
				this.ssh = SmoothStepHelper.CreateWithDuration(UnityEngine.Random.Range(0.5f, 1f));
			}
		}
		int i = 0;
		// Link i sits at i/count of the ball's offset. For example, 4 links at a ball x of 2 are
		// placed at 0, 0.5, 1 and 1.5.
		float linkStep = 1f / (float)this.links.Count;
		foreach (GameObject link in this.links)
		{
			Vector3 linkPosition = link.transform.localPosition;
			linkPosition.x = Mathf.Lerp(0f, this.ball.transform.localPosition.x, linkStep * (float)i);
			link.transform.localPosition = linkPosition;
			i++;
		}
		if (this.state != FlailKnightBallSpinnerState.IdleIn)
		{
			// Plays the woosh once each time the ball drops below a point a quarter of the way
			// toward the hero. It is re-armed once the ball rises above that point again.
			Vector3 wooshPoint = Vector3.Lerp(base.transform.position, this.knight.hero.transform.position, 0.25f);
			if (this.waitingToWoosh)
			{
				if (this.ball.transform.position.y <= wooshPoint.y)
				{
					this.knight.hero.ui.vm.PlaySoundEffect(this.ball.wooshSound);
					this.waitingToWoosh = false;
				}
			}
			else if (this.ball.transform.position.y > wooshPoint.y)
			{
				this.waitingToWoosh = true;
			}
		}
	}

	public FlailKnight knight;

	public FlailKnightBall ball;

	public List<GameObject> links = new List<GameObject>();

	public FlailKnightBallSpinnerState state;

	public float rotationSpeed;

	public float duration;

	public float distance;

	public SmoothStepHelper ssh;

	public bool waitingToWoosh;

	public AudioSource spinStartSound;
}
