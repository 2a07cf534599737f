/*
 * An eight-step dialogue between mrBigguns and ladyT that marks mrBigguns as needing a laxative.
 * After the fade it respawns mobs and, later, changes the on-screen objective. In some steps the
 * anchor is parented to mrBigguns or the cage so the camera follows that object. In others it is
 * placed at a fixed world point while still a child of whatever it was last parented to.
 */
using UnityEngine;

[System.Serializable]
public class GoGetLaxativeFromTownCC : CutsceneController
{
	public QuestGiver ladyT;
	public GameObject humanCage;
	public RhinoCat mrBigguns;
	public GameObject leaperGibs;
	public BoxCollider2D trigger;
	public ExclamationMark exclamationMark;

	public override int GetTotalSequences()
	{
		// StartScene calls this once, so starting the scene sets biggunsNeedsLaxative;
		// GiveLaxativeToBiggunsCC.Finish clears it.
		hero.ui.homeTownManager.biggunsNeedsLaxative = true;
		return 8;
	}

	public override void BeginNextSequence()
	{
		sequence++;
		if (sequence > totalSequences - 1)
			EndScene();
		else
		{
			int localSequence = sequence;
			switch (localSequence)
			{
				case 0:
					Destroy(exclamationMark.gameObject);
					// Parenting the anchor to mrBigguns makes the camera track it. Setting
					// localPosition after PanToTarget still takes effect, because Update reads the
					// target's position each frame.
					anchor.transform.parent = mrBigguns.transform;
					cutscene.PanToTarget(anchor, 6f, 0.9f);
					anchor.transform.localPosition = new Vector3(0, 0, 0);
					subtitle = LanguageManager.GetString("Cutscene_MrBigguns_Meow");
					foreach (Hero hero in hero.ui.gameInfo.heroes)
						hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(mrBigguns.transform.position.x);
					mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX(hero.transform.position.x);
					// The talking point is found as a child object named TalkingPoint, not through
					// a field.
					cutscene.SetTalkingPoint((TalkingPoint)mrBigguns.transform.Find("TalkingPoint").GetComponent(typeof(TalkingPoint)));
					cutscene.rigidbodyJumper.SetRigidbody(mrBigguns.GetComponent<Rigidbody2D>());
					UpdateCutscene();
					break;
				case 1:
					// Steps 1 and 6 put the anchor 4.5 units below the cage as its child, so the
					// anchor follows the cage.
					anchor.transform.parent = humanCage.transform;
					anchor.transform.localPosition = new Vector3(0, -4.5f, 0);
					cutscene.PanToTarget(anchor, 7f, 1f);
					cutscene.SetTalkingPoint(ladyT.talkingPoint);
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_OhHeroThereYouAre");
					cutscene.rigidbodyJumper.SetRigidbody(null);
					foreach (Hero hero in hero.ui.gameInfo.heroes)
						hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(ladyT.transform.position.x);
					UpdateCutscene();
					break;
				case 2:
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_MrBiggunsManagedToKill");
					ladyT.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
					ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX(ladyT.transform.position.x + 10f);
					// The anchor sits halfway between mrBigguns and leaperGibs in x and 1 unit
					// above mrBigguns. With mrBigguns at (0,3,0) and the gibs at x 10, the sum is
					// (10,8,0) and half of it is (5,4,0).
					anchor.transform.position = (mrBigguns.transform.position + new Vector3(leaperGibs.transform.position.x, mrBigguns.transform.position.y + 2f, mrBigguns.transform.position.z)) * 0.5f;
					cutscene.PanToTarget(anchor, 6f, 1f);
					UpdateCutscene();
					break;
				case 3:
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_ButThenMrBiggunsAte");
					foreach (Hero hero in hero.ui.gameInfo.heroes)
						hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(mrBigguns.transform.position.x);
					UpdateCutscene();
					break;
				case 4:
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_BadMrBigguns");
					anchor.transform.position = mrBigguns.transform.position;
					// A 0.33 s pan gives a quick cut onto mrBigguns; step 5 keeps the anchor and
					// tightens the zoom to 4.1.
					cutscene.PanToTarget(anchor, 5f, 0.33f);
					UpdateCutscene();
					break;
				case 5:
					subtitle = LanguageManager.GetString("Cutscene_MrBigguns_Meow");
					mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX(hero.transform.position.x);
					cutscene.SetTalkingPoint((TalkingPoint)mrBigguns.transform.Find("TalkingPoint").GetComponent(typeof(TalkingPoint)));
					cutscene.rigidbodyJumper.SetRigidbody(mrBigguns.GetComponent<Rigidbody2D>());
					cutscene.PanToTarget(anchor, 4.1f, 0.75f);
					UpdateCutscene();
					break;
				case 6:
					// Turned back on here because step 2 disabled it for the manual flip.
					ladyT.GetComponent<ObjectAlwaysFacesHero>().enabled = true;
					cutscene.SetTalkingPoint(ladyT.talkingPoint);
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_CouldYouAsk");
					foreach (Hero hero in hero.ui.gameInfo.heroes)
						hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(ladyT.transform.position.x);
					mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX(ladyT.transform.position.x);
					anchor.transform.parent = humanCage.transform;
					anchor.transform.localPosition = new Vector3(0, -4.5f, 0);
					cutscene.PanToTarget(anchor, 7f, 1f);
					UpdateCutscene();
					break;
				case 7:
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_PleaseHurry") + "  " + LanguageManager.GetString("Cutscene_Tallowmere_ThisCageIsUncomfortable");
					UpdateCutscene();
					break;
			}
		}
	}
    
	public override void Finish()
	{
		// Finish itself runs after the fade, and from then the objective text waits a further
		// twice the overlay duration plus 0.25 s. The mobs respawn at once.
		Invoke("UpdateObjective", BigBlackScreenOverlay.quickCutsceneDuration * 2f + 0.25f);

		FlagBanner.RespawnMobs(hero);
	}

	public void UpdateObjective()
	{
		hero.ui.collectablesText.SetInstructionText(LanguageManager.GetString("Cutscene_Instructions_ReturnHome"));
		hero.ui.heroCollectablesInstructions.ChangeBackgroundFromBlueToBlack();
	}
}
