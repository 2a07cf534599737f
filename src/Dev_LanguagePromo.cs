using UnityEngine;

public class Dev_LanguagePromo : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.U))
		{
			GameObject gameObject = GameObject.Find("QuestGiver(Clone)");
			if (gameObject == null)
			{
				return;
			}
			QuestGiver component = gameObject.GetComponent<QuestGiver>();
			component.conversation.sentences.Clear();
			component.conversation.sentences.Add(component.CreateSentence(4, "Quiero aprender algo nuevo!"));
			component.conversation.sentences.Add(component.CreateSentence(7, "Je ne sais pas ce que je dis!"));
			component.conversation.enabled = true;
			component.conversation.Advance();
			return;
		}
		if (Input.GetKeyDown(KeyCode.O))
		{
			GameObject gameObject2 = GameObject.Find("CatLady(Clone)");
			if (gameObject2 == null)
			{
				return;
			}
			CatLady component2 = gameObject2.GetComponent<CatLady>();
			component2.conversation.sentences.Clear();
			component2.conversation.sentences.Add(component2.CreateSentence(4, "Don't worry, Lady Tallowmere."));
			component2.conversation.sentences.Add(component2.CreateSentence(6, "I'm sure we can find some help."));
			component2.conversation.enabled = true;
			component2.conversation.Advance();
		}
	}
}
