/*
 * Gives the hero a super heart when someone in the game is injured and the current challenge is
 * not the OneHundredHealth one. Finish runs 0.35 s later. For an apparition quest giver, it first
 * turns off colliders, marks the giver as talked to, makes it float and plays its fade sound. It
 * then advances the active conversation.
 */
using UnityEngine;

[System.Serializable]
public class HealHero : ConversationEvent 
{
    public Hero hero;
	public bool isForApparition;

	public override void ExecuteEvent (Hero commandingHero)
    {
        hero = commandingHero;

        if (ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge &&
           hero.ui.gameInfo.SomeoneIsInjured())
        {
            GiveSuperHeart(hero);
        }

		Invoke ("Finish", 0.35f);
	}

	public static void GiveSuperHeart(Hero newHero)
	{
		Hero hero = newHero;

		// no achievement while cheats are on
		if ((hero.ui.steamManager != null || Game.IsSignedIntoGameCenter || LocalAchievementManager.Get() != null) &&
			!hero.ui.devConsole.cheatLines.gameObject.activeSelf && hero.health == 1)
			hero.ui.achievementHelper.SendMessage("HealPlease");

		// The pooled heart is placed off-screen and has its physical collider turned off before it
		// is moved onto the hero.
		Heart heart = hero.ui.poolManager.PutHeartAtPosition(new Vector3(-1000, -1000, 0));
		heart.physicalCircleCollider.enabled = false;
		heart.isSuperHeart = true;
		heart.transform.position = hero.transform.position;
	}

	public void Finish()
	{
		if (isForApparition)
		{
			((CircleCollider2D) transform.parent.GetComponent(typeof(CircleCollider2D))).enabled = false;
			QuestGiverApparition qgApparition = (QuestGiverApparition) transform.parent.parent.GetComponent(typeof(QuestGiverApparition));
			qgApparition.hasBeenTalkedTo = true;
			// A negative gravity scale makes the apparition's body drift upward.
			transform.parent.parent.GetComponent<Rigidbody2D>().gravityScale = -0.4f;
			((BoxCollider2D) transform.parent.parent.GetComponent(typeof(BoxCollider2D))).enabled = false;
			
			hero.ui.vm.PlaySoundEffect(qgApparition.fadeSound);
		}
		
		Conversation conv = null;
		// Falls back to the Conversation on the parent object when the hero has no active
		// conversation.
		if (hero == null || hero.currentConversation == null)
			conv = ((Conversation) transform.parent.GetComponent(typeof(Conversation)));
		else
			conv = hero.currentConversation;
			
		conv.eventBeingExecuted = null;
		conv.Advance();
	}
}
