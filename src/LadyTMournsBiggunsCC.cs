/*
 * Plays Lady T's five-step thank-you after the rescue. It creates its own camera anchor during
 * setup. The steps heal the heroes under the same rule as the kidnapping scene and show four
 * lines, then make her jump away to the right. After 1.5 s, EndTheCutscene records the event, sets
 * her home-town flags and advances past the last step to end the scene.
 */
using UnityEngine;
using System;

[Serializable]
public class LadyTMournsBiggunsCC : CutsceneController {
	
	public QuestGiver ladyT;
	
	/// <summary>
	/// Besides returning the step count, this fetches the hero and creates a new anchor in the
	/// current level. BeginNextSequence relies on both.
	/// </summary>
	public override int GetTotalSequences() {
		hero = Hero.GetHero();
		anchor = new GameObject();
		hero.levelCreator.AddToCurrentLevel(anchor);
		return 5;
	}
	
	public override void BeginNextSequence() {
		sequence++;
		
		if (sequence > totalSequences - 1) {
			EndScene();
			return;
		}
		
		switch (sequence) {
		case 0:
			anchor.transform.position = ladyT.transform.position;
			cutscene.PanToTarget(anchor, 5.5f, 1.0f);
			cutscene.SetTalkingPoint(ladyT.talkingPoint);
			this.subtitle = LanguageManager.GetString("LadyTallowmere_ThankYouHero");
			if (!hero.ui.punisher.finalPunishments.NoHealingFromLadyTallowmere() && ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge) {
				foreach (Hero h in hero.ui.gameInfo.heroes) {
					h.stats.healthRecovered += h.maxHealth - h.health;
					h.health = h.maxHealth;
				}
			}
			cutscene.rigidbodyJumper.SetRigidbody( ladyT.GetComponent<Rigidbody2D>() );
			foreach (Hero h in hero.ui.gameInfo.heroes) {
				h.GetComponent<ObjectIsFlipping>().FlipTowardsX( ladyT.transform.position.x );
			}
			UpdateCutscene();
			break;
			
		case 1:
			this.subtitle = LanguageManager.GetString("LadyTallowmere_HeDoesntUsually");
			UpdateCutscene();
			break;
		
		case 2:
			this.subtitle = LanguageManager.GetString("LadyTallowmere_CatsHaveMultipleLives");
			UpdateCutscene();
			break;
		
		case 3:
			this.subtitle = LanguageManager.GetString("LadyTallowmere_ImReturningToTownNow");
			UpdateCutscene();
			break;
		// 1.5s
		case 4:
			this.subtitle = "";
			cutscene.SetTalkingPoint(null);
			cutscene.rigidbodyJumper.SetRigidbody( (Rigidbody2D) null );
			// She is raised 0.1 units, then given a velocity toward a point 6 units to her right,
			// with 0.75 as the last argument.
			ladyT.GetComponent<Rigidbody2D>().position = (Vector2) (ladyT.transform.position + new Vector3(0, 0.1f, 0));
			ladyT.GetComponent<Rigidbody2D>().velocity = (Vector2) BaseballGrenade.GetDesiredVelocity(ladyT.transform.position, ladyT.transform.position + new Vector3(6,0,0), 0.75f);
			hero.ui.vm.PlaySoundEffect(ladyT.jumpSound);
			ladyT.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
			// Targeting x + 50 makes her face right, the way she jumps.
			ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX( ladyT.transform.position.x + 50 );
			Invoke("EndTheCutscene", 1.5f);
			this.cutscene.isPlayingEvent = true;
			UpdateCutscene();
			break;
		}
	}
	
	public void EndTheCutscene () {
		// The town flags are set before BeginNextSequence. Advancing from step 4 to 5 exceeds the
		// last index and ends the scene.
		hero.eventsCompleted++;
		this.cutscene.isPlayingEvent = false;
		hero.ui.homeTownManager.ladyTHasReturnedHomeFromCage = true;
		hero.ui.homeTownManager.showLadyT = true;
		BeginNextSequence();
		if( hero.CanSubmitAchievements() )
		{
			hero.ui.achievementHelper.SendMessage( "TallowmereRescued" );
		}
	}
	
	public override void Finish () {
		Destroy(ladyT.gameObject);
	}
}
