/*
 * Fills the wizard's Conversation with scripted sentences for one of two situations: small talk
 * about gamepads, or step-by-step gamepad setup. Both prep methods call ResetConversation first,
 * which clears the old sentences, marker and played flag. CreateSentence ties each sentence to
 * this wizard's talkingPoint. The setup script asks for each button of the given ControllerSetup
 * in list order, and its ending is that setup's SaveControllerButtons component.
 */
using UnityEngine;

public class LilWizard : MonoBehaviour {

	public Conversation conversation;
	public Hero hero;

	public TalkingPoint talkingPoint;

	public void PrepForSmallTalk () {
		this.conversation.controllerSetup = null;
		this.conversation.ending = null;
		ResetConversation();
		this.conversation.sentences.Add(CreateSentence(4, "Do you have a gamepad?"));
		this.conversation.sentences.Add(CreateSentence(5, "If so, I can help you set it up."));
		this.conversation.sentences.Add(CreateSentence(7, "Choose a gamepad type and let's get started!"));
		// isImportant is cleared before CheckForImportance evaluates the conversation again.
		this.conversation.isImportant = false;
		this.conversation.CheckForImportance();
	}

	public void PrepForControllerSetup (ControllerSetup controllerSetup) {
		this.conversation.controllerSetup = null;
		this.conversation.ending = controllerSetup.GetComponent<SaveControllerButtons>();
		ResetConversation();
		this.conversation.sentences.Add(CreateSentence(4, "Let's set up your gamepad!"));
		this.conversation.sentences.Add(CreateSentence(6, "I'll prompt you to press each button in a moment."));
		this.conversation.sentences.Add(CreateSentence(5, "If you ever want to exit, press Escape."));
		this.conversation.sentences.Add(CreateSentence(6, "Or if a button isn't responding, press Spacebar to skip."));
		this.conversation.sentences.Add(CreateSentence(7, "Oh, and if your thumbstick, triggers, or D-Pad aren't working..."));
		this.conversation.sentences.Add(CreateSentence(7, "...you'll need to set them up on the pre-game launcher's Input tab."));
		this.conversation.sentences.Add(CreateSentence(3, "Anyway.  Ready?  Let's begin..."));
		foreach (ControllerSetupButton b in controllerSetup.buttons) {
			string buttonName = b.displayName;
			string bUpper = buttonName.ToUpper();
			// Direction names get a prefix so they read as D-pad buttons; for example, a button
			// named Left is announced as "Please press D-PAD LEFT."
			if (bUpper == "UP" || bUpper == "DOWN" || bUpper == "LEFT" || bUpper == "RIGHT") {
				buttonName = "D-PAD " + buttonName;
			}
			this.conversation.sentences.Add(CreateSentence(3, "Please press " + buttonName.ToUpper() + "."));
		}
		this.conversation.sentences.Add(CreateSentence(5, "...  Okay, my work here is done."));
		this.conversation.sentences.Add(CreateSentence(6, "If you need further assistance, visit www.gamehelp.example/gamepad for help."));
		this.conversation.sentences.Add(CreateSentence(3, "Good luck out there!"));
		this.conversation.isImportant = false;
		this.conversation.CheckForImportance();

	}

	public ConversationSentence CreateSentence (int vocalPlays, string words) {
		ConversationSentence s = new ConversationSentence();
		s.vocalPlays = vocalPlays;
		s.words = words;
		s.talkingPoint = this.talkingPoint;
		return s;
	}

	public void ResetConversation () {
		this.conversation.sentences.Clear();
		// Any existing marker object is destroyed before the played flag is reset.
		if (this.conversation.exclamationMark != null) {
			Destroy(this.conversation.exclamationMark.gameObject);
		}
		this.conversation.hasBeenPlayed = false;
	}
}
