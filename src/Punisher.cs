/*
 * Builds the punishment menu for a hero and keeps it in step with the shared Punishments object
 * (finalPunishments) that gameplay queries. Init restores each punishment's saved PlayerPrefs flag
 * into finalPunishments and creates one toggleable item per punishment under a new MassiveGui
 * category. It enables the flags only at the very end. UpdatePunishmentItems locks the toggles
 * once play has gone past the first room or came from a save. UpdateBreadcrumb rewrites the
 * category header with the live count, and UpdateConversation swaps the NPC's lines depending on
 * whether any punishment is active.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Punisher : MonoBehaviour
{
    // Creation details
    public List<Punishment> punishments = new List<Punishment>();
    public Hero hero;
    public MassiveGuiCategory punishmentsCat;
    /// <summary>
    /// Flag store read by gameplay; its activeCount is recomputed from this list on every toggle.
    /// </summary>
    public Punishments finalPunishments;
    public string deactivatedColor;
    public Texture massiveGuiIconTexture;
    public Conversation conversation;

    #region INIT
    /// <summary>
    /// Indices 0 and 1 are written directly, so the conversation asset must already hold at least
    /// two sentences.
    /// </summary>
    void Start()
    {
        // Add the dialogue
        conversation.sentences[0].words = LanguageManager.GetString("Punisher_DyingForAPunishmentMortal");
        conversation.sentences[1].words = LanguageManager.GetString("Punisher_LetMeUpTheDifficultyForYou");
    }

    /// <summary>
    /// Chooses lines from finalPunishments.activeCount, so it reflects the last TogglePunishment
    /// call. With none active, a third sentence is appended only when the list has exactly two, so
    /// the list must never have fewer than two.
    /// </summary>
    public void UpdateConversation()
    {
        if (finalPunishments.activeCount > 0)
        {
            conversation.sentences[0].words = LanguageManager.GetString("Punisher_MyPunishmentsAreYoursForTheKeeping");
            conversation.sentences[0].vocalPlays = 6;
            conversation.sentences[1].words = LanguageManager.GetString("Punisher_YouMustDieIfYouWantToChangeThem");
            conversation.sentences[1].vocalPlays = 8;
        }
        else
        {
            conversation.sentences[0].words = LanguageManager.GetString("Punisher_YouRanOffWithoutAnyPunishments");
            conversation.sentences[0].vocalPlays = 6;
            conversation.sentences[1].words = LanguageManager.GetString("Punisher_YouDisappointMeMortal");
            conversation.sentences[1].vocalPlays = 4;

            if (conversation.sentences.Count == 2)
                conversation.sentences.Add(new ConversationSentence());

            // The third sentence borrows its talking point from sentence 0 of the punisher
            // referenced by hero.ui, because a new ConversationSentence gets none here.
            conversation.sentences[2].talkingPoint = hero.ui.punisher.conversation.sentences[0].talkingPoint;
            conversation.sentences[2].words = LanguageManager.GetString("Punisher_IfYouChangeYourMindSeeMeAfter");
            conversation.sentences[2].vocalPlays = 10;
            // The ending is cleared only in this branch; with punishments active the existing
            // ending stays.
            conversation.ending = null;
        }
    }

    /// <summary>
    /// Must run before gameplay relies on punishments, because finalPunishments.areEnabled is only
    /// switched on at the end.
    /// </summary>
    public void Init(Hero newHero)
    {
        hero = newHero;

        ////////////////
        // PUNISHMENT //
        ////////////////
        punishmentsCat = hero.ui.massiveGui.CreateCategory(LanguageManager.GetString("Punisher_Punishments"), LanguageManager.GetString("Character_ThePunisher"));
        punishmentsCat.gameObject.name = "Punishments_Cat";
        punishmentsCat.iconTexture = massiveGuiIconTexture;
        punishmentsCat.titleTextXOffset = 44;
        punishmentsCat.titleIconXOffset = -4;

        // While restoring, TogglePunishment still writes each key but skips the save call, so
        // loading several enabled punishments does not save once per item; the flag is cleared
        // after the loop.
        finalPunishments.dontSavePrefs = true;

        foreach (Punishment punishment in punishments)
        {
            // Only a stored value of exactly 1 enables a punishment; a missing key or any other
            // value leaves isEnabled as it was.
            if (PlayerPrefs.HasKey(punishment.prefName) && PlayerPrefs.GetInt(punishment.prefName) == 1)
            {
                punishment.isEnabled = true;
                // TogglePunishment copies isEnabled into the matching flag instead of flipping it,
                // so isEnabled is set first.
                finalPunishments.TogglePunishment(punishment);
            }

            string fontColor = punishment.isEnabled ? "#ffffff" : deactivatedColor;
            // Enabled items get a green rich-text checkmark and a space before the name; disabled
            // items get no prefix.
            string checkmarkAndSpace = punishment.isEnabled ? "<color=#05cb00>" + Symbols.Checkmark + "</color> " : "";
            string colourlessString = LanguageManager.GetString(punishment.prefName);
            MassiveGuiPanelItem item = hero.ui.massiveGui.leftPanel.CreateItem(checkmarkAndSpace + colourlessString, fontColor, colourlessString + LanguageManager.LocalisedPeriod, null, punishmentsCat, null);
            item.action = MassiveGuiPanelItemAction.TogglePunishment;
            item.actionText = punishment.isEnabled ? LanguageManager.GetString("Punisher_Deactivate") : LanguageManager.GetString("Punisher_Activate");
            item.mobileActionText = item.actionText;
            item.punishment = punishment;
        }

        finalPunishments.dontSavePrefs = false;

        // Default to the first item
        punishmentsCat.SetSelectedItem(punishmentsCat.items[0]);
        UpdateBreadcrumb();
        finalPunishments.areEnabled = true;
    }
    #endregion

    #region PUNISHMENT
    /// <summary>
    /// Toggling stays available only while at most one room has been created and the hero was not
    /// loaded from a save. Otherwise every item's action becomes None with empty labels.
    /// </summary>
    public void UpdatePunishmentItems()
    {
        foreach (MassiveGuiPanelItem pmItem in punishmentsCat.items)
        {
            // Only update the punishments item if not at the level already
            if (hero.levelCreator.roomsCreated.Count <= 1 && !hero.wasLoadedFromSave)
            {
                pmItem.actionText = pmItem.punishment.isEnabled ? LanguageManager.GetString("Punisher_Deactivate") : LanguageManager.GetString("Punisher_Activate");
                pmItem.mobileActionText = pmItem.actionText;
            }
            else
            {
                pmItem.action = MassiveGuiPanelItemAction.None;
                pmItem.actionText = "";
                pmItem.mobileActionText = "";
            }
        }

        // Update the selected item
        if (punishmentsCat.selectedItem != null)
            punishmentsCat.SetSelectedItem(punishmentsCat.selectedItem);
    }

    /// <summary>
    /// Builds "&lt;Punisher name&gt;  –  &lt;count text&gt;". Exactly one enabled uses the singular
    /// string in every language. Otherwise %NUMBER% is replaced, so 3 enabled puts 3 into the
    /// plural string. Russian also fills %RUSSIAN_PUNISHMENTS_ACTIVE% with the word form chosen for
    /// the count, zero included.
    /// </summary>
    public void UpdateBreadcrumb()
    {
        int numberOfPunishments = 0;
        foreach (Punishment punishment in punishments)
            if (punishment.isEnabled)
                numberOfPunishments++;
        System.Text.StringBuilder breadcrumbText = new System.Text.StringBuilder();
        breadcrumbText.Append(LanguageManager.GetString("Character_ThePunisher"));
        breadcrumbText.Append("  –  ");
        if (numberOfPunishments == 1)
        {
            breadcrumbText.Append(LanguageManager.GetString("Punisher_1PunishmentActive"));
        }
        else if (LanguageManager.Global.currentLanguage == Language.Russian)
        {
            breadcrumbText.Append(LanguageManager.GetString("Punisher_XPunishmentsActive"));
            breadcrumbText.Replace("%NUMBER%", numberOfPunishments.ToString());
            breadcrumbText.Replace("%RUSSIAN_PUNISHMENTS_ACTIVE%", LanguageManager.GetRussianPunishmentsActiveStringFromPunishments(numberOfPunishments));
        }
        else
        {
            breadcrumbText.Append(LanguageManager.GetString("Punisher_XPunishmentsActive"));
            breadcrumbText.Replace("%NUMBER%", numberOfPunishments.ToString());
        }
        punishmentsCat.breadcrumbName = breadcrumbText.ToString();
    }
    #endregion
}
