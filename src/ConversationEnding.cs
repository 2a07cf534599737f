/*
 * Base hook that Conversation calls through DoEnding when a conversation finishes normally;
 * subclasses override it.
 */
using System;
using UnityEngine;

[Serializable]
public class ConversationEnding : MonoBehaviour
{
    public virtual void DoEnding()
    {
    }
}
