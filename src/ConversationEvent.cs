/*
 * Base hook that Conversation calls through ExecuteEvent after a sentence that carries an event;
 * subclasses override it.
 */
using System;
using UnityEngine;

[Serializable]
public class ConversationEvent : MonoBehaviour
{
    public virtual void ExecuteEvent(Hero commandingHero)
    {
    }
}
