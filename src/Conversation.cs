/*
 * Plays a list of sentences as speech bubbles, each anchored to a talking point that looks at a
 * target and may play a burst of vocal sounds. Input in LateUpdate first hurries a bubble that is
 * still typing; once a bubble is fully typed, the next input logs its text to the combat log and
 * destroys it. After that the sentence's event runs if it has one, or the conversation ends, or
 * Advance is re-invoked after 0.13 s to show the next bubble. EndConversation either opens the
 * next sentence or, when none remain or the conversation is ending immediately, resets it, clears
 * the hero's current conversation, runs the ending hook and disables the component. When no hero
 * is alive the whole conversation is cut short through EndImmediately.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Conversation : MonoBehaviour
{
    /// <summary>
    /// The flag is only raised for this one call, so Advance and EndConversation skip the normal
    /// ending hook and the next-sentence branch.
    /// </summary>
    public void EndImmediately()
    {
        this.endingImmediately = true;
        this.Advance();
        this.endingImmediately = false;
    }

    public void Awake()
    {
        this.hero = Hero.GetHero();
        this.CheckForImportance();
    }

    /// <summary>
    /// Replaces any existing exclamation mark; the new one sits 0.2 units above the first
    /// sentence's talking point, so sentences must not be empty when isImportant is set.
    /// </summary>
    public void CheckForImportance()
    {
        if (this.exclamationMark != null)
        {
            UnityEngine.Object.Destroy(this.exclamationMark.gameObject);
            this.exclamationMark = null;
        }
        if (this.isImportant)
        {
            this.exclamationMark = UnityEngine.Object.Instantiate<GameObject>(PrefabMaster.GetPrefabMaster().exclamationMark).GetComponent<ExclamationMark>();
            this.hero.levelCreator.AddToCurrentLevel(this.exclamationMark.gameObject);
            this.exclamationMark.talkingPoint = this.sentences[0].talkingPoint;
            this.exclamationMark.transform.position = this.exclamationMark.talkingPoint.transform.position + new Vector3(0f, 0.2f, 0f);
            this.exclamationMark.gameObject.SetActive(true);
            // Cleared so the mark is created only once per time the flag is set.
            this.isImportant = false;
        }
    }

    public void LateUpdate()
    {
        if (this.hero == null)
        {
            this.hero = Hero.GetHero();
        }
        if ((HeroInput.AnyActionDown(this.hero, true) || (this.hero.mobileButtonArea != null && MobileButtonArea.AnyTouchDown())) && this.eventBeingExecuted == null && this.controllerSetup == null)
        {
            // Only a bubble with more than 4 characters shown and not yet all of its words is
            // hurried; CancelInvoke drops any pending vocal plays and delayed Advance calls.
            if (this.hero.currentConversation == base.GetComponent<Conversation>() && this.currentSpeechBubble != null && this.currentSpeechBubble.text.text.Length > 4 && this.currentSpeechBubble.text.text.Length < this.currentSpeechBubble.words.Length)
            {
                this.currentSpeechBubble.hurryUp = true;
                base.CancelInvoke();
            }
            // While the bubble is still typing, Advance only removes the exclamation mark; the
            // bubble is closed by a later press once typing has finished.
            this.Advance();
        }
        // Stays true if every hero is dead, and also if the heroes list is empty.
        bool flag = true;
        foreach (Hero hero in this.hero.ui.gameInfo.heroes)
        {
            if (hero.isAlive)
            {
                flag = false;
                break;
            }
        }
        if (flag)
        {
            if (this.currentSpeechBubble != null)
            {
                this.currentSpeechBubble.gameObject.SetActive(false);
            }
            this.EndImmediately();
        }
    }

    /// <summary>
    /// Despite its name this also starts each sentence: while sentences remain and the conversation
    /// is not ending immediately, it opens the sentence at nextSentence.
    /// </summary>
    public void EndConversation()
    {
        if (this.nextSentence < this.sentences.Count && !this.endingImmediately)
        {
            // Only an active exclamation mark is removed here; Advance removes one whatever its
            // state.
            if (this.exclamationMark != null && this.exclamationMark.gameObject.activeSelf)
            {
                UnityEngine.Object.Destroy(this.exclamationMark.gameObject);
                this.exclamationMark = null;
            }
            this.currentSentence = this.sentences[this.nextSentence];
            this.currentSpeechBubble = UnityEngine.Object.Instantiate<GameObject>(this.speechBubblePrefab, Vector3.zero, Quaternion.identity).GetComponent<SpeechBubble>();
            this.currentSpeechBubble.words = this.currentSentence.words;
            this.currentSpeechBubble.spawnPoint.transform.parent = this.currentSentence.talkingPoint.transform;
            this.currentSpeechBubble.spawnPoint.transform.localPosition = Vector3.zero;
            this.currentSentence.talkingPoint.lookAtTarget = this.currentSentence.lookAtTarget;
            // The look-at target is set on both sides of AppendText, so it holds whatever
            // AppendText does in between.
            this.currentSpeechBubble.AppendText();
            this.currentSentence.talkingPoint.lookAtTarget = this.currentSentence.lookAtTarget;
            this.currentSentence.talkingPoint.gameObject.GetComponent<TalkingPointCharacterIsLookingAtTarget>().enabled = true;
            if (this.currentSentence.talkingPoint.vocalSource != null && this.currentSentence.vocalPlays > 0)
            {
                this.currentSentence.talkingPoint.enabled = true;
                this.currentSentence.talkingPoint.vocalSource.enabled = true;
                for (int i = 0; i < this.currentSentence.vocalPlays; i++)
                {
                    // The vocal sound is scheduled vocalPlays times, 0.095 s apart; e.g. 4 plays
                    // fire at 0, 0.095, 0.19 and 0.285 s.
                    base.Invoke("PlayVocalSource", (float)i * 0.095f);
                }
            }
            this.nextSentence++;
        }
        else
        {
            // Resetting nextSentence to 0 lets the same conversation be played again from the
            // start.
            this.nextSentence = 0;
            this.currentSentence.talkingPoint.gameObject.GetComponent<TalkingPointCharacterIsLookingAtTarget>().enabled = false;
            this.hasBeenPlayed = true;
            this.hero.currentConversation = null;
            // The ending hook runs only on a normal finish, never through EndImmediately.
            if (this.ending != null && !this.endingImmediately)
            {
                this.ending.DoEnding();
            }
            base.GetComponent<Conversation>().enabled = false;
        }
    }

    /// <summary>
    /// With no bubble open this starts the next sentence through EndConversation; with a bubble
    /// open it acts only once the bubble shows all its words, or when ending immediately.
    /// </summary>
    public void Advance()
    {
        if (this.exclamationMark != null)
        {
            UnityEngine.Object.Destroy(this.exclamationMark.gameObject);
            this.exclamationMark = null;
        }
        if (this.currentSpeechBubble != null)
        {
            if (this.currentSpeechBubble.text.text.Length == this.currentSpeechBubble.words.Length || this.endingImmediately)
            {
                // The combat log gets the line only for a fully typed bubble spoken by an NPC
                // parent; a bubble cut short by EndImmediately is not logged.
                if (this.currentSpeechBubble.text.text.Length == this.currentSpeechBubble.words.Length && base.transform.parent != null)
                {
                    NPC component = base.transform.parent.gameObject.GetComponent<NPC>();
                    if (component != null)
                    {
                        // Three known NPC names get their own entity type for the name's color
                        // tag; any other speaker is tagged with EntityType.Null.
                        EntityType speakerEntityType = EntityType.Null;
                        if (component.npcName == "Lady Tallowmere")
                        {
                            speakerEntityType = EntityType.LadyTallowmere;
                        }
                        else if (component.npcName == "Mr Bigguns")
                        {
                            speakerEntityType = EntityType.MrBigguns;
                        }
                        else if (component.npcName == "Versionia")
                        {
                            speakerEntityType = EntityType.Versionia;
                        }
                        string text = CombatLog.FormatStringWithColorTag(LanguageManager.GetLocalisedNpcNameFromEnglishName(component.npcName, false), speakerEntityType);
                        Texture speakerTexture = null;
                        string name = base.gameObject.name;
                        if (name != null)
                        {
                            // Only a conversation object with this exact name gets the quest-giver
                            // portrait; others log with no speaker texture.
                            if (name == "Conversation QuestGiver")
                            {
                                speakerTexture = this.hero.ui.combatLog.questGiverTexture;
                            }
                        }
                        this.hero.ui.combatLog.AddEntryWithTextures(text + ":  " + this.currentSpeechBubble.text.text, speakerTexture, this.hero.ui.combatLog.heroTexture, null);
                    }
                }
                UnityEngine.Object.Destroy(this.currentSpeechBubble.gameObject);
                this.currentSpeechBubble = null;
                if (this.currentSentence.conversationEvent != null)
                {
                    // Storing the event blocks input advancing in LateUpdate while it is held.
                    this.eventBeingExecuted = this.currentSentence.conversationEvent;
                    this.currentSentence.conversationEvent.ExecuteEvent(this.hero);
                }
                else if (this.nextSentence == this.sentences.Count || this.endingImmediately)
                {
                    this.EndConversation();
                }
                else
                {
                    // The short delay lets the closed bubble go before the next one opens; with no
                    // bubble present the delayed Advance goes straight to EndConversation.
                    base.Invoke("Advance", 0.13f);
                }
            }
        }
        else
        {
            this.EndConversation();
        }
    }

    public void PlayVocalSource()
    {
        // Plays while the bubble is still typing; after all words are shown it keeps playing only
        // when the sentence has 3 or fewer plays.
        if (this.currentSpeechBubble != null && this.currentSpeechBubble.words != null && (this.currentSpeechBubble.text.text != this.currentSpeechBubble.words || this.currentSentence.vocalPlays <= 3))
        {
            this.currentSentence.talkingPoint.vocalSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            this.hero.ui.vm.PlaySoundEffect(this.currentSentence.talkingPoint.vocalSource);
        }
    }

    public List<ConversationSentence> sentences = new List<ConversationSentence>();

    public bool isImportant;

    /// <summary>
    /// Index of the sentence EndConversation will open next; it equals sentences.Count once the
    /// last one is open.
    /// </summary>
    public int nextSentence;

    public GameObject speechBubblePrefab;

    public SpeechBubble currentSpeechBubble;

    public ConversationSentence currentSentence;

    public bool hasBeenPlayed;

    public ExclamationMark exclamationMark;

    public ConversationEvent eventBeingExecuted;

    public ControllerSetup controllerSetup;

    public ConversationEnding ending;

    /// <summary>
    /// Set only during EndImmediately.
    /// </summary>
    public bool endingImmediately;

    public Hero hero;
}
