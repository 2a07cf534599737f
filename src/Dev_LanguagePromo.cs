/*
 * Debug key handler that swaps an NPC's dialogue for two fixed sentences and starts it: U targets
 * the spawned quest giver, O the cat lady. U returns before O is checked, so at most one key acts
 * per frame.
 */
using UnityEngine;

public class Dev_LanguagePromo : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.U))
		{
			// Looks up the instantiated clone by name; with none present the key press does
			// nothing.
			GameObject questGiverObject = GameObject.Find("QuestGiver(Clone)");
			if (questGiverObject == null)
			{
				return;
			}
			QuestGiver questGiver = questGiverObject.GetComponent<QuestGiver>();
			// Clearing first leaves just the two sentences below in the list.
			questGiver.conversation.sentences.Clear();
			questGiver.conversation.sentences.Add(questGiver.CreateSentence(4, "Quiero aprender algo nuevo!"));
			questGiver.conversation.sentences.Add(questGiver.CreateSentence(7, "Je ne sais pas ce que je dis!"));
			questGiver.conversation.enabled = true;
			questGiver.conversation.Advance();
			return;
		}
		if (Input.GetKeyDown(KeyCode.O))
		{
			GameObject catLadyObject = GameObject.Find("CatLady(Clone)");
			if (catLadyObject == null)
			{
				return;
			}
			CatLady catLady = catLadyObject.GetComponent<CatLady>();
			catLady.conversation.sentences.Clear();
			catLady.conversation.sentences.Add(catLady.CreateSentence(4, "Don't worry, Lady Tallowmere."));
			catLady.conversation.sentences.Add(catLady.CreateSentence(6, "I'm sure we can find some help."));
			catLady.conversation.enabled = true;
			catLady.conversation.Advance();
		}
	}
}
