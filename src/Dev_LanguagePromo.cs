using UnityEngine;

public class Dev_LanguagePromo : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.U))
		{
			QuestGiver component = GameObject.Find("QuestGiver(Clone)").GetComponent<QuestGiver>();
			component.conversation.sentences.Clear();
			component.conversation.sentences.Add(component.CreateSentence(4, "Quiero aprender algo nuevo!"));
			component.conversation.sentences.Add(component.CreateSentence(7, "Je ne sais pas ce que je dis!"));
			component.conversation.enabled = true;
			component.conversation.Advance();
			return;
		}
		if (Input.GetKeyDown(KeyCode.O))
		{
			CatLady component2 = GameObject.Find("CatLady(Clone)").GetComponent<CatLady>();
			component2.conversation.sentences.Clear();
			component2.conversation.sentences.Add(component2.CreateSentence(4, "Don't worry, Lady Tallowmere."));
			component2.conversation.sentences.Add(component2.CreateSentence(6, "I'm sure we can find some help."));
			component2.conversation.enabled = true;
			component2.conversation.Advance();
		}
	}
}
