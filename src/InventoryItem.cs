/*
 * Base component for anything the hero can carry. It holds a name string ID, a wheel slot prefab
 * and flavour text, and gives subclasses an Init hook that runs when the item is equipped.
 * GetItemName prefers the EquipmentAttributes name, then a localized name chosen by tag, then the
 * GameObject's own name. CreatePanelItemForCategory uses that name and the rarity color to build a
 * menu entry.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour {

	public InventoryItemType inventoryItemType;
	public string stringIDForName = ""; //the name of the array on LanguageManager, each element corresponding to a language
	public GameObject weaponWheelSlotItemPrefab;
    public string flavourString;
    public string flavourStringID;

    /// <summary>
    /// Inventory.Equip calls this after mounting an item; the base version does nothing.
    /// </summary>
    public virtual void Init(Hero newHero)
    {
		//do nothing in base
	}

    /// <summary>
    /// Known tags map to fixed localized keys; any other tag without EquipmentAttributes shows the
    /// raw GameObject name.
    /// </summary>
    public string GetItemName()
    {
        string newName = null;

        EquipmentAttributes ea = GetComponent<EquipmentAttributes>();

        if (ea != null)
        {
            newName = ea.GetFinalName();
        }
        else 
        {
            switch (gameObject.tag) 
            {
                case "Axe":
                    newName = LanguageManager.GetString("Weapon_Axe_10");
                    break;
                case "RocketLauncher":
                    newName = LanguageManager.GetString("Weapon_RocketLauncher_10");
                    break;
                case "BaseballGrenade":
                    newName = LanguageManager.GetString("Weapon_Grenades_10");
                    break;
                case "Katana":
                    newName = LanguageManager.GetString("Weapon_Katana_10");
                    break;
                case "IceWand":
                    newName = LanguageManager.GetString("Weapon_IceWand_10");
                    break;
                case "Flamethrower":
                    newName = LanguageManager.GetString("Weapon_Flamethrower_10");
                    break;
                case "EmeraldDagger":
                    newName = LanguageManager.GetString("Weapon_EmeraldDagger_10");
                    break;
                case "SpikedClub":
                    newName = LanguageManager.GetString("Weapon_SpikedClub_10");
                    break;
                case "HealthPotion":
                    newName = LanguageManager.GetString("Potion_HealthPotion");
                    break;
                case "AntiStunPotion":
                    newName = LanguageManager.GetString("Potion_AntiStunPotion");
                    break;
                default:
                    newName = gameObject.name;
                    break;
            }
        }

        return newName;
    }

    /// <summary>
    /// hero supplies the UI that builds the entry, and belongsToHero is passed on as its owner.
    /// Without EquipmentAttributes the entry has an empty description and white color. Only the
    /// weapons category gets an Equip action here; callers set up other categories.
    /// </summary>
    public MassiveGuiPanelItem CreatePanelItemForCategory(MassiveGuiCategory cat, Hero hero, Hero belongsToHero) 
    {
        EquipmentAttributes ea = GetComponent<EquipmentAttributes>();

        string description = ea != null ? ea.detailedDescription : "";

        string hex = ea != null ? ea.GetRarityHex() : "#ffffff";

        MassiveGuiPanelItem pi = hero.ui.massiveGui.leftPanel.CreateItem(GetItemName(), hex, description, gameObject, cat, belongsToHero);
        pi.descriptionLineSpacing = 1.4f;

        if (cat == hero.ui.massiveGui.weaponsCat) 
        {
            pi.actionText = LanguageManager.GetString("MassiveGui_Equip");
            pi.mobileActionText = LanguageManager.GetString("MassiveGui_Equip");
            pi.action = MassiveGuiPanelItemAction.Equip;
        }

        pi.ResizeForEquipment();

        return pi;
    }
}
