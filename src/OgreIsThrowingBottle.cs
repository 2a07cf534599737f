/*
 * Throw animation that Ogre.BeginThrowing turns on in place of the holding sway. On enable it
 * winds the right arm back to 212 degrees over 0.5 s, then swings it forward to 102 degrees over
 * 0.3 s and lets the bottle go partway through; all times are scaled by attackSpeed. When the
 * swing ends it asks the ogre for a new bottle, re-enables the holding component and disables
 * itself.
 */
using System;
using UnityEngine;

public class OgreIsThrowingBottle : MonoBehaviour
{
	public OgreThrowingState state;
	public Quaternion startQ;
	public Quaternion endQ;
	public SmoothStepHelper ssh;
	public Ogre ogre;

	public void Awake()
	{
		ogre = GetComponent<Ogre>();
	}

	public void OnEnable()
	{
		WindUp();
	}

	public void WindUp()
	{
		state = OgreThrowingState.WindingUp;
		ssh = SmoothStepHelper.CreateWithDuration(0.5f * ogre.attackSpeed);
		startQ = ogre.rightArm.transform.localRotation;
		Vector3 angles = ogre.rightArm.transform.localEulerAngles;
		angles.z = 212f;
		ogre.rightArm.transform.localEulerAngles = angles;
		// The target rotation is found by setting the Euler z, reading the quaternion back, then
		// restoring the start, so the arm does not visibly snap and Update can Lerp between two
		// quaternions.
		endQ = ogre.rightArm.transform.localRotation;  
		ogre.rightArm.transform.localRotation = startQ;
	}

	public void Update()
	{
		float percentage = Mathf.SmoothStep(0f, 1f, ssh.GetPercentage());
		GetComponent<Ogre>().rightArm.transform.localRotation = Quaternion.Lerp(startQ, endQ, percentage);
		switch(state)
		{
			case OgreThrowingState.WindingUp:
				if(Time.time >= ssh.endTime)
				{
					Release();
				}
				break;
			case OgreThrowingState.Releasing:
				if(Time.time >= ssh.endTime)
				{
					GetComponent<Ogre>().SpawnBottle();
					GetComponent<OgreIsHoldingBottle>().enabled = true;
					GetComponent<OgreIsThrowingBottle>().enabled = false;
				}
				break;
		}
	}

	public void Release()
	{
		state = OgreThrowingState.Releasing;
		ssh = SmoothStepHelper.CreateWithDuration(0.3f * ogre.attackSpeed);
		startQ = ogre.rightArm.transform.localRotation;
		Vector3 angles = ogre.rightArm.transform.localEulerAngles;
		angles.z = 102f;
		ogre.rightArm.transform.localEulerAngles = angles;
		endQ = ogre.rightArm.transform.localRotation;
		ogre.rightArm.transform.localRotation = startQ;
		// Fires halfway through the 0.3 s forward swing, so the bottle leaves mid-motion.
		Invoke("LetGo", 0.15f * ogre.attackSpeed);
	}

	public void LetGo()
	{
		OgreBottle bottle = ogre.bottle;
		// Clearing the field first lets SpawnBottle create a fresh bottle when the swing ends.
		ogre.bottle = null;
		if(bottle != null && bottle.gameObject != null)
		{
			bottle.hero = ogre.hero;
			ogre.hero.levelCreator.AddToCurrentLevel(bottle.gameObject);
			bottle.transform.localScale = new Vector3(0.2f, 0.2f, 0f);
			bottle.hasBeenThrown = true;
			ogre.lastBottleThrown = bottle;
			bottle.GetComponent<CircleCollider2D>().enabled = true;
			// The sign of the ogre's x scale gives its facing, so the force is (250, 125) or
			// (-250, 125).
			float magnitude = transform.localScale.x >= 0f ? 250 : -250;
			bottle.GetComponent<Rigidbody2D>().AddForce(new Vector2(magnitude, 125f));
			bottle.GetComponent<Rigidbody2D>().inertia = 0.02f;
			ogre.timeLastBottleThrown = Time.time;
			ogre.bottleThrowSound.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
			ogre.hero.ui.vm.PlaySoundEffect(ogre.bottleThrowSound);
			bottle.GetComponent<CircleCollider2D>().enabled = true;
		}
	}

	public void OnDisable()
	{
		// Drops a pending LetGo if the throw is interrupted before release.
		CancelInvoke();
	}
}
