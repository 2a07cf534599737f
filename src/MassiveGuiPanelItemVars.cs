/*
 * Gives a localised label for the item's equipment type, based on which component the GameObject
 * has. It checks weapon, consumable, shield, outfit and hat in that order, and the first match
 * wins. For Brazilian Portuguese, a weapon that is a BaseballGrenade gets a fixed string. With no
 * match it logs a warning and returns "???".
 */
using UnityEngine;

[System.Serializable]
public class MassiveGuiPanelItemVars : MonoBehaviour
{
    [SerializeField] private string itemName;
    [SerializeField] private string itemType;
    public Texture iconTexture;

    //------------------------------------------------------------------------------

    public string LocalisedEquipmentTypeString
    {
        get
        {
            if (GetComponent<Weapon2>())
            {
                // Hack Fix Portuguese translation
                if (LanguageManager.Global.currentLanguage == Language.PortugueseBrazil && GetComponent<BaseballGrenade>())
                {
                    return "Armas";
                }

                return LanguageManager.GetString("ItemType_Weapon");
            }
            else if (GetComponent<Consumable>())
            {
                return LanguageManager.GetString("ItemType_Consumable");
            }
            else if (GetComponent<Shield>())
            {
                return LanguageManager.GetString("ItemType_Shield");
            }
            else if (GetComponent<Outfit>())
            {
                return LanguageManager.GetString("ItemType_Outfit");
            }
            else if (GetComponent<Hat>())
            {
                return LanguageManager.GetString("ItemType_Headgear");
            }

            Debug.LogWarning("WARNING: No component gotten for LocalisedEquipmentTypeString for gameObject " + gameObject.name);
            return "???";
        }
    }

	//---------------
}
