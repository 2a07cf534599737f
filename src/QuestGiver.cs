/*
 * Drives an NPC's conversation and her escape from a cage. Init points the existing lines at the
 * hero, faces her toward the hero and activates her, which can run OnEnable. OnEnable picks the
 * flag turn-in dialogue if a FlagBanner is equipped, or drops her importance once play has moved
 * past the first room. Each PrepFor method clears the conversation through ResetConversation and
 * rebuilds it with CreateSentence, attaching HealHero or AwardSouls events to chosen sentences.
 * EscapeFromCage launches her with physics, and LandFromCage, invoked one second later by name,
 * finishes the landing.
 */
using UnityEngine;
using System;

public class QuestGiver : MonoBehaviour
{
    public static string fontColor = "#e8a3e5";

    // Creation details
    public Conversation conversation;
    public Hero hero;
    public TalkingPoint talkingPoint;
    public HealHero healHero;
    public AwardSouls awardSouls;

    // Various used for travel
    public bool hasIntroducedHerself;
    public ParticleSystem kidnappingTearsLeftEye;
    public ParticleSystem kidnappingTearsRightEye;
    public GameObject cageUnlockTrigger;
    public Vector3 cageEscapeLandingPosition;
    public AudioSource cageUnlockSound;
    public AudioSource landingSound;
    public AudioSource jumpSound;
    public GameObject finaleTrigger;

