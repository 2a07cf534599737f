/*
 * Works in two passes over the same counters. The first execution draws souls from the hero one at
 * a time to the old man's stick tip, lowering the hero's soul count. It also raises the old man's
 * requirement for next time. A later execution, detected by soulsTransferred > 0, sends that same
 * number of souls from the stick tip to the keyhole. It then schedules the keyhole explosion, the
 * door opening, restored facing and the conversation advance.
 */
using UnityEngine;

[System.Serializable]
public class CollectSouls : ConversationEvent
{
	public Hero hero;
	public OldMan1 oldMan;
	public GameObject soulPrefab;
	public int soulsToTransfer;
	public int soulsTransferred;
	public GameObject keyhole;
	public bool objectAlwaysFacesHero;

    public override void ExecuteEvent(Hero commandingHero)
	{
        hero = commandingHero;
		if (soulsTransferred > 0)
		{
			TransferSoulsToDoor();
		}
		else
		{
			// The current requirement is collected now, and the next visit's requirement grows by
			// Hero.maxSoulsIncrement.
			soulsToTransfer = oldMan.soulsRequiredToOpenDoor;
        	oldMan.soulsRequiredToOpenDoor += Hero.maxSoulsIncrement;
			CollectSoulFromHero();
		}
    }
	
	public void CollectSoulFromHero()
	{
        GameObject soul = GameObject.Instantiate(soulPrefab, hero.transform.position, Quaternion.identity) as GameObject;
		soul.GetComponent<SoulForOldMan>().target = oldMan.stickTip;

		hero.souls--;
		HeroCollectablesText.UpdateSoulText(hero);

		// The decrement happens before the check, so at least one soul is taken even when
		// soulsToTransfer starts at zero.
		soulsToTransfer--;
		soulsTransferred++;

		// The per-soul interval is GetSeconds() / maxSouls. With maxSouls 20 that is 2 / 20 = 0.1
		// s. With maxSouls 60 it is 3 / 60 = 0.05 s.
		if (soulsToTransfer > 0)
			Invoke("CollectSoulFromHero", GetSeconds() / hero.maxSouls);
		else
			Invoke("Advance", 0.5f);
    }
	
	/// <summary>
	/// Allows 0.1 s per max soul, capped at 3 seconds once maxSouls exceeds 30. The whole transfer
	/// therefore never takes much longer than 3 s.
	/// </summary>
	public float GetSeconds()
	{
		float seconds = 0;
			
		if (hero.maxSouls <= 30)
			seconds = 0.1f * hero.maxSouls;
		else
			seconds = 3;

		return seconds;
	}
	
	public void TransferSoulsToDoor()
	{
		// The souls gathered in the first pass become the count to send to the door.
		soulsToTransfer = soulsTransferred;
		soulsTransferred = 0;
		
		// Turns off hero-facing so the flip below is not undone while souls fly to the keyhole.
		objectAlwaysFacesHero = false;
		SetObjectAlwaysFacesHero ();
		
        // If the old man faces positive x, he is flipped first and the first soul waits 0.4 s.
        if (oldMan.transform.localScale.x >= 0)
        {
            oldMan.GetComponent<ObjectIsFlipping>().FlipToNegative ();
            Invoke("TransferSoulToDoor", 0.4f);
        }
        else
            TransferSoulToDoor();
	}
	
	public void TransferSoulToDoor()
	{		
        GameObject soul = GameObject.Instantiate(soulPrefab, oldMan.stickTip.transform.position, Quaternion.identity) as GameObject;
		soul.GetComponent<SoulForOldMan>().target = keyhole;

		soulsToTransfer--;
		soulsTransferred++;

		if (soulsToTransfer > 0)
			Invoke("TransferSoulToDoor", GetSeconds() / hero.maxSouls);
		else
		{
			// The field is set now but applied only at 3 s, when SetObjectAlwaysFacesHero reads
			// it.
			objectAlwaysFacesHero = true;
			// Timeline after the last soul: explosion at 1 s, door at 2 s, then facing restored
			// and the conversation advanced at 3 s.
			Invoke("ExplodeSouls", 1);
			Invoke("OpenDoor", 2);
			Invoke("SetObjectAlwaysFacesHero", 3);
			Invoke("Advance", 3);
		}
	}
	
	public void ExplodeSouls()
	{
		oldMan.keyholeSoul.SetActive(false);
		GameObject.Instantiate(oldMan.soulDoorExplosionPrefab, oldMan.keyholeSoul.transform.position, Quaternion.identity);
	}
	
	public void OpenDoor()
	{
		oldMan.door.MoveDoorUpForOldMan();
	}
	
	public void SetObjectAlwaysFacesHero()
	{
		oldMan.GetComponent<ObjectAlwaysFacesHero>().enabled = objectAlwaysFacesHero;
	}
	
	public void Advance()
	{
		oldMan.conversation.eventBeingExecuted = null;
		oldMan.conversation.Advance();
	}
}
