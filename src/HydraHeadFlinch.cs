using UnityEngine;

public class HydraHeadFlinch : MonoBehaviour
{
	public SmoothStepHelper ssh;

	public float origZAngle;			// Original z rotation
	public Vector3 origPosition;		// Original position
	public Vector3 targetPosition;		// Their face blasting position
	public Quaternion origQ;			// Original Quaternion
	public Quaternion targetQ;			// Quaternion for during flinch
	public HydraFlinchState state;		// Current state

	public Quaternion origJawLocalQ;	// Used for SLERP
	public Quaternion targetJawLocalQ;	// Used for SLERP

	public HydraHead head;


	public void Flinch ()
	{
		CancelInvoke();

		state = HydraFlinchState.Flinching;
		
		origZAngle = transform.localEulerAngles.z;
		origQ = transform.rotation;
		origPosition = transform.position;

		Vector3 target = transform.position + new Vector3(UnityEngine.Random.Range(1.5f, 2f), UnityEngine.Random.Range(.4f, .5f));

		RaycastHit2D ray = Physics2D.Linecast(transform.position, target, 1);	// Finding a wall to boom
		if (ray)
		{
			targetPosition = ray.point;
		}
		else
		{
			targetPosition = target;
		}

		// Disable the hydra head mover and angle the head
		foreach (HydraHeadMover part in head.headMovers)
		{
			part.enabled = false;
		}


		transform.localRotation = UnityEngine.Quaternion.Euler(transform.localEulerAngles.x, 
		                                                       transform.localEulerAngles.y, 
		                                                       UnityEngine.Random.Range(-30f, 30f));

		targetQ = transform.rotation;

		transform.rotation = origQ;	// <-- always do this last when doing rotation manipulation

		// Cache current jaw rotation, set it to its flinching target, then cache that value for later
		origJawLocalQ = head.jaw.transform.localRotation;
		head.jaw.transform.localRotation = Quaternion.Euler(head.jaw.transform.localEulerAngles.x,
		                                                    head.jaw.transform.localEulerAngles.y,
		                                                    -13f);
		targetJawLocalQ = head.jaw.transform.localRotation;
		head.jaw.transform.localRotation = origJawLocalQ;

		// SSH and all that ajax
		ssh = SmoothStepHelper.CreateWithDuration(UnityEngine.Random.Range(.2f, .3f));

		// Disable head
		head.enabled = false;
		head.CancelInvoke();

		GetComponent<HydraBody>().boss.isFlinching = true;
		GetComponent<HydraHeadFlinch>().enabled = true;
	}

	public void Update()
	{
		float value = Mathf.SmoothStep(0f, 1f, ssh.GetPercentage());

		switch (state)
		{
		case HydraFlinchState.Flinching:
			transform.rotation = Quaternion.Lerp(origQ, targetQ, value);
			transform.position = Vector3.Lerp(origPosition, targetPosition, value);
			
			head.jaw.transform.localRotation = Quaternion.Lerp(origJawLocalQ, targetJawLocalQ, value);

			if (Time.time >= ssh.endTime)
			{
				// Reenable the head mover so that it moves to its new flinch transform target
				foreach (HydraHeadMover part in head.headMovers)
				{
					part.SetNewValues();
					part.enabled = true;
				}

				Invoke ( "BeginRecovering", UnityEngine.Random.Range(.1f, .3f) );
				GetComponent<HydraHeadFlinch>().enabled = false;
			}
			break;
		
		case HydraFlinchState.Recovering:
			GetComponent<HydraHead>().LookAtHero();
			targetQ = transform.rotation;
			transform.rotation = Quaternion.Lerp(origQ, targetQ, value);
			
			head.jaw.transform.localRotation = Quaternion.Lerp(targetJawLocalQ, Quaternion.identity, value);

			if (Time.time >= ssh.endTime)
			{
				Unflinch ();
			}
			break;
		}
	}

	public void BeginRecovering()
	{
		state = HydraFlinchState.Recovering;
		ssh = SmoothStepHelper.CreateWithDuration(UnityEngine.Random.Range(.75f, 1f));

		origQ = transform.rotation;

		GetComponent<HydraHeadFlinch>().enabled = true;
	}

	public void Unflinch()
	{
		GetComponent<HydraBody>().boss.isFlinching = false;
		head.enabled = true;
		head.CancelInvoke();
		head.Invoke("VomitPhase1", UnityEngine.Random.Range(.25f, 1f));
		GetComponent<HydraHeadFlinch>().enabled = false;
	}
}
