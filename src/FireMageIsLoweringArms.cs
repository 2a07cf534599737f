/*
 * Animates the fire mage's shoulders from wherever they point back to the default pose over 0.5 ×
 * attackSpeed seconds. It then schedules the next raise and disables itself. Nothing moves while
 * the monster is stunned.
 */
using UnityEngine;
using InControl;

public class FireMageIsLoweringArms : MonoBehaviour
{
	public FireMage fireMage;
	
	public Quaternion startQLeft;
	public Quaternion endQLeft;
	
	public Quaternion startQRight;
	public Quaternion endQRight;
	
	public SmoothStepHelper ssh;
	
	public void LowerArms()
	{		
		if (fireMage.monster.monsterIsStunned.isStunned)
		{
			return;
		}
		
		ssh = SmoothStepHelper.CreateWithDuration(0.5f * fireMage.attackSpeed);
		
		// The target rotations are found by briefly writing the default Euler angles and reading
		// them back as quaternions; the start pose is then restored so no jump shows before Update
		// begins.
		startQLeft = fireMage.leftShoulder.transform.localRotation;
		startQRight = fireMage.rightShoulder.transform.localRotation;

		fireMage.leftShoulder.transform.localEulerAngles = fireMage.leftShoulderDefaultLocalEulers;
		fireMage.rightShoulder.transform.localEulerAngles = fireMage.rightShoulderDefaultLocalEulers;
		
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
		// This eases the progress: at 25% of the time SmoothStep gives 0.15625, so the arms start
		// and stop gently.
		float newZ = Mathf.SmoothStep(0f, 1f, percentage);
		
		fireMage.rightShoulder.transform.localRotation = Quaternion.Slerp(startQRight, endQRight, newZ);
		fireMage.leftShoulder.transform.localRotation = Quaternion.Slerp(startQLeft, endQLeft, newZ);
		
		if (ssh.IsDone())
		{
			fireMage.RaiseArmsInAMoment();
			fireMage.GetComponent<FireMageIsLoweringArms>().enabled = false;
		}
	}
}
