/*
 * Builds the cat lady's dialogue on demand. PrepConvo empties the shared Conversation and then
 * tests branches in order: cage flags from the home-town manager, then the equipped weapon, then
 * the kitten basket rows. The first branch that matches adds its sentences through CreateSentence
 * and returns. Awake mirrors the sprite horizontally.
 */
using UnityEngine;

public class CatLady : MonoBehaviour
{
    public Conversation conversation;
    public Hero hero;
    public TalkingPoint talkingPoint;
    public PixelKittenBasket basket;

    public void Awake()
    {
        // Negating the x scale mirrors the character, e.g. a scale of (1, 1, 1) becomes (-1, 1,
        // 1).
        Vector3 newScale = transform.localScale;
        newScale.x *= -1;
        transform.localScale = newScale;
    }

    /// <summary>
    /// vocalPlays is stored unchanged, and every sentence is tied to this character's talkingPoint.
    /// </summary>
    public ConversationSentence CreateSentence(int vocalPlays, string words)
    {
        return new ConversationSentence { vocalPlays = vocalPlays, words = words, talkingPoint = talkingPoint };
    }

    /// <summary>
    /// Lets PrepConvo rebuild from scratch: old sentences are dropped, any exclamation mark object
    /// is destroyed, and the conversation counts as unplayed again.
    /// </summary>
    public void ResetConversation()
    {
        conversation.sentences.Clear();
        if (conversation.exclamationMark != null)
        {
            GameObject.Destroy(conversation.exclamationMark.gameObject);
        }
        conversation.hasBeenPlayed = false;
    }

    public void PrepConvo()
    {
        // Looks up the hero lazily when none was assigned.
        if (hero == null)
        {
            hero = Hero.GetHero();
        }

        ResetConversation();

        HomeTownManager ht = hero.ui.homeTownManager;

        // Cage branch: taken while caged, or while escaped but not yet home. It takes priority
        // over every later branch.
        if (ht.ladyTIsCaged || (ht.ladyTHasEscapedFromCage && !ht.ladyTHasReturnedHomeFromCage))
        {
            conversation.sentences.Add(CreateSentence(8, LanguageManager.GetString("Esmerelda_AwwIsLadyTallowmereNotHere")));

            // Which line is offered depends only on whether bottomRowKittens is empty.
            if (basket.bottomRowKittens.Count > 0)
            {
                conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Esmerelda_YouCouldAlwaysSacrificeAKittenInstead")));
            }
            else
            {
                conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Esmerelda_AndTheresNoMoreKittensToSacrifice")));
                conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Esmerelda_SuchAPity")));
            }

            return;
        }

        // A MrBiggunsWeapon component on the equipped item selects this greeting, ahead of any
        // basket check.
        if (hero.inventory.equippedItem.GetComponent<MrBiggunsWeapon>() != null)
        {
            conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Esmerelda_MrBiggunsSoGoodToSeeYou")));
            conversation.sentences.Add(CreateSentence(10, LanguageManager.GetString("Esmerelda_YourKittensAreSafeAndSoundUpHere")));
            return;
        }

        // Exactly four top-row kittens give the full explanation. Any other count falls through to
        // the short lines below.
        if (basket.topRowKittens.Count == 4)
        {
			conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Esmerelda_LifeGettingYouDown")));
			conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Esmerelda_DyingTooOften")));
            conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Esmerelda_SacrificeAKittenForPlus10MaxHealth")));
            conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Esmerelda_TheMoreYouKillTheEasier")));
            conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Esmerelda_NoOneWillJudgeYouUpHere")));
            conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Esmerelda_HoweverEachSacrificeWillDamnYou")));
            conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Esmerelda_KeepThisInMind")));
            conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Esmerelda_ForTheGreatestRewardThough")));
            return;
        }

        // Default branch for every other state, e.g. three top-row kittens.
        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Esmerelda_ThatFeelsBetterDoesntIt")));
        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Esmerelda_YourSecretsSafeWithMe")));
        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Esmerelda_IllCleanTheMessUpLater")));
        conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Esmerelda_KittensGoWellWithGarlic")));
    }
}
