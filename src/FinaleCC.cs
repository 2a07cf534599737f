/*
 * Plays a fixed fourteen-step exchange between oldMan, ladyT and the hero, then starts the next
 * finale wave once the closing fade is done. Steps that change speaker move the shared anchor and
 * swap the talking point. The other steps reuse both and change only the zoom and pan time. Every
 * step passes the current speaker's Rigidbody2D to rigidbodyJumper before typing its subtitle.
 */
using UnityEngine;

[System.Serializable]
public class FinaleCC : CutsceneController
{
	public QuestGiver ladyT;
	public OldMan1 oldMan;

	public override int GetTotalSequences()
	{
		return 14;
	}

	public override void BeginNextSequence()
	{
		sequence++;
		// With totalSequences at 14, steps 0 to 13 match cases, and the increment to 14 ends the
		// scene instead.
		if (sequence > totalSequences - 1)
			EndScene();
		else
		{
			switch (sequence)
			{
				case 0:
					anchor.transform.position = oldMan.transform.position;
					cutscene.PanToTarget(anchor, 7f, 1.5f);
					cutscene.SetTalkingPoint(oldMan.talkingPoint);
					subtitle = "Lady Tallowmere, you must reconsider...";
					// Turns oldMan toward ladyT's x position so the two face each other.
					oldMan.GetComponent<ObjectIsFlipping>().FlipTowardsX(ladyT.transform.position.x);
					cutscene.rigidbodyJumper.SetRigidbody(oldMan.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 1:
					anchor.transform.position = ladyT.transform.position;
					cutscene.PanToTarget(anchor, 5f, 0.5f);
					subtitle = "Silence, fool. It's over.";
					cutscene.SetTalkingPoint(ladyT.talkingPoint);
					ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX(oldMan.transform.position.x);
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 2:
					// The anchor and talking point carry over from step 1, so steps 2 to 4 only
					// widen the zoom from 5.5 to 7 over 1 s each while ladyT keeps speaking.
					cutscene.PanToTarget(anchor, 5.5f, 1f);
					subtitle = "My hydra is dead, Mr Bigguns is gone...";
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 3:
					cutscene.PanToTarget(anchor, 6f, 1f);
					subtitle = "Jazza is no more, my flag is worthless...";
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 4:
					cutscene.PanToTarget(anchor, 7f, 1f);
					subtitle = "At this rate, Room 1,000 isn't far off.";
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 5:
					// The camera moves to the hero, but the talking point stays ladyT's, so her
					// voice sound plays over this line.
					anchor.transform.position = hero.transform.position;
					cutscene.PanToTarget(anchor, 5f, 1f);
					subtitle = "The hero must be stopped.";
					ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX(hero.transform.position.x);
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 6:
					anchor.transform.position = oldMan.transform.position;
					// A 0.5 s pan to size 4 gives a quicker, tighter cut than the 1 s steps.
					cutscene.PanToTarget(anchor, 4f, 0.5f);
					subtitle = "No!";
					cutscene.SetTalkingPoint(oldMan.talkingPoint);
					cutscene.rigidbodyJumper.SetRigidbody(oldMan.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 7:
					cutscene.PanToTarget(anchor, 7f, 1f);
					subtitle = "You must not interfere with the original dungeon design...";
					cutscene.rigidbodyJumper.SetRigidbody(oldMan.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 8:
					anchor.transform.position = ladyT.transform.position;
					cutscene.PanToTarget(anchor, 4f, 0.5f);
					subtitle = "ENOUGH!";
					cutscene.SetTalkingPoint(ladyT.talkingPoint);
					ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX(oldMan.transform.position.x);
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 9:
					cutscene.PanToTarget(anchor, 6f, 1f);
					subtitle = "I will do as I please.";
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 10:
					cutscene.PanToTarget(anchor, 6f, 1f);
					subtitle = "Away with you!";
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 11:
					// The midpoint of ladyT and the hero frames both; steps 12 and 13 keep it and
					// zoom in from 5.5 to 4.5.
					anchor.transform.position = (ladyT.transform.position + hero.transform.position) / 2f;
					cutscene.PanToTarget(anchor, 5.5f, 1f);
					subtitle = "This is it, hero; the final stand.";
					ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX(hero.transform.position.x);
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 12:
					cutscene.PanToTarget(anchor, 5f, 1f);
					subtitle = "Your run ends here.";
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 13:
					cutscene.PanToTarget(anchor, 4.5f, 1f);
					subtitle = "Enjoy your last breath.";
					cutscene.rigidbodyJumper.SetRigidbody(ladyT.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
			}
		}
	}

	public override void Finish()
	{
		// Runs from Cutscene.EndCutscenePart2 after the fade. It drops the hero's current
		// conversation and asks the object tagged FinaleManager to spawn its next wave.
		hero.currentConversation = null;

		GameObject.FindWithTag("FinaleManager").GetComponent<FinaleManager>().SpawnNextWave();
	}
}
