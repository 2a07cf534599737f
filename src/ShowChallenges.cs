/*
 * At the end of a conversation, opens the challenges category and slides up the large GUI panel.
 */
using System;

[Serializable]
public class ShowChallenges : ConversationEnding
{
    public override void DoEnding()
    {
        // The hero is resolved once: the stored hero, else the keeper's hero, else the global
        // Hero.GetHero().
        if (this.hero == null)
        {
            if (this.challengeKeeper.hero != null)
            {
                this.hero = this.challengeKeeper.hero;
            }
            else
            {
                this.hero = Hero.GetHero();
            }
        }
        this.hero.ui.massiveGui.challengesCat.SetAsCurrentCategory();
        this.hero.ui.massiveGui.SlideUp();
    }

    public Hero hero;

    public ChallengeKeeper challengeKeeper;
}
