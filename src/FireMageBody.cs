/*
 * When the mage's body comes on screen, returns the FireMage to its idle state. It forgets having
 * seen the hero, so the next sighting exclaims and attacks afresh. It also stops facing the hero,
 * re-enables the mage, its patrol and its floating, and lowers the arms at once.
 */
using UnityEngine;
using InControl;

public class FireMageBody : MonoBehaviour
{
	public FireMage fireMage;
	
	public void OnBecameVisible()
	{
		CancelInvoke();
		
		fireMage.canSeeHero = false;
		
		fireMage.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
		
		fireMage.enabled = true;
		
		MonsterIsPatrolling monsterIsPatrolling = fireMage.GetComponent<MonsterIsPatrolling>();
		FireMageIsFloating fireMageIsFloating = fireMage.GetComponent<FireMageIsFloating>();
		
		if (monsterIsPatrolling.enabled == false)
		{
			monsterIsPatrolling.enabled = true;
		}
		
		if (fireMageIsFloating.enabled == false)
		{
			fireMageIsFloating.enabled = true;
		}
		
		fireMage.SetArmsAsLowered();
	}
}
