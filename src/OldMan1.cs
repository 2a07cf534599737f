/*
 * Home-town character who talks to the hero and watches over level-up vials. OnEnable rebuilds the
 * conversation, replaces each vial it spawned with a fresh copy at the same position and parent,
 * and resets a door that has moved. PrepareConversation picks its lines from the "well done" flag
 * or the home town's laxative state, while the Tell methods replace the lines with a single
 * sentence and start it at once. OnDisable ends any open speech bubble and, while the laxative
 * errand is pending, sets the instruction text.
 */
using System.Collections.Generic;
using UnityEngine;

public class OldMan1 : MonoBehaviour
{
	public Conversation conversation;
	public Hero hero;
	public TalkingPoint talkingPoint;
	public int soulsRequiredToOpenDoor;
	public List<LevelUpVial> vialsSpawned = new List<LevelUpVial>();
	public bool hasIntroducedHimself;
	public GameObject stickTip;
	public LockedBlockTrigger door;
	public GameObject keyholeSoul;
	public GameObject soulDoorExplosionPrefab;
	public int vialsHeroHasConsumed;
	public AudioSource maxSoulsIncreasedSound;
	public GameObject laxativeSpawnPoint;
	public bool sayWellDone;

	public void Init(Hero newHero)
	{
		hero = newHero;
		// Set from Hero.maxSoulsIncrement each time Init runs.
		soulsRequiredToOpenDoor = Hero.maxSoulsIncrement;
		gameObject.SetActive(true);
	}

	public void OnEnable()
	{
		if(hero == null)
		{
			hero = Hero.GetHero();
		}
		PrepareConversation(false);
		List<LevelUpVial> vialsToRespawn = new List<LevelUpVial>();
		List<LevelUpVial> vialsToDestroy = new List<LevelUpVial>();
		// We want to recreate the vials because sometimes old man 1 picks them up on the overworld, his backpack moves to a different level, then the player returns to the overworld and sees the vials in the wrong place.
		foreach(LevelUpVial vialToCopy in vialsSpawned)
		{
			// Null entries are skipped, so vials that were already destroyed simply drop out of
			// the list.
			if(vialToCopy != null)
			{
				LevelUpVial copy = Instantiate(hero.ui.prefabMaster.levelUpVial, vialToCopy.transform.position, Quaternion.identity).GetComponent<LevelUpVial>();
				copy.transform.parent = vialToCopy.transform.parent;
				copy.SetVialType(vialToCopy.vialType);
				copy.oldMan = GetComponent<OldMan1>();
				vialsToRespawn.Add(copy);
				vialsToDestroy.Add(vialToCopy);
			}
		}
		// The originals are destroyed only after the loop, because removing items from
		// vialsSpawned during the foreach would throw.
		while(vialsToDestroy.Count > 0)
		{
			LevelUpVial vialToDestroy = vialsToDestroy[0];
			vialsSpawned.Remove(vialToDestroy);
			vialsToDestroy.Remove(vialToDestroy);
			Destroy(vialToDestroy.gameObject);
		}
		// After this the list holds only the new copies.
		vialsSpawned.Clear();
		foreach(LevelUpVial vialToAdd in vialsToRespawn)
		{
			vialsSpawned.Add(vialToAdd);
		}
		vialsToRespawn.Clear();
		if(door != null)
		{
			// Any phase other than 0 is rolled back to 0, and the door's parent goes back to its
			// stored original position with the keyhole soul shown again.
			if(door.phase != 0)
			{
				door.phase = 0;
				keyholeSoul.SetActive(true);
				door.transform.parent.position = door.origPosition;
			}
		}
	}

	public void TellHeroAboutMysteryUpgrade(string message)
	{
		conversation.sentences.Clear();
		conversation.isImportant = false;
		// The first CreateSentence argument is the vocalPlays count stored on the sentence.
		conversation.sentences.Add(CreateSentence(6, message));
		hero.currentConversation = conversation;
		conversation.enabled = true;
		conversation.Advance();
	}

	public void TellHeroAboutIncreasedAttackPower(int previousAmount, int newAmount)
	{
		conversation.sentences.Clear();
		conversation.isImportant = false;
		int increaseAmount = newAmount - previousAmount;
		// The difference picks singular or plural: 10 to 11 reads "increased by 1 point!", and 10
		// to 13 reads "3 points".
		conversation.sentences.Add(CreateSentence(5, "Your attack power increased by " + increaseAmount + " " + (increaseAmount == 1 ? "point" : "points") + "!"));
		hero.currentConversation = conversation;
		conversation.enabled = true;
		conversation.Advance();
	}

