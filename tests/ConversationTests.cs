/*
 * Tests conversations and cutscenes driven by the interact key. An NPC is assembled with a talking
 * point and a conversation and then advanced. The first test checks that each sentence types out
 * letter by letter and a press completes it. The next press logs the sentence, runs its event and
 * shows the following sentence, and the last press ends the conversation and runs its ending. The
 * cutscene test starts a scripted scene, steps through its sequences with presses, and checks that
 * the hero's control is taken away and handed back.
 */
using UnityEngine;
using Xunit;

public class ConversationTests : GameTest
{
    // An NPC as its prefab holds it: the speaker, its talking point and its conversation child.
    static Conversation MakeNpc(string npcName, params string[] words)
    {
        GameObject npc = new GameObject(npcName);
        // Inactive while assembled so the NPC's components wake with their references already set.
        npc.SetActive(false);
        npc.AddComponent<NPC>().npcName = npcName;
        TalkingPoint point = DungeonScene.Part<TalkingPoint>(npc, "TalkingPoint");
        point.vocalSource = npc.AddComponent<AudioSource>();
        point.gameObject.AddComponent<TalkingPointCharacterIsLookingAtTarget>().talkingPoint = point;
        Conversation conversation = DungeonScene.Part<Conversation>(npc, "Conversation");
        foreach (string sentence in words)
        {
            // Every sentence is spoken from the same talking point, with vocalPlays set to 2.
            conversation.sentences.Add(new ConversationSentence { talkingPoint = point, words = sentence, vocalPlays = 2 });
        }
        conversation.speechBubblePrefab = DungeonScene.Prefab("Prefabs/SpeechBubble");
        DungeonScene.Fill(conversation.speechBubblePrefab.AddComponent<SpeechBubble>());
        npc.SetActive(true);
        return conversation;
    }

    /// <summary>
    /// Held for one frame and released for the next, so the game sees both the key going down and
    /// coming up.
    /// </summary>
    static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Frames(1);
        Input.SetKey(key, false);
        Frames(1);
    }

    [Fact]
    public void SentencesAreTypedSkippedLoggedThenTheEventAndTheEndingRun()
    {
        Hero hero = DungeonScene.Build();
        hero.ui.bigRoomText = DungeonScene.Part<BigRoomText>(hero.ui.gameObject, "BigRoomText", false);
        Conversation conversation = MakeNpc("Versionia", "Welcome to the dungeon, hero.", "Go on now.");
        // The first sentence carries an event that runs once the sentence is dismissed.
        conversation.sentences[0].conversationEvent = DungeonScene.Part<HealHero>(conversation.gameObject, "HealHero");
        ShowPunishments ending = DungeonScene.Part<ShowPunishments>(conversation.gameObject, "ShowPunishments");
        ending.punisher = hero.ui.punisher;
        conversation.ending = ending;

        hero.currentConversation = conversation;
        conversation.enabled = true;
        conversation.Advance();
        Frames(6);
        SpeechBubble bubble = conversation.currentSpeechBubble;
        Assert.InRange(bubble.text.text.Length, 5, 20); // typed a letter at a time

        Press(KeyCode.E); // hurries the sentence
        Assert.Equal("Welcome to the dungeon, hero.", bubble.text.text);
        // While a conversation runs the hero can't act.
        Assert.False(hero.CanDoStuff());

        Press(KeyCode.E); // next: the event runs, then the second sentence
        // The dismissed sentence goes to the combat log, its words following a colon and two
        // spaces.
        Assert.EndsWith(":  Welcome to the dungeon, hero.", hero.ui.combatLog.GetLastEntry());
        Assert.Same(conversation.sentences[0].conversationEvent, conversation.eventBeingExecuted);
        // Forty frames let the heal event finish; eventBeingExecuted is then cleared and the
        // second sentence is up.
        Frames(40);
        Assert.Null(conversation.eventBeingExecuted);
        Assert.Equal("Go on now.", conversation.currentSpeechBubble.words);

        Frames(30);
        // The press after the last sentence ends the conversation, clears the hero's link and
        // marks it played.
        Press(KeyCode.E);
        Assert.Null(hero.currentConversation);
        Assert.False(conversation.enabled);
        Assert.True(conversation.hasBeenPlayed);
        Assert.True(hero.ui.massiveGui.gameObject.activeSelf); // the ending opens the punishments
        Assert.Same(hero.ui.punisher.punishmentsCat, hero.ui.massiveGui.currentCategory);
    }

    [Fact]
    public void CutscenePlaysItsSequencesOnKeyPressesThenHandsBackControl()
    {
        Hero hero = DungeonScene.Build();
        MyUI ui = hero.ui;
        ui.bigRoomText = DungeonScene.Part<BigRoomText>(ui.gameObject, "BigRoomText", false);
        // The black bars start hidden; starting the cutscene shows them.
        ui.cutsceneBlackBars = DungeonScene.Child(ui.gameObject, "CutsceneBlackBars", false);
        ui.cutscene = DungeonScene.Fill(DungeonScene.Off<Cutscene>(ui.gameObject));
        hero.itemGet = DungeonScene.Fill(DungeonScene.Off<HeroItemGet>(DungeonScene.Child(hero.gameObject, "ItemGet")));
        hero.itemGet.hero = hero;
        hero.itemGet.neck = hero.neck.AddComponent<CreatureNeck>();
        hero.itemGet.transform.localPosition = new Vector3(2f, 0f, 0f);

        // Built inactive so the anchor and the laxative are set before the scene wakes.
        GameObject go = new GameObject("HeroGotLaxativeCC");
        go.SetActive(false);
        HeroGotLaxativeCC scene = go.AddComponent<HeroGotLaxativeCC>();
        scene.anchor = DungeonScene.Child(go, "Anchor");
        scene.laxative = new GameObject("Laxative").AddComponent<Laxative>();
        go.SetActive(true);

        scene.StartScene(hero);
        Assert.Same(scene, hero.cutsceneController);
        Assert.False(hero.CanDoStuff());
        Assert.True(ui.cutsceneBlackBars.activeSelf);
        Assert.Equal(new Vector3(1f, 0f, 0f), scene.anchor.transform.position);
        Frames(120);
        Assert.Equal(0, scene.sequence);
        Assert.Equal(LanguageManager.GetString("Cutscene_YouGotTheLaxative") + "<color=black></color>", ui.cutscene.dialogue.text);
        // After 120 frames the first sequence shows its dialogue and the camera has zoomed to size
        // 7.
        Assert.Equal(7f, Camera.main.orthographicSize);

        // Each press moves to the next sequence; after the last one the scene ends.
        Press(KeyCode.E);
        Assert.Equal(1, scene.sequence);
        Frames(120);
        Press(KeyCode.E);
        Frames(120);
        Assert.False(scene.isRunning);
        Assert.Null(hero.cutsceneController);
        // A Unity object converts to false once destroyed, so this checks the laxative is gone.
        Assert.False(scene.laxative);
        Assert.False(ui.cutsceneBlackBars.activeSelf);
        Assert.True(hero.CanDoStuff());
    }
}
