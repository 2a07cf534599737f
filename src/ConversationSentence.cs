/*
 * Serializable record of one conversation line: its text, speaker point, look target and optional
 * event.
 */
using UnityEngine;

[System.Serializable]
public class ConversationSentence
{
    public TalkingPoint talkingPoint;
    public string words;
    public int vocalPlays;
    public GameObject lookAtTarget;
    public ConversationEvent conversationEvent;
}
