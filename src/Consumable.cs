/*
 * Base class for potion-style inventory items, holding the owning hero, the stack count, an equip
 * sound and a description, with empty Init and ResetPositions hooks for subclasses.
 * GetDescriptionForRightPanel builds a rich-text block for the right-hand panel from the object's
 * tag and the current quantity.
 */
using System;
using UnityEngine;

[Serializable]
public class Consumable : InventoryItem
{
    public override void Init(Hero newHero)
    {
    }

    public virtual void ResetPositions()
    {
    }

    /// <summary>
    /// The result has a large title, a smaller "consumable" line, a tiny spacer made of size tags
    /// and a non-breaking space, then the description, in Unity rich-text size tags.
    /// </summary>
    public string GetDescriptionForRightPanel()
    {
        string text = null;
        string str = null;
        string str2 = null;
        string tag = base.gameObject.tag;
        // Only the HealthPotion and AntiStunPotion tags fill in a title and description; any other
        // tag leaves both null, which string concatenation turns into empty text.
        if (tag != null)
        {
            if (!(tag == "HealthPotion"))
            {
                if (tag == "AntiStunPotion")
                {
                    str = LanguageManager.GetString("Potion_AntiStunPotion");
                    str2 = LanguageManager.GetString("Potion_GivesImmunityAgainstParalysingStuns") + "\n" + LanguageManager.GetString("Potion_Lasts5Minutes");
                }
            }
            else
            {
                str = LanguageManager.GetString("Potion_HealthPotion");
                str2 = LanguageManager.GetString("Potion_RestoresAmountHealth");
            }
        }
        text = "<size=24>" + str + "</size>\n<size=14>" + LanguageManager.GetString("Potion_Consumable") + "</size>\n<size=1> </size><size=7>\n\u00A0\n</size>" + str2;
        // The quantity line is left off when the count is 0, e.g. a count of 3 appends a blank
        // line then the localized quantity label, a space and "3".
        if (this.quantity != 0)
        {
            text = string.Concat(new object[]
            {
                text,
                "\n\n",
                LanguageManager.GetString("Potion_Quantity_Colon"),
                " ",
                this.quantity
            });
        }
        return text;
    }

    public Hero hero;

    /// <summary>
    /// Subclasses decrement this on each drink and clamp it at 0.
    /// </summary>
    public int quantity;

    public AudioSource equipSound;

    public string description;
}
