/*
 * A nine-step scene in which the hero hands a laxative to mrBigguns, who then becomes a boss. Most
 * steps wait for input. Step 3 throws the laxative and advances itself after 1 s through
 * DestroyLaxative. Step 5 blocks input with isPlayingEvent while the hero jumps, and HeroHasLanded
 * then advances the scene. Finish swaps the cat for the boss prefab, gives it ladyT and the room's
 * treasure chests, and clears the laxative flags that GoGetLaxativeFromTownCC set.
 */
using UnityEngine;

[System.Serializable]
public class GiveLaxativeToBiggunsCC : CutsceneController
{
	public QuestGiver ladyT;
	public GameObject humanCage;
	public RhinoCat mrBigguns;
	public Laxative laxative;
	public AudioSource enlargeSound;
	public AudioSource rhinoCatDrinkSound;

	public override int GetTotalSequences()
	{
		return 9;
	}

	public void PlayDrinkSound()
	{
		hero.ui.vm.PlaySoundEffect(rhinoCatDrinkSound);
		cutscene.rigidbodyJumper.SetRigidbody(mrBigguns.GetComponent<Rigidbody2D>());
	}

	public override void BeginNextSequence()
	{
		sequence++;
		if (sequence > totalSequences - 1)
			EndScene();
		else
		{
			switch (sequence)
			{
				case 0:
					anchor.transform.position = mrBigguns.transform.position;
					cutscene.PanToTarget(anchor, 7f, 1f);
					cutscene.SetTalkingPoint(mrBigguns.talkingPoint);
					subtitle = LanguageManager.GetString("Cutscene_MrBigguns_Meow");
					mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX(hero.transform.position.x);
					FadeOutTextAndBackground.ApplyToGameObject(hero.ui.collectablesText.instructionsText.gameObject, gameObject);
					cutscene.rigidbodyJumper.SetRigidbody(mrBigguns.GetComponent<Rigidbody2D>());
					hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(mrBigguns.transform.position.x);
					UpdateCutscene();
					break;
				case 1:
					cutscene.SetTalkingPoint(ladyT.talkingPoint);
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_DidYouGetTheLaxative");
					cutscene.rigidbodyJumper.SetRigidbody(null);
					// ObjectAlwaysFacesHero would override the manual flip, so it stays off until
					// Finish turns it back on. Flipping toward x + 10 makes ladyT face positive x.
					ladyT.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
					ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX(ladyT.transform.position.x + 10f);
					anchor.transform.position = humanCage.transform.position + new Vector3(0, -4.5f, 0);
					cutscene.PanToTarget(anchor, 7f, 1f);
					UpdateCutscene();
					break;
				case 2:
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_GoAheadAndGiveItToHim");
					hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(mrBigguns.transform.position.x);
					anchor.transform.position = mrBigguns.transform.position;
					cutscene.PanToTarget(anchor, 6.5f, 1f);
					UpdateCutscene();
					break;
				case 3:
					// The laxative spawns at the hero and is launched toward mrBigguns's head with
					// the velocity from BaseballGrenade.GetDesiredVelocity.
					laxative = GameObject.Instantiate(this.hero.ui.prefabMaster.laxative.gameObject, this.hero.transform.position, Quaternion.identity).GetComponent<Laxative>();
					laxative.GetComponent<Rigidbody2D>().velocity = (Vector2)BaseballGrenade.GetDesiredVelocity(hero.transform.position, mrBigguns.head.transform.position, 1f);
					cutscene.rigidbodyJumper.SetRigidbody(hero.GetComponent<Rigidbody2D>());
					hero.ui.vm.PlaySoundEffect(rhinoCatDrinkSound);
					// After 1 s, DestroyLaxative removes the laxative and calls BeginNextSequence,
					// moving to step 4 without input.
					Invoke("DestroyLaxative", 1f);
					// An empty subtitle finishes writing on the first call, because position 0
					// equals length 0, so isWritingDialogue is already false. With the talking
					// point null, no voice plays.
					subtitle = "";
					cutscene.SetTalkingPoint(null);
					UpdateCutscene();
					break;
				case 4:
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_MazzarLaxativesCanBeFastActing");
					mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX(hero.transform.position.x);
					cutscene.SetTalkingPoint(ladyT.talkingPoint);
					UpdateCutscene();
					break;
				case 5:
					// isPlayingEvent stops CutsceneController.Update from advancing while the hero
					// is mid-jump.
					cutscene.isPlayingEvent = true;
					subtitle = "";
					cutscene.SetTalkingPoint(null);
					hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(hero.transform.position.x - 10f);
					// The jump aims at a point 12 units left of mrBigguns.
					hero.GetComponent<Rigidbody2D>().velocity = (Vector2)BaseballGrenade.GetDesiredVelocity(hero.transform.position, mrBigguns.transform.position + new Vector3(-12f, 0f, 0f), 1f);
					hero.DoJumpEffects(true);
					Invoke("HeroHasLanded", 1f);
					mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX(hero.transform.position.x);
					UpdateCutscene();
					break;
				case 6:
					subtitle = LanguageManager.GetString("Cutscene_MrBigguns_Meow_DotsBoth");
					cutscene.rigidbodyJumper.SetRigidbody(mrBigguns.GetComponent<Rigidbody2D>());
					cutscene.SetTalkingPoint(mrBigguns.talkingPoint);
					// The anchor is still at mrBigguns's position from step 2, so only the zoom
					// changes.
					cutscene.PanToTarget(anchor, 6f, 1f);
					UpdateCutscene();
					break;
				case 7:
					cutscene.rigidbodyJumper.SetRigidbody(mrBigguns.GetComponent<Rigidbody2D>());
					subtitle = LanguageManager.GetString("Cutscene_MrBigguns_Meow_Surprised");
					mrBigguns.transform.localScale = new Vector3(-1, 1, 1);
					hero.ui.vm.PlaySoundEffect(enlargeSound);
					UpdateCutscene();
					break;
				case 8:
					cutscene.rigidbodyJumper.SetRigidbody(null);
					cutscene.SetTalkingPoint(ladyT.talkingPoint);
					subtitle = LanguageManager.GetString("Cutscene_Tallowmere_OhNoNotAgain");
					UpdateCutscene();
					break;
			}
		}
	}

