/*
 * At the end of a conversation, opens the merchant's shop in the large GUI panel.
 */
using System;

[Serializable]
public class ShowMerchantInventory : ConversationEnding
{
    public override void DoEnding()
    {
        // The hero is always taken from the merchant and handed to the GUI before the hero's item
        // category is built, so the panel lists that hero's items.
        this.hero = this.merchant.hero;
        this.hero.ui.massiveGui.hero = this.hero;
        this.merchant.mainCat.SetAsCurrentCategory();
        this.merchant.CreateHeroItemsCatAndPanelItems();
        this.hero.ui.massiveGui.SlideUp();
    }

    public Hero hero;

    public Merchant merchant;
}
