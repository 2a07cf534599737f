/*
 * At the end of a conversation, shows the punishments category in the large GUI panel.
 */
using System;

[Serializable]
public class ShowPunishments : ConversationEnding
{
    public override void DoEnding()
    {
        // The hero is resolved once: the stored hero, else the punisher's hero, else the global
        // Hero.GetHero().
        if (this.hero == null)
        {
            if (this.punisher.hero != null)
            {
                this.hero = this.punisher.hero;
            }
            else
            {
                this.hero = Hero.GetHero();
            }
        }
        this.punisher.punishmentsCat.SetAsCurrentCategory();
        // The punishment items are refreshed before the panel slides up.
        this.punisher.UpdatePunishmentItems();
        this.hero.ui.massiveGui.SlideUp();
    }

    public Hero hero;

    public Punisher punisher;
}
