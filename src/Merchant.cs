/*
 * Builds and restocks a merchant's shop menus and prices what it sells. InitWithType destroys the
 * previous stock and sets the greeting lines by merchant type. On its first call it creates the
 * main, buy and sell categories; later calls only clear the buy list. It then fills the buy list
 * with inactive copies of potions, required items and randomly drawn items, each parented to this
 * object, given a panel entry and tracked in itemsForSale. CreateHeroItemsCatAndPanelItems fills
 * the sell category from the hero's inventory and equipment, OnEnable reruns InitWithType when
 * needToReinit is set, and the static GetPurchasePriceOfObject prices an item from its rarity and
 * attributes.
 */
using System.Collections.Generic;
using UnityEngine;

public class Merchant : MonoBehaviour
{
    public Hero hero;
    public MassiveGuiCategory mainCat;
    public MassiveGuiCategory merchantItemsCat;
    public MassiveGuiCategory heroItemsCat;
    public Texture titleTexture;
    public MassiveGuiPanelItem panelItem_Sell;
    public Conversation conversation;
    public MerchantType type;
    /// <summary>
    /// When set, the next OnEnable clears it and rebuilds the stock using the stored type and hero,
    /// so both must be assigned by then.
    /// </summary>
    public bool needToReinit = false;

    /// <summary>
    /// Prefabs copied once each, and only for Home merchants; copies without a weapon, shield or
    /// garment component are discarded.
    /// </summary>
    public List<GameObject> requiredItems = new List<GameObject>();
    /// <summary>
    /// Drawn from at random by the restock loop, so it needs at least one entry, and it needs
    /// equipment prefabs because non-equipment draws are retried without using up a slot.
    /// </summary>
    public List<GameObject> possibleItems = new List<GameObject>();
    /// <summary>
    /// Copies owned by this merchant; InitWithType destroys every one of them before restocking.
    /// </summary>
    public List<GameObject> itemsForSale = new List<GameObject>();

    public void OnEnable()
    {
        if (needToReinit)
        {
            needToReinit = false;
            InitWithType(type, hero);
        }
    }

    public void CreateHeroItemsCatAndPanelItems()
    {
        // On later calls only the panel entries are cleared; the category and its Sell entry are
        // created once and reused.
        if (heroItemsCat != null)
            heroItemsCat.DestroyPanelItems();
        else
        {
            string name = LanguageManager.GetString("Merchant_SellYourStuff_Caps");
            heroItemsCat = hero.ui.massiveGui.CreateCategory(name, name);
            // Parented under mainCat and added to mainCat's left panel, so mainCat must already
            // exist; InitWithType calls this only after creating it.
            heroItemsCat.parentCategory = mainCat;
            heroItemsCat.gameObject.name = "Category_HeroItems";
            SetCatTitleVars(heroItemsCat);

            panelItem_Sell = hero.ui.massiveGui.leftPanel.CreateItem(LanguageManager.GetString("Merchant_Sell_Dots"), "#ffffff", LanguageManager.GetString("Merchant_SellYourItemsForCoin"), null, mainCat, null);
            panelItem_Sell.categoryToActivate = heroItemsCat;
            panelItem_Sell.actionText = LanguageManager.GetString("Merchant_SellSomething");
            panelItem_Sell.mobileActionText = LanguageManager.GetString("Merchant_SellSomething_Caps");
        }

        // The sell list is grouped as weapons (skipping items tagged FlagBanner), then shields,
        // hats and outfits, then consumables found in a second inventory pass.
        foreach (InventoryItem invItem in hero.inventory.items)
        {
            if (invItem != null && !invItem.gameObject.CompareTag("FlagBanner"))
            {
                Weapon2 weap = invItem.GetComponent<Weapon2>();
                if (weap != null)
                    hero.ui.massiveGui.CreatePanelItemForEquippableObject(weap.gameObject, heroItemsCat, hero);
            }
        }
        foreach (Shield shield in hero.em.shields)
        {
            if (shield != null)
                hero.ui.massiveGui.CreatePanelItemForEquippableObject(shield.gameObject, heroItemsCat, hero);
        }
        foreach (Hat hat in hero.em.hats)
        {
            if (hat != null)
                hero.ui.massiveGui.CreatePanelItemForEquippableObject(hat.gameObject, heroItemsCat, hero);
        }
        foreach (Outfit outfit in hero.em.outfits)
        {
            if (outfit != null)
                hero.ui.massiveGui.CreatePanelItemForEquippableObject(outfit.gameObject, heroItemsCat, hero);
        }
        foreach (InventoryItem invItem in hero.inventory.items)
        {
            if (invItem != null)
            {
                Consumable cons = invItem.GetComponent<Consumable>();
                if (cons != null)
                    hero.ui.massiveGui.CreatePanelItemForEquippableObject(cons.gameObject, heroItemsCat, hero);
            }
        }
    }