	public void TellHeroAboutIncreasedHealth(int previousAmount, int newAmount)
	{
		conversation.sentences.Clear();
		conversation.isImportant = false;
		int increaseAmount = newAmount - previousAmount;
		conversation.sentences.Add(CreateSentence(5, "Your maximum health increased by " + increaseAmount + " " + (increaseAmount == 1 ? "point" : "points") + "!"));
		hero.currentConversation = conversation;
		conversation.enabled = true;
		conversation.Advance();
	}

	public void Jump()
	{
		GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 200f));
	}

	public void SayWellDone()
	{
		sayWellDone = true;
		// Turns off the conversation's trigger collider; OnDisable re-enables it only when a
		// speech bubble is open at that moment.
		conversation.GetComponent<CircleCollider2D>().enabled = false;
		PrepareConversation(false);
	}

	public void PrepareConversation(bool heroIsTalkingToOldMan)
	{
		conversation.sentences.Clear();
		// Priority order: "well done" first, then the laxative errand, then the default lore
		// lines.
		if(sayWellDone)
		{
			conversation.sentences.Add(CreateSentence(7, "Well done, hero!  Drink up, drink up!"));
			conversation.isImportant = false;
		}
		else if(hero.ui.homeTownManager.biggunsNeedsLaxative)
		{
			if(hero.ui.homeTownManager.heroHasLaxativeForBigguns)
			{
				conversation.isImportant = false;
				conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Mazaar_HaveYouGivenMyElixirToMrBiggunsYet")));
				conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Mazaar_NobodyLikesAConstipatedKitty")));
			}
			else
			{
				conversation.isImportant = true;
				// Fades the instructions only when the hero is actually talking and they are
				// showing.
				if(heroIsTalkingToOldMan && hero.ui.heroCollectablesInstructions.gameObject.activeSelf)
				{
					FadeOutTextAndBackground.ApplyToGameObject(hero.ui.collectablesText.instructionsText.gameObject, gameObject);
				}
				conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Mazaar_MrBiggunsNeedsALaxative")));
				conversation.sentences.Add(CreateSentence(1, LanguageManager.GetString("Mazaar_Again")));
				conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Mazaar_WhatsHeEatenThisTime")));
				conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Mazaar_OhBotherNevermind")));
				conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Mazaar_GiveThisElixirToHim")));
				// Index 4 is the fifth sentence added above, so the elixir handover fires on that
				// line; it depends on the order of these Adds.
				conversation.sentences[4].conversationEvent = conversation.GetComponent<GiveLaxativeToHero>();
			}
		}
		else
		{
			conversation.sentences.Add(CreateSentence(9, LanguageManager.GetString("Mazaar_LegendSaysTheseDemonsStillThirst")));
			conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Mazaar_IfAClusterOfSoulsStartsFollowingYou")));
			conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Mazaar_TryTouchingADemon")));
			conversation.isImportant = false;
		}
		// Runs after each branch has set isImportant.
		conversation.CheckForImportance();
		// Only the "well done" line starts by itself; the others wait for the hero.
		if(sayWellDone)
		{
			conversation.Advance();
		}
	}

	public ConversationSentence CreateSentence(int vocalPlays, string words)
	{
		return new ConversationSentence()
		{
			vocalPlays = vocalPlays,
			words = words,
			talkingPoint = talkingPoint
		};
	}

	public void OnDisable()
	{
		sayWellDone = false;
		if(conversation.currentSpeechBubble != null)
		{
			conversation.EndImmediately();
			conversation.sentences.Clear();
			conversation.GetComponent<CircleCollider2D>().enabled = true;
		}
		// If the hero leaves while Mr Bigguns still needs the elixir and the hero has not got it,
		// the return-home instruction is shown, unless instructions are already visible.
		if(hero.ui.homeTownManager.biggunsNeedsLaxative && !hero.ui.homeTownManager.heroHasLaxativeForBigguns && !hero.ui.collectablesText.instructionsText.gameObject.activeSelf)
		{
			hero.ui.collectablesText.SetInstructionText(LanguageManager.GetString("Cutscene_Instructions_ReturnHome"));
			hero.ui.heroCollectablesInstructions.ChangeBackgroundFromBlueToBlack();
		}
	}
}
