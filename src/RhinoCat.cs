/*
 * Handles a character's talk and head pose. Init moves it down one unit, stores the hero and
 * activates it. PrepareConversation replaces the conversation with a single meow sentence. If the
 * hero is talking to it, PrepareConversation tilts the head to 27.24° and enables this component.
 * Update then resets the head's tilt to 0 while the hero has no current conversation.
 */
using UnityEngine;

public class RhinoCat : MonoBehaviour
{
	public AudioSource jumpSound;
	public Conversation conversation;
	public TalkingPoint talkingPoint;
	public GameObject head;
	public Hero hero;
	public GiveLaxativeToBiggunsCC giveLaxativeToBiggunsCC;
	public ParticleSystem jumpParticles;
	
	public void Init(Hero newHero)
	{
		Vector3 newPos = transform.position;
		newPos.y--;
		transform.position = newPos;

		hero = newHero;
		gameObject.SetActive(true);
	}
	
	public void PrepareConversation(bool heroIsTalkingToRhinoCat)
	{		
		// Clearing first keeps repeated calls from stacking duplicate sentences.
		conversation.sentences.Clear();
		conversation.sentences.Add(CreateSentence(1, LanguageManager.GetString("Cutscene_MrBigguns_Meow")));
		conversation.CheckForImportance();

		if (heroIsTalkingToRhinoCat)
		{
			Vector3 headRotation = head.transform.localEulerAngles;
			headRotation.z = 27.24f;
			head.transform.localEulerAngles = headRotation;
			GetComponent<RhinoCat>().enabled = true;
		}
	}
	
	public ConversationSentence CreateSentence(int vocalPlays, string words)
	{
		ConversationSentence toReturn = new ConversationSentence();
		toReturn.vocalPlays = vocalPlays;
		toReturn.words = words;
		toReturn.talkingPoint = talkingPoint;
		return toReturn;
	}
	
	public void Update()
	{
		if (hero == null)
		{
			// Looks up the hero lazily when Init has not provided one.
			hero = Hero.GetHero();
		}
		
		if (hero.currentConversation == null)
		{
			Vector3 headRotation = head.transform.localEulerAngles;
			headRotation.z = 0;
			head.transform.localEulerAngles = headRotation;
		}
	}
}
