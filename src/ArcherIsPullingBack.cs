/*
 * While enabled and the archer isn't stunned, slides the fake arrow's x from its rest position to
 * 2.5 over 0.75 seconds, then disables itself. OnEnable restarts the timer for each draw.
 */
using UnityEngine;

public class ArcherIsPullingBack : MonoBehaviour
{
	public void OnEnable()
	{
		this.ssh = SmoothStepHelper.CreateWithDuration(0.75f);
	}

	public void Update()
	{
		if (this.archer.monster.monsterIsStunned.isStunned)
		{
			return;
		}
		Vector3 localPosition = this.archer.fakeArrow.transform.localPosition;
		localPosition.x = Mathf.SmoothStep(ArcherArrowFake.origLocalPositionX, 2.5f, this.ssh.GetPercentage());
		this.archer.fakeArrow.transform.localPosition = localPosition;
		if (Time.time >= this.ssh.endTime)
		{
			base.GetComponent<ArcherIsPullingBack>().enabled = false;
		}
	}

	public SmoothStepHelper ssh;

	public Archer archer;
}
