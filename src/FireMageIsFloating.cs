/*
 * Bobs the sprite container between local y 0.12 and 0.27 with eased motion. Awake picks a random
 * starting direction and a random leg duration of 0.8–1.2 s; a quest-giver apparition instead
 * keeps its set floatDuration. Update eases along the current leg and flips direction once the
 * helper's end time passes, so the motion never stops.
 */
using UnityEngine;
using InControl;

public class FireMageIsFloating : MonoBehaviour
{
	public float yDown = 0.12f;
	public float yUp = 0.27f;
	
	public bool floatingUp;
	public SmoothStepHelper ssh;
	public GameObject spriteContainer;
	public float floatDuration;
	
	public bool isForQuestGiverApparition;

	// Use this for initialization
	public void Awake()
	{
		if (isForQuestGiverApparition == false)
		{
			floatDuration = Random.Range(0.8f, 1.2f);
		}
		
		// Random.Range with ints excludes the upper bound, so this is a coin flip between 0 and 1.
		if (Random.Range(0, 2) == 0)
		{
			FloatUp();
		}
		
		else
		{
			FloatDown();
		}
	}
	
	public void FloatUp()
	{
		floatingUp = true;
		
		ssh = SmoothStepHelper.CreateWithDuration(floatDuration);
	}
	
	public void FloatDown()
	{
		floatingUp = false;
		
		ssh = SmoothStepHelper.CreateWithDuration(floatDuration);
	}
	
	public void Update()
	{
		if (floatingUp)
		{
			Vector3 spriteContainerPosition = spriteContainer.transform.localPosition;
			spriteContainerPosition.y = Mathf.SmoothStep(yDown, yUp, ssh.GetPercentage());
			spriteContainer.transform.localPosition = spriteContainerPosition;
		}
		
		else
		{
			Vector3 spriteContainerPosition = spriteContainer.transform.localPosition;
			spriteContainerPosition.y = Mathf.SmoothStep(yUp, yDown, ssh.GetPercentage());
			spriteContainer.transform.localPosition = spriteContainerPosition;
		}
		
		if (Time.time >= ssh.endTime)
		{
			if (floatingUp)
			{
				FloatDown();
			}
			
			else
			{
				FloatUp();
			}
		}
	}
}
