/*
 * Animates the y scale of a box trigger collider over 0.58 seconds. Enlarge grows it from 0 to 1
 * and enables it. Shrink starts from this object's own y scale and goes to 0, after which
 * FixedUpdate disables both the collider and this component. While the hero has any fake velocity,
 * the collider is squashed and pulled closer.
 */
using UnityEngine;

public class FlamethrowerTrigger : MonoBehaviour
{
	public void Enlarge()
	{
		this.ssh = SmoothStepHelper.CreateWithDuration(0.58f);
		this.scaleStart = 0f;
		this.isEnlarging = true;
		// Re-enabling this component restarts FixedUpdate if a finished shrink had turned it off.
		base.GetComponent<FlamethrowerTrigger>().enabled = true;
		Vector3 localScale = this.triggerCollider.transform.localScale;
		localScale.y = 0f;
		this.triggerCollider.transform.localScale = localScale;
		this.triggerCollider.enabled = true;
	}

	public void Shrink()
	{
		this.ssh = SmoothStepHelper.CreateWithDuration(0.58f);
		this.scaleStart = base.transform.localScale.y;
		this.isEnlarging = false;
		base.GetComponent<FlamethrowerTrigger>().enabled = true;
	}

	private void FixedUpdate()
	{
		// Nothing animates until hero is assigned.
		if (this.hero != null)
		{
			float d = 0f;
			if (Time.time < this.ssh.endTime)
			{
				if (this.isEnlarging)
				{
					d = Mathf.SmoothStep(0f, 1f, this.ssh.GetPercentage());
				}
				else
				{
					d = Mathf.SmoothStep(this.scaleStart, 0f, this.ssh.GetPercentage());
				}
				Vector3 localScale = this.triggerCollider.transform.localScale;
				localScale.y = d;
				this.triggerCollider.transform.localScale = localScale;
			}
			// Snaps to the exact end value once the timer is done. After a shrink, the collider
			// and this component are switched off.
			if (this.ssh.IsDone())
			{
				if (this.isEnlarging)
				{
					Vector3 localScale2 = this.triggerCollider.transform.localScale;
					localScale2.y = 1f;
					this.triggerCollider.transform.localScale = localScale2;
				}
				else
				{
					Vector3 localScale3 = this.triggerCollider.transform.localScale;
					localScale3.y = 0f;
					this.triggerCollider.transform.localScale = localScale3;
					this.triggerCollider.enabled = false;
					base.GetComponent<FlamethrowerTrigger>().enabled = false;
				}
			}
			// The scale was rewritten earlier in this step, so the 0.4 factor does not compound. A
			// fully grown collider while moving measures 0.4.
			if (Mathf.Abs(this.hero.fakeVelocity.x) + Mathf.Abs(this.hero.fakeVelocity.y) > 0f)
			{
				Vector3 localScale4 = this.triggerCollider.transform.localScale;
				localScale4.y *= 0.4f;
				this.triggerCollider.transform.localScale = localScale4;
				Vector3 localPosition = this.triggerCollider.transform.localPosition;
				localPosition.x = 3.195f;
				this.triggerCollider.transform.localPosition = localPosition;
				return;
			}
			Vector3 localPosition2 = this.triggerCollider.transform.localPosition;
			localPosition2.x = 5.172916f;
			this.triggerCollider.transform.localPosition = localPosition2;
		}
	}

	public BoxCollider2D triggerCollider;

	public SmoothStepHelper ssh;

	public bool isEnlarging;

	public float scaleStart;

	public Hero hero;
}