	public void DestroyLaxative()
	{
		GameObject.Destroy(laxative.gameObject);
		BeginNextSequence();
	}

	public void HeroHasLanded()
	{
		// Velocity is zeroed and the hero is put exactly 12 units left of mrBigguns, the point the
		// jump aimed for, so the landing spot does not depend on the physics arc.
		hero.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		hero.transform.position = mrBigguns.transform.position + new Vector3(-12f, 0, 0);
		hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(mrBigguns.transform.position.x);
		// This reruns the empty step-5 subtitle before BeginNextSequence sets step 6's line.
		UpdateCutscene();
		cutscene.isPlayingEvent = false;
		BeginNextSequence();
	}

	public override void Finish()
	{
		hero.currentConversation = null;

		// The position is captured before Destroy so the boss prefab spawns where the cat stood.
		// The boss is then added to the current level and has its x scale flipped.
		Vector3 pos = mrBigguns.transform.position;
		GameObject.Destroy(mrBigguns.gameObject);
		mrBigguns = GameObject.Instantiate(this.hero.ui.prefabMaster.rhinoCatBoss, pos, Quaternion.identity).GetComponent<RhinoCat>();
		hero.levelCreator.AddToCurrentLevel(mrBigguns.gameObject);
		Vector3 scale = mrBigguns.transform.localScale;
		scale.x *= -1;
		mrBigguns.transform.localScale = scale;
		ladyT.GetComponent<ObjectAlwaysFacesHero>().enabled = true;
		RhinoCatBoss boss = mrBigguns.GetComponent<RhinoCatBoss>();
		boss.ladyT = ladyT;
		// Chests tagged TreasureChest go to the boss only when NoTreasureChests is false.
		if (!hero.ui.punisher.finalPunishments.NoTreasureChests())
		{
			foreach (GameObject obj in GameObject.FindGameObjectsWithTag("TreasureChest"))
			{
				TreasureChest chest = obj.GetComponent<TreasureChest>();
				boss.treasureChests.Add(chest);
			}
		}

		// Clears the flag that GoGetLaxativeFromTownCC.GetTotalSequences set.
		hero.ui.homeTownManager.biggunsNeedsLaxative = false;
		hero.ui.homeTownManager.heroHasLaxativeForBigguns = false;
		ladyT.PrepForBiggunsBeatdown();
	}
}
