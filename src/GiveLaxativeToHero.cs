/*
 * A phase-driven conversation event. ExecuteEvent flags the home town manager, spawns the
 * hero-got-laxative scene object and runs phase 0. Phase 0 spawns the laxative at the old man,
 * kinematic and at zero scale, and enables Update. Update grows and moves it to the spawn point
 * over 0.5 s, then schedules phase 1. Phase 1 throws it at the hero's itemGet. After the throw
 * time, HaveHeroCatchLaxative starts the scene and advances the old man's conversation.
 */
using UnityEngine;

[System.Serializable]
public class GiveLaxativeToHero : ConversationEvent
{
	public Hero hero;
	public OldMan1 oldMan;
	public Laxative laxative;
	public int phase;
	public SmoothStepHelper ssh;
	public HeroGotLaxativeCC heroGotLaxativeCC;

    public override void ExecuteEvent (Hero commandingHero)
    {
		hero = commandingHero;
		hero.ui.homeTownManager.heroHasLaxativeForBigguns = true;
		heroGotLaxativeCC = GameObject.Instantiate (hero.ui.prefabMaster.heroGotLaxativeCC.gameObject).GetComponent<HeroGotLaxativeCC> ();
		// Registers the scene object with the current level, as is done for the laxative below.
		hero.levelCreator.AddToCurrentLevel (heroGotLaxativeCC.gameObject);
		DoPhase ();
    }
	
	public void DoPhase()
	{
		switch (phase)
		{
		case 0:
			laxative = (GameObject.Instantiate(hero.ui.prefabMaster.laxative, oldMan.transform.position, Quaternion.identity) as GameObject).GetComponent<Laxative>();
			hero.ui.vm.PlaySoundEffect (laxative.spawnSound);
			// Kinematic so Update's lerping sets the position without physics interfering.
			laxative.GetComponent<Rigidbody2D>().isKinematic = true;
			laxative.transform.localScale = Vector3.zero;
			heroGotLaxativeCC.laxative = laxative;
			ssh = SmoothStepHelper.CreateWithDuration(0.5f);
			hero.levelCreator.AddToCurrentLevel(laxative.gameObject);
			// Enabling this component starts Update, which runs the phase-0 grow animation.
			GetComponent<GiveLaxativeToHero>().enabled = true;
			break;
		case 1:
			laxative.GetComponent<Rigidbody2D>().isKinematic = false;
			float seconds = 0.75f;
        	laxative.GetComponent<Rigidbody2D>().velocity = BaseballGrenade.GetDesiredVelocity(laxative.transform.position, hero.itemGet.transform.position, seconds);
			hero.ui.vm.PlaySoundEffect(laxative.throwSound);
			// The catch is timed to the same 0.75 s the throw velocity was computed for.
			Invoke("HaveHeroCatchLaxative", seconds);
			break;
		case 2:
			break;
		}
	}
	
	public void HaveHeroCatchLaxative()
	{
		// Removing the rigidbody stops physics, so the laxative stays where the hero holds it.
		Destroy (laxative.GetComponent<Rigidbody2D>());
		laxative.transform.position = hero.itemGet.transform.position;
		hero.itemGet.DoGetPose();
		heroGotLaxativeCC.StartScene (hero);
		oldMan.conversation.eventBeingExecuted = null;
		oldMan.conversation.Advance ();
	}
	
	public void IncreaseAndDoNextPhase()
	{
		phase++;
		DoPhase();
	}
	
	public void Update ()
	{
		// Timing is read before the switch. Phases 1 and above return early, so only phase 0
		// animates.
		float percentage = ssh.GetPercentage();
		float percent = Mathf.SmoothStep(0, 1, percentage);
		switch (phase)
		{
		case 0:
			break;
		case 1:
			return;
		case 2:
			return;
		default:
			return;
		}
		laxative.transform.position = Vector3.Lerp(oldMan.transform.position, oldMan.laxativeSpawnPoint.transform.position, percent);
		// Scale grows from zero to 0.25 × 0.25. At the eased midpoint 0.5 it is 0.125.
		laxative.transform.localScale = Vector3.Lerp(Vector3.zero, new Vector3(0.25f, 0.25f, 1), percent);
		
		if (ssh.IsDone())
		{
			Invoke("IncreaseAndDoNextPhase", 0.5f);
			// Disabling stops Update, so the phase advance is scheduled only once.
			GetComponent<GiveLaxativeToHero>().enabled = false;
		}
	}
}
