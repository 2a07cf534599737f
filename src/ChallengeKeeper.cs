/*
 * Fills the keeper's three existing sentences with a time-of-day greeting and fixed lines. It then
 * links the hero to the GUI and refreshes the ChallengeManager's breadcrumb and localized
 * challenge text.
 */
using UnityEngine;

public class ChallengeKeeper : MonoBehaviour
{
    public Hero hero;
    public Conversation conversation;

    public void PrepareConversation(Hero newHero)
    {
        System.DateTime rightNow = System.DateTime.Now;
        int hour = rightNow.Hour;
        // Uses the local clock hour: 6 to 11 is morning, 12 to 16 is afternoon, and anything else
        // (e.g. 17 or 3) is evening.
        if (hour >= 6 && hour < 12)
        {
            conversation.sentences[0].words = LanguageManager.GetString("Samuel_GoodMorningSir");
        }
        else if (hour >= 12 && hour < 17)
        {
            conversation.sentences[0].words = LanguageManager.GetString("Samuel_GoodAfternoonSir");
        }
        else
        {
            conversation.sentences[0].words = LanguageManager.GetString("Samuel_GoodEveningSir");
        }

        conversation.sentences[1].words = LanguageManager.GetString("Samuel_CareToParticipateInAChallenge");
        // Two strings share one sentence, separated by two spaces.
        conversation.sentences[2].words = LanguageManager.GetString("Samuel_TakeYourPick") + "  "
            + LanguageManager.GetString("Samuel_BestOfLuck");

        hero = newHero;
        hero.ui.massiveGui.hero = hero;

        var cm = ChallengeManager.Get();
        cm.UpdateBreadcrumbs(hero);
        cm.ReapplyLanguageStrings();
    }
}
