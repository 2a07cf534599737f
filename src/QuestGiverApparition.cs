/*
 * Sets up an NPC whose dialogue depends on the current room. Init points the existing sentences at
 * the hero and flips toward the hero. For seven room prefabs it then replaces the conversation
 * with one randomly picked set of lines, and the final sentence, whichever it is, gets the
 * HealHero event. Activation then runs OnEnable, which marks the conversation unimportant. Once
 * hasBeenTalkedTo is true, leaving every camera's view or being disabled destroys the object.
 */
using UnityEngine;
using System;

public class QuestGiverApparition : MonoBehaviour
{
    public static string fontColor = "#e8a3e5";

    // Creation details
    public Conversation conversation;
    public Hero hero;
    public TalkingPoint talkingPoint;

    // Various used for travel
    public ParticleSystem kidnappingTearsLeftEye;
    public ParticleSystem kidnappingTearsRightEye;
    public HealHero healHero;
    /// <summary>
    /// No code in this class sets it; while it is false, becoming invisible or disabled leaves the
    /// object alive.
    /// </summary>
    public bool hasBeenTalkedTo;
    public AudioSource fadeSound;

    /// <summary>
    /// Unity calls this when no camera renders the object any more, so after a talk the apparition
    /// is removed once it drops out of view.
    /// </summary>
    public void OnBecameInvisible()
    {
        if (hasBeenTalkedTo)
            Destroy(this.gameObject);
    }

    /// <summary>
    /// Covers deactivation too, so an apparition that has been talked to does not survive being
    /// disabled while still on screen.
    /// </summary>
    public void OnDisable()
    {
        if (hasBeenTalkedTo)
            Destroy(this.gameObject);
    }

