/*
 * Fills the opening lines of a conversation from the local clock and the stored best room number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scorekeeper : MonoBehaviour {
    public Conversation conversation;

    public void PrepareConversation()
    {
        System.DateTime now = System.DateTime.Now;
        string timeOfDay = null;
        // Hours 6–11 give morning and 12–17 give afternoon; everything else gives evening,
        // including 0–5. For example, 17:59 is afternoon and 18:00 is evening.
        if (now.Hour >= 6 && now.Hour < 12)
        {
            timeOfDay = "morning";
        }
        else if (now.Hour >= 12 && now.Hour < 18)
        {
            timeOfDay = "afternoon";
        }
        else
        {
            timeOfDay = "evening";
        }
        conversation.sentences[0].words = "Good " + timeOfDay + ", sir.";
        // GetInt returns 0 when the key is absent, so 0 means no recorded run and sentences 1 and
        // 2 keep their existing text. The conversation needs at least three sentences.
        int highestRoomNumber = PlayerPrefs.GetInt("highScoreRoomNumber");
        if (highestRoomNumber != 0)
        {
            conversation.sentences[1].words = "On your best run, you reached Room " + highestRoomNumber + ".";
            conversation.sentences[2].words = "I bet you can go even farther.  Keep trying!";
        }
    }
}