    /// <summary>
    /// Gives a category the merchant icon and fixed pixel offsets for its title text and icon.
    /// </summary>
    public void SetCatTitleVars(MassiveGuiCategory cat)
    {
        cat.iconTexture = titleTexture;
        cat.titleTextXOffset = 44;
        cat.titleIconXOffset = -4;
    }

    public void InitWithType(MerchantType newType, Hero newHero)
    {
        // Destroying the old copies first keeps repeated inits from piling up stock under this
        // object.
        foreach(GameObject go in this.itemsForSale)
            Destroy(go);
        this.itemsForSale.Clear();

        type = newType;
        hero = newHero;

        // Jail sets both text and vocalPlays, while Home sets only text, so vocalPlays keeps
        // whatever it held before; the conversation needs at least two sentences.
        if (type == MerchantType.Jail)
        {
            conversation.sentences[0].words = LanguageManager.GetString("Merchant_ThankYouStranger");
            conversation.sentences[0].vocalPlays = 3;
            conversation.sentences[1].words = LanguageManager.GetString("Merchant_LetMeDiscountMyWaresForYou");
            conversation.sentences[1].vocalPlays = 6;
        }
        else if (type == MerchantType.Home)
        {
            conversation.sentences[0].words = LanguageManager.GetString("Merchant_AhACustomer");
            conversation.sentences[1].words = LanguageManager.GetString("Merchant_BuySomethingWillYa");
        }

        // A non-null mainCat marks the menus as already built, so only the buy list is cleared;
        // the sell list is left as it was.
        if (mainCat != null)
            merchantItemsCat.DestroyPanelItems();
        else
        {
            string mainName = LanguageManager.GetString("Character_WanderingMerchant");
            this.mainCat = hero.ui.massiveGui.CreateCategory(mainName, mainName);
            this.mainCat.gameObject.name = "Category_Main";
            this.mainCat.merchant = GetComponent<Merchant>();
            SetCatTitleVars(mainCat);

            string name = LanguageManager.GetString("Merchant_ItemsForSale_Caps");
            merchantItemsCat = hero.ui.massiveGui.CreateCategory(name, name);
            merchantItemsCat.parentCategory = this.mainCat;
            merchantItemsCat.gameObject.name = "Category_MerchantItems";
            merchantItemsCat.merchant = GetComponent<Merchant>();
            SetCatTitleVars(merchantItemsCat);

            MassiveGuiPanelItem buyCat = hero.ui.massiveGui.leftPanel.CreateItem(LanguageManager.GetString("Merchant_Buy_Dots"), "#ffffff", LanguageManager.GetString("Merchant_BrowseTheMerchantWares"), null, mainCat, null);
            buyCat.categoryToActivate = merchantItemsCat;
            buyCat.actionText = LanguageManager.GetString("Merchant_BrowseGoods");
            buyCat.mobileActionText = LanguageManager.GetString("Merchant_BrowseGoods_Caps");

            // Creating the sell category here orders the left panel as Buy, Sell, Leave.
            CreateHeroItemsCatAndPanelItems();

            MassiveGuiPanelItem closeItem = hero.ui.massiveGui.leftPanel.CreateItem(LanguageManager.GetString("Merchant_Leave"), "#ffffff", LanguageManager.GetString("Merchant_SayGoodbyeToTheMerchant"), null, mainCat, null);
            closeItem.action = MassiveGuiPanelItemAction.SlideDown;
            // Coin.fontColor is inserted into a rich-text color tag around the farewell text.
            closeItem.actionText = "<color=" + Coin.fontColor + ">" + LanguageManager.GetString("Merchant_BidFarewell") + "</color>";
            closeItem.mobileActionText = LanguageManager.GetString("Merchant_BidFarewell_Caps");
        }

        // A health potion is stocked unless a final punishment forbids healing potions or the
        // OneHundredHealthChallenge is active.
        if (!hero.ui.punisher.finalPunishments.NoHealingPotions() && ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge)
        {
            GameObject go = Instantiate<GameObject>(hero.ui.prefabMaster.healthPotion.gameObject);
            // Stock is kept inactive and parented under the merchant so it stays out of the world
            // and is owned by this object.
            go.SetActive(false);
            go.transform.parent = transform;
            hero.ui.massiveGui.CreatePanelItemForEquippableObject(go, merchantItemsCat, null);
            this.itemsForSale.Add(go);
        }

        if (!hero.ui.punisher.finalPunishments.NoAntiStunPotions() && ChallengeManager.Get().currentChallenge.type != ChallengeType.StunnableChallenge)
        {
            GameObject go = Instantiate<GameObject>(hero.ui.prefabMaster.antiStunPotion.gameObject);
            go.SetActive(false);
            go.transform.parent = transform;
            hero.ui.massiveGui.CreatePanelItemForEquippableObject(go, merchantItemsCat, null);
            this.itemsForSale.Add(go);
        }

        EquipmentAttributes attribs = null;
        int rarity = 0;
        GameObject copy = null;

        // Required equipment always gets rarity 0 and is never filtered by challenge, coin or
        // rarity checks.
        if (requiredItems.Count != 0 && type == MerchantType.Home)
        {
            foreach (GameObject go in requiredItems)
            {
                copy = Instantiate<GameObject>(go);

                copy.SetActive(false);
                copy.transform.parent = transform;

                if (copy.GetComponent<Weapon2>() != null || copy.GetComponent<Shield>() != null || copy.GetComponent<Garment>() != null)
                {
                    attribs = copy.AddComponent<EquipmentAttributes>();
                    attribs.AssignRandomAttributes(0, hero);

                    hero.ui.massiveGui.CreatePanelItemForEquippableObject(copy, merchantItemsCat, null);
                    this.itemsForSale.Add(copy);
                }
                else
                    Destroy(copy);
            }
        }

        // Rarity rises with the slot index: maxItems - 8 is 3, so slots 0 to 3 get 0 and slot i
        // above that gets i - 3, for example slot 4 gives 1 and slot 10 gives 7; forced-basic
        // punishment sets 1 instead.
        int maxItems = 11;
        for (int i = 0; i < maxItems; i++)
        {
            copy = Instantiate<GameObject>(possibleItems[Random.Range(0, possibleItems.Count)]);
            copy.SetActive(false);
            copy.transform.parent = transform;

            Weapon2 wpn = copy.GetComponent<Weapon2>();
            Shield shd = copy.GetComponent<Shield>();
            Garment grmt = copy.GetComponent<Garment>();

            if (wpn != null || shd != null || grmt != null)
            {
                attribs = copy.AddComponent<EquipmentAttributes>();
                if (hero.ui.punisher.finalPunishments.ItemRaritiesForcedToBasic())
                    rarity = 1;
                else
                    rarity = i > maxItems - 8 ? i - (maxItems - 8) : 0;
                attribs.AssignRandomAttributes(rarity, hero);

                // ShieldChallenge removes every weapon, and each other weapon challenge keeps only
                // its own weapon type; a removed copy still uses up its slot, so fewer items can
                // be stocked.
                if (wpn != null)
                {
                    ChallengeType challType = ChallengeManager.Get().currentChallenge.type;

                    if (challType == ChallengeType.ShieldChallenge)
                    {
                        Destroy(copy);
                        continue;
                    }
                    if (challType == ChallengeType.AxeChallenge && copy.GetComponent<Axe>() == null)
                    {
                        Destroy(copy);
                        continue;
                    }
                    if (challType == ChallengeType.EmeraldDaggerChallenge && copy.GetComponent<EmeraldDagger>() == null)
                    {
                        Destroy(copy);
                        continue;
                    }
                    if (challType == ChallengeType.FlamethrowerChallenge && copy.GetComponent<Flamethrower>() == null)
                    {
                        Destroy(copy);
                        continue;
                    }
                    if (challType == ChallengeType.GrenadeChallenge && copy.GetComponent<BaseballGrenade>() == null)
                    {
                        Destroy(copy);
                        continue;
                    }
                    if (challType == ChallengeType.IceWandChallenge && copy.GetComponent<IceWand>() == null)
                    {
                        Destroy(copy);
                        continue;
                    }
                    if (challType == ChallengeType.KatanaChallenge && copy.GetComponent<Katana>() == null)
                    {
                        Destroy(copy);
                        continue;
                    }
                    if (challType == ChallengeType.RocketLauncherChallenge && copy.GetComponent<RocketLauncher>() == null)
                    {
                        Destroy(copy);
                        continue;
                    }
                    if (challType == ChallengeType.SpikedClubChallenge && copy.GetComponent<SpikedClub>() == null)
                    {
                        Destroy(copy);
                        continue;
                    }
                }

                // From slot 4 on, a copy the hero cannot afford within a 300-coin margin ends the
                // whole draw by pushing i to maxItems; for example, with price 400 and no extra
                // cost, a hero with fewer than 100 coins stops the stocking.
                if (i > maxItems - 8 && hero.coins < Merchant.GetPurchasePriceOfObject(copy, type) + MassiveGui.GetExtraCoinCostWhenBuyingSomething(copy.GetComponent<EquipmentAttributes>()) - 300)
                {
                    Destroy(copy);
                    i = maxItems; // break
                }
                else if (attribs.rarity >= 3 && Random.Range(0f, 1f) >= 0.5f)
                    Destroy(copy);
                else
                {
                    hero.ui.massiveGui.CreatePanelItemForEquippableObject(copy, merchantItemsCat, null);
                    this.itemsForSale.Add(copy);
                }
            }
            else
            {
                Destroy(copy);
                // Decrementing i means a non-equipment draw does not use up a slot, so the loop
                // runs until it has drawn 11 equipment items or stops early.
                i--;
            }
        }
    }

