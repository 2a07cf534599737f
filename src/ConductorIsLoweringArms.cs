/*
 * Eases both conductor shoulders from their current pose back to the rest pose over 0.4 s times
 * attackSpeed, then disables itself.
 */
using UnityEngine;

public class ConductorIsLoweringArms : MonoBehaviour
{
	public Conductor conductor;

	public SmoothStepHelper ssh;

	public Quaternion leftShoulderStartQ;

	public Quaternion leftShoulderEndQ;

	public Quaternion rightShoulderStartQ;

	public Quaternion rightShoulderEndQ;

	public void BeginLowering()
	{
		// Gets the end rotations by briefly applying the default Euler angles and reading back
		// localRotation. It then restores the start pose, so Slerp runs between two quaternions.
		ssh = SmoothStepHelper.CreateWithDuration(0.4f * conductor.attackSpeed);
		leftShoulderStartQ = conductor.leftShoulder.transform.localRotation;
		rightShoulderStartQ = conductor.rightShoulder.transform.localRotation;
		conductor.leftShoulder.transform.localEulerAngles = conductor.leftShoulderDefaultLocalEulers;
		conductor.rightShoulder.transform.localEulerAngles = conductor.rightShoulderDefaultLocalEulers;
		leftShoulderEndQ = conductor.leftShoulder.transform.localRotation;
		rightShoulderEndQ = conductor.rightShoulder.transform.localRotation;
		conductor.leftShoulder.transform.localRotation = leftShoulderStartQ;
		conductor.rightShoulder.transform.localRotation = rightShoulderStartQ;
		GetComponent<ConductorIsLoweringArms>().enabled = true;
	}

	public void Update()
	{
		float percentage = ssh.GetPercentage();
		// The percentage goes through SmoothStep before Slerp, so the motion starts and ends
		// slowly.
		float t = Mathf.SmoothStep(0f, 1f, percentage);
		conductor.leftShoulder.transform.localRotation = Quaternion.Slerp(leftShoulderStartQ, leftShoulderEndQ, t);
		conductor.rightShoulder.transform.localRotation = Quaternion.Slerp(rightShoulderStartQ, rightShoulderEndQ, t);
		if (ssh.IsDone())
		{
			GetComponent<ConductorIsLoweringArms>().enabled = false;
		}
	}

	public void LowerArmsInAMoment()
	{
		// Lowering begins after a random 0.35–0.45 s delay.
		Invoke("BeginLowering", Random.Range(0.35f, 0.45f));
	}
}
