using UnityEngine;

[System.Serializable]
public class NPC : MonoBehaviour
{
    // English name; Conversation and Hero pick the speaker colour and the localised name from it.
    public string npcName;
}
