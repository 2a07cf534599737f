/*
 * Idle sway of the ogre's right arm while it holds a bottle: the arm's z angle eases between 65
 * and 80 degrees, switching direction every 1.5 s scaled by attackSpeed. Awake starts a raise, so
 * the ogre field must already be assigned when the component wakes.
 */
using UnityEngine;

public class OgreIsHoldingBottle : MonoBehaviour
{
	public Ogre ogre;
	public SmoothStepHelper ssh;
	public bool isRaising;
	public static float high = 80f;
	public static float low = 65f;

	public void Awake()
	{
		Raise();
	}

	public void Raise()
	{
		isRaising = true;
		ssh = SmoothStepHelper.CreateWithDuration(1.5f * ogre.attackSpeed);
	}

	public void Lower()
	{
		isRaising = false;
		ssh = SmoothStepHelper.CreateWithDuration(1.5f * ogre.attackSpeed);
	}

	public void Update()
	{
		if(isRaising)
		{
			Vector3 angles = ogre.rightArm.transform.localEulerAngles;
			angles.z = Mathf.SmoothStep(low, high, ssh.GetPercentage());
			ogre.rightArm.transform.localEulerAngles = angles;
		}
		else
		{
			Vector3 angles = ogre.rightArm.transform.localEulerAngles;
			angles.z = Mathf.SmoothStep(high, low, ssh.GetPercentage());
			ogre.rightArm.transform.localEulerAngles = angles;
		}
		// Each new helper starts where the last one ended, so the swing reverses without a jump.
		if(Time.time >= ssh.endTime)
		{
			if(isRaising)
			{
				Lower();
			}
			else
			{
				Raise();
			}
		}
	}
}
