/*
 * Base for scripted cutscenes. StartScene registers this controller on every hero, sets up the
 * shared Cutscene and starts step 0. Update then advances through the subclass's BeginNextSequence
 * steps on player input. Subclasses supply the step count, each step's subtitle and a Finish
 * action, which Cutscene calls after the closing fade.
 */
using UnityEngine;

[System.Serializable]
public class CutsceneController: MonoBehaviour
{
	public MyUI ui;
	public Cutscene cutscene;
	public string subtitle;
	public GameObject anchor;
	public bool isRunning;
	public int sequence;
	public int totalSequences;
	public Hero hero;

	public void StartScene(Hero commandingHero)
	{
		hero = commandingHero;
		foreach (Hero otherHero in hero.ui.gameInfo.heroes)
			otherHero.cutsceneController = GetComponent<CutsceneController>();
		// Set to -1 so the first BeginNextSequence increments it to step 0.
		sequence = -1;
		totalSequences = GetTotalSequences();
		ui = hero.ui;
		cutscene = ui.cutscene;
		cutscene.StartCutscene();
		isRunning = true;
		BeginNextSequence();
		GetComponent<CutsceneController>().enabled = true;
	}

	public virtual int GetTotalSequences()
	{
		return 0;
	}

	public void EndScene()
	{
		cutscene.EndCutscene();
		isRunning = false;
		GetComponent<CutsceneController>().enabled = false;
	}

	public virtual void BeginNextSequence() { }

	public virtual void Finish()
	{
	}

	public void UpdateCutscene()
	{
		cutscene.hurryUp = false;
		cutscene.isWritingDialogue = true;
		cutscene.substringPosition = 0;
		cutscene.textToDisplay = subtitle;
		cutscene.DisplayNextDialogueCharacter();
	}

	public void Update()
	{
		bool anyKeyDown = HeroInput.AnyActionDown(hero, includeKeyCodeEscape: true) || (
			hero.mobileButtonArea != null
			&& MobileButtonArea.AnyTouchDown()
		);

		// Input advances only once typing, any scripted event and any camera pan have all ended.
		if (anyKeyDown && !cutscene.isWritingDialogue && !cutscene.isPlayingEvent && !cutscene.enabled)
			BeginNextSequence();
		// The press that starts a line leaves substringPosition at 1, so it cannot also rush that
		// line; a later press, after more than 3 characters, can.
		if (anyKeyDown && cutscene != null && cutscene.substringPosition > 3)
			cutscene.hurryUp = true;
	}
}
