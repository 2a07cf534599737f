/*
 * Regrows the idle arrow on the bow. BeginReloading resets it only while it is inactive, and
 * Update eases its height from 0 to its full flipped size over 0.25 seconds, then turns itself
 * off. The rest x in origLocalPositionX is shared with ArcherIsPullingBack.
 */
using UnityEngine;

public class ArcherArrowFake : MonoBehaviour
{
	public void BeginReloading()
	{
		if (!base.gameObject.activeSelf)
		{
			Vector3 localScale = base.transform.localScale;
			localScale.y = 0f;
			base.transform.localScale = localScale;
			Vector3 localPosition = base.transform.localPosition;
			localPosition.x = ArcherArrowFake.origLocalPositionX;
			base.transform.localPosition = localPosition;
			this.ssh = SmoothStepHelper.CreateWithDuration(0.25f);
			base.enabled = true;
			base.gameObject.SetActive(true);
		}
	}

	public void Update()
	{
		Vector3 localScale = base.transform.localScale;
		// The negative end value leaves the arrow mirrored vertically at full size.
		localScale.y = Mathf.SmoothStep(0f, -1.334701f, this.ssh.GetPercentage());
		base.transform.localScale = localScale;
		if (Time.time >= this.ssh.endTime)
		{
			base.enabled = false;
		}
	}

	public SmoothStepHelper ssh;

	public static float origLocalPositionX = 1.803734f;
}