    public void Init(Hero newHero)
    {
        hero = newHero;

        // Only sentences already in the list get the hero as look target; the room-specific
        // sentences built below come afterwards and are not touched by this loop.
        foreach (ConversationSentence sentence in conversation.sentences)
            sentence.lookAtTarget = hero.gameObject;
        
        // If we're to the right of the hero, flip
        if (hero.transform.position.x < transform.position.x)
        {
            Vector3 newLocalScale = transform.localScale;
            // Sets x to exactly -1, so any other x scale magnitude is replaced.
            newLocalScale.x = -1f;
            transform.localScale = newLocalScale;
        }

        // Reads the room kind from the LevelCreatorRoom on the current level container, so that
        // container must carry the component.
        LevelCreatorRoomPrefab type = hero.levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom>().prefab;
        // Room types without a case keep the sentences the conversation already had, and that list
        // must be non-empty for the heal assignment after the switch.
        switch (type)
        {
            case LevelCreatorRoomPrefab.AttackOfTheZaeries:
                ResetConversation();
                // Range(0, 3) picks 0, 1 or 2, so each of the three line sets has an equal chance.
                int randomZaieSpecChance = UnityEngine.Random.Range(0, 3);
                switch (randomZaieSpecChance)
                {
                    case 0: conversation.sentences.Add(CreateSentence(7, "Are you seriously standing still in this room?"));
                            conversation.sentences.Add(CreateSentence(7, "You should be jumping around like a madman."));
                            conversation.sentences.Add(CreateSentence(7, "Go; slay my little zaeries if you please..."));
                    break;
                    case 1: conversation.sentences.Add(CreateSentence(3, "Why aren't you jumping?"));
                            conversation.sentences.Add(CreateSentence(5, "You're standing there like a fool."));
                            conversation.sentences.Add(CreateSentence(8, "C'mon, hop back to it. I'll see you later."));
                    break;
                    case 2: conversation.sentences.Add(CreateSentence(8, "The floor isn't quite lava, but it's close enough."));
                            conversation.sentences.Add(CreateSentence(9, "Keep moving if you know what's good for you..."));
                    break;
                }
            break;


            case LevelCreatorRoomPrefab.CTF:
                ResetConversation();
                // Range(0, 2) picks 0 or 1, choosing the A or B key set; the Hydra, Jazza,
                // DoubleTrouble and TimeFlux cases below use the same pattern.
                int randomCTFChance = UnityEngine.Random.Range(0, 2);
                switch(randomCTFChance)
                {
                    case 0:
                        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Apparition_CTF_A_1")));
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_CTF_A_2")));
                        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Apparition_CTF_A_3")));
                        break;
                    case 1:
                        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Apparition_CTF_B_1")));
                        conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Apparition_CTF_B_2")));
                        conversation.sentences.Add(CreateSentence(10, LanguageManager.GetString("Apparition_CTF_B_3")));
                        break;
                }
                break;

            case LevelCreatorRoomPrefab.HydraLair:
                ResetConversation();
                int randomHydraChance = UnityEngine.Random.Range(0, 2);
                switch (randomHydraChance)
                {
                    case 0:
                        conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Apparition_Hydra_A_1")));
                        conversation.sentences.Add(CreateSentence(9, LanguageManager.GetString("Apparition_Hydra_A_2")));
                        conversation.sentences.Add(CreateSentence(10, LanguageManager.GetString("Apparition_Hydra_A_3")));
                        conversation.sentences.Add(CreateSentence(8, LanguageManager.GetString("Apparition_Hydra_A_4")));
                        break;
                    case 1:
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_Hydra_B_1")));
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_Hydra_B_2")));
                        conversation.sentences.Add(CreateSentence(8, LanguageManager.GetString("Apparition_Hydra_B_3")));
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_Hydra_B_4")));
                        break;
                }
                break;

            case LevelCreatorRoomPrefab.JazzaLair:
                ResetConversation();
                int randomJazzaChance = UnityEngine.Random.Range(0, 2);
                switch (randomJazzaChance)
                {
                    case 0:
                        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Apparition_Jazza_A_1")));
                        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Apparition_Jazza_A_2")));
                        conversation.sentences.Add(CreateSentence(2, LanguageManager.GetString("Apparition_Jazza_A_3")));
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_Jazza_A_4")));
                        break;
                    case 1:
                        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Apparition_Jazza_B_1")));
                        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Apparition_Jazza_B_2")));
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_Jazza_B_3")));
                        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Apparition_Jazza_B_4")));
                        break;
                }
                break;


            case LevelCreatorRoomPrefab.ScreenShotSaturday:
                ResetConversation();
                // This room prefab uses the DoubleTrouble key set.
                int randomDoubleTroubleChance = UnityEngine.Random.Range(0, 2);
                switch (randomDoubleTroubleChance)
                {
                    case 0:
                        conversation.sentences.Add(CreateSentence(2, LanguageManager.GetString("Apparition_DoubleTrouble_A_1")));
                        conversation.sentences.Add(CreateSentence(4, LanguageManager.GetString("Apparition_DoubleTrouble_A_2")));
                        conversation.sentences.Add(CreateSentence(12, LanguageManager.GetString("Apparition_DoubleTrouble_A_3")));
                        break;
                    case 1:
                        conversation.sentences.Add(CreateSentence(1, LanguageManager.GetString("Apparition_DoubleTrouble_B_1")));
                        conversation.sentences.Add(CreateSentence(2, LanguageManager.GetString("Apparition_DoubleTrouble_B_2")));
                        conversation.sentences.Add(CreateSentence(11, LanguageManager.GetString("Apparition_DoubleTrouble_B_3")));
                        break;
                }
                break;


            case LevelCreatorRoomPrefab.TimeFlux:
                ResetConversation();
                int randomSGORandomChance = UnityEngine.Random.Range(0, 2);
                switch (randomSGORandomChance)
                {
                    case 0:
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_TimeFlux_A_1")));
                        conversation.sentences.Add(CreateSentence(11, LanguageManager.GetString("Apparition_TimeFlux_A_2")));
                        conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Apparition_TimeFlux_A_3")));
                        break;
                    case 1:
                        conversation.sentences.Add(CreateSentence(1, LanguageManager.GetString("Apparition_TimeFlux_B_1")));
                        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Apparition_TimeFlux_B_2")));
                        conversation.sentences.Add(CreateSentence(6, LanguageManager.GetString("Apparition_TimeFlux_B_3")));
                        break;
                }
                break;


            case LevelCreatorRoomPrefab.Vials:
                ResetConversation();
                // Vials has three key sets, so the range widens to 0..2 to reach the C set.
                int randomVialsChance = UnityEngine.Random.Range(0, 3);
                switch (randomVialsChance)
                {
                    case 0:
                        conversation.sentences.Add(CreateSentence(8, LanguageManager.GetString("Apparition_Vials_A_1")));
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_Vials_A_2")));
                        conversation.sentences.Add(CreateSentence(9, LanguageManager.GetString("Apparition_Vials_A_3")));
                        break;
                    case 1:
                        conversation.sentences.Add(CreateSentence(1, LanguageManager.GetString("Apparition_Vials_B_1")));
                        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Apparition_Vials_B_2")));
                        conversation.sentences.Add(CreateSentence(10, LanguageManager.GetString("Apparition_Vials_B_3")));
                        conversation.sentences.Add(CreateSentence(7, LanguageManager.GetString("Apparition_Vials_B_4")));
                        break;
                    case 2:
                        conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Apparition_Vials_C_1")));
                        conversation.sentences.Add(CreateSentence(2, LanguageManager.GetString("Apparition_Vials_C_2")));
                        conversation.sentences.Add(CreateSentence(5, LanguageManager.GetString("Apparition_Vials_C_3")));
                        conversation.sentences.Add(CreateSentence(3, LanguageManager.GetString("Apparition_Vials_C_4")));
                        break;
                }
                break;
        }

        // Lady Tallowmere Apparition! Standard Healing
        conversation.sentences[conversation.sentences.Count - 1].conversationEvent = healHero;

        // Activated last so that OnEnable's CheckForImportance runs on the finished conversation,
        // with the heal already on its final sentence.
        gameObject.SetActive(true);
    }

    #region ACTIVE
    /// <summary>
    /// Every enable marks the conversation unimportant, whatever the room or progress.
    /// </summary>
    public void OnEnable()
    {
        conversation.isImportant = false;
        conversation.CheckForImportance();
    }
    #endregion

    #region CREATE
    #region CREATE HELPERS
    /// <summary>
    /// Sets the vocal play count, the text and this apparition's talkingPoint; lookAtTarget stays
    /// unset.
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
    /// Every room case in Init starts here, so old lines, any exclamation mark object and the
    /// played state do not carry into the new dialogue.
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
    /// <summary>
    /// Replaces the dialogue with five fixed English cage lines and attaches no event.
    /// </summary>
    public void PrepForBiggunsBeatdown()
    {
        ResetConversation();
        conversation.sentences.Add(CreateSentence(3, "How did this happen?!"));
        conversation.sentences.Add(CreateSentence(4, "Stop it, both of you!"));
        conversation.sentences.Add(CreateSentence(3, "No!  Leave Mr Bigguns alone!"));
        conversation.sentences.Add(CreateSentence(4, "Help me!  Please, please..."));
        conversation.sentences.Add(CreateSentence(6, "Oh my...  Can...  Can you unlock this cage?"));
    }
    #endregion
    #endregion
}