    /// <summary>
    /// Items with EquipmentAttributes are priced by formula, anti-stun potions by level progress,
    /// and anything else costs a flat 100; Jail merchants then halve the result.
    /// </summary>
    public static int GetPurchasePriceOfObject(GameObject go, MerchantType merchantType)
    {
        int price = 0;
        EquipmentAttributes attributes = go.GetComponent<EquipmentAttributes>();
        if (attributes != null)
        {
            int attribAmount = 0;
            foreach (EquipmentAttribute eAttrib in attributes.attributes)
                attribAmount += eAttrib.amount;

            // With rarity r and attribute amounts summed to A, price is 50(r-1) + 20A + 100 +
            // 70(r-1)² - 70, truncated to int; r=1, A=0 gives 30, and r=3, A=5 gives
            // 100+100+100+280-70 = 510.
            price = (int)(50 * (attributes.rarity - 1) + attribAmount * 20 + 100 + (attributes.rarity - 1) * (attributes.rarity - 1) * 70 * 1f - 70);

            if (go.GetComponent<Weapon2>() != null)
                price += 100;
        }
        else if (go.CompareTag("AntiStunPotion"))
        {
            Hero hero = Hero.GetHero();
            // The price rises by 20 for each room; with 3 rooms created and none cleared in the
            // previous game, it is 120 + 2·20 = 160.
            price = 120 + (hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame - 1) * 20;
        }
        else
            price = 100;

        // Halved and rounded with Mathf.RoundToInt, so a 130-coin weapon sells for 65 at a Jail
        // merchant.
        if (merchantType == MerchantType.Jail)
            price = Mathf.RoundToInt(price * 0.5f);

        return price;
    }
}
