/*
 * Animates the fire mage's shoulders from the default pose up to the raised pose over 0.5 ×
 * attackSpeed seconds. It then schedules the flame-ball cast and disables itself. Nothing moves
 * while the monster is stunned.
 */
using UnityEngine;
using InControl;

public class FireMageIsRaisingArms : MonoBehaviour
{
	public FireMage fireMage;

	public SmoothStepHelper ssh;

	public Quaternion startQLeft;
	public Quaternion endQLeft;
	
	public Quaternion startQRight;
	public Quaternion endQRight;
	
	public void RaiseArms()
	{
		if (fireMage.monster.monsterIsStunned.isStunned)
		{
			return;
		}
		
		ssh = SmoothStepHelper.CreateWithDuration(0.5f * fireMage.attackSpeed);
		
		// The start is the default pose, not the current rotation, so raising always begins from
		// lowered arms.
		fireMage.leftShoulder.transform.localEulerAngles = fireMage.leftShoulderDefaultLocalEulers;
		fireMage.rightShoulder.transform.localEulerAngles = fireMage.rightShoulderDefaultLocalEulers;
		
		startQLeft = fireMage.leftShoulder.transform.localRotation;
		startQRight = fireMage.rightShoulder.transform.localRotation;
		
		// Both endpoints come from writing Euler angles and reading them back as quaternions; the
		// default pose is written back last so the animation starts without a jump.
		fireMage.leftShoulder.transform.localEulerAngles = fireMage.leftShoulderRaisedLocalEulers;
		fireMage.rightShoulder.transform.localEulerAngles = fireMage.rightShoulderRaisedLocalEulers;
		
		endQLeft = fireMage.leftShoulder.transform.localRotation;
		endQRight = fireMage.rightShoulder.transform.localRotation;
		
		fireMage.leftShoulder.transform.localRotation = startQLeft;
		fireMage.rightShoulder.transform.localRotation = startQRight;
	}
	
	public void Update()
	{
		if (fireMage.monster.monsterIsStunned.isStunned)
		{
			return;
		}
		
		float percentage = ssh.GetPercentage();
		float newZ = Mathf.SmoothStep(0f, 1f, percentage);
		
		fireMage.rightShoulder.transform.localRotation = Quaternion.Slerp(startQRight, endQRight, newZ);
		fireMage.leftShoulder.transform.localRotation = Quaternion.Slerp(startQLeft, endQLeft, newZ);
		
		if (ssh.IsDone())
		{
			// On completion control passes to FireMage.CastInAMoment, which casts 0.2 ×
			// attackSpeed seconds later.
			fireMage.CastInAMoment();
			fireMage.GetComponent<FireMageIsRaisingArms>().enabled = false;
		}
	}
}