    /// <summary>
    /// hero is assigned before SetActive(true) because OnEnable, which runs if activation enables
    /// the object, reads hero.inventory and hero.levelCreator.
    /// </summary>
    public void Init(Hero newHero)
    {
        hero = newHero;

        foreach(ConversationSentence sentence in conversation.sentences)
            sentence.lookAtTarget = hero.gameObject;

        // If we're to the right of the hero, flip
        if (hero.transform.position.x < transform.position.x)
        {
            Vector3 newLocalScale = transform.localScale;
            // x is set to exactly -1 rather than negated, so any other x scale magnitude is
            // replaced; a giver left of the hero keeps its scale.
            newLocalScale.x = -1f;
            transform.localScale = newLocalScale;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Ends the conversation and turns the giver into a rotation-locked Rigidbody2D aimed at
    /// cageEscapeLandingPosition. It then records in the home town manager that she is no longer
    /// caged and has escaped.
    /// </summary>
    public void EscapeFromCage()
    {
        conversation.EndImmediately();
        cageUnlockTrigger.SetActive(false);
        hero.levelCreator.AddToCurrentLevel(this.gameObject);
        this.gameObject.AddComponent<Rigidbody2D>();
        this.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
        Vector3 newEulerAngles = transform.localEulerAngles;
        newEulerAngles.z = 0f;
        transform.localEulerAngles = newEulerAngles;
        // Facing is turned off during the jump so that FlipTowardsX sets her direction until
        // LandFromCage turns it back on.
        this.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
        transform.localRotation = Quaternion.identity;
        this.GetComponent<ObjectIsFlipping>().FlipTowardsX(cageEscapeLandingPosition.x);
        this.GetComponent<Rigidbody2D>().velocity = BaseballGrenade.GetDesiredVelocity(transform.position, cageEscapeLandingPosition, 1f);

        hero.ui.vm.PlaySoundEffect(cageUnlockSound);
        // Invoked by its name string, so renaming LandFromCage stops the landing without a compile
        // error; the one-second delay does not depend on where physics has taken her.
        Invoke("LandFromCage", 1f);

        hero.ui.homeTownManager.ladyTIsCaged = false;
        hero.ui.homeTownManager.ladyTHasEscapedFromCage = true;
    }

    public void LandFromCage()
    {
        hero.ui.vm.PlaySoundEffect(landingSound);
        // Position is snapped to the landing point, so she always ends up exactly there whatever
        // the trajectory reached.
        transform.position = cageEscapeLandingPosition;
        conversation.GetComponent<CircleCollider2D>().enabled = true;
        conversation.isImportant = true;
        conversation.CheckForImportance();
        this.GetComponent<ObjectAlwaysFacesHero>().enabled = true;
        this.GetComponent<BoxCollider2D>().enabled = true;
        // The mourning component is added disabled and given this QuestGiver as its ladyT; nothing
        // here enables it.
        LadyTMournsBiggunsCC coroutine = this.gameObject.AddComponent<LadyTMournsBiggunsCC>();
        coroutine.enabled = false;
        coroutine.ladyT = this.GetComponent<QuestGiver>();
    }

    /// <summary>
    /// GetComponent is called on equippedItem directly, so hero and its equipped item must be set.
    /// Example: roomsCreated.Count 1 plus roomsClearedInPreviousGame 0 gives 1, so nothing changes;
    /// 2 rooms created marks her introduced and unimportant.
    /// </summary>
    public void OnEnable()
    {
        if (hero.inventory.equippedItem.GetComponent<FlagBanner>() != null)
        {
            PrepForFlagTurnIn();
        }
        else if (hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame > 1)
        {
            hasIntroducedHerself = true;
            conversation.isImportant = false;
            conversation.CheckForImportance();
        }
    }

    #region CREATE
    #region CREATE HELPERS
    /// <summary>
    /// Every sentence built here uses this giver's talkingPoint and leaves lookAtTarget unset, so
    /// only the sentences present during Init get the hero as target.
    /// </summary>
    public ConversationSentence CreateSentence(int vocalPlays, string words)
    {
        ConversationSentence newSentence = new ConversationSentence();
        newSentence.vocalPlays = vocalPlays;
        newSentence.words = words;
        newSentence.talkingPoint = talkingPoint;
        return newSentence;
    }

    /// <summary>
    /// Each PrepFor method calls this first so that old lines and the exclamation mark object do
    /// not carry over; clearing hasBeenPlayed lets the rebuilt conversation play again.
    /// </summary>
    public void ResetConversation()
    {
        conversation.sentences.Clear();
        if (conversation.exclamationMark != null)
            Destroy(conversation.exclamationMark.gameObject);
        conversation.hasBeenPlayed = false;
    }
    #endregion

    #region BIGGUNS
    public void PrepForBiggunsBeatdown()
    {
        ResetConversation();
        conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Tallowmere_Cage_1")));
        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Tallowmere_Cage_2")));
        conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Tallowmere_Cage_3")));
        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Tallowmere_Cage_4")));
        conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Tallowmere_Cage_5")));
    }
    #endregion

    #region INTRODUCTION
    /// <summary>
    /// Marks her introduced before building lines. With the Mr Bigguns weapon equipped, two fixed
    /// lines replace the greeting. Otherwise the greeting is singular for exactly one hero and
    /// plural for any other count, followed by four more lines.
    /// </summary>
    public void PrepForIntroduction()
    {
        hasIntroducedHerself = true;
        ResetConversation();

        if (hero.inventory.equippedItem.GetComponent<MrBiggunsWeapon>() != null)
        {
            conversation.sentences.Add(CreateSentence(8, LanguageManager.GetString("Tallowmere_PleaseTakeGoodCareOfMrBigguns")));
            conversation.sentences.Add(CreateSentence(10, LanguageManager.GetString("Tallowmere_PlentyOfKeys")));
        }
        else
        {
            if (hero.ui.gameInfo.heroes.Count == 1)
                conversation.sentences.Add(CreateSentence(2, LanguageManager.GetString("Tallowmere_GreetingsHero")));
            else
                conversation.sentences.Add(CreateSentence(2, LanguageManager.GetString("Tallowmere_GreetingsHeroes")));

            conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Tallowmere_IAmLadyTallowmere")));
            conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Tallowmere_IHaveCreatedANewDungeon")));
            conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Tallowmere_VentureOut")));
            conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Tallowmere_IfYouEverNeedAHeal")));
        }
    }
    #endregion

    #region HEALING
    /// <summary>
    /// Builds one understatement line, then a refusal or a heal. The punishment check comes before
    /// the challenge check, so with both active the Punisher refusal is shown.
    /// </summary>
    public void PrepForHealing()
    {
        ResetConversation();

        if (hero.ui.gameInfo.SomeoneIsInjured())
        {
            string understatementString;
            if (hero.inventory.equippedItem.GetComponent<MrBiggunsWeapon>() != null)
                understatementString = LanguageManager.GetString("Tallowmere_IsMrBiggunsOkay");
            else if (hero.ui.gameInfo.heroes.Count == 1)
                understatementString = LanguageManager.GetString("Tallowmere_YouLookInjured");
            else
                understatementString = LanguageManager.GetString("Tallowmere_YourPartyLooksInjured");
                conversation.sentences.Add(CreateSentence(2, understatementString));

            if (hero.ui.punisher.finalPunishments.NoHealingFromLadyTallowmere())
            {
                conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Tallowmere_ButThePunisherInstructedMe")));
                conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Tallowmere_NoHealsForYou_Exclaim")));
            }
            else if (ChallengeManager.Get().currentChallenge.type == ChallengeType.OneHundredHealthChallenge)
            {
                conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Tallowmere_ButBecause100HealthChallenge")));
                conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Tallowmere_NoHealsForYou_Period")));
            }
            else
            {
                conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Tallowmere_LetMeHealYourWounds")));
                // The understatement is index 0 after the reset, so index 1 is the heal offer that
                // carries the HealHero event.
                conversation.sentences[1].conversationEvent = healHero;
            }
        }
        else
        {
            // Uninjured heroes get small talk with no event attached.
            if (hero.inventory.equippedItem.GetComponent<MrBiggunsWeapon>() != null)
            {
                conversation.sentences.Add(CreateSentence(8, LanguageManager.GetString("Tallowmere_PleaseTakeGoodCareOfMrBigguns")));
                conversation.sentences.Add(CreateSentence(10, LanguageManager.GetString("Tallowmere_PlentyOfKeys")));
            }
            else
            {
                conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Tallowmere_HowGoesTheDungeoneering")));
                conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Tallowmere_LetMeKnowIfYouNeedAHeal")));
            }
        }
    }
    #endregion

    #region FLAG
    public void PrepForFlagTurnIn()
    {
        ResetConversation();
        hasIntroducedHerself = true;

        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Tallowmere_YouveRetrievedMyCursedFlag")));

        // Concoct an award!
        int soulAward = UnityEngine.Random.Range(4, 33);
        // Random.Range with int arguments excludes 33, so soulAward lies between 4 and 32; for
        // example, 12 turns %NUMBER% into 12 in the localised line.
        switch (soulAward)
        {
            case 0:
                conversation.sentences.Add(CreateSentence(5, "I wasn't exactly impressed, though, so no reward for you."));
                conversation.sentences.Add(CreateSentence(5, "Perhaps I'll be in a more generous mood next time."));
                break;
            case 1:
                conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Tallowmere_InReturn1Soul")));
                break;
            default:
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append(LanguageManager.GetString("Tallowmere_InReturnXSouls"));
                builder.Replace("%NUMBER%", soulAward.ToString());
                // Russian also swaps %RUSSIAN_SOUL% for the word form the helper picks for this
                // count.
                if (LanguageManager.Global.currentLanguage == Language.Russian)
                {
                    builder.Replace("%RUSSIAN_SOUL%", LanguageManager.GetRussianSoulStringFromSouls(soulAward));
                }
                conversation.sentences.Add(CreateSentence(6, builder.ToString()));
                break;
        }
        // The award event goes on whichever sentence was added last, which is the reward line,
        // before any heal lines appended below.
        awardSouls.soulsToAward = soulAward;
        conversation.sentences[conversation.sentences.Count - 1].conversationEvent = awardSouls;

        // Heal lines are added only while the hero is below max health; the heal event sits on the
        // offer line, and a closing line follows it.
        if (soulAward > 0 && hero.health < hero.maxHealth)
        {
            conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Tallowmere_OhLetMeHealYouAsWell")));
            conversation.sentences[conversation.sentences.Count - 1].conversationEvent = healHero;
            conversation.sentences.Add(CreateSentence(2, LanguageManager.GetString("Tallowmere_YoureWelcome")));
        }

        // Turns importance on, the opposite of what OnEnable's later-room branch does.
        conversation.isImportant = true;
        conversation.CheckForImportance();
    }
    #endregion
    #endregion
}
