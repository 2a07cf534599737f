/*
 * Raises the hero's max souls by Hero.maxSoulsIncrement, refreshes the soul text, and plays a
 * sound with 40 sparkles. The old man's conversation advances one second later. The hero is stored
 * on the old man.
 */
using UnityEngine;

[System.Serializable]
public class IncreaseMaxSouls : ConversationEvent
{
	public OldMan1 oldMan;

    public override void ExecuteEvent(Hero commandingHero)
	{
        oldMan.hero = commandingHero;
        oldMan.hero.maxSouls += Hero.maxSoulsIncrement;
        HeroCollectablesText.UpdateSoulText(oldMan.hero);
        oldMan.hero.ui.vm.PlaySoundEffect(oldMan.maxSoulsIncreasedSound);
        oldMan.hero.ui.maxSoulsIncreasedSparkles.Emit(40);
        Invoke("AdvanceConvo", 1);		
    }
    
	public void AdvanceConvo()
	{
		oldMan.conversation.eventBeingExecuted = null;
		oldMan.conversation.Advance();
	}
}
