/*
 * At the end of a conversation, re-prepares the old man's conversation. When that leaves an active
 * exclamation mark while the home town still needs a laxative for the other NPC and the hero lacks
 * one, it also sets an instruction line and switches the instructions background from blue to
 * black.
 */
using System;

[Serializable]
public class OldMan1PrepareConvo : ConversationEnding
{
    public override void DoEnding()
    {
        this.oldMan.PrepareConversation(false);
        if (this.oldMan.conversation.exclamationMark != null && this.oldMan.conversation.exclamationMark.gameObject.activeSelf && this.oldMan.hero.ui.homeTownManager.biggunsNeedsLaxative && !this.oldMan.hero.ui.homeTownManager.heroHasLaxativeForBigguns)
        {
            this.oldMan.hero.ui.collectablesText.SetInstructionText("Tell Old Man Mazaar about Mr Bigguns.");
            this.oldMan.hero.ui.heroCollectablesInstructions.ChangeBackgroundFromBlueToBlack();
        }
    }

    public OldMan1 oldMan;
}
