/*
 * Makes the head drift along one axis around its headSpot. Each cycle flips direction, picks a
 * random offset, and smooth-steps from the current position to headSpot plus that offset.
 */
using UnityEngine;

public class HydraHeadMover : MonoBehaviour 
{
	public bool xAxis;

	public bool increasing;
	public float amount;

	public SmoothStepHelper ssh;

	public HydraHead head;
	public float startValue;
	public float endValue;

	public float xDuration;
	public float yDuration;

	public Vector3 lastPosition;

	public void Awake () 
	{
		xDuration = UnityEngine.Random.Range ( 1.25f, 1.75f );
		yDuration = UnityEngine.Random.Range ( 1f, 1.5f );

		// SetNewValues flips this value at once, so the first move goes the opposite way.
		increasing = UnityEngine.Random.Range( 0, 2 ) == 0 ? true : false;
		SetNewValues();

		// A second retarget after 0 to 1 seconds puts the movers out of step with one another.
		Invoke ( "SetNewValues", UnityEngine.Random.Range ( 0f, 1f ) );
	}

	public void Update()
	{
		if (xAxis)
		{
			Vector3 v = head.transform.position;
			v.x = Mathf.SmoothStep (startValue, endValue, ssh.GetPercentage ());
			head.transform.position = v;
		}
		else
		{
			Vector3 v = head.transform.position;
			v.y = Mathf.SmoothStep (startValue, endValue, ssh.GetPercentage ());
			head.transform.position = v;
		}
		
		if (Time.time >= ssh.endTime)
		{
			SetNewValues();
		}
	}

	public void SetNewValues()
	{
		increasing = increasing ? false : true;
		
		// The x offset is 0.1 to 1 and the y offset 0.1 to 0.5, with a negative sign when
		// decreasing.
		amount = xAxis ? UnityEngine.Random.Range(.1f, 1f) : UnityEngine.Random.Range(.1f, .5f);
		if (!increasing) amount *= -1f;
		
		// calculate new speed
		ssh = SmoothStepHelper.CreateWithDuration(xAxis ? xDuration : yDuration);
		
		// x value
		if (xAxis)
		{
			// Example: head at 5.8, headSpot at 5 and amount 0.4 give a move from 5.8 to 5.4; the
			// next cycle goes below 5.
			startValue = head.transform.position.x;
			endValue = head.headSpot.transform.position.x;
		}
		// y value
		else
		{
			startValue = head.transform.position.y;
			endValue = head.headSpot.transform.position.y;
		}
		
		endValue += amount;
	}
}
