/*
 * Bobs the mark 0.12 units up and down above its talking point, each leg a 1.5-second smooth step,
 * and flips direction once the helper's end time passes. OnEnable restarts it on an upward leg.
 */
using UnityEngine;

public class ExclamationMark : MonoBehaviour {

	public SmoothStepHelper ssh;
	public float yDistance;
	public float yStart;
	public float yEnd;
	public bool isMovingUp;
	
	public TalkingPoint talkingPoint;
	
	public void OnEnable(){
		isMovingUp = false;
		yDistance = 0.12f;
		ChangeDirection();
	}
	
	public void Update(){
		
		transform.position = talkingPoint.transform.position + new Vector3(0, 0.2f + Mathf.SmoothStep(yStart, yEnd, ssh.GetPercentage()), 0);
		
		//check if we are done 
		if (Time.time >= ssh.endTime){
			ChangeDirection();
		}
	}
	
	public void ChangeDirection(){
		ssh = SmoothStepHelper.CreateWithDuration(1.5f);
		if (isMovingUp){
			isMovingUp = false;
			yStart = 0 + yDistance;
			yEnd = 0;
		} else {
			isMovingUp = true;
			yStart = 0;
			yEnd = 0 + yDistance;
		}
	}
}
