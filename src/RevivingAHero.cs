/*
 * Runs a timed revive of another hero while this hero holds Interact. BeginRevivingHero starts it:
 * it sets the target, starts a 3.4 s timer, shows the bar and enables the component. LateUpdate
 * then cancels the revive if Interact isn't held, the target is already alive or the reviver is
 * dead. When the timer finishes, it restores the target and disables itself.
 */
using UnityEngine;

public class RevivingAHero : MonoBehaviour
{
	public Hero hero;
	public Hero heroBeingRevived;
	public SmoothStepHelper ssh;
	
	public void LateUpdate()
	{
		if (HeroInput.GetAction(MimAction.Interact, hero) && !heroBeingRevived.isAlive && hero.isAlive)
		{
			if (ssh.IsDone())
			{
				heroBeingRevived.isAlive = true;
				// Restores a third of max health, rounded up: maxHealth 10 gives ceil(3.33) = 4.
				heroBeingRevived.health = Mathf.CeilToInt(heroBeingRevived.maxHealth * 0.333f);
				heroBeingRevived.transform.localRotation = Quaternion.identity; //so i can see my fellahz
				
				Vector3 pos3 = heroBeingRevived.transform.position;
				// Lifts the revived hero one unit, presumably so it clears the floor.
				pos3.y++;
				heroBeingRevived.transform.position = pos3;
				
				hero.ui.revivalSplash.transform.position = heroBeingRevived.transform.position - (Vector3)new Vector2(0, 1.5f);
				hero.ui.revivalSplash.Emit(100);
				
				heroBeingRevived.reviveTrigger.SetActive(false);
				heroBeingRevived.reviveBar.gameObject.SetActive(false);
				
				GetComponent<RevivingAHero>().enabled = false;
			}
		}
		else
		{
			// Cancelling hides the bar, stops the revival tune and plays keyRequiredSound.
			heroBeingRevived.reviveBar.gameObject.SetActive(false);
			heroBeingRevived.revivalTune.Stop();
			hero.ui.vm.PlaySoundEffect(hero.keyRequiredSound);
			GetComponent<RevivingAHero>().enabled = false;
		}
	}
	
	public void BeginRevivingHero(Hero targetHero)
	{
		heroBeingRevived = targetHero; //begin reviving hero
		// A fresh timer is created before enabling, so LateUpdate never checks a stale one.
		ssh = SmoothStepHelper.CreateWithDuration(3.4f);
		heroBeingRevived.reviveBar.revivingAHero = GetComponent<RevivingAHero>();
		GetComponent<RevivingAHero>().enabled = true;
		heroBeingRevived.reviveBar.gameObject.SetActive(true);
		hero.ui.vm.PlaySoundEffect(heroBeingRevived.revivalTune);
	}
}
